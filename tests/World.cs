/*
 * Builds the engine, the UI and AppMain's statics in the test process once, then resets the save
 * and game state before every test; Tap feeds one scripted touch through the UI system.
 */
using System.IO;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.UI;
using Label = Sce.PlayStation.HighLevel.GameEngine2D.Label;
using Scene = Sce.PlayStation.HighLevel.GameEngine2D.Scene;

namespace Bounce.Tests
{
	/// <summary>
	/// AppMain's statics set up in this process the way AppMain.Main sets them, once; each test
	/// starts from a clean save and a reset game.
	/// </summary>
	static class World
	{
		/// <summary>
		/// Set by the first Ready call, so the engine and AppMain statics are built only once per
		/// process.
		/// </summary>
		static bool ready;

		public static void CleanSave()
		{
			// CreateDirectory does nothing if the folder exists, and File.Delete does not throw
			// for a missing file, so this runs whether or not a save is there.
			Directory.CreateDirectory("/Documents");
			File.Delete("/Documents/hsavedata.dat");
			File.Delete("/Documents/temp.dat");
		}

		public static void Ready()
		{
			CleanSave();
			if (!ready) {
				ready = true;
				GraphicsContext c = new GraphicsContext();
				Director.Initialize(1024, 1024, c);
				// Other tests rely on this 960 by 544 size, such as the ball's reset to (480,
				// 272).
				AppMain.width = AppMain.rwidth = 960;
				AppMain.height = AppMain.rheight = 544;
				AppMain.scene = new Scene();
				UISystem.Initialize(c);
				AppMain.ball = new Ball();
				AppMain.bat = Bat.getBat();
				AppMain.scene.AddChild(AppMain.ball);
				AppMain.scene.AddChild(AppMain.bat);
				AppMain.fontMap = new FontMap(new Font(FontAlias.System, 22, FontStyle.Bold), 512);
				AppMain.gamevalues = new gameValues();
				AppMain.challengeGameValues = new ChallengeGameValues(AppMain.scene);
				AppMain.label1 = new Label("Score: 0", AppMain.fontMap);
				AppMain.label2 = new Label("Lives: 3", AppMain.fontMap);
				AppMain.scene.AddChild(AppMain.label1);
				AppMain.scene.AddChild(AppMain.label2);
				Scheduler.Instance.ScheduleUpdateForTarget(AppMain.ball, 2, false);
				Scheduler.Instance.ScheduleUpdateForTarget(AppMain.bat, 2, false);
				Director.Instance.RunWithScene(AppMain.scene, true);
			}
			// Reloaded after CleanSave, so every test starts from the fresh tables.
			AppMain.highscores = HighScores.LoadData();
			// Releases all buttons and centres the stick, so no input held in one test carries
			// into the next.
			Device.Run("release");
			Device.Run("stick 0 0");
			AppMain.gamevalues.gameReset();
			AppMain.gamevalues.inGame = false;
			// When no levels have been loaded yet, level is set to 0 before CleanUp. Afterwards
			// the challenge starts at level 0 with no deaths and no waiting ball.
			if (AppMain.challengeGameValues.levelDictionary == null)
				AppMain.challengeGameValues.level = 0;
			AppMain.challengeGameValues.CleanUp();
			AppMain.challengeGameValues.level = 0;
			AppMain.challengeGameValues.deaths = 0;
			AppMain.challengeGameValues.waitForButton = false;
			AngledWall.collidedthisframe = false;
			// Clears touch state left by earlier taps, with touch controls on.
			AppMain.touchControls = true;
			AppMain.touchedThisRound0 = AppMain.touchedThisRound1 = AppMain.touchedLastRound0 = AppMain.touchedLastRound1 = false;
		}

		/// <summary>A finger taps the screen point: down one frame, up the next.</summary>
		public static void Tap(float x, float y)
		{
			// Each of the two frames is read by Device.Frame and handed to the UI with the first
			// touch's data.
			Device.Script = new StringReader("tap " + x + " " + y + "\nwait 2\n");
			for (int frame = 0; frame < 2; frame++) {
				Device.Frame();
				UISystem.Update(Touch.GetData(0));
			}
		}
	}
}
