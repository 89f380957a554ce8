using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Bounce
{
	/// <summary>
	/// Entrance sprite: sends the ball to the exit only once every target is cleared.
	/// </summary>
	public class Entrance : SpriteUV
	{
		private static Texture2D texture = null;
		public static TextureInfo textureInfo;
		private Ball ball;
		
		public Vector2 position;
		/// <summary>
		/// Half of the 50x50 quad; the hit box extends 20 on each side of center.
		/// </summary>
		public Vector2 center = new Vector2(25,25); // texture size w/h divided in half
		
		Exit exit;
		
		public Entrance(Vector2 pos, Ball ball, Exit exit) : base()
		{
			this.ball = ball;
			this.exit = exit;
			if(Entrance.texture == null)// use static object throughout game instead of loading multiple instances of sprite
			{
				Entrance.texture = new Texture2D("/Application/content/ChallengeEntrance.png", false);
				Entrance.textureInfo = new TextureInfo(Entrance.texture);
			}
			TextureInfo = Entrance.textureInfo;
			
			Quad.S = new Vector2(50,50);
			this.CenterSprite();
			this.Position = pos;
			
			this.position = this.Position;
		}
		
		
		public override void Update (float dt)
		{
			float xL1 = this.position.X - this.center.X * 0.8f;// shrink dimensions by 20% for a more accurate collision model
			float xL2 = ball.Position.X - Ball.center.X * 0.8f;
			float xR1 = this.position.X + this.center.X * 0.8f;
			float xR2 = ball.Position.X + Ball.center.X * 0.8f;
			
			float yT1 = this.position.Y + this.center.Y * 0.8f;
			float yT2 = ball.Position.Y + Ball.center.Y * 0.8f;
			float yB1 = this.position.Y - this.center.Y * 0.8f;
			float yB2 = ball.Position.Y - Ball.center.Y * 0.8f;
		
			if(yB1 <= yT2 && yT1 >= yB2 && xR1 >= xL2 && xL1 <= xR2){ //if centers overlap in both axis, collision occurs
				// Checked on every frame of overlap; below one means all targets are gone, even if
				// the count went negative.
				if(AppMain.challengeGameValues.enemiesleft < 1){
					AppMain.PlaySound("alwa.wav");
					// The exit has no Update, so landing there triggers nothing else.
					ball.SetPosition(exit.position);
				
				}
			}
		}
	}
}
