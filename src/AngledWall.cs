/*
 * Models a rotatable rectangular wall sprite that bounces a single Ball. Each Update asks
 * collider, which moves the ball's position into the wall's unrotated frame and runs a box overlap
 * test. On a fresh contact, Update backs the ball up and steps it forward in twentieths of its
 * velocity to the contact point. It then reflects the ball's heading about the wall's angle, and
 * turns it a further half circle when the ball strikes past an end. The per-wall flag wallcollide
 * and the static collidedthisframe stop a contact from triggering repeat bounces while they stay
 * set.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;
using Math = System.Math;

namespace Bounce
{
	public class AngledWall : SpriteUV
    {
        /// <summary>
        /// Shared by every wall; the constructor loads it, and textureInfo, only on first use.
        /// </summary>
        private static Texture2D texture = null;
        private Ball ball;
        public Vector2 position;
        public float rotation;
		public static TextureInfo textureInfo;
		public float size;
		private bool wallcollide = false;
		private bool rotates = false;
		public static bool collidedthisframe = false;
		/// <summary>
		/// Half-extents of the unscaled 461 by 105 quad; the constructor multiplies them by size,
		/// so size 2 gives 460 by 105.
		/// </summary>
		public Vector2 center = new Vector2(230f, 52.5f);
        public AngledWall(Vector2 pos, float rotation, Ball ball,bool rotates,float size) 
		{
			this.ball = ball;
			if (texture == null) 
			{
				texture = new Texture2D ("/Application/content/wall.png", true);
				textureInfo = new TextureInfo(texture);
			}
			this.size = size;

			center *= size;
            this.Scale = new Vector2(size,size);
			TextureInfo = textureInfo;
			Quad.S = new Vector2 (461, 105);
            CenterSprite();
			this.rotation = rotation;
			this.rotates =rotates;
			Position = pos;
			this.position = Position;
            Angle = rotation;
        }


        public override void Update(float dt)
        {
            if (collider() && !AppMain.challengeGameValues.waitForButton)
            {
				if(!wallcollide && !collidedthisframe){
				// Back up one full step, then creep forward in twentieths of the velocity until
				// overlap returns, leaving the ball at its first point of contact.
				ball.position = ball.position - ball.velocity;
				while(!collider()){
					ball.position = ball.position + ball.velocity/20;}
					
					float cosangle = (float)Math.Cos (rotation);
					float sinangle = (float)Math.Sin (-rotation);
					float px = ball.position.X - position.X;
					float py = ball.position.Y - position.Y;
					Vector2 newPos = new Vector2 (px * cosangle - py * sinangle, px * sinangle + py * cosangle);
					newPos = position - newPos;				
					wallcollide = true;
                    collidedthisframe = true;
					// Mirrors the heading about the wall line: a ball heading 0 onto a wall at 0.5
					// rad leaves at 1.0 rad.
					ball.rotation = -ball.rotation + 2*rotation;

				// Squared reach around each wall end; at size 1 it is 75.75 squared, about 5738.
				float diagonalwidth = 55.25f*size+20.5f;
				diagonalwidth*=diagonalwidth;
				Vector2 tempfpos = newPos+new Vector2(Ball.center.X,0);
				Vector2 temppos = position-new Vector2(center.X,0);
				if( tempfpos.DistanceSquared(temppos) < diagonalwidth ||
				   (newPos-new Vector2(Ball.center.X,0)).DistanceSquared(position+new Vector2(center.X,0)) < diagonalwidth)
				{
					// A ball near an end and horizontally beyond the wall's edge has hit the end,
					// so its heading turns a further half circle. At size 1 the factor 1.16 - 0.16
					// is 1, so the edge lies exactly at center.X.
					if(newPos.X + Ball.center.X*0.6f < position.X - center.X*(1.16f - size/6.25f) ||
						newPos.X - Ball.center.X*0.6f > position.X + center.X*(1.16f - size/6.25f))
						ball.rotation =  ball.rotation + (float)Math.PI;
				}
					ball.hasBounced = true;
					ball.wallBounced = false;
					ball.Veloceraptor();
					ball.SetPosition(ball.position + ball.velocity/20);
					
					AppMain.PlaySound("click.wav");
				}
            }
			else
			{
				// Re-arms the bounce once the ball no longer overlaps this wall.
				wallcollide = false;
			}
			if(rotates){
				// Spins 0.01 radians per Update, keeping the sprite Angle and the rotation used
				// for collision in step.
				rotation+=0.01f;
				Angle = rotation;
			}
        }


        private bool collider()
        {
			float cosangle = (float)Math.Cos (rotation);
			float sinangle = (float)Math.Sin (-rotation);
			float px = ball.position.X - position.X;
			float py = ball.position.Y - position.Y;
			Vector2 newPos = new Vector2 (px * cosangle - py * sinangle, px * sinangle + py * cosangle);
			// Mirroring through position does not change the overlap test below, since both boxes
			// are symmetric about their centers.
			newPos = position - newPos;
			
			float ballLeft = newPos.X - Ball.center.X;
			float wallLeft = position.X - center.X;
			float ballRight = newPos.X + Ball.center.X;
			float wallRight = position.X + center.X;
			float ballTop = newPos.Y + Ball.center.Y;
			float wallTop = position.Y + center.Y;
			float ballBottom = newPos.Y - Ball.center.Y;
			float wallBottom = position.Y - center.Y;

			return ballBottom <= wallTop && ballTop >= wallBottom && ballRight >= wallLeft && ballLeft <= wallRight;

        }
            
    }
}
