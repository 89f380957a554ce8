/*
 * Tests the power-up pickups and the timed effects of the controller shared in AppMain.gamevalues.
 * Spawn and Activate roll the controller until the wanted kind falls and then catch it with the
 * bat. The tests then count controller updates to follow each effect's labelled countdown, its
 * effect on the score, bat or ball, and its end.
 */
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Xunit;

namespace Bounce.Tests
{
	public class PowerTests
	{
		readonly PowerController controller;

		public PowerTests()
		{
			World.Ready();
			controller = AppMain.gamevalues.powerController;
		}

		/// <summary>
		/// Rolls the controller until a pickup of this kind falls; pickups of other kinds are let
		/// go without activating.
		/// </summary>
		Powerup Spawn(PowerType power)
		{
			// Gives up after 200000 controller updates, failing the test.
			for (int i = 0; i < 200000; i++) {
				controller.Update();
				foreach (Powerup pickup in AppMain.scene.Children.OfType<Powerup>().ToArray()) {
					if (pickup.power == power)
						return pickup;
					pickup.alive = false;
				}
			}
			Assert.Fail(power + " never fell");
			// Never reached after Assert.Fail, but the method still needs a return.
			return null;
		}

		/// <summary>Catches a pickup of this kind with the bat and starts its effect.</summary>
		void Activate(PowerType power)
		{
			Powerup pickup = Spawn(power);
			// Placing the pickup 3 units from the bat makes its next update a catch; the
			// controller update after that starts the effect.
			pickup.position = AppMain.bat.position + new Vector2(0, 3);
			pickup.Update(0f);
			controller.Update();
		}

		static string Field() { return Device.Screen(); }

		[Fact]
		public void APickupActivatesOnTheBatOrTheBallAndNotOffTheBottom()
		{
			Powerup onBat = new Powerup(PowerType.DoublePoints, 5, AppMain.bat, AppMain.ball) { position = AppMain.bat.position + new Vector2(0, 5) };
			Powerup onBall = new Powerup(PowerType.BallVoodoo, 5, AppMain.bat, AppMain.ball) { position = new Vector2(480, 277) };
			// This one lies below y 0, so it dies without activating; the other two die after
			// activating.
			Powerup missed = new Powerup(PowerType.BatSpeedup, 5, AppMain.bat, AppMain.ball) { position = new Vector2(900, -36) };
			foreach (Powerup pickup in new[] { onBat, onBall, missed })
				pickup.Update(0f);
			Assert.True(onBat.activated && !onBat.alive);
			Assert.True(onBall.activated && !onBall.alive);
			Assert.True(!missed.activated && !missed.alive);
		}

		[Fact]
		public void DoublePointsDoublesTheScoreForItsTimeWithItsLabel()
		{
			Activate(PowerType.DoublePoints);
			Assert.True(PowerController.powerActive[(int)PowerType.DoublePoints]);
			Assert.Contains("field Label \"Double Points: 600\"", Field());
			Assert.Equal(2, AppMain.gamevalues.pointMultiplier);
			// The label starts at 600 and drops by one per update: 598 updates leave 2, and the
			// next update ends the effect and the doubled points.
			for (int i = 0; i < 598; i++)
				controller.Update();
			Assert.Contains("field Label \"Double Points: 2\"", Field());
			controller.Update();
			Assert.False(PowerController.powerActive[(int)PowerType.DoublePoints]);
			Assert.Equal(1, AppMain.gamevalues.pointMultiplier);
			Assert.DoesNotContain("Double Points", Field());
		}

		[Fact]
		public void BatSpeedupFallsOnItsOwnAndSpeedsTheBat()
		{
			Activate(PowerType.BatSpeedup);
			Assert.Contains("field Label \"Bat Speedup: 600\"", Field());
			Device.Run("press Left");
			AppMain.bat.Update(0f);
			// One frame with Left held puts the bat at X 465 while the speedup is on.
			Assert.Equal(465f, AppMain.bat.position.X);
			for (int i = 0; i < 600; i++)
				controller.Update();
			// After 600 updates the speedup is back to 1 and its label is gone.
			Assert.Equal(1f, Bat.speedup);
			Assert.DoesNotContain("Bat Speedup", Field());
		}

		[Fact]
		public void BallVoodooLetsTheButtonsSteerTheBall()
		{
			Activate(PowerType.BallVoodoo);
			Assert.Contains("field Label \"Ball Voodoo: 600\"", Field());
			AppMain.ball.SetPosition(new Vector2(480, 300));
			AppMain.ball.velocity = Vector2.Zero;
			Device.Run("press Circle");
			AppMain.ball.Update(0f);
			// With Circle held and no velocity, one update moves the ball 12 units to X 492.
			Assert.Equal(492f, AppMain.ball.position.X);
		}

		[Fact]
		public void CleanUpEndsEveryEffect()
		{
			Activate(PowerType.BatSpeedup);
			Activate(PowerType.DoublePoints);
			Assert.Equal(2, AppMain.gamevalues.pointMultiplier);
			// CleanUp ends both effects at once: the multiplier goes back to 1, every flag is
			// cleared and both labels are removed.
			controller.CleanUp();
			Assert.Equal(1, AppMain.gamevalues.pointMultiplier);
			Assert.DoesNotContain(true, PowerController.powerActive);
			Assert.DoesNotContain("Double Points", Field());
			Assert.DoesNotContain("Bat Speedup", Field());
		}
	}
}
