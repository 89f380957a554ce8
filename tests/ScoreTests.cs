/*
 * Tests HighScores on AppMain's shared ScoreData: inserting into the top ten, filing challenge
 * results by range, saving and reloading the file under /Documents, and the submit screen's two
 * actions.
 */
using System.IO;
using Sce.PlayStation.HighLevel.UI;
using Xunit;

namespace Bounce.Tests
{
	public class ScoreTests
	{
		public ScoreTests() { World.Ready(); }

		[Fact]
		public void UpdateCarriesTheScoresDownAndDropsTheLast()
		{
			ScoreData scores = AppMain.highscores;
			for (int i = 0; i < 10; i++) {
				// Fills the table from 100 down to 10 in steps of 10, named P0 to P9.
				scores.ranking[i] = 100 - 10 * i;
				scores.rankingNames[i] = "P" + i;
			}
			// 95 goes in at index 1, the rest move down one place, and the last entry, 10 by P9,
			// drops off. Later, 5 is below the lowest score, 20, so it is not kept.
			HighScores.update(95, "New", scores);
			Assert.Equal(new[] { 100, 95, 90, 80, 70, 60, 50, 40, 30, 20 }, scores.ranking);
			Assert.Equal(new[] { "P0", "New", "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8" }, scores.rankingNames);
			HighScores.update(5, "Low", scores);
			Assert.DoesNotContain("Low", scores.rankingNames);
		}

		[Fact]
		public void UpdateChallengePutsEachRangeInItsFiveSlotsAndRaisesTheBestLevel()
		{
			ScoreData scores = AppMain.highscores;
			for (int range = 0; range < 8; range++) {
				// The first argument lands in slot range × 5, and the third raises
				// maxChallengeLevel. A level of 10 files in slots 0 to 4, 20 in slots 5 to 9, and
				// so on up to 80 in slots 35 to 39. The slot after each entry keeps the empty
				// 10000.
				HighScores.updateChallenge(range, "R" + range, range * 10 + 10, scores);
				Assert.Equal(range, scores.challengeRanking[range * 5]);
				Assert.Equal(10000, scores.challengeRanking[range * 5 + 1]);
				Assert.Equal(range * 10 + 10, AppMain.highscores.maxChallengeLevel);
			}
			// An entry with 0, equal to R0's, at level 1 goes into range 0 ahead of R0; a later
			// level of 5 leaves the best level at 80.
			HighScores.updateChallenge(0, "Tie", 1, scores);
			Assert.Equal(new[] { "Tie", "R0" }, new[] { scores.challengeRankingNames[0], scores.challengeRankingNames[1] });
			HighScores.updateChallenge(3, "Lower", 5, scores);
			Assert.Equal(80, AppMain.highscores.maxChallengeLevel);
		}

		[Fact]
		public void SavedScoresLoadBackAndATamperedFileResets()
		{
			HighScores.update(42, "Saved", AppMain.highscores);
			ScoreData loaded = HighScores.LoadData();
			Assert.Equal(42, loaded.ranking[0]);
			Assert.Equal("Saved", loaded.rankingNames[0]);

			// Changing one stored number and nothing else makes the load fall back to a fresh
			// table with 0 and Player in first place; broken XML does the same.
			File.WriteAllText("/Documents/hsavedata.dat", File.ReadAllText("/Documents/hsavedata.dat").Replace("<int>42</int>", "<int>4200</int>"));
			loaded = HighScores.LoadData();
			Assert.Equal(0, loaded.ranking[0]);
			Assert.Equal("Player", loaded.rankingNames[0]);

			File.WriteAllText("/Documents/hsavedata.dat", "<ScoreData>");
			Assert.Equal("Player", HighScores.LoadData().rankingNames[0]);
		}

		[Fact]
		public void ALeftoverTempFileIsTakenUp()
		{
			HighScores.update(7, "Temp", AppMain.highscores);
			// With only temp.dat left, LoadData reads it and writes hsavedata.dat again.
			File.Move("/Documents/hsavedata.dat", "/Documents/temp.dat");
			Assert.Equal("Temp", HighScores.LoadData().rankingNames[0]);
			Assert.True(File.Exists("/Documents/hsavedata.dat"));
		}

		[Fact]
		public void SubmitStoresAnEmptyOrAllDigitNameAsPlayer()
		{
			AppMain.highScoreSubmit = new Highscoresubmit();
			foreach (string name in new[] { "", "123", "Bob" }) {
				// Raising the score by 10 each round puts every submission at index 0; the names
				// "" and "123" are stored as Player.
				AppMain.gamevalues.score += 10;
				AppMain.highScoreSubmit.EditableText_1.Text = name;
				AppMain.SubmitAction(null, null);
				Assert.Equal(name == "Bob" ? "Bob" : "Player", AppMain.highscores.rankingNames[0]);
				Assert.IsType<HighScoreTable>(UISystem.CurrentScene);
			}
		}

		[Fact]
		public void DontSubmitOpensTheTableOnce()
		{
			AppMain.highScoreSubmit = new Highscoresubmit();
			UISystem.SetScene(AppMain.highScoreSubmit);
			// Popping the table shows the submit screen again, so the tap pushed exactly one
			// table.
			World.Tap(869, 516);
			Assert.IsType<HighScoreTable>(UISystem.CurrentScene);
			UISystem.PopScene();
			Assert.Same(AppMain.highScoreSubmit, UISystem.CurrentScene);
		}
	}
}
