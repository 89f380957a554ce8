/*
 * Checks enemies, walls and crosses against AppMain's shared ball, parked at (400, 300) for every
 * test. The tests cover what a hit is worth, when a wall starts to bounce, and what
 * EnemyController does once a cross has killed.
 */
using System.Linq;
using Sce.PlayStation.Core;
using Xunit;

namespace Bounce.Tests
{
	public class EnemyTests
	{
		readonly Ball ball;

		public EnemyTests()
		{
			World.Ready();
			ball = AppMain.ball;
			ball.SetPosition(new Vector2(400, 300));
		}

		[Fact]
		public void EachEnemyHitScoresItsPointsTimesTheMultiplierAndDies()
		{
			AppMain.gamevalues.pointMultiplier = 2;
			// Each enemy starts within 5 units of the ball, so a single update counts as a hit.
			BatEnemy batEnemy = new BatEnemy(300, 5, ball) { position = new Vector2(405, 300) };
			Candice candice = new Candice(300, 5, ball) { position = new Vector2(395, 300) };
			Donkey donkey = new Donkey(300, 5, ball) { position = new Vector2(405, 300) };
			Grandma grandma = new Grandma(new Vector2(400, 300), ball);
			// Base points in the same order as the enemies; with the multiplier at 2, a Candice
			// adds 500.
			int[] points = { 10, 250, 50, 100 };
			Enemy[] enemies = { batEnemy, candice, donkey, grandma };
			for (int i = 0; i < enemies.Length; i++) {
				int score = AppMain.gamevalues.score;
				enemies[i].Update(0f);
				Assert.False(enemies[i].alive);
				Assert.Equal(score + 2 * points[i], AppMain.gamevalues.score);
			}
			AppMain.gamevalues.pointMultiplier = 1;
		}

		[Fact]
		public void AWallBouncesTheBallOnlyAfterItsWarningTime()
		{
			Wall wall = new Wall(new Vector2(400, 350), ball);
			ball.rotation = 1f;
			// For 200 updates the wall does not touch the rotation, which stays 1; update 201
			// reflects it to -1.
			for (int i = 0; i < 200; i++)
				wall.Update(0f);
			Assert.Equal(1f, ball.rotation);
			wall.Update(0f);
			Assert.Equal(-1f, ball.rotation);
			Assert.False(ball.wallBounced);
		}

		[Fact]
		public void ACrossCostsALifeAndTheControllerTakesTheOtherCrossesAndTheDeadWithIt()
		{
			EnemyController controller = new EnemyController(AppMain.scene, ball);
			// The controller runs until two crosses are on the scene, and gives up after 200000
			// updates.
			for (int i = 0; i < 200000 && AppMain.scene.Children.OfType<Cross>().Count() < 2; i++)
				controller.Update();
			Cross[] crosses = AppMain.scene.Children.OfType<Cross>().ToArray();
			Cross hit = crosses[0];
			ball.SetPosition(new Vector2(30, 100));
			// The ball is kept away for 201 updates, past the 200 a wall waits, before it is put
			// on the cross.
			for (int i = 0; i < 201; i++)
				hit.Update(0f);
			ball.SetPosition(hit.position);
			hit.Update(0f);
			Assert.True(hit.hasKilled);
			Assert.Equal(2, AppMain.gamevalues.lives);
			Assert.True(AppMain.gamevalues.wallChange);
			// Lives go from 3 to 2 and the ball goes back to (480, 272), the middle of the 960 by
			// 544 screen.
			Assert.Equal(new Vector2(480, 272), ball.position);

			Enemy dead = AppMain.scene.Children.OfType<Enemy>().First(enemy => !(enemy is Cross));
			dead.alive = false;
			// Two controller updates after the kill remove the dead enemy and every cross along
			// with it.
			controller.Update();
			controller.Update();
			Assert.DoesNotContain(dead, AppMain.scene.Children);
			Assert.All(crosses, cross => Assert.DoesNotContain(cross, AppMain.scene.Children));
			controller.CleanUp();
		}
	}
}
