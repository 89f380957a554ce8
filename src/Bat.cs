/*
 * Defines the single player bat, created on demand through getBat and reached by the ball as
 * Bat.bat. Update moves it sideways from the D-pad, left stick or a one-finger touch in the lower
 * band, turns it from Up/Down, the right stick or a two-finger twist, and copies the working
 * position and rotation to the sprite. getSpeed and getRot run the same input tests without moving
 * anything and return this frame's step. The ball uses these steps to rewind and re-advance the
 * bat during collision sub-steps, so all three must stay in agreement.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;
using Math = System.Math;

namespace Bounce
{
	public class Bat : SpriteUV
	{
		
		public static Bat bat;
		/// <summary>
		/// Half the 129 by 33 sprite size; the ball's collision and end tests use these as the
		/// bat's extents.
		/// </summary>
		public static Vector2 center = new Vector2 (64.5f, 16.5f);
		private static Texture2D texture = null;
		/// <summary>
		/// Multiplier on the sideways step, reset to 1 on construction and by ResetBat.
		/// </summary>
		public static float speedup = 1.0f;
		/// <summary>
		/// Radians, positive anticlockwise; each moving frame copies it to the sprite's Angle.
		/// </summary>
		public float rotation;
		public Vector2 position;
		/// <summary>
		/// Sideways step in units per frame before speedup; the ball's MomentumCorrecter reads it
		/// without speedup.
		/// </summary>
		public float speed = 10.0f;

		/// <summary>
		/// Private, so the only instance comes from getBat.
		/// </summary>
		private Bat ()
		{
			if (texture == null) {
				texture = new Texture2D ("/Application/content/bats.png", false);
			}

			this.TextureInfo = new TextureInfo (texture);
			this.Quad.S = new Vector2 (129.0f, 33.0f);
			speedup = 1.0f;
			// Starts centred horizontally at a seventh of the screen height.
			this.Position = new Vector2 (AppMain.width / 2.0f, AppMain.height / 7.0f);
			position = this.Position;
			rotation = 0;
		}

		/// <summary>
		/// Creates the instance on the first call and returns the same one afterwards; Bat.bat is
		/// null until then.
		/// </summary>
		public static Bat getBat ()
		{
			if (bat == null) {
				bat = new Bat ();
			}
			return bat;
		}

		/// <summary>
		/// Restores the start pose and speedup on the given bat.
		/// </summary>
		public static void ResetBat(Bat x)
		{
			speedup = 1.0f;
			x.Position = new Vector2 (AppMain.width / 2.0f, AppMain.height / 7.0f); 
			x.position = x.Position;
			x.rotation = 0;
		}


		/// <summary>
		/// Steps are per frame, since dt is ignored. Input is read unless the ball overlaps the bat
		/// with hasBounced set, in which case the bat holds still.
		/// </summary>
		public override void Update (float dt)
		{
			// If the ball has not bounced off the paddle yet then the paddle
			// can move freely
			// Once the ball has bounced the paddle slows down until it 
			// has slowed to a holt

			if (AppMain.ball.hasBounced == false || AppMain.ball.collisionWithBat() == false) {

				GamePadButtons buttons = GamePad.GetData (0).Buttons;
	
				// Bounds use last frame's sprite Position, so at speed 10 the bat moves left only
				// while X exceeds 1.2 times 64.5 = 77.4. A stick tilt beyond -0.15 moves it
				// proportionally, and a touch below Y = 200 more than 77.4 to the left moves it a
				// full step.
				if ((buttons & GamePadButtons.Left) != 0 && base.Position.X > center.X*1.2f) {
					// Inc bat pos and clamp within screen area
					position.X -= speed * speedup;
				}
				else if(GamePad.GetData(0).AnalogLeftX < -0.15f && base.Position.X > center.X* 1.2f)
				{
					position.X += (speed * speedup * GamePad.GetData(0).AnalogLeftX);
				}
				else if(AppMain.touchedThisRound0 && AppMain.touchState1.Y < 200.0f && AppMain.touchedThisRound1 == false && AppMain.touchState1.X < position.X - center.X * 1.2f && AppMain.touchControls)
				{
					position.X -= speed * speedup;
				}
	
				// The right chain is tested independently of the left, so holding Left and Right
				// together cancels out.
				if ((buttons & GamePadButtons.Right) != 0 && base.Position.X < AppMain.width - center.X * 1.2f) {
					// Inc bat pos and clamp within screen area
					position.X += speed * speedup;
				}
				else if(GamePad.GetData(0).AnalogLeftX > 0.15f && base.Position.X < AppMain.width - center.X * 1.2f)
				{
					position.X += (speed * speedup * GamePad.GetData(0).AnalogLeftX);
				}
				else if(AppMain.touchedThisRound0 && AppMain.touchState1.Y < 200.0f && AppMain.touchedThisRound1 == false && AppMain.touchState1.X > position.X + center.X * 1.2f && AppMain.touchControls)
				{
					position.X += speed * speedup;
				}

				if ((buttons & GamePadButtons.Up) != 0) {
					// Rotate bat anti clockwise
					
					this.rotation += 0.1f;
				}

				if ((buttons & GamePadButtons.Down) != 0) {
					// Rotate bat clockwise
					
					this.rotation -= 0.1f;
				}

				// Squaring applies a 0.15 dead zone in either tilt direction; a full tilt turns
				// 0.12 rad per frame.
				if (GamePad.GetData(0).AnalogRightX * GamePad.GetData(0).AnalogRightX > 0.15f * 0.15f) {
					this.rotation -= 0.12f * GamePad.GetData(0).AnalogRightX;
				}

				// For 3D touch
				if (AppMain.touchedThisRound0 && AppMain.touchedThisRound1 && AppMain.touchedLastRound0 && AppMain.touchedLastRound1 && AppMain.touchControls == true)
				{
					// Adds four times the change, since last frame, in the angle of the line
					// between the two fingers.
					this.rotation += (touchCollisionAngle(AppMain.touchState1, AppMain.touchState2) -
					touchCollisionAngle(AppMain.prevtouchState1, AppMain.prevtouchState2)) * 4;
				}
			

				this.Angle = this.rotation;

				this.Position = position;
			}
		}

		/// <summary>
		/// Ordering by X keeps the measured line pointing toward +X, so swapping which finger comes
		/// first does not flip the angle by π.
		/// </summary>
		private float touchCollisionAngle(Vector2 tposition1, Vector2 tposition2)
		{
			Vector2 furthestLeft;
			Vector2 furthestRight;
			if(tposition1.X < tposition2.X)
			{
				furthestLeft = tposition1;
				furthestRight = tposition2;
			}
			else
			{
				furthestLeft = tposition2;
				furthestRight = tposition1;
			}

			return Vector2.Angle(Vector2.UnitX, furthestRight - furthestLeft);
		}

		/// <summary>
		/// Tests whether a point lies strictly inside the bat rectangle after mapping it into the
		/// bat's frame; cos(rotation) equals cos(-rotation), so this is a rotation by -rotation, as
		/// in Ball.
		/// </summary>
		private bool collisionChecker(Vector2 tposition)
		{
			float cosA = (float)Math.Cos(this.rotation);
			float sinA = (float)Math.Sin(-this.rotation);
			float x1 = tposition.X - position.X;
			float y1 = tposition.Y - position.Y;
			Vector2 v1Rot = new Vector2(x1 * cosA - y1 * sinA, x1 * sinA + y1 * cosA);
			v1Rot = bat.position - v1Rot;

			float leftX1 = position.X - center.X;
			float rightX1 = position.X + center.X;
			float upY1 = position.Y + center.Y;
			float downY1 = position.Y - center.Y;
			if (v1Rot.X > leftX1 && v1Rot.X < rightX1 && v1Rot.Y < upY1 && v1Rot.Y > downY1)
			{
				return true;
			}
			return false;

		}

		/// <summary>
		/// Returns the sideways step Update would apply under the same tests, without moving; a
		/// stick tilt of -0.5 at speedup 1 gives -5. If a left and a right test both pass, the
		/// right value wins.
		/// </summary>
		public float getSpeed()
		{
			float speed = 0;
			GamePadButtons buttons = GamePad.GetData(0).Buttons;

			if ((buttons & GamePadButtons.Left) != 0 && base.Position.X > center.X * 1.2f)
			{
				// Inc bat pos and clamp within screen area
				speed = -this.speed * speedup;
			}
			else if (GamePad.GetData(0).AnalogLeftX < -0.15f && base.Position.X > center.X * 1.2f)
			{
				speed = (this.speed * speedup * GamePad.GetData(0).AnalogLeftX);
			}
			else if (AppMain.touchedThisRound0 && AppMain.touchState1.Y < 200.0f && AppMain.touchedThisRound1 == false && AppMain.touchState1.X < position.X - center.X * 1.2f && AppMain.touchControls)
			{
				speed = -this.speed * speedup;
			}

			if ((buttons & GamePadButtons.Right) != 0 && base.Position.X < AppMain.width - center.X * 1.2f)
			{
				// Inc bat pos and clamp within screen area
				speed = this.speed * speedup;
			}
			else if (GamePad.GetData(0).AnalogLeftX > 0.15f && base.Position.X < AppMain.width - center.X * 1.2f)
			{
				speed = (this.speed * speedup * GamePad.GetData(0).AnalogLeftX);
			}
			else if (AppMain.touchedThisRound0 && AppMain.touchState1.Y < 200.0f && AppMain.touchedThisRound1 == false && AppMain.touchState1.X > position.X + center.X * 1.2f && AppMain.touchControls)
			{
				speed = this.speed * speedup;
			}
			return speed;
		}

		/// <summary>
		/// Returns this frame's rotation step from the inputs Update reads; each later matching
		/// test replaces the earlier value rather than adding to it.
		/// </summary>
		public float getRot()
		{
			GamePadButtons buttons = GamePad.GetData(0).Buttons;
			float rotation = 0.0f;

			if ((buttons & GamePadButtons.Up) != 0)
			{
				// Rotate bat anti clockwise

				rotation = 0.1f;
			}

			if ((buttons & GamePadButtons.Down) != 0)
			{
				// Rotate bat clockwise

				rotation = -0.1f;
			}

			if (GamePad.GetData(0).AnalogRightX * GamePad.GetData(0).AnalogRightX > 0.15f * 0.15f)
			{
				rotation = -0.12f * GamePad.GetData(0).AnalogRightX;
			}

			// For 3D touch
			if (AppMain.touchedThisRound0 && AppMain.touchedThisRound1 && AppMain.touchedLastRound0 && AppMain.touchedLastRound1 && AppMain.touchControls == true)
			{
				rotation = (touchCollisionAngle(AppMain.touchState1, AppMain.touchState2) -
				touchCollisionAngle(AppMain.prevtouchState1, AppMain.prevtouchState2)) * 4;
			}
			return rotation;
		}
	}
}
