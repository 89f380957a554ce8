/*
 * Runs the enemies the ball can hit. Each enemy either moves in a straight line or stays put, on
 * its own scheduled Update. When the ball overlaps it, it clears its alive flag and adds a fixed
 * score times AppMain.gamevalues.pointMultiplier, truncated to an int. Enemies never detach
 * themselves: EnemyController.Update polls alive, removes dead sprites from the scene and the
 * scheduler, then rolls random numbers to spawn new ones. Textures are static per enemy class and
 * are loaded by the first instance. CleanUp clears every tracked sprite and resets the song flags
 * so each song can play again.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = Sce.PlayStation.HighLevel.GameEngine2D.Base.Math;

namespace Bounce
{
    /// <summary>
    /// Common base, so the controller can keep every enemy kind in one list and check one flag.
    /// </summary>
    public class Enemy : SpriteUV
    {
        /// <summary>
        /// Cleared by an enemy's own Update on a hit, when it leaves the screen or when it times
        /// out; the controller reads it, so setting it false from outside is enough to get the
        /// sprite removed on the next controller Update.
        /// </summary>
        public bool alive;
    }
    /// <summary>
    /// Flies right to left at a fixed step per update, and is hit when its position comes within a
    /// set distance of the ball's.
    /// </summary>
    public class BatEnemy : Enemy
    {          
        private Ball ball;
        /// <summary>
        /// Working copy of Position: Update moves X here and then assigns the whole vector back to
        /// Position.
        /// </summary>
        public Vector2 position;
        /// <summary>
        /// Shared by all bats; loaded by the first constructor call and reused after that.
        /// </summary>
        private static Texture2D texture = null;
        private static TextureInfo textureinfo = null;
        /// <summary>
        /// Units subtracted from X on every Update call; it is not scaled by dt, so the pace
        /// follows the update rate.
        /// </summary>
        public float speed = 10;
        /// <summary>
        /// Half of the 100 by 90 quad, used to start the bat just past the right edge and to tell
        /// when it is fully past the left one.
        /// </summary>
        public static Vector2 center = new Vector2(50.0f, 45.0f);
        private Vector2 addition = new Vector2(10, 0);
        public BatEnemy(float y, float speed, Ball ball)
        {
            this.ball = ball;
            this.speed = speed;
			if (texture == null)
			{
				texture = new Texture2D("/Application/content/batenemy.png", false);
				textureinfo = new TextureInfo(texture);
			}
			TextureInfo = textureinfo;
            Quad.S = new Vector2(100.0f, 90.0f);
            alive = true;
            
            // Starting at width + 50 keeps the bat just out of view on the right, with the sprite
            // centred by the controller after construction.
            Position = new Vector2(AppMain.width + center.X, y);
            
            position = Position;
            
        }
        
        ~BatEnemy()
        {
            
        }
        
        public override void Update(float dt)
        {
            if(alive)
            {
                position.X -= speed;
                Position = position;
 
                // 3100 is a squared distance, so a hit needs the two positions within about 55.7
                // units; comparing squares avoids a square root.
                if (ball.Position.DistanceSquared(Position) < 3100.0f)
                {
                    alive = false;
                    // The cast truncates: with a multiplier of 1.25 a bat gives 12 points, not
                    // 12.5.
                    AppMain.gamevalues.score += (int)(10 * AppMain.gamevalues.pointMultiplier);
                }
                // Below -50 the whole 100-wide sprite is past the left edge; it is flagged dead
                // without scoring.
                if (position.X < -center.X)
                {
                    alive = false;
                }
            }
            
        }
    }
    
    /// <summary>
    /// Crosses left to right and is hit by an axis-aligned box test against the ball; at 250 points
    /// it scores the most of the enemies here.
    /// </summary>
    public class Candice :  Enemy
    {    
        private static Texture2D texture = null;
        private Ball ball;
        public Vector2 position;
        public float speed = 10;
        /// <summary>
        /// Half of the 120 by 274 quad; the hit box uses 70% of the half-width and the full
        /// half-height.
        /// </summary>
        public Vector2 center = new Vector2(60.0f,137.0f);
        public Candice(float y, float speed, Ball ball)
        {
            this.ball = ball;
            if (texture == null)
			{
				texture = new Texture2D("/Application/content/candi.png", false);
			}
            // The texture is shared, but each instance wraps it in a new TextureInfo.
            TextureInfo = new Sce.PlayStation.HighLevel.GameEngine2D.Base.TextureInfo(texture);
            Quad.S = new Vector2 (120.0f, 274.0f);
            alive = true;
            
            this.speed = speed;
            
            // Spawns just past the left edge, so it slides into view.
            Position = new Vector2(-center.X, y);
            
            position = Position;
        }
        
        ~Candice()
        {
            
        }
        
        public override void Update(float dt)
        {
            if(alive)
            {
                position.X += speed;
                Position = position;
                
                // The -padding values are low edges and the -panding values are high edges:
                // Candice spans X ± 42 and Y ± 137, and the ball spans its position ± Ball.center
                // on each axis.
                float xpaddingme = (position.X - (center.X * .7f));
                float xpaddingball = (ball.Position.X - Ball.center.X);
                
                float xpandingme = (position.X + (center.X * .7f));
                float xpandingball = (ball.Position.X + Ball.center.X);
                
                float ypandingme = position.Y + center.Y;
                float ypandingball = ball.Position.Y + Ball.center.Y;
                
                float ypaddingme = position.Y - center.Y;
                float ypaddingball = ball.Position.Y - Ball.center.Y;
                
                // Two boxes overlap only when, on both axes, each low edge is at or below the
                // other's high edge, so touching edges count. Candice at X 100 covers 58 to 142,
                // so a ball with its right edge at 58 or more and its left edge at 142 or less
                // overlaps on X.
                if(ypaddingme <= ypandingball && ypandingme >= ypaddingball && xpandingme >= xpaddingball && xpaddingme <= xpandingball)
                {
                    alive = false;
                    AppMain.gamevalues.score += (int)(250 * AppMain.gamevalues.pointMultiplier);
                }
                // Past width + 60 she is fully beyond the right edge.
                if (position.X > AppMain.width + center.X)
                {
                    alive = false;
                }
            }
        }
    }
    /// <summary>
    /// Owns every spawned enemy and cross and the single wall. It spawns them at random, adds each
    /// to the scene and the scheduler, and undoes both steps when they die.
    /// </summary>
    public class EnemyController
    {
        /// <summary>
        /// Enemies that still have a scene and scheduler entry; only Update and CleanUp take
        /// entries out.
        /// </summary>
        private List<Enemy> Enemies;
        private List<Cross> Crosses;
        private Scene scene;
        private Random random = new Random();
        /// <summary>
        /// At most one wall at a time; null means none, which also lets a new one spawn.
        /// </summary>
        private Wall thisWall;
        private Ball ball;
        /// <summary>
        /// Each song flag is set true only when TryPlaySong reports success. A failed attempt is
        /// therefore retried on the next spawn of that kind, and songsplayed counts each song once
        /// until CleanUp.
        /// </summary>
        private bool crossSongPlayed;
        private bool wallSongPlayed;
        private bool grandmaSongPlayed;
        private bool candiSongPlayed;
        public EnemyController(Scene s, Ball b)
        {
            scene = s;
            ball = b;
            Enemies = new List<Enemy>();
            Crosses = new List<Cross>();
        }
        
        /// <summary>
        /// Each call first sweeps out dead crosses and enemies, then rolls an independent chance to
        /// spawn each kind, and finally drops the wall if it died. Sprites spawned here are checked
        /// for removal only on a later call.
        /// </summary>
        public void Update()
        {
            List<Enemy> enemiesToDestroy = new List<Enemy>();
            List<Cross> crossesToDestroy = new List<Cross>();
            // A cross that died after killing marks every cross dead. Crosses after it in the list
            // are collected in this same pass, while ones before it wait for the next call.
            // Setting a flag does not change the list, so the foreach stays valid.
            foreach (Cross cross in Crosses)
            {
                if (!cross.alive)
                {
                    crossesToDestroy.Add(cross);
                    scene.RemoveChild(cross,true);
                    Scheduler.Instance.UnscheduleUpdateForTarget(cross);
                    if (cross.hasKilled)
                    {
                        foreach (Cross otherCross in Crosses)
                        {
                            otherCross.alive = false;
                        }
                    }
                }
            }
            // Removal happens after the loop because changing a List<T> inside its own foreach
            // throws InvalidOperationException.
            foreach (Cross cross in crossesToDestroy)
            {
                Crosses.Remove(cross);
            }
            
            foreach (Enemy enemy in Enemies)
            {
                if(!enemy.alive)
                {
                    enemiesToDestroy.Add(enemy);
                    scene.RemoveChild(enemy,true);
                    Scheduler.Instance.UnscheduleUpdateForTarget(enemy);
                }
            }
            foreach (Enemy enemy in enemiesToDestroy)
            {
                Enemies.Remove(enemy);
            }
            // Random.Next excludes its upper bound, so each kind spawns when its roll hits one
            // value: bats 1 in 50 per call, donkeys 1 in 150, grandmas 1 in 250, Candice 1 in 600,
            // crosses 1 in 3200.
            int batTesting = random.Next(0,50);
            if (batTesting == 10)
            {
                // Height is drawn from 150 up to, but not including, four fifths of
                // AppMain.height, which must be at least 150 or Random.Next throws. Speed is a
                // linear blend from 3 to 15 by a random fraction in [0, 1), so a fraction of 0.5
                // gives 9.
                var TestBat = new BatEnemy(random.Next(150,AppMain.height * 4 / 5),Math.Lerp(3f,15f,(float)random.NextDouble()),ball);
                TestBat.CenterSprite();
                scene.AddChild(TestBat);
                // The controller schedules each enemy's Update itself; without this step the
                // sprite would be drawn but never move or test for hits.
                Scheduler.Instance.ScheduleUpdateForTarget(TestBat,2,false);
                Enemies.Add(TestBat);
            }
            int candiTesting = random.Next(0,600);
            if (candiTesting == 10)
            {
                // Candice and the donkey start no lower than 300, so four fifths of AppMain.height
                // must be at least 300.
                var TestCandi = new Candice(random.Next(300,AppMain.height * 4 / 5),Math.Lerp(10f,20f,(float)random.NextDouble()),ball);
                TestCandi.CenterSprite();
                scene.AddChild(TestCandi);
                if (!candiSongPlayed)
                {
                     candiSongPlayed = AppMain.TryPlaySong("candice.mp3");
                     if (candiSongPlayed)
                     {
                        AppMain.gamevalues.songsplayed++;
                     }
                }
                Scheduler.Instance.ScheduleUpdateForTarget(TestCandi,2,false);
                Enemies.Add(TestCandi);
            }
            int donkeyTesting = random.Next(0,150);
            if (donkeyTesting == 10)
            {
                var TestDonkey = new Donkey(random.Next(300,AppMain.height * 4 / 5),Math.Lerp(5f,15f,(float)random.NextDouble()),ball);
                TestDonkey.CenterSprite();
                scene.AddChild(TestDonkey);
                Scheduler.Instance.ScheduleUpdateForTarget(TestDonkey,2,false);
                Enemies.Add(TestDonkey);
            }
            
            int grandmaTesting = random.Next(0,250);
            if (grandmaTesting == 10)
            {
                // Grandma, cross and wall positions are random on both axes: X from 100 and Y from
                // 300, each up to four fifths of the screen size.
                var TestGrandma = new Grandma(new Vector2(random.Next(100,AppMain.width * 4 / 5),random.Next(300,AppMain.height * 4 / 5)),ball);
                TestGrandma.CenterSprite();
                if (!grandmaSongPlayed)
                {
                     grandmaSongPlayed = AppMain.TryPlaySong("grandma.mp3");
                     if (grandmaSongPlayed)
                     {
                         AppMain.gamevalues.songsplayed++;
                     }
                }
                scene.AddChild(TestGrandma);
                Scheduler.Instance.ScheduleUpdateForTarget(TestGrandma,2,false);
                Enemies.Add(TestGrandma);
            }
            int crossTesting = random.Next(0,3200);
            if (crossTesting == 10)
            {
                var TestCross = new Cross(new Vector2(random.Next(100,AppMain.width * 4 / 5),random.Next(300,AppMain.height * 4 / 5)),ball);
                TestCross.CenterSprite();
                if (!crossSongPlayed)
                {
                     crossSongPlayed = AppMain.TryPlaySong("cross.mp3");
                     if (crossSongPlayed)
                     {
                         AppMain.gamevalues.songsplayed++;
                     }
                }
                scene.AddChild(TestCross);
                Scheduler.Instance.ScheduleUpdateForTarget(TestCross,2,false);
                Crosses.Add(TestCross);
            }
            
            // Reuses the cross roll, so a wall has its own 1 in 3200 chance per call, and only
            // while no wall exists.
            if (crossTesting == 20 && thisWall == null)
            {
                thisWall = new Wall(new Vector2(random.Next(100,AppMain.width * 4 / 5),random.Next(300,AppMain.height * 4 / 5)),ball);
                thisWall.CenterSprite();
                if (!wallSongPlayed)
                {
                     wallSongPlayed = AppMain.TryPlaySong("wall.mp3");
                     if (wallSongPlayed)
                     {
                         AppMain.gamevalues.songsplayed++;
                     }
                }
                scene.AddChild(thisWall);
                Scheduler.Instance.ScheduleUpdateForTarget(thisWall,1,false);
            }
            
            // The wall is not in Enemies, so its removal is handled here, after spawning; once
            // cleared, another wall can spawn on a later call.
            if (thisWall != null)
            {
                if (!thisWall.alive)
                {
                    scene.RemoveChild(thisWall,true);
                    Scheduler.Instance.UnscheduleUpdateForTarget(thisWall);
                    thisWall = null;
                }
            }
        }
        
        /// <summary>
        /// Removes the wall at once, whatever its alive flag, and clears thisWall so a new one can
        /// spawn.
        /// </summary>
        public void KillOffWall()
        {
            if (thisWall != null)
            {
                scene.RemoveChild(thisWall,true);
                Scheduler.Instance.UnscheduleUpdateForTarget(thisWall);
                thisWall = null;
            }
        }
        
        /// <summary>
        /// Only flags the crosses; they leave the scene and scheduler on the next Update.
        /// </summary>
        public void KillAllCrosses()
        {
            foreach(Cross cross in Crosses)
            {
                cross.alive = false;
            }
        }
        
        /// <summary>
        /// Detaches everything at once without waiting for alive flags, then starts fresh lists;
        /// resetting the song flags lets each song play and be counted again.
        /// </summary>
        public void CleanUp()
        {
            foreach (Enemy enemy in Enemies)
            {
                scene.RemoveChild(enemy,true);
                Scheduler.Instance.UnscheduleUpdateForTarget(enemy);
            }   
            foreach (Cross cross in Crosses)
            {
                scene.RemoveChild(cross,true);
                Scheduler.Instance.UnscheduleUpdateForTarget(cross);
            }
            Crosses = new List<Cross>();
            Enemies = new List<Enemy>();
         
            if (thisWall != null)
            {
                scene.RemoveChild(thisWall,true);
                Scheduler.Instance.UnscheduleUpdateForTarget(thisWall);
            }
            thisWall = null;
            
            crossSongPlayed = false;
            wallSongPlayed = false;
            grandmaSongPlayed = false;
            candiSongPlayed = false;
        }
    }
    /// <summary>
    /// Crosses right to left like the bat but uses a box hit test, and the box reaches farther
    /// above its position than below it.
    /// </summary>
    public class Donkey :  Enemy
    {    
        private static Texture2D texture = null;
        private static TextureInfo textureinfo = null;
        private Ball ball;
        public Vector2 position;
        public float speed = 10;
        /// <summary>
        /// Half of the 200 by 171 quad.
        /// </summary>
        public Vector2 center = new Vector2(100.0f,85.5f);
        public Donkey(float y, float speed, Ball ball)
        {
            this.ball = ball;
            if (texture == null)
            {
                texture = new Texture2D("/Application/content/donkey.png", false);
                textureinfo = new TextureInfo(texture);
            }
            TextureInfo = textureinfo;
                
            Quad.S = new Vector2 (200.0f, 171.0f);
            alive = true;
            
            this.speed = speed;
            
            Position = new Vector2(AppMain.width + center.X, y);
            
            position = Position;
        }
        
        ~Donkey()
        {
            
        }
        
        public override void Update(float dt)
        {
            if(alive)
            {
                position.X -= speed;
                Position = position;
                
                // The box spans X ± 80 and Y from 25.65 below to 68.4 above the position (30% and
                // 80% of 85.5), while the ball uses its full Ball.center half-extents.
                float xpaddingme = (position.X - (center.X * .8f));
                float xpaddingball = (ball.Position.X - Ball.center.X);
                
                float xpandingme = (position.X + (center.X * .8f));
                float xpandingball = (ball.Position.X + Ball.center.X);
                
                float ypandingme = position.Y + (center.Y * .8f);
                float ypandingball = ball.Position.Y + Ball.center.Y;
                
                float ypaddingme = position.Y - (center.Y * .3f);
                float ypaddingball = ball.Position.Y - Ball.center.Y;
                
                // Same overlap test as Candice: on both axes, every low edge must be at or below
                // the opposite high edge.
                if(ypaddingme <= ypandingball && ypandingme >= ypaddingball && xpandingme >= xpaddingball && xpaddingme <= xpandingball)
                {
                    alive = false;
                    AppMain.gamevalues.score += (int)(50 * AppMain.gamevalues.pointMultiplier);
                }
                if (position.X < -center.X)
                {
                    alive = false;
                }
            }
        }
    }
    /// <summary>
    /// Stays where it was placed, blinking, until the ball touches it or its timer runs out.
    /// </summary>
    public class Grandma : Enemy
    {
        private static Texture2D texture = null;
        private Ball ball;
        public Vector2 position;
        public Vector2 center;
        /// <summary>
        /// Update calls left before she disappears unhit; it counts calls, not seconds.
        /// </summary>
        private int time;
        private RepeatForever flash;
        public Grandma(Vector2 pos, Ball ball)
        {
            center = new Vector2(90.0f,109.5f);
            // 300 calls; because the check is time < 0 after the decrement, she goes on the 301st
            // call, which is about ten seconds at 30 calls per second.
            time = 30 * 10;
            
            this.ball = ball;
            if (texture == null)
			{
				texture = new Texture2D("/Application/content/grandma.png", false);
			}
            TextureInfo = new Sce.PlayStation.HighLevel.GameEngine2D.Base.TextureInfo(texture);
            Quad.S = new Vector2 (180.0f, 219.0f);
            alive = true;
            
            Position = pos;
            
            position = Position;
            
            // One cycle tints to full opacity over 1 second, then to alpha 0.2 over 1 second, each
            // with a linear tween; RepeatForever loops the cycle.
            Sequence sequence1 = new Sequence();
                TintTo col1 = new TintTo(new Vector4(1.0f,1.0f,1.0f,1.0f), 1.0f);
                    col1.Tween = new DTween(val => val);
                TintTo col2 = new TintTo(new Vector4(1.0f,1.0f,1.0f,0.2f), 1.0f);
                    col2.Tween = new DTween(val => val);
                sequence1.Add(col1);
                sequence1.Add(col2);
                    
            flash = new RepeatForever();
                flash.InnerAction = sequence1;
                
            // Starts fully transparent, so the first tint fades her in.
            Color = new Vector4(1.0f,1.0f,1.0f,0.0f);
            
            RunAction(flash);
            
        }
        
        ~Grandma()
        {
            
        }
        
        public override void Update(float dt)
        {
            if(alive)
            {
                time--;
                
                float xpaddingme = (position.X - (center.X * .8f));
                float xpaddingball = (ball.Position.X - Ball.center.X);
                
                float xpandingme = (position.X + (center.X * .8f));
                float xpandingball = (ball.Position.X + Ball.center.X);
                
                // The box spans X ± 72 and Y from 65.7 below to 43.8 above the position (60% and
                // 40% of 109.5).
                float ypandingme = position.Y + (center.Y * .4f);
                float ypandingball = ball.Position.Y + Ball.center.Y;
                
                float ypaddingme = position.Y - (center.Y * .6f);
                float ypaddingball = ball.Position.Y - Ball.center.Y;
                
                if(ypaddingme <= ypandingball && ypandingme >= ypaddingball && xpandingme >= xpaddingball && xpaddingme <= xpandingball)
                {
                    alive = false;
                    AppMain.gamevalues.score += (int)(100 * AppMain.gamevalues.pointMultiplier);
                    // The endless tint action is stopped on both exits, a hit and a timeout.
                    flash.Stop();
                }
                if (time < 0)
                {
                    alive = false;
                    flash.Stop();
                }
            }
        }
    }
    
}
