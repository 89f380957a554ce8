using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;

namespace Bounce
{
	/// <summary>
	/// Hazard sprite: any overlap with the ball counts a death and resets the ball to the start
	/// point.
	/// </summary>
	public class ChallengeCross : SpriteUV
	{
		private static Texture2D texture = null;
		public static TextureInfo textureInfo;
		private Ball ball;
		
		public Vector2 position;
		/// <summary>
		/// Matches Quad.S below, 82x91, so this must change with the texture size.
		/// </summary>
		public Vector2 center = new Vector2(41,91f/2); // texture size w/h divided in half
		
		public ChallengeCross(Vector2 pos, Ball ball) : base()
		{
			this.ball = ball;
			if(ChallengeCross.texture == null)// use static object throughout game instead of loading multiple instances of sprite
			{
				ChallengeCross.texture = new Texture2D("/Application/content/cross.png", false);
				ChallengeCross.textureInfo = new TextureInfo(ChallengeCross.texture);
			}
			TextureInfo = ChallengeCross.textureInfo;
			
			Quad.S = new Vector2(82,91);
			this.CenterSprite();
			this.Position = pos;
			
			// Cached once; Update tests against this copy, so moving the sprite after construction
			// leaves the hit box behind.
			this.position = this.Position;
		}
		
		
		public override void Update (float dt)
		{
			// Both boxes use 80% of their half-size, e.g. a 41 half-width gives a reach of 32.8
			// each side of center.
			float xL1 = this.position.X - this.center.X * 0.8f;// shrink dimensions by 20% for a more accurate collision model
			float xL2 = ball.Position.X - Ball.center.X * 0.8f;
			float xR1 = this.position.X + this.center.X * 0.8f;
			float xR2 = ball.Position.X + Ball.center.X * 0.8f;
			
			float yT1 = this.position.Y + this.center.Y * 0.8f;
			float yT2 = ball.Position.Y + Ball.center.Y * 0.8f;
			float yB1 = this.position.Y - this.center.Y * 0.8f;
			float yB2 = ball.Position.Y - Ball.center.Y * 0.8f;
		
			// Box-overlap test; touching edges count as a hit because the comparisons are
			// inclusive.
			if(yB1 <= yT2 && yT1 >= yB2 && xR1 >= xL2 && xL1 <= xR2){ //if centers overlap in both axis, collision occurs
				
				AppMain.challengeGameValues.deaths++;
				ball.hasBounced = true;
				ball.rotation = (float)(-Math.PI/2);
		
				// Respawn point is a third of the way up the screen, centered horizontally.
				ball.SetPosition(new Vector2(AppMain.width/2f,AppMain.height/3f));
				ball.Veloceraptor();
				
				AppMain.PlaySound("buh.wav");
				
				AppMain.challengeGameValues.waitForButton = true;// needed or else level will restart immediately
			}
		}
	}
}
