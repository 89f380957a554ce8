/*
 * A grandma enemy sprite that the ball clears on contact: the constructor sizes it from a shared
 * texture, and each Update tests its shrunk box against the ball's box, then lowers the remaining
 * enemy count, detaches itself and stops its own updates.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Bounce
{
	public class ChallengeGrandma : SpriteUV
	{
		private static Texture2D texture = null;
		public static TextureInfo textureInfo;
		private Ball ball;
		
		public Vector2 position;
		public Vector2 center = new Vector2(90,219f/2); // texture size w/h divided in half
		public SpriteList parent;
		
		public ChallengeGrandma(Vector2 pos, Ball ball, float size, SpriteList parent) : base()
		{
			this.parent = parent;
			this.ball = ball;
			if(ChallengeGrandma.texture == null)// use static object throughout game instead of loading multiple instances of sprite
			{
				ChallengeGrandma.texture = new Texture2D("/Application/content/grandma.png", false);
				ChallengeGrandma.textureInfo = new TextureInfo(ChallengeGrandma.texture);
			}
			TextureInfo = ChallengeGrandma.textureInfo;
			
			Quad.S = new Vector2(180,219);
			this.Scale = new Vector2(size);
			this.CenterSprite();
			// Scales the collision half-extents to match the drawn scale; with size 0.5 they
			// become (45, 54.75), so the 80% test box in Update is 36 by 43.8 on each side of the
			// center.
			center *= size;
			this.Position = pos;
			
			this.position = this.Position;
		}
		
		
		public override void Update (float dt)
		{
			float xL1 = this.position.X - this.center.X * 0.8f;// shrink dimensions by 20% for a more accurate collision model
			// The ball's box is used at full size here, unlike the 80% ball box in the other
			// obstacle checks.
			float xL2 = ball.Position.X - Ball.center.X;
			float xR1 = this.position.X + this.center.X * 0.8f;
			float xR2 = ball.Position.X + Ball.center.X;
			
			float yT1 = this.position.Y + this.center.Y * 0.8f;
			float yT2 = ball.Position.Y + Ball.center.Y;
			float yB1 = this.position.Y - this.center.Y * 0.8f;
			float yB2 = ball.Position.Y - Ball.center.Y;
		
			if(yB1 <= yT2 && yT1 >= yB2 && xR1 >= xL2 && xL1 <= xR2){ //if centers overlap in both axis, collision occurs
				
				AppMain.challengeGameValues.enemiesleft--;
				if(parent == null)
				{
					AppMain.scene.RemoveChild(this, true);
				}
				else{
					parent.RemoveChild(this, true);
				}
				// Stops the scheduler calling Update on this sprite, so a removed grandma cannot
				// count down enemiesleft again.
				Scheduler.Instance.UnscheduleUpdateForTarget(this);
			}
		}
	}
}
