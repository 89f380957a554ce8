/*
 * End-to-end tests that run the built game through Play, feeding it a script of waits, taps,
 * button presses and screen commands on standard input, then reading the screens it prints. Each
 * screen starts with the scene's name, lists widgets and field sprites with positions, and ends
 * with a music line, which is where Play.Screens splits them. Play.Run starts from a clean save
 * unless told otherwise, so each test sees only what its own script did.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Bounce.Tests
{
	/// <summary>One test a job, through the built game driven by a device script.</summary>
	public class JobTests
	{
		// The screen read two frames after the tap shows the game before its first step.
		const string StartGame = "wait 5\ntap 746 221\nwait 2\n";
		/// <summary>
		/// The NormalGame test shows that a game has lost its lives within these 60000 frames, so
		/// this script ends on the high score submit screen.
		/// </summary>
		const string GameOver = StartGame + "wait 60000\n";
		const string LevelSelect = "wait 5\ntap 746 285\nwait 5\n";
		/// <summary>
		/// Goes on from the level select into level 1 of challenge mode.
		/// </summary>
		const string ChallengeOne = LevelSelect + "tap 190 185\nwait 5\n";

		/// <summary>The score on the submit screen.</summary>
		static string Score(string submit)
		{
			// Multiline anchors at each line start, so this reads the first Label line that is not
			// a field label; with no match, the group's value is the empty string.
			return Regex.Match(submit, "^Label \"(\\d+)\"", RegexOptions.Multiline).Groups[1].Value;
		}

		[Fact]
		public void StartUpShowsTheTitleWithItsButtonsTaglineFieldAndMusic()
		{
			string title = Play.Run("wait 5\nscreen\n");
			Assert.StartsWith("TitleUI\n", title);
			foreach (string button in new[] { "Start Game", "Challenge Mode", "How To Play", "High Scores", "*Infinity Mode*", "Quit" })
				Assert.Contains("Button \"" + button + "\"", title);
			// Only one Label sits outside the field on the title screen; the score and lives
			// labels are field labels.
			Assert.Single(Regex.Matches(title, "^Label ", RegexOptions.Multiline));
			Assert.Contains("field Label \"Score: 0\"", title);
			Assert.Contains("field Label \"Lives: 3\"", title);
			Assert.Contains("field Ball ", title);
			Assert.Contains("field Bat ", title);
			Assert.EndsWith("music bouncevox.mp3\n", title);
		}

		[Fact]
		public void QuitEndsTheProgram()
		{
			List<string> screens = Play.Screens("wait 5\nscreen\ntap 746 157\nwait 5\nscreen\n");
			// The second screen command never prints because the program has ended by then; Run
			// still requires exit code 0.
			Assert.Single(screens);
			Assert.Contains("Button \"Quit\" 639,129", screens[0]);
		}

		[Fact]
		public void NormalGameMovesTheBatAndEndsWhenTheLivesAreLost()
		{
			List<string> screens = Play.Screens(StartGame + "screen\npress Left\nwait 10\nrelease\nscreen\nwait 60000\nscreen\n");
			Assert.StartsWith("MainGame\n", screens[0]);
			Assert.Contains("field Label \"Score: 0\"", screens[0]);
			Assert.Contains("field Label \"Lives: 3\"", screens[0]);
			// Holding Left for 10 frames must lower the bat's X.
			Assert.True(Play.Field(screens[1], "Bat").X < Play.Field(screens[0], "Bat").X);
			Assert.StartsWith("Highscoresubmit\n", screens[2]);
		}

		[Fact]
		public void InfinityModeNeverEndsAndBringsEnemiesAndTheirSongs()
		{
			// Ten screens 600 frames apart sample the game. All must still be MainGame, at least
			// one must show an enemy and at least one must play an enemy's song.
			string script = "wait 5\ntap 746 475\nwait 5\nscreen\nsongend\n";
			for (int i = 0; i < 10; i++)
				script += "wait 600\nscreen\n";
			List<string> screens = Play.Screens(script);
			Assert.Contains("field Label \"Lives: So large, basically NaN (natch)\"", screens[0]);
			Assert.All(screens, screen => Assert.StartsWith("MainGame\n", screen));
			Assert.Contains(screens, screen => Regex.IsMatch(screen, "^field (BatEnemy|Candice|Donkey|Grandma) ", RegexOptions.Multiline));
			Assert.Contains(screens, screen => Regex.IsMatch(screen, "music (candice|grandma|cross|wall|ballvoodoo).mp3"));
		}

		[Fact]
		public void PauseFreezesTheGameUntilResumeAndTitleScreenEndsIt()
		{
			// Start pauses the game, and the ball must not move in the 30 paused frames. The first
			// tap resumes play. The last two taps pause again and then leave for the title.
			List<string> screens = Play.Screens(StartGame + "press Start\nwait 2\nrelease\nscreen\nwait 30\nscreen\n"
				+ "tap 898 28\nwait 10\nscreen\ntap 478 28\nwait 3\nscreen\ntap 78 28\nwait 3\nscreen\n");
			Assert.StartsWith("PauseLayout\n", screens[0]);
			Assert.Contains("Label \"Paused.\"", screens[0]);
			Assert.Equal(Play.Field(screens[0], "Ball"), Play.Field(screens[1], "Ball"));
			Assert.StartsWith("MainGame\n", screens[2]);
			Assert.NotEqual(Play.Field(screens[1], "Ball"), Play.Field(screens[2], "Ball"));
			Assert.StartsWith("PauseLayout\n", screens[3]);
			Assert.StartsWith("TitleUI\n", screens[4]);
		}

		[Fact]
		public void GameOverSubmitsTheNameAndScoreAndTheyStayAfterARestart()
		{
			List<string> screens;
			string score;
			int games = 0;
			// A game that scores nothing does not reach the table, so play until one scores.
			do {
				screens = Play.Screens(GameOver + "screen\ntap 480 314\nwait 3\ntype Alice\ntap 480 394\nwait 5\nscreen\n");
				score = Score(screens[0]);
			} while (score == "0" && ++games < 20);
			Assert.StartsWith("HighScoreTable\n", screens[1]);
			Assert.Contains("row \"Alice\" \"" + score + "\"", screens[1]);
			// Ten reads of the script give the scores time to load in the background, as a player would.
			string again = Play.Run(string.Concat(Enumerable.Repeat("wait 1\n", 10)) + "tap 746 411\nwait 5\nscreen\n", false);
			// The second run passes false and keeps the save, so Alice's row must come back from
			// the file.
			Assert.Contains("row \"Alice\" \"" + score + "\"", again);
		}

		[Fact]
		public void GameOverStoresAnEmptyNameAsPlayerAndDontSubmitOpensTheTable()
		{
			// The first game submits with no name typed, which stores Player. A second game then
			// leaves by Don't Submit, which must still open the table.
			List<string> screens = Play.Screens(GameOver + "screen\ntap 480 394\nwait 5\nscreen\n" + "tap 464 508\nwait 3\n" + GameOver + "tap 869 516\nwait 5\nscreen\n");
			string score = Score(screens[0]);
			Assert.Contains("row \"Player\" \"" + score + "\"", screens[1]);
			Assert.StartsWith("HighScoreTable\n", screens[2]);
		}

		[Fact]
		public void HighScoreTablesGoBetweenTheTopTenAndTheChallengeTable()
		{
			List<string> screens = Play.Screens("wait 5\ntap 746 411\nwait 5\nscreen\ntap 653 508\nwait 3\nscreen\n"
				+ "tap 292 510\nwait 3\nscreen\ntap 464 508\nwait 3\nscreen\ntap 746 411\nwait 3\ntap 653 508\nwait 3\ntap 463 510\nwait 3\nscreen\n");
			Assert.StartsWith("HighScoreTable\n", screens[0]);
			// A fresh save holds ten Player rows of 0, and forty Player rows of 10000 in the
			// challenge table: five for each of eight ranges.
			Assert.Equal(10, Regex.Matches(screens[0], "^row \"Player\" \"0\"$", RegexOptions.Multiline).Count);
			Assert.StartsWith("ChallengeScores\n", screens[1]);
			Assert.Equal(40, Regex.Matches(screens[1], "^row \"Player\" \"10000\"$", RegexOptions.Multiline).Count);
			Assert.StartsWith("HighScoreTable\n", screens[2]);
			Assert.StartsWith("TitleUI\n", screens[3]);
			Assert.StartsWith("TitleUI\n", screens[4]);
		}

		[Fact]
		public void HowToPlayShowsFivePagesThenTheTitle()
		{
			string script = "wait 5\ntap 746 347\nwait 5\nscreen\n";
			// Five taps after the first page: four turn to pages 2 to 5, and the fifth returns to
			// the title.
			for (int page = 2; page <= 6; page++)
				script += "tap 480 515\nwait 3\nscreen\n";
			List<string> screens = Play.Screens(script);
			for (int page = 1; page <= 5; page++)
				Assert.Contains("ImageBox htp" + page + ".png", screens[page - 1]);
			Assert.StartsWith("TitleUI\n", screens[5]);
		}

		[Fact]
		public void LevelSelectOpensOnlyTheFirstRangeOnAFreshSaveAndBackReturns()
		{
			List<string> screens = Play.Screens(LevelSelect + "screen\ntap 915 516\nwait 3\nscreen\n");
			Assert.StartsWith("ChallengeModeScreen\n", screens[0]);
			// On a fresh save exactly one range button shows.
			Assert.Equal(new[] { "1 to 10" }, Regex.Matches(screens[0], "^Button \"(\\d+ to \\d+)\"", RegexOptions.Multiline).Select(m => m.Groups[1].Value));
			Assert.StartsWith("TitleUI\n", screens[1]);
		}

		[Fact]
		public void ChallengeBallWaitsCountsADeathAndResets()
		{
			// The ball holds still until launched; held Left and then Cross set it moving. Within
			// 100 frames a death is counted, and the reset ball then holds still through 30 frames
			// and through the later press and tap.
			List<string> screens = Play.Screens(ChallengeOne + "screen\nwait 30\nscreen\npress Left\nwait 60\nrelease\npress Cross\nwait 2\nrelease\nscreen\n"
				+ "wait 100\nscreen\nwait 30\nscreen\npress Cross\nwait 5\nrelease\ntap 550 28\nwait 3\nscreen\n");
			Assert.StartsWith("ChallengeMainGameScene\n", screens[0]);
			Assert.Contains("field Label \"Level: 1\"", screens[0]);
			Assert.Contains("field Label \"Deaths: 0\"", screens[0]);
			Assert.Equal(Play.Field(screens[0], "Ball"), Play.Field(screens[1], "Ball"));
			Assert.NotEqual(Play.Field(screens[1], "Ball"), Play.Field(screens[2], "Ball"));
			Assert.Contains("field Label \"Deaths: 1\"", screens[3]);
			Assert.Equal(Play.Field(screens[3], "Ball"), Play.Field(screens[4], "Ball"));
			Assert.Equal(Play.Field(screens[3], "Ball"), Play.Field(screens[5], "Ball"));
		}

		[Fact]
		public void ChallengeBallBouncedOffTheTurnedBatWarpsToLevelTwo()
		{
			// Holding Up for 26 frames before launching must bring the ball to level 2 within 400
			// frames.
			string screen = Play.Run(ChallengeOne + "press Up\nwait 26\nrelease\npress Cross\nwait 1\nrelease\nwait 400\nscreen\n");
			Assert.Contains("field Label \"Level: 2\"", screen);
		}

		[Fact]
		public void ANewChallengeStartsWithNoDeaths()
		{
			// Leaving a running challenge and starting the first range again must show Deaths: 0,
			// so deaths do not carry over into a new challenge.
			string screen = Play.Run(ChallengeOne + "press Left Cross\nwait 100\nrelease\ntap 429 28\nwait 3\ntap 78 28\nwait 3\ntap 190 185\nwait 5\nscreen\n");
			Assert.Contains("field Label \"Deaths: 0\"", screen);
		}
	}
}
