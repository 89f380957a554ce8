/*
 * Holds the state of one game session and advances it on each call to gameValuesUpdate. It clears
 * walls when flagged and updates the enemy and power controllers while a game runs unpaused. It
 * also cycles background songs and, once the last life is lost outside infinity mode, pushes the
 * high-score submit scene. The constructor reads AppMain.scene, ball, bat and fontMap, so those
 * must be set before it runs.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Bounce
{
	public class gameValues
	{
		public int lives = 3;
		public int score ;
		public bool infinityMode ;
		public float pointMultiplier =1;
		public bool wallChange = false;
		public EnemyController enemyController;
		public PowerController powerController;
		public bool inGame = false;
		public int songsplayed = 0;

		public gameValues (){
			lives = 3;

			enemyController = new EnemyController (AppMain.scene,AppMain.ball);
			powerController = new PowerController (AppMain.scene,AppMain.bat,AppMain.fontMap,AppMain.ball);
		}

	public void gameValuesUpdate(){
			if(wallChange)
			{
				enemyController.KillOffWall();
				// Cleared here so a wall change is handled on one update only.
				wallChange = false;
			}
			//game running
			if(inGame)
				if (!AppMain.pausing) {

					enemyController.Update ();
					powerController.Update ();
				}

			//playing background music
			if(songsplayed == 5)
			{
				if(AppMain.TryPlaySong("end2.mp3"))
				AppMain.gamevalues.songsplayed+=1;
			}
			if(songsplayed == 6)
			{
				if(AppMain.TryPlaySong("neverstopbouncing.mp3"))
				AppMain.gamevalues.songsplayed+=1;
			}
			if(songsplayed == 7)
			{
				if(AppMain.TryPlaySong("challenge.mp3"))
				{
					songsplayed = 5;
				}
			}

			//if dead
			if(lives ==0 && inGame && !infinityMode)
				{

					if(AppMain.highScoreSubmit == null)
					{
					AppMain.highScoreSubmit = new Highscoresubmit();
					}
					AppMain.highScoreSubmit.UpdateLanguage ();
					// Restoring lives and clearing inGame keep this branch from firing again on
					// the next update.
					lives = 3;
					AppMain.ForcePlaySong ("end2.mp3");
					UISystem.PushScene (AppMain.highScoreSubmit);
					inGame = false;



				}

		}

		public void gameReset()
		{
			score = 0;
			lives = 3;

			powerController.CleanUp ();
			enemyController.CleanUp ();

			AppMain.ball.ResetBall ();
			wallChange = false;
			Bat.ResetBat (AppMain.bat);
			songsplayed = 0;
			// Set last, after the controllers, ball and bat have been reset.
			inGame = true;


		}

		public void KillAllTheCrosses()
		{
			enemyController.KillAllCrosses ();
		}

	}
}
