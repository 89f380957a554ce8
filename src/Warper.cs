/*
 * A 50 by 50 exit sprite that is tinted yellow while enemies remain and white once none are left.
 * Each frame it tests a box overlap with the ball. On contact with no enemies left, it resets the
 * ball and moves the challenge on to the next level.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;

namespace Bounce
{
	public class Warper : SpriteUV
	{
		/// <summary>
		/// Half of the 50 by 50 quad, used as the half-size in the overlap test.
		/// </summary>
		public Vector2 center = new Vector2(25.0f, 25.0f);
		/// <summary>
		/// One texture shared by every warper and loaded by the first constructor.
		/// </summary>
		private static Texture2D texture = null;
		private static TextureInfo textureInfo;
		protected Ball ball;
		public Vector2 position;
		
		public Warper (Vector2 pos, Ball ball)
		{
			this.ball = ball;
			
			if(texture == null)
			{
				texture = new Texture2D("/Application/content/warpimage.png", false);
				textureInfo = new TextureInfo(texture);
			}
			
			TextureInfo = textureInfo;
			
			Quad.S = new Vector2(50.0f, 50.0f);
			this.CenterSprite ();
			
			Position = pos;
			// The overlap test reads this copy taken at construction rather than Position.
			position = Position;
			
		}
		
		public override void Update (float dt)
		{
			if (AppMain.challengeGameValues.enemiesleft > 0)
			{
				Color = new Vector4(1.0f, 1.0f, 0.0f, 1.0f);
			}
			else
			{
				Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			}
			
			// Each box shrinks to 80% of its half-size: a warper at (100,100) spans x 80 to 120.
			float xL1 = position.X - this.center.X * 0.8f;
			float xL2 = ball.Position.X - Ball.center.X * 0.8f;
			float xR1 = position.X + this.center.X * 0.8f;
			float xR2 = ball.Position.X + Ball.center.X * 0.8f;
			
			float yT1 = position.Y + this.center.Y * 0.8f;
			float yT2 = ball.Position.Y + Ball.center.Y * 0.8f;
			float yB1 = position.Y - this.center.Y * 0.8f;
			float yB2 = ball.Position.Y - Ball.center.Y * 0.8f;
			
			// The boxes overlap unless one lies fully above, below, left or right of the other.
			if ((yB1 > yT2 || yT1 < yB2 || xR1 < xL2 || xL1 > xR2) == false &&
				AppMain.challengeGameValues.enemiesleft < 1)
			{
				AppMain.challengeGameValues.waitForButton = true;
				ball.SetPosition(new Vector2(AppMain.width / 2, AppMain.height / 3));
				ball.rotation = -((float)Math.PI)/2f;
				ball.hasBounced = true;
				ball.Veloceraptor();
				AppMain.challengeGameValues.UpdateLevel((AppMain.challengeGameValues.level + 1));
			}
		}
	}
}
