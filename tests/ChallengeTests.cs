/*
 * Exercises challenge mode on the shared AppMain objects that World.Ready sets up: the eighty
 * built levels, ChallengeGameValues switching and counting them, the nodes that react when the
 * ball reaches them, and the round's end with its submit and score screens. Tests change levels
 * with UpdateLevel and then run single frames through Step. A level's nodes are live on
 * AppMain.scene only after UpdateLevel has swapped them in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.UI;
using Xunit;

namespace Bounce.Tests
{
	public class ChallengeTests
	{
		readonly ChallengeGameValues values;
		readonly Ball ball;

		/// <summary>
		/// World.Ready resets the save and game state before every test, and the challenge is then
		/// marked running before any frame is driven.
		/// </summary>
		public ChallengeTests()
		{
			World.Ready();
			values = AppMain.challengeGameValues;
			ball = AppMain.ball;
			values.isChallengeRunning = true;
		}

		/// <summary>
		/// Each call sets waitForButton before the frame, so every frame starts with the ball
		/// waiting at the given point; the one Director update then lets nodes at that point react.
		/// </summary>
		void Step(Vector2 ballAt)
		{
			values.waitForButton = true;
			ball.SetPosition(ballAt);
			Director.Instance.Update();
		}

		[Fact]
		public void TheConstructorBuildsEightyLevelsAndLevelSixtyHasItsGrandma()
		{
			Dictionary<int, List<Node>> levels = LevelConstructor.DictionaryGet(ball);
			// The keys must be exactly 1 to 80, once each; sorting makes the check independent of
			// dictionary order.
			Assert.Equal(Enumerable.Range(1, 80), levels.Keys.OrderBy(key => key));
			Assert.Contains(levels[60], node => node is ChallengeGrandma);
		}

		[Fact]
		public void UpdateLevelCountsTheGrandmasAndSwapsTheLevelsNodes()
		{
			// The counts follow the grandmas in each level: 8 for level 24 and 1 for level 60.
			values.UpdateLevel(24);
			Assert.Equal(8, values.enemiesleft);
			values.UpdateLevel(60);
			Assert.Equal(1, values.enemiesleft);
			// Going from 60 to 2 takes level 60's nodes off the scene and puts level 2's on.
			values.UpdateLevel(2);
			List<Node> two = values.levelDictionary[2];
			Assert.All(values.levelDictionary[60], node => Assert.DoesNotContain(node, AppMain.scene.Children));
			Assert.All(two, node => Assert.Contains(node, AppMain.scene.Children));
			values.UpdateLevel(3);
			Assert.All(two, node => Assert.DoesNotContain(node, AppMain.scene.Children));
			// Level 2's warper left the scene at UpdateLevel(3), so the ball on its old spot must
			// leave the level at 3; only level 3's own warper then moves it on to 4.
			Step(two.OfType<Warper>().Single().position);
			Assert.Equal(3, values.level);
			Step(values.levelDictionary[3].OfType<Warper>().Single().position);
			Assert.Equal(4, values.level);
			// A warp also stops the ball: waitForButton is set and the ball is back at (480, 181).
			Assert.True(values.waitForButton);
			Assert.Equal(new Vector2(480, 181), ball.position);
		}

		[Fact]
		public void AWarperIsShutWhileGrandmasAreLeftAndAGrandmaCountsOnce()
		{
			values.UpdateLevel(60);
			// FakeWarper is a kind of Warper, so the real warper is picked by excluding it.
			Warper warper = values.levelDictionary[60].OfType<Warper>().Single(node => !(node is FakeWarper));
			ChallengeGrandma grandma = values.levelDictionary[60].OfType<ChallengeGrandma>().Single();
			// With the grandma still on the level the warper refuses: the level stays 60 and the
			// warper shows yellow, (1, 1, 0, 1).
			Step(warper.position);
			Assert.Equal(60, values.level);
			Assert.Equal(new Vector4(1, 1, 0, 1), warper.Color);
			// Two frames on the grandma take enemiesleft from 1 to 0, not to -1, and take her off
			// the scene; only then does the warper lead to 61.
			Step(grandma.position);
			Step(grandma.position);
			Assert.Equal(0, values.enemiesleft);
			Assert.DoesNotContain(grandma, AppMain.scene.Children);
			Step(warper.position);
			Assert.Equal(61, values.level);
		}

		[Fact]
		public void TheRoundEndsAfterTenLevelsWithTheSubmitScreen()
		{
			for (int level = 1; level <= 10; level++)
				values.UpdateLevel(level);
			Assert.Equal(10, values.level);
			values.deaths = 4;
			// Level 11 is one past the round begun at 1, so this call ends the round: the submit
			// screen comes up, the challenge stops running and the deaths, 4, show as a label.
			values.UpdateLevel(11);
			Assert.IsType<ChallengeSubmit>(UISystem.CurrentScene);
			Assert.False(values.isChallengeRunning);
			Assert.Contains("Label \"4\"", Device.Screen());
		}

		[Fact]
		public void SubmitRecordsTheDeathsAndOpensTheNextRangeAndDontSubmitOnlyTheProgress()
		{
			// Opens the level select and starts the first range, so the loop from 2 to 11 plays it
			// through to the submit screen.
			AppMain.HandleChallengeButtonAction(null, null);
			AppMain.HandleChallengeOneButtonAction(null, null);
			for (int level = 2; level <= 11; level++)
				values.UpdateLevel(level);
			AppMain.challengeSubmitScreen.EditableText_1.Text = "Zed";
			values.deaths = 4;
			// Submitting files the deaths in the first slot of range one, raises maxChallengeLevel
			// to 10, zeroes the deaths and shows the challenge scores; the range 11 to 20 then
			// opens.
			AppMain.ChallengeSubmitAction(null, null);
			Assert.Equal(4, AppMain.highscores.challengeRanking[0]);
			Assert.Equal("Zed", AppMain.highscores.challengeRankingNames[0]);
			Assert.Equal(10, AppMain.highscores.maxChallengeLevel);
			Assert.Equal(0, values.deaths);
			Assert.IsType<ChallengeScores>(UISystem.CurrentScene);
			AppMain.HandleChallengeButtonAction(null, null);
			Assert.Contains("Button \"11 to 20\"", Device.Screen());

			AppMain.HandleChallengeTwoButtonAction(null, null);
			for (int level = 12; level <= 21; level++)
				values.UpdateLevel(level);
			values.deaths = 2;
			// Not submitting still raises maxChallengeLevel to 20, but slot 5, the first of range
			// two's five, keeps 10000, the value of an empty slot.
			AppMain.ChallengeDontSubmitAction(null, null);
			Assert.Equal(20, AppMain.highscores.maxChallengeLevel);
			Assert.Equal(10000, AppMain.highscores.challengeRanking[5]);
		}

		[Fact]
		public void EachRangeOpensAtItsThreshold()
		{
			ChallengeModeScreen select = new ChallengeModeScreen();
			UISystem.SetScene(select);
			// Each range button appears only once maxChallengeLevel reaches its first level minus
			// one. For 21 to 30, 19 hides it and 20 shows it. ButtonShowWorkerOuter is called
			// after each change so that the screen reflects it.
			for (int first = 11; first <= 71; first += 10) {
				string button = "Button \"" + first + " to " + (first + 9) + "\"";
				AppMain.highscores.maxChallengeLevel = first - 2;
				select.ButtonShowWorkerOuter();
				Assert.DoesNotContain(button, Device.Screen());
				AppMain.highscores.maxChallengeLevel = first - 1;
				select.ButtonShowWorkerOuter();
				Assert.Contains(button, Device.Screen());
			}
		}

		[Fact]
		public void AnEntranceSendsTheBallToItsExitOnlyWhenNoTargetsAreLeft()
		{
			Exit exit = new Exit(new Vector2(800, 400));
			Entrance entrance = new Entrance(new Vector2(200, 400), ball, exit);
			ball.SetPosition(entrance.position);
			values.enemiesleft = 1;
			// With one target left the entrance holds the ball where it is; at zero, the same
			// update moves the ball to the exit's position.
			entrance.Update(0f);
			Assert.Equal(entrance.position, ball.position);
			values.enemiesleft = 0;
			entrance.Update(0f);
			Assert.Equal(exit.position, ball.position);
		}

		[Fact]
		public void AFakeWarperTurnsRedForGoodAndDoesNotWarp()
		{
			FakeWarper fake = new FakeWarper(new Vector2(300, 300), ball);
			values.enemiesleft = 1;
			// While targets are left the fake looks like a real warper, yellow. Once the ball has
			// passed over it with none left, it turns red and stays red after the ball leaves, and
			// the level stays at the 0 that World.Ready set.
			fake.Update(0f);
			Assert.Equal(new Vector4(1, 1, 0, 1), fake.Color);
			values.enemiesleft = 0;
			ball.SetPosition(fake.position);
			fake.Update(0f);
			ball.SetPosition(new Vector2(700, 100));
			fake.Update(0f);
			Assert.Equal(new Vector4(1, 0, 0, 1), fake.Color);
			Assert.Equal(0, values.level);
		}

		[Fact]
		public void AChallengeCrossCountsADeathAndTheBallWaits()
		{
			ChallengeCross cross = new ChallengeCross(new Vector2(300, 300), ball);
			ball.SetPosition(cross.position);
			// Touching the cross counts one death, makes the ball wait and puts it at (480,
			// 544/3), about 181.33.
			cross.Update(0f);
			Assert.Equal(1, values.deaths);
			Assert.True(values.waitForButton);
			Assert.Equal(new Vector2(480, 544 / 3f), ball.position);
		}

		[Fact]
		public void AnAngledWallReflectsTheBallAboutItsAngleAndATurningWallTurns()
		{
			AngledWall wall = new AngledWall(new Vector2(400, 300), 0.3f, ball, false, 1f);
			ball.SetPosition(new Vector2(400, 370));
			ball.rotation = -(float)Math.PI / 2;
			ball.Veloceraptor();
			wall.Update(0f);
			// The new heading is the old one reflected about the wall's angle: 2 × 0.3 − (−π/2) =
			// π/2 + 0.6, compared to four decimals.
			Assert.Equal(Math.PI / 2 + 0.6, ball.rotation, 4);
			Assert.True(ball.hasBounced);

			// A turning wall turns by itself: one update moves its angle from 0 to 0.01.
			AngledWall turning = new AngledWall(new Vector2(100, 100), 0f, ball, true, 1f);
			turning.Update(0f);
			Assert.Equal(0.01f, turning.Angle);
		}
	}
}
