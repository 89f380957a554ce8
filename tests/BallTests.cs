/*
 * Runs xUnit checks on the ball and bat that AppMain holds in static fields after World.Ready.
 * Each test places the ball with Throw, calls Update with dt 0 once or twice, then checks
 * position, heading, the sign of velocity, or AppMain's game counters. Input comes either from the
 * scripted device through Device.Run or from AppMain's touch fields set by hand.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Xunit;

namespace Bounce.Tests
{
	public class BallTests
	{
		readonly Ball ball;
		readonly Bat bat;

		/// <summary>
		/// xUnit makes a new instance for each test, so this setup runs before every one, on the
		/// same static ball and bat each time.
		/// </summary>
		public BallTests()
		{
			World.Ready();
			ball = AppMain.ball;
			bat = AppMain.bat;
			AppMain.gamevalues.inGame = true;
		}

		/// <summary>
		/// Rotation is set before Veloceraptor is called, and the velocity-sign asserts expect the
		/// ball to move along that new rotation.
		/// </summary>
		void Throw(float x, float y, float rotation)
		{
			ball.SetPosition(new Vector2(x, y));
			ball.rotation = rotation;
			ball.Veloceraptor();
		}

		[Fact]
		public void SideAndTopWallsReflectAndClampTheBall()
		{
			// The expected values sit 25 px inside the 960x544 screen: 960 - 25 = 935, then 25,
			// then 544 - 25 = 519. A side hit expects the heading mirrored from 0.3 to pi - 0.3,
			// and the top hit expects 1 to become -1.
			Throw(930, 300, 0.3f);
			ball.Update(0f);
			Assert.Equal(935f, ball.position.X);
			Assert.Equal(Math.PI - 0.3, ball.rotation, 5);
			Throw(30, 300, (float)Math.PI);
			ball.Update(0f);
			Assert.Equal(25f, ball.position.X);
			Throw(480, 515, 1f);
			ball.Update(0f);
			Assert.Equal(519f, ball.position.Y);
			Assert.Equal(-1f, ball.rotation, 5);
			Assert.True(ball.velocity.Y < 0);
		}

		[Fact]
		public void ALostBallCostsALifeInAGameAndADeathInAChallenge()
		{
			// From y 30 with rotation -1.5 the ball is expected to be lost. In a game that means
			// lives at 2, wallChange set, and the ball back at the screen centre (480, 272).
			Throw(300, 30, -1.5f);
			ball.Update(0f);
			Assert.Equal(2, AppMain.gamevalues.lives);
			Assert.True(AppMain.gamevalues.wallChange);
			Assert.Equal(new Vector2(480, 272), ball.position);
			Assert.True(ball.velocity.Y > 0);

			// In a challenge the ball is expected to wait at (480, 544/3) through later updates
			// until Cross is held.
			AppMain.gamevalues.inGame = false;
			AppMain.challengeGameValues.isChallengeRunning = true;
			Throw(300, 30, -1.5f);
			ball.Update(0f);
			Assert.Equal(1, AppMain.challengeGameValues.deaths);
			Assert.True(AppMain.challengeGameValues.waitForButton);
			Assert.Equal(new Vector2(480, 544 / 3f), ball.position);
			ball.Update(0f);
			Assert.Equal(new Vector2(480, 544 / 3f), ball.position);
			Device.Run("press Cross");
			ball.Update(0f);
			Assert.False(AppMain.challengeGameValues.waitForButton);
		}

		[Fact]
		public void ABatContactReflectsTheBallAboutTheBatAngle()
		{
			// Reflecting heading a about a bat at angle r gives 2r - a: 0.4 - (-pi/2) = pi/2 +
			// 0.4.
			bat.rotation = 0.2f;
			Throw(480, bat.position.Y + 50f, -(float)Math.PI / 2);
			ball.Update(0f);
			Assert.Equal(Math.PI / 2 + 0.4, ball.rotation, 4);
			Assert.False(ball.hasBounced);
			Assert.True(ball.velocity.Y > 0);
		}

		[Fact]
		public void ABallStillInTheBatEndIsSentOutwards()
		{
			foreach (int side in new[] { -1, 1 }) {
				ball.ResetBall();
				ball.hasBounced = false;
				// The ball starts 92 px from the bat centre on either side, heading towards it,
				// and two updates must leave it moving away on that side.
				Throw(bat.position.X + side * 92f, bat.position.Y, side < 0 ? 0f : (float)Math.PI);
				ball.Update(0f);
				ball.Update(0f);
				Assert.Equal(side, Math.Sign(ball.velocity.X));
			}
		}

		/// <summary>What the bat reports for this frame is the move and turn its Update then makes.</summary>
		void AssertTheBatReportsItsUpdate()
		{
			float speed = bat.getSpeed(), turn = bat.getRot();
			float x = bat.position.X, rotation = bat.rotation;
			bat.Update(0f);
			Assert.Equal(bat.position.X - x, speed, 4);
			Assert.Equal(bat.rotation - rotation, turn, 4);
		}

		[Fact]
		public void TheBatReportsTheMoveAndTurnItsUpdateMakes()
		{
			// press adds to the held buttons and nothing here releases them, so later cases still
			// carry earlier buttons. The check holds anyway, as it compares the bat only with its
			// own update.
			foreach (string input in new[] { "press Left", "press Right", "press Up", "press Down", "stick -1 0", "stick 1 0", "stick 0 -1", "stick 0 1" }) {
				World.Ready();
				Device.Run(input);
				AssertTheBatReportsItsUpdate();
			}
			// A touch left of the bat, then a two-finger twist, with touch controls on and off.
			foreach (bool touchControls in new[] { true, false }) {
				World.Ready();
				AppMain.touchControls = touchControls;
				AppMain.touchedThisRound0 = true;
				AppMain.touchState1 = AppMain.prevtouchState1 = new Vector2(100, 100);
				AssertTheBatReportsItsUpdate();
				AppMain.touchedThisRound1 = AppMain.touchedLastRound0 = AppMain.touchedLastRound1 = true;
				AppMain.prevtouchState2 = new Vector2(300, 100);
				AppMain.touchState2 = new Vector2(300, 300);
				AssertTheBatReportsItsUpdate();
			}
		}

		[Fact]
		public void TouchesInTheLowerBandMoveTheBatAndATwoFingerTwistTurnsIt()
		{
			// One finger is expected to move the bat to 470. The twist then turns the second
			// finger's offset from the first, from (200, 0) to (200, 200), by pi/4. The expected
			// rotation pi is written as four times that.
			AppMain.touchedThisRound0 = true;
			AppMain.touchState1 = new Vector2(100, 100);
			bat.Update(0f);
			Assert.Equal(470f, bat.position.X);
			AppMain.touchedThisRound1 = AppMain.touchedLastRound0 = AppMain.touchedLastRound1 = true;
			AppMain.prevtouchState1 = new Vector2(100, 100);
			AppMain.prevtouchState2 = new Vector2(300, 100);
			AppMain.touchState2 = new Vector2(300, 300);
			bat.Update(0f);
			Assert.Equal(4 * Math.PI / 4, bat.rotation, 4);
		}
	}
}
