/*
 * Runs a GameEngine2D ball-and-bat game whose Main method first draws a loading image. It then
 * builds a scene holding a background, the ball, the bat and two labels, starts music and a
 * background high-score load, and loops until quit. Each pass of the loop polls system events,
 * picks out up to two moving touches, handles the Start button, and advances the 2D Director only
 * while not paused and a game or challenge is running. It then refreshes the labels, renders the
 * sprite scene with the UI scene over it and swaps buffers. The static handlers take the UI
 * touch-event signature and move between screens by pushing, popping or setting UISystem scenes,
 * all sharing static state such as gamevalues, challengeGameValues and pausing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;

using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;

using Label = Sce.PlayStation.HighLevel.GameEngine2D.Label;

namespace Bounce
{
    public class AppMain
    {
        /// <summary>
        /// Logical layout size, fixed at 960 by 544 in Main; sprite positions, label placement and
        /// converted touch positions all use this space.
        /// </summary>
        public static int width;
        public static int height;
        
    	/// <summary>
    	/// Actual viewport size in pixels; Main scales the scene by rwidth/width and
    	/// rheight/height, so a 1920-pixel-wide viewport gives an X scale of 2.
    	/// </summary>
    	public static int rwidth;
    	public static int rheight;
        
        public static Label label1;
        public static Label label2;

        public static bool touchControls = true;
        
        private static Sce.PlayStation.HighLevel.UI.Scene TitleMenu;
        private static Sce.PlayStation.HighLevel.UI.Scene MainUI;
        private static Sce.PlayStation.HighLevel.UI.Scene PauseUI;
        /// <summary>
        /// Used as the monitor object in the lock statements of TryPlaySong and ForcePlaySong.
        /// </summary>
        public static string musiclock = "this locks the music";
        /// <summary>
        /// Set when a song load is requested and cleared by ForcePlaySong once the new player is
        /// playing, so TryPlaySong refuses while a load is pending.
        /// </summary>
        private static bool songLocked = false;
        public static bool cameFromGame = false;
        public static Highscoresubmit highScoreSubmit;
        private static HighScoreTable highScoreTable;
        private static ChallengeModeScreen challengeModeScreen;
		public static gameValues gamevalues;
		public static FontMap fontMap;
		public static ScoreData highscores;
		public static ChallengeGameValues challengeGameValues;
		private static HowToPlay howToPlay;
		/// <summary>
		/// Caches one SoundPlayer per file name, so each sound file is loaded only on its first
		/// PlaySound call.
		/// </summary>
		private static Dictionary<string, SoundPlayer> soundPlayerMap = new Dictionary<string, SoundPlayer>();
		/// <summary>
		/// While true, the main loop skips both the Start-button check and Director.Update,
		/// freezing ball and bat while the UI still updates and renders.
		/// </summary>
		public static bool pausing = false;
		/// <summary>
		/// Exit flag of the main loop; the only setter shown is HandleQuitButtonAction.
		/// </summary>
		private static bool gameOver = false;
		private static ChallengeMainGameScene challengeUI;
		public static ChallengeSubmit challengeSubmitScreen;
		private static ChallengeScores challengeScoreTable;

        /// <summary>
        /// Per-frame touch tracking for two fingers: the LastRound flags and prevtouchState vectors
        /// hold what the previous frame recorded in the ThisRound flags and touchState vectors.
        /// </summary>
        public static bool touchedLastRound0 = false;
        public static bool touchedLastRound1 = false;
        public static Vector2 touchState1 = new Vector2(0, 0);
        public static Vector2 touchState2 = new Vector2(0, 0);
        public static Vector2 prevtouchState1 = new Vector2(0, 0);
        public static Vector2 prevtouchState2 = new Vector2(0, 0);

        public static Sce.PlayStation.HighLevel.GameEngine2D.Scene scene;

        static BgmPlayer songPlayer;
        static Bgm song;

        /// <summary>
        /// Runs on a worker thread started in Main; it locks on ball, so ball must already be
        /// assigned, which Main does before starting the thread.
        /// </summary>
        public static void loadscores()
        {
			lock(ball)
			{
				highscores = HighScores.LoadData();
			}
        }

        public static Ball ball;
        public static Bat bat;

        
        public static bool touchedThisRound0 = false;
        public static bool touchedThisRound1 = false;
        
        /// <summary>
        /// The current frame's touches, refilled each loop pass and passed to UISystem.Update.
        /// </summary>
        public static List<TouchData> touchDataList;

        static SpriteTile background;
        /// <summary>
        /// Created before the Director so the loading image can be drawn first; the same context is
        /// handed to Director.Initialize and UISystem.Initialize.
        /// </summary>
        static GraphicsContext c;

        // Main load function. This is where everything happens.
        public static void Main (string[] args)
        {
        	
        	// Draws loading.png once and swaps buffers so it stays visible while the rest of setup
        	// runs.
        	c = new GraphicsContext();
        	Texture2D texture = new Texture2D("/Application/content/loading.png", false);
        	SimpleSprite loadingScreen = new SimpleSprite(c, texture);
        	c.Clear();
        	loadingScreen.Render();
        	c.SwapBuffers();
        	loadingScreen = null;
        	
            Director.Initialize(1024, 1024,c); // Initialize GameEngine2D. If no argumentes, this is default
            
            Texture2D t = new Texture2D("/Application/content/bgeleventy.png", false);
            TextureInfo ti = new TextureInfo(t);
            background = new SpriteTile(ti);
            // The viewport is read after Director.Initialize because the scene scale below depends
            // on it.
            rwidth = Director.Instance.GL.Context.GetViewport().Width;
            rheight = Director.Instance.GL.Context.GetViewport().Height;
            
            width = 960;
            height = 544;
            
            scene = new Sce.PlayStation.HighLevel.GameEngine2D.Scene();
            scene.Camera.SetViewFromViewport();
            background.Position = new Vector2(0, 0);
            // Stretches the background quad over the whole 960x544 logical area.
            background.Quad.S = new Vector2(width, height);
            scene.AddChild(background);
            scene.Scale = new Vector2((float)rwidth / width , (float)rheight / height);
            
            // Renders and presents the background before the remaining loading work continues.
            scene.render();
            
            Director.Instance.GL.Context.SwapBuffers();
            Director.Instance.PostSwap();
            
            // Starts the title music on a worker thread through the songLocked guard.
            TryPlaySong("bouncevox.mp3");
            
            UISystem.Initialize(c);
            // Shows a loading UI scene over the background while the game objects and fonts are
            // created.
            UISystem.SetScene(new LoadScreen());
            
            ball = new Ball();
            // Places the ball at the centre of the logical area, (480, 272).
            ball.Position = new Vector2(width/2, height/2);
            ball.CenterSprite();
            
            bat = Bat.getBat();
            bat.CenterSprite();
            
            scene.AddChild(ball);
            scene.AddChild(bat);
            
            scene.render();
            UISystem.Render();
            
            Director.Instance.GL.Context.SwapBuffers();
            Director.Instance.PostSwap();
            
            Font tempFont = new Font(FontAlias.System, 22, FontStyle.Bold);
            // One FontMap built from a 22-point bold system font is shared by both labels.
            fontMap = new FontMap(tempFont, 512);
            // An empty ScoreData stands in until loadscores replaces it from the worker thread.
            highscores = new ScoreData();
            
            Thread highscoreloadthread = new Thread(loadscores);
            highscoreloadthread.Start();
            
            gamevalues = new gameValues();
            challengeGameValues = new ChallengeGameValues(scene);
			// Score label at the top left, lives label at the top right; the loop rewrites their
			// text each frame.
			label1 = new Label("Score: " + gamevalues.score, fontMap);
			label1.Position = new Vector2(30, height - 30);
			scene.AddChild(label1);
			
			label2 = new Label("Lives: " + gamevalues.lives, fontMap);
			label2.Position = new Vector2(width - 150, height - 30);
			scene.AddChild(label2);
			// Ball and bat get scheduled updates, so they only move when the main loop calls
			// Director.Update.
			Scheduler.Instance.ScheduleUpdateForTarget(ball, 2, false);
            Scheduler.Instance.ScheduleUpdateForTarget(bat, 2, false);

            TitleMenu = new TitleUI();
			UISystem.SetScene(TitleMenu);
            // Keeps the loop from advancing the Director while the title menu is shown.
            gamevalues.inGame = false;
            // The true argument selects a manual loop, so the while loop below drives update,
            // render and swap itself.
            Director.Instance.RunWithScene(scene, true);
            // Set after the title scene is shown, so they apply only to later pushes and pops.
            UISystem.ScenePushTransition = new CrossFadeTransition();
            UISystem.ScenePopTransition = new CrossFadeTransition();

            while (!gameOver) {
                SystemEvents.CheckEvents();
                
                // Moves the previous frame's flags and finger positions into the LastRound state
                // before new touch data is read.
                touchedLastRound0 = false;
                touchedLastRound1 = false;
                if(touchedThisRound0) {
                	touchedLastRound0 = true;

                	prevtouchState1 = touchState1;
                }
                if(touchedThisRound1) {
                	touchedLastRound1 = true;

                	prevtouchState2 = touchState2;
                }

                touchDataList = null;
                touchDataList = Touch.GetData(0);
                TouchData oneTouch = new TouchData();

                // The first touch with Move status becomes finger 1. Its position is converted
                // from normalized coordinates to logical pixels with Y flipped, so X = 0 and Y = 0
                // give (480, 272). Touches that are only pressed down are not counted.
                touchedThisRound0 = false;
                touchedThisRound1 = false;
                foreach(TouchData data in touchDataList)
                {
                	if(data.Status == TouchStatus.Move) // Move
                	{
						touchState1 = new Vector2((data.X + 0.5f) * width, height - (data.Y + 0.5f) * height);
						oneTouch = data;
						touchedThisRound0 = true;
                		break;
                	}

                }

                if(touchedThisRound0)
                {
                	// Removing finger 1 makes the next loop pick a different moving touch as
                	// finger 2. It is added back afterwards, at the end of the list, so UISystem
                	// still receives every touch.
                	touchDataList.Remove(oneTouch);
                }

                foreach(TouchData data in touchDataList)
                {
                	if(data.Status == TouchStatus.Move) // Move
                	{
						touchState2 = new Vector2((data.X + 0.5f) * width, height - (data.Y + 0.5f) * height);
						touchedThisRound1 = true;
                		break;
                	}
                }

                if(touchedThisRound0)
                {
                	touchDataList.Add(oneTouch);
                }
				// Start pauses only when not already paused and the current UI scene is the normal
				// or the challenge game scene; the handler is called with null arguments.
				if(pausing == false && ((GamePad.GetData(0).Buttons & GamePadButtons.Start) != 0))
                {

                    // Currently on main screen, bring up a pause screen
                    if (UISystem.CurrentScene.Equals(MainUI) || UISystem.CurrentScene.Equals(challengeUI))
                    {
                       PauseAction(null, null);
                    }
                }
				if(pausing == false)
				{
					// Ball and bat stop moving on menus because the Director is advanced only in a
					// normal game or a running challenge.
					if(gamevalues.inGame == true || challengeGameValues.isChallengeRunning == true)
					{
					Director.Instance.Update();
					}
				}
                // Runs every frame, even while paused or on menus.
                gamevalues.gameValuesUpdate();
                
                if (gamevalues.inGame == true) 
                {
					label1.Text = "Score: " + gamevalues.score;
					// Infinity mode shows a longer text, so the label is moved 355 pixels in from
					// the right edge instead of 150.
					if(gamevalues.infinityMode)
					{
						label2.Text = "Lives: So large, basically NaN (natch)";
						label2.Position = new Vector2(width - 355, height - 30);
					}
					else
					{
                		label2.Text = "Lives: " + gamevalues.lives;
						label2.Position = new Vector2(width - 150, height - 30);
					}
					
					
                }
                else if (challengeGameValues.isChallengeRunning)
                {
                    label1.Text = "Deaths: " + challengeGameValues.deaths;
                    label2.Text = "Level: " + challengeGameValues.level;
                    // Clears AngledWall's static flag after the frame's Director.Update, so each
                    // challenge frame starts with it false.
                    AngledWall.collidedthisframe = false;
                }

                // Render sprites to texture
                Director.Instance.Render();

                // Update Scenes
                UISystem.Update(touchDataList);

                // UI rendering follows the sprite render, so UI scenes are drawn on top of the
                // game.
                UISystem.Render();

                // Do not put label rendering code here

                // Swap rendertarget with texture

                Director.Instance.GL.Context.SwapBuffers();
                Director.Instance.PostSwap();
            }
      		
            // Reached only after gameOver has been set and the loop has ended.
            Director.Terminate();
        }

        // load for SoundPlayers (sound effects)
        public static void PlaySound(string soundName)
        {
            // Loads and caches the player on first use of a name; later calls reuse the cached
            // player.
            if (!soundPlayerMap.ContainsKey(soundName))
            {
                SoundPlayer newSongPlayer = new Sound("/Application/content/"+ soundName).CreatePlayer();
                soundPlayerMap.Add(soundName, newSongPlayer);
            }
            
            SoundPlayer player;
            soundPlayerMap.TryGetValue(soundName, out player);
            player.Play();
        }

        /// <summary>
        /// Returns false without starting anything if a song load is pending or the current player
        /// is playing. Otherwise it claims songLocked and starts a load thread, returning true.
        /// </summary>
        public static bool TryPlaySong(string songName)
        {
            if (songLocked)
            {
                return false;
            }
            lock(musiclock)
            {
            // Checked again under the lock because another thread may have claimed songLocked
            // after the unlocked check.
            if ((songPlayer != null && songPlayer.Status == BgmStatus.Playing) || songLocked)
            {
                return false;
            }
            // Claiming the flag inside the lock makes a second caller fail before the thread has
            // started.
            songLocked = true;
            }
            StartTheSongingThread(songName);
            return true;
        }

        public static void StartTheSongingThread(String s)
        {
            // Unlike TryPlaySong this does no status check, so the challenge handlers always
            // switch tracks; it still sets songLocked to block TryPlaySong until the load
            // finishes.
            Thread playSongThread = new Thread(() => ForcePlaySong(s ));
        	songLocked = true;
            playSongThread.Start();
        
        }

		/// <summary>
		/// Replaces the current song under musiclock: it disposes the old player and song, creates
		/// and plays the new one, then clears songLocked. When called directly, as in the start
		/// handlers, it runs on the caller's thread.
		/// </summary>
		public static void ForcePlaySong(String songName)
		{
			lock(musiclock)
			{
				if (songPlayer != null)
					songPlayer.Dispose(); // You can't use a song player that has been used by
						// another song (it will not play if you try)
				if (song != null)
					song.Dispose();
				// The new Bgm is kept in song so the next call can dispose it.
				Bgm newSong = new Bgm("/Application/content/" + songName);
				songPlayer = newSong.CreatePlayer();
				song = newSong;
				
				songPlayer.Play();
				
				songLocked = false;
			}
		}


        //button press functions
        
        // Title Sceen button action events
        //***********************
        public static void HandleStartButtonAction(object sender, TouchEventArgs e)
        {
            // Starts a normal game: it resets values, enables inGame with infinity and challenge
            // off, and reuses one MainGame scene once created.
            gamevalues.gameReset();
            gamevalues.inGame = true;
            gamevalues.infinityMode = false;
            challengeGameValues.isChallengeRunning = false;
            if (MainUI == null)
            {
                MainUI = new MainGame();
            }
            UISystem.PushScene(MainUI);
            // Called directly rather than through TryPlaySong, so the track restarts even if it is
            // already playing.
            ForcePlaySong("bouncevox.mp3");
        }

        /// <summary>
        /// Same as the start handler except that infinityMode is true, which switches the lives
        /// label in the main loop.
        /// </summary>
        public static void HandleInfinityButtonAction(object sender, TouchEventArgs e)
        {
            gamevalues.gameReset();
            gamevalues.inGame = true;
            gamevalues.infinityMode = true;
            challengeGameValues.isChallengeRunning = false;
            if (MainUI == null)
            {
                MainUI = new MainGame();
            }
            UISystem.PushScene(MainUI);
            ForcePlaySong("bouncevox.mp3");
        }
        
        /// <summary>
        /// SetScene replaces the UI scene rather than pushing onto it. ButtonShowWorkerOuter runs
        /// under the same ball lock used by the high-score load and updates.
        /// </summary>
        public static void HandleChallengeButtonAction(object sender, TouchEventArgs e)
        {
            if (challengeModeScreen == null)
            {
                challengeModeScreen = new ChallengeModeScreen();
            }
            UISystem.SetScene(challengeModeScreen);
            
            lock(ball)
            {
            	challengeModeScreen.ButtonShowWorkerOuter();
            }
        }
        
        /// <summary>
        /// Resets state for a challenge. inGame is false so the loop shows deaths and level, and
        /// isChallengeRunning is true so the Director still advances. The ball goes to (480, 181),
        /// since 544/3 is integer division, facing -π/2. The level is set to 1 here, and the
        /// challenge button handlers then override it.
        /// </summary>
        public static void ChallengePrep()
        {
            gamevalues.gameReset();
            gamevalues.inGame = false;
            challengeGameValues.deaths = 0;
            challengeGameValues.UpdateLevel(1);
            ball.SetPosition(new Vector2(width/2, height/3));
            ball.rotation = (float) System.Math.PI / -2;
            ball.Veloceraptor();
            challengeGameValues.waitForButton = true;
            challengeGameValues.levelsPlayedThisRound = 0;
            challengeGameValues.isChallengeRunning = true;

            if (challengeUI == null)
            {
                challengeUI = new ChallengeMainGameScene();
            }
            // The challenge game scene is pushed over the challenge selection screen, which
            // EndGameAction's second pop later reveals.
            UISystem.PushScene(challengeUI);
        }

        public static void HandleQuitButtonAction(object sender, TouchEventArgs e)
        {
            gameOver = true;
        }
        
        /// <summary>
        /// UpdateState is called with null arguments after the push.
        /// </summary>
        public static void HandleHTPButtonAction(object sender, TouchEventArgs e)
        {
            if (howToPlay == null)
            {
                howToPlay = new HowToPlay();
            }
            UISystem.PushScene(howToPlay);
            howToPlay.UpdateState(null, null);
        }
        
        /// <summary>
        /// Puts the ball back at its challenge start; height/3f gives 181.33 here, unlike
        /// ChallengePrep's integer 181.
        /// </summary>
        public static void ResetBallAction(object sender, TouchEventArgs e)
        {
            ball.rotation = (float)System.Math.PI / -2;
            ball.SetPosition(new Vector2(width/2f,height/3f));
            ball.Veloceraptor();
            challengeGameValues.waitForButton = true;
        }
        // Pause button behaviors
        // *****************
        public static void PauseAction(object sender, TouchEventArgs e)
		{
			
			
			// The pause scene is created once and pushed over the game scene; setting pausing then
			// stops Director updates and further Start checks.
			if (PauseUI == null)
			{
				PauseUI = new PauseLayout();
			}
			UISystem.PushScene(PauseUI);
            pausing = true;
		}

		/// <summary>
		/// Pops the pause scene and lets the loop resume updating the Director.
		/// </summary>
		public static void ResumeAction(object sender, TouchEventArgs e)
		{
			UISystem.PopScene();
            pausing = false;
		}

        /// <summary>
        /// Unpauses, ends both modes and resets the challenge level. TryPlaySong changes nothing if
        /// a song is playing or loading. The two pops remove the pause scene and then the game
        /// scene.
        /// </summary>
        public static void EndGameAction(object sender, TouchEventArgs e)
        {
            pausing = false;
            TryPlaySong("bouncevox.mp3");
            challengeGameValues.isChallengeRunning = false;
            challengeGameValues.CleanUp();
            challengeGameValues.level = 0;
            gamevalues.inGame = false;
            UISystem.PopScene();
            UISystem.PopScene();
            ((TitleUI)TitleMenu).UpdateLanguage();
        }
        
        /// <summary>
        /// A name that parses as an integer, or an empty name, is replaced with "Player", so "123"
        /// becomes "Player" while "abc" is kept.
        /// </summary>
        public static void SubmitAction(object sender, TouchEventArgs e)
        {
        	string temp = highScoreSubmit.EditableText_1.Text;
        	int a;
        	if(Int32.TryParse(temp, out a) || temp.Equals("")){
        		temp = "Player";
        	}
        	
        	// Updated under the same lock as the background high-score load.
        	lock(ball)
        	{	
        	HighScores.update(gamevalues.score, temp, highscores);
        	}
        	
        	if (highScoreTable == null)
            {
                highScoreTable = new HighScoreTable();
            }
            // The table's language and items are refreshed before it is pushed, so the new entry
            // shows.
            highScoreTable.UpdateLanguage();
            highScoreTable.HighScorePanel.UpdateItems();
            cameFromGame = true;
            UISystem.PushScene(highScoreTable);
        }
        
        /// <summary>
        /// Records the challenge's deaths and level under the entered name, with the same "Player"
        /// substitution as SubmitAction.
        /// </summary>
        public static void ChallengeSubmitAction(object sender, TouchEventArgs e)
        {
        	string temp = challengeSubmitScreen.EditableText_1.Text;
        	int a;
        	if(Int32.TryParse(temp, out a) || temp.Equals("")){
        		temp = "Player";
        	}
        	
        	lock(ball)
        	{
        	HighScores.updateChallenge(challengeGameValues.deaths, temp, challengeGameValues.level, highscores);
        	challengeModeScreen.ButtonShowWorkerOuter();
        	}
        	
        	cameFromGame = true;
        	// Level and deaths are cleared only after they have been recorded.
        	challengeGameValues.level = 0;
        	challengeGameValues.deaths = 0;
        	
        	if (challengeScoreTable == null)
            {
                challengeScoreTable = new ChallengeScores();
            }
            challengeScoreTable.UpdateLanguage();
            challengeScoreTable.HighScorePanel.UpdateItems();
            UISystem.PushScene(challengeScoreTable);
        }
        
        /// <summary>
        /// Records 1000000 deaths under "Player" for the current level instead of a real result.
        /// </summary>
        public static void ChallengeDontSubmitAction(object sender, TouchEventArgs e)
        {
        	lock(ball)
        	{
        	HighScores.updateChallenge(1000000, "Player", challengeGameValues.level, highscores);
        	challengeModeScreen.ButtonShowWorkerOuter();
        	}
        	
        	cameFromGame = true;
        	challengeGameValues.level = 0;
        	challengeGameValues.deaths = 0;
        	
        	if (challengeScoreTable == null)
            {
                challengeScoreTable = new ChallengeScores();
            }
            // Unlike ChallengeSubmitAction, it pushes the table without refreshing its language or
            // items.
            UISystem.PushScene(challengeScoreTable);
        }
        
        /// <summary>
        /// Records nothing and pushes the high-score table.
        /// </summary>
        public static void DontSubmitAction(object sender, TouchEventArgs e)
        {
        	cameFromGame = true;
        	if (highScoreTable == null)
            {
                highScoreTable = new HighScoreTable();
            }
            UISystem.PushScene(highScoreTable);
        }
        
        /// <summary>
        /// The score-table navigation handlers each create their table on first use and switch to
        /// it with SetScene.
        /// </summary>
        public static void OnlineNextAction(object sender, TouchEventArgs e)
        {
        	if (challengeScoreTable == null)
            {
                challengeScoreTable = new ChallengeScores();
            }
            UISystem.SetScene(challengeScoreTable);
        }
        
        public static void HighBackAction(object sender, TouchEventArgs e)
        {
        	if (highScoreTable == null)
            {
                highScoreTable = new HighScoreTable();
            }
            UISystem.SetScene(highScoreTable);
        }
        
        public static void HighNextAction(object sender, TouchEventArgs e)
        {
        	if (challengeScoreTable == null)
            {
                challengeScoreTable = new ChallengeScores();
            }
            UISystem.SetScene(challengeScoreTable);
        }
        
        public static void OnlineBackAction(object sender, TouchEventArgs e)
        {
        	if (highScoreTable == null)
            {
                highScoreTable = new HighScoreTable();
            }
            UISystem.SetScene(highScoreTable);
        }
        
        /// <summary>
        /// TryPlaySong restarts the title music only if nothing is playing or loading; SetScene
        /// then returns to the title menu.
        /// </summary>
        public static void ReturnAction(object sender, TouchEventArgs e)
        {
        	
        	TryPlaySong("bouncevox.mp3");
        	UISystem.SetScene(TitleMenu);
            ((TitleUI)TitleMenu).UpdateLanguage(); 
        }
        
        public static void HandleHighScoreButtonAction(object sender, TouchEventArgs e)
        {
        	if (highScoreTable == null)
            {
                highScoreTable = new HighScoreTable();
            }
            UISystem.SetScene(highScoreTable);	
        }
        
        /// <summary>
        /// Pops one scene before setting the title menu.
        /// </summary>
        public static void ChallengeReturnAction(object sender, TouchEventArgs e)
        {
        	TryPlaySong("bouncevox.mp3");
        	UISystem.PopScene();
        	UISystem.SetScene(TitleMenu);
        	((TitleUI)TitleMenu).UpdateLanguage(); 
        }
        
        /// <summary>
        /// Each numbered challenge button runs ChallengePrep, starts its own track on a worker
        /// thread, and sets the first level. The first levels are 1, 11, 21 and so on up to 71 for
        /// the eighth button.
        /// </summary>
        public static void HandleChallengeOneButtonAction(object sender, TouchEventArgs e)
		{
			ChallengePrep();
			StartTheSongingThread("challenge.mp3");
            challengeGameValues.UpdateLevel(1);
		}
		
		public static void HandleChallengeTwoButtonAction(object sender, TouchEventArgs e)
		{
			ChallengePrep();
			StartTheSongingThread("end2.mp3");
            challengeGameValues.UpdateLevel(11);
		}
		
		public static void HandleChallenge3ButtonAction(object sender, TouchEventArgs e)
		{
			ChallengePrep();
			StartTheSongingThread("neverstopbouncing.mp3");
            challengeGameValues.UpdateLevel(21);
		}
		
		public static void HandleChallenge4ButtonAction(object sender, TouchEventArgs e)
		{
			ChallengePrep();
			StartTheSongingThread("challenge.mp3");
            challengeGameValues.UpdateLevel(31);
		}
		
		public static void HandleChallenge5ButtonAction(object sender, TouchEventArgs e)
		{
			ChallengePrep();
			StartTheSongingThread("end2.mp3");
            challengeGameValues.UpdateLevel(41);
		}
		
		public static void HandleChallenge6ButtonAction(object sender, TouchEventArgs e)
		{
			ChallengePrep();
			StartTheSongingThread("challenge.mp3");
            challengeGameValues.UpdateLevel(51);
		}
		
		public static void HandleChallenge7ButtonAction(object sender, TouchEventArgs e)
		{
			ChallengePrep();
			StartTheSongingThread("neverstopbouncing.mp3");
            challengeGameValues.UpdateLevel(61);
		}
		
		public static void HandleChallenge8ButtonAction(object sender, TouchEventArgs e)
		{
			ChallengePrep();
			StartTheSongingThread("end2.mp3");
            challengeGameValues.UpdateLevel(71);
		}
        
        /// <summary>
        /// Returns to the title menu by replacing the scene and refreshes its language.
        /// </summary>
        public static void HandleChallengeBackButtonAction(object sender, TouchEventArgs e)
        {
    	UISystem.SetScene(TitleMenu);
      	((TitleUI)TitleMenu).UpdateLanguage(); 
        }
        
    }
    

}
