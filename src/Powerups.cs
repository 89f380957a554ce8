/*
 * Falling powerup pickups and the controller that spawns, times and applies them.
 * PowerController.Update runs once per frame: it removes dead pickups from the scene, turns a
 * collected one into a countdown stored in powerTime and the static powerActive flags, drives the
 * labels, point multiplier and bat speed, and randomly spawns new pickups. Each Powerup is
 * scheduled on its own. It falls by its speed every tick and marks itself dead, and activated if
 * it touched the bat or ball, for the controller to collect. The arrays powers, powerTime,
 * refTime, powerActive and powerPositions are all indexed by (int)PowerType, so the enum values
 * must run from 0 to 2.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;

namespace Bounce
{
	public class Powerup : SpriteUV
	{
		private static Texture2D texture;
		public PowerType power;
		private Bat bat;
		private Ball ball;
		public bool activated;
		public bool alive;
		public Vector2 position;
		private float speed;
		/// <summary>
		/// Half of the 119 by 80 quad size, used as half-extents for the collision boxes and for
		/// the spawn and despawn heights.
		/// </summary>
		public Vector2 center = new Vector2 (59.5f, 40.0f);
		
		/// <summary>
		/// Spawn X for each power type, indexed by (int)PowerType: a quarter, a half and three
		/// quarters of the screen width.
		/// </summary>
		private float[] powerPositions = {AppMain.width / 4, AppMain.width / 2, 3 * AppMain.width / 4};
		public Powerup (PowerType p, float speed, Bat bat, Ball ball)
		{
			this.power = p;
			// Starts one half-height above the top edge, so the sprite enters from off screen.
			this.Position = new Vector2 (powerPositions[(int) p], AppMain.height + center.Y);
			this.activated = false;
			this.bat = bat;
			this.ball = ball;
			
			// The texture is loaded once and shared by every powerup through the static field.
			if (Powerup.texture == null) {
				Powerup.texture = new Texture2D ("/Application/content/powerup.png", false);
			}
			TextureInfo = new TextureInfo (Powerup.texture);
			
			Quad.S = new Vector2 (119.0f, 80.0f);
			alive = true;
			this.speed = speed;
			// Kept as a separate field because Position returns a Vector2 struct, so its Y cannot
			// be changed in place; Update edits this copy and writes it back.
			this.position = this.Position;
		}
		
		public override void Update (float dt)
		{
			if (alive) {
				// Moves a fixed amount per update, not scaled by dt; with the spawner's speeds of
				// 3 to 9, it falls 3 to 9 units per tick.
				position.Y -= speed;
				Position = position;
				// Takes the offset from the bat, rotates it by the negative bat rotation and
				// subtracts the result from the bat position, giving a point to test against the
				// bat's unrotated box.
				float cosa = (float) Math.Cos(-Bat.bat.rotation);
				float sina = (float) Math.Sin(-Bat.bat.rotation);
				
				float tx = position.X - Bat.bat.position.X;
				float ty = position.Y - Bat.bat.position.Y;
				
				Vector2 rotpos = new Vector2(tx * cosa - ty * sina, tx * sina + ty * cosa);
				rotpos = Bat.bat.position - rotpos;
				
				// The pickup box is narrowed to 0.7 of its half-width: 59.5 * 0.7 = 41.65, so it
				// is about 83 units wide against a 119-unit sprite, and 80 high.
				float selfX = rotpos.X - center.X * 0.7f;
				float selfY = rotpos.Y - center.Y;
				float selfW = rotpos.X + center.X * 0.7f;
				float selfH = rotpos.Y + center.Y;
				
				float otherX = bat.Position.X - Bat.center.X;
				float otherY = bat.Position.Y - Bat.center.Y;
				float otherW = bat.Position.X + Bat.center.X;
				float otherH = bat.Position.Y + Bat.center.Y;
				
				// Overlap test on two axis-aligned boxes; boxes that only share an edge still
				// count as collided.
				bool collided = !(selfH < otherY
					|| selfY > otherH
					|| selfX > otherW
					|| selfW < otherX);
				
				if (collided) {
					this.alive = false;
					activated = true;
				}
				
				// The ball check uses the unrotated position with the same narrowed box.
				selfX = position.X - center.X * 0.7f;
				selfY = position.Y - center.Y;
				selfW = position.X + center.X * 0.7f;
				selfH = position.Y + center.Y;
				
				otherX = ball.Position.X - Ball.center.X;
				otherY = ball.Position.Y - Ball.center.Y;
				otherW = ball.Position.X + Ball.center.X;
				otherH = ball.Position.Y + Ball.center.Y;
				
				collided = !(selfH < otherY
					|| selfY > otherH
					|| selfX > otherW
					|| selfW < otherX);
				
				if (collided) {
					this.alive = false;
					activated = true;
				}
				
				// Leaving past the bottom kills the pickup without activating it, so the
				// controller drops it with no effect.
				if (position.Y < (-center.Y)) {
					this.alive = false;
				}
			}
		}
	}
	
	public class PowerController
	{
		Scene scene;
		Bat bat;
		Ball ball;
		FontMap fontMap;
		Label label1, label2, label3;

		Random random = new Random ();
		/// <summary>
		/// Holds at most one falling pickup per type; a slot is null when none of that type is in
		/// flight.
		/// </summary>
		Powerup[] powers = new Powerup[3];
		int[] powerTime = new int[3];
		/// <summary>
		/// Effect lengths are counted in controller updates, not seconds. Each must be at least 1,
		/// since a countdown only stops when it reaches exactly zero.
		/// </summary>
		public int[] refTime = {600, 600, 600};
		/// <summary>
		/// Static, so the active state is shared beyond this controller instance.
		/// </summary>
		public static bool[] powerActive = new bool[3];
		bool ballVoodooPlayed;
		
		public PowerController (Scene s, Bat b, FontMap fmap, Ball bal)
		{
			this.scene = s;
			this.bat = b;
			this.ball = bal;
			this.fontMap = fmap;

			PowerController.powerActive [(int)PowerType.DoublePoints] = false;
			PowerController.powerActive [(int)PowerType.BallVoodoo] = false;
			PowerController.powerActive [(int)PowerType.BatSpeedup] = false;
		}
		
		public void Update ()
		{
			// Slot i matches (int)PowerType, so a collected pickup starts the timer for its own
			// type at refTime.
			for (int i = 0; i < this.powers.Length; ++i) {
				if (this.powers [i] != null && !this.powers [i].alive) {
					this.scene.RemoveChild (this.powers [i], true);

					if (this.powers [i].activated) {
						PowerController.powerActive [i] = true;
						this.powerTime [i] = this.refTime [i];
					}
					this.powers [i] = null;
				}
			}

			if (PowerController.powerActive [(int)PowerType.DoublePoints]) {
				// powerTime equals refTime only on the first update after activation, because it
				// is decremented below, so the label is created and added once.
				if (this.powerTime [(int)PowerType.DoublePoints] == this.refTime [(int)PowerType.DoublePoints]) {
					this.label1 = new Label ("Double Points: " + this.powerTime [(int)PowerType.DoublePoints], this.fontMap);
					this.label1.Position = new Vector2 (AppMain.width / 4 - 100, 40);
					this.scene.AddChild (this.label1);
				}
				this.label1.Text = "Double Points: " + this.powerTime [(int)PowerType.DoublePoints];
				AppMain.gamevalues.pointMultiplier = 2;

				// With refTime 600, the label shows 600 down to 1 and the effect ends on the 600th
				// update.
				this.powerTime [(int)PowerType.DoublePoints]--;
				if (this.powerTime [(int)PowerType.DoublePoints] == 0) {
					PowerController.powerActive [(int)PowerType.DoublePoints] = false;
					AppMain.gamevalues.pointMultiplier = 1;
					this.scene.RemoveChild (this.label1, true);
				}
			}

			if (PowerController.powerActive [(int)PowerType.BatSpeedup]) {
				if (this.powerTime [(int)PowerType.BatSpeedup] == this.refTime [(int)PowerType.BatSpeedup]) {
					this.label2 = new Label ("Bat Speedup: " + this.powerTime [(int)PowerType.BatSpeedup], this.fontMap);
					this.label2.Position = new Vector2 (3 * AppMain.width / 4 - 100, 40);
					this.scene.AddChild (this.label2);
				}
				this.label2.Text = "Bat Speedup: " + this.powerTime [(int)PowerType.BatSpeedup];
				Bat.speedup = 1.5f;

				this.powerTime [(int)PowerType.BatSpeedup]--;
				if (this.powerTime [(int)PowerType.BatSpeedup] == 0) {
					PowerController.powerActive [(int)PowerType.BatSpeedup] = false;
					Bat.speedup = 1;
					this.scene.RemoveChild (this.label2, true);
				}
			}

			if (PowerController.powerActive [(int)PowerType.BallVoodoo]) {
				// The song is retried each update until TryPlaySong reports success, then not
				// again until CleanUp clears the flag; songsplayed counts only successful starts.
				if (!this.ballVoodooPlayed) {
					this.ballVoodooPlayed = AppMain.TryPlaySong ("ballvoodoo.mp3");
					if (this.ballVoodooPlayed) {
						AppMain.gamevalues.songsplayed++;
					}
				}
				if (this.powerTime [(int)PowerType.BallVoodoo] == this.refTime [(int)PowerType.BallVoodoo]) {
					this.label3 = new Label ("Bat Speedup: " + this.powerTime [(int)PowerType.BallVoodoo], this.fontMap);
					this.label3.Position = new Vector2 (AppMain.width / 2 - 100, 40);
					this.scene.AddChild (this.label3);
				}
				this.label3.Text = "Ball Voodoo: " + this.powerTime [(int)PowerType.BallVoodoo];

				this.powerTime [(int)PowerType.BallVoodoo]--;
				if (this.powerTime [(int)PowerType.BallVoodoo] == 0) {
					PowerController.powerActive [(int)PowerType.BallVoodoo] = false;
					this.scene.RemoveChild (this.label3, true);
				}
			}

			// Next(0, 1200) returns 0 to 1199, so each of the values 10, 11 and 12 has a 1 in 1200
			// chance per update, and at most one pickup spawns per call. A type spawns only when
			// none of it is falling and its effect is not running.
			int power = random.Next (0, 1200);
			if (power == 10 && this.powers [(int)PowerType.DoublePoints] == null && !PowerController.powerActive [(int)PowerType.DoublePoints]) {
				Powerup po = new Powerup (PowerType.DoublePoints, random.Next (3, 10), this.bat, this.ball);
				this.powers [(int)PowerType.DoublePoints] = po;
				po.CenterSprite ();
				this.scene.AddChild (po);
				// Registers the pickup with the scheduler so its own Update runs every tick
				// alongside this controller.
				Scheduler.Instance.ScheduleUpdateForTarget (po, 3, false);
				
			} else if (power == 11 && this.powers [(int)PowerType.BallVoodoo] == null && !PowerController.powerActive [(int)PowerType.BallVoodoo]) {
				Powerup po = new Powerup (PowerType.BallVoodoo, random.Next (3, 10), this.bat, this.ball);
				this.powers [(int)PowerType.BallVoodoo] = po;
				po.CenterSprite ();
				this.scene.AddChild (po);
				Scheduler.Instance.ScheduleUpdateForTarget (po, 3, false);
				
			} else if (power == 12 && this.powers [(int)PowerType.BatSpeedup] == null && !PowerController.powerActive [(int)PowerType.BatSpeedup]) {
				Powerup po = new Powerup (PowerType.BatSpeedup, random.Next (3, 10), this.bat, this.ball);
				this.powers [(int)PowerType.BatSpeedup] = po;
				po.CenterSprite ();
				this.scene.AddChild (po);
				Scheduler.Instance.ScheduleUpdateForTarget (po, 3, false);
			}
		}

		/// <summary>
		/// Removes falling pickups and labels, then clears the active flags, the point multiplier
		/// and the song flag so play resumes with no effects; a label's timer is zeroed only when
		/// that label exists.
		/// </summary>
		public void CleanUp ()
		{
			// The label and flag resets sit inside the loop, so they repeat on each pass; after
			// the first pass the labels are null and only the flag writes run again.
			for (int i = 0; i < this.powers.Length; ++i) {
				if (this.powers [i] != null) {
					this.scene.RemoveChild (this.powers [i], true);
					this.powers [i] = null;
				}

				if (this.label1 != null) {
					this.scene.RemoveChild (this.label1, true);
					powerTime[0] = 0;
					this.label1 = null;
				}

				if (this.label2 != null) {
					this.scene.RemoveChild (this.label2, true);
					powerTime[1] = 0;
					this.label2 = null;
				}

				if (this.label3 != null) {
					this.scene.RemoveChild (this.label3, true);
					powerTime[2] = 0;
					this.label3 = null;
				}

				this.ballVoodooPlayed = false;
				AppMain.gamevalues.pointMultiplier = 1;
				PowerController.powerActive [(int)PowerType.DoublePoints] = false;
				PowerController.powerActive [(int)PowerType.BallVoodoo] = false;
				PowerController.powerActive [(int)PowerType.BatSpeedup] = false;
			}
		}
	}
}
