/*
 * Moves the ball sprite each frame by a fixed-length velocity taken from its heading. It bounces
 * the ball off the side and top walls and off the shared Bat, and handles the ball falling past
 * the bottom edge. The position field is the working coordinate and is copied to the sprite's
 * Position at the start and end of Update. On bat contact the frame is rewound, and ball and bat
 * are re-advanced in small sub-steps to find first overlap; the heading is then reflected about
 * the bat's surface and may be bent by MomentumCorrecter. hasBounced allows one bat bounce per
 * wall hit, while bounceGracePeriod pushes a still-overlapping ball out of the bat.
 */
namespace Bounce
{
	using Sce.PlayStation.Core;
	using Sce.PlayStation.Core.Graphics;
	using Sce.PlayStation.Core.Input;
	using Sce.PlayStation.HighLevel.GameEngine2D;
	using Sce.PlayStation.HighLevel.GameEngine2D.Base;
	using Sce.PlayStation.HighLevel.UI;
	using System;
	using GameMath = Sce.PlayStation.HighLevel.GameEngine2D.Base.Math;
	using Math = System.Math;


	public class Ball : SpriteUV
	{

		/// <summary>
		/// Half the 50 by 50 sprite size; every edge and collision test offsets the ball centre by
		/// these values, so it must change together with Quad.S.
		/// </summary>
		public static Vector2 center = new Vector2 (25.0f, 25.0f);
		public Vector2 position = new Vector2 (AppMain.width / 2, AppMain.height / 2); // the position vector variable of the ball sprite.
		public Vector2 velocity;
		/// <summary>
		/// True after a wall, ceiling or floor hit; only then does a bat contact click and reflect
		/// the ball, after which it stays false until the next wall hit.
		/// </summary>
		public bool hasBounced = true;
		public bool wallBounced = true;
		/// <summary>
		/// Set after the ball is pushed out of the bat without a bounce; while true,
		/// StopBatCollision also aims the ball away from the bat. It is cleared on the next wall
		/// hit or once the ball no longer overlaps.
		/// </summary>
		private bool bounceGracePeriod = false;
		/// <summary>
		/// Length of every velocity this class builds, in units per frame, since Update ignores dt.
		/// </summary>
		private float speed = 10.0f;
		private bool sideCheck;
		/// <summary>
		/// Heading in radians from +X, with Y growing upward (the ball is lost below Y = center.Y);
		/// velocity is rebuilt from it.
		/// </summary>
		public float rotation;
		/// <summary>
		/// Loaded on the first construction and shared by every later ball.
		/// </summary>
		private static Texture2D texture = null;
		private Vector2 prevVelocity;

		public Ball ()
		{
			if (texture == null) {
				texture = new Texture2D ("/Application/content/ball.png", false);
			}

			this.TextureInfo = new TextureInfo (texture);
			System.Random rand = new System.Random ();
			// A random heading between 0.1 and π - 0.1 radians, so the ball always starts with an
			// upward component and at least 0.1 rad away from horizontal.
			this.rotation = GameMath.Lerp (0.1f, GameMath.Pi - 0.1f, (float)rand.NextDouble ()); 
			this.VertexZ = -1;

			// Calculate velocity vector from the starting angle, and normalise it
			Vector2 direction = new Vector2 (FMath.Cos (this.rotation), FMath.Sin (this.rotation)); 

			this.Quad.S = new Vector2 (50.0f, 50.0f);// change the size of the ball sprite.
			// The direction is a unit vector, so the velocity length equals speed: 10 units per
			// frame.
			this.velocity = direction * speed; // The velocity 

		}



		public override void Update (float dt)
		{
			// Physics runs unless a challenge is running and waiting for the player to relaunch;
			// in that case only the relaunch check runs.
			if (!AppMain.challengeGameValues.isChallengeRunning || !AppMain.challengeGameValues.waitForButton)
			{
				// Shows last frame's final position before this frame's move; the sprite is synced
				// again at the end.
				this.Position = position;
				// Move ball

				position += this.velocity;

				////////////////////////////////////////////////////////////////////////
				// Collisions
				////////////////////////////////////////////////////////////////////////

				if (hasBounced && bounceGracePeriod)
				{
					bounceGracePeriod = false;
				}

				// The grace period also ends as soon as the ball is clear of the bat.
				if (bounceGracePeriod && !collisionWithBat())
				{
					bounceGracePeriod = false;
				}


				// Contact with no wall hit since the last bounce gives no reflection; the ball is
				// only pushed out, and this repeats each frame while it still overlaps.
				if (!hasBounced && collisionWithBat())
				{
					// Rewinds ball and bat to where they stood before this frame's moves, using
					// the bat's current input as its per-frame step.
					position -= velocity;
					float batSpeed = Bat.bat.getSpeed();
					float batRot = Bat.bat.getRot();
					Bat.bat.position.X -= batSpeed;
					Bat.bat.rotation -= batRot;
					Bat.bat.Position = Bat.bat.position;
					// Re-advances both in twentieths of a frame and stops at the first overlapping
					// sub-step; 25 sub-steps cover up to 1.25 frames of motion.
					for(int i = 0; i < 25; i++)
					{

						position += this.velocity / 20.0f;

						Bat.bat.position.X += batSpeed / 20.0f;
						Bat.bat.rotation += batRot / 20.0f;

						Bat.bat.Position = Bat.bat.position;

						if(collisionWithBat())
						{
							break;
						}

					}

					// Runs before the grace flag is set, so on the first frame of contact
					// StopBatCollision only repositions the ball and keeps its heading.
					StopBatCollision();
					bounceGracePeriod = true;
				}


				// Normal bounce: the same rewind and sub-step search places the ball at first
				// contact before the heading is reflected.
				if (hasBounced && collisionWithBat())
				{
					AppMain.PlaySound("click.wav");
					position -= velocity;
					float batSpeed = Bat.bat.getSpeed();
					float batRot = Bat.bat.getRot();
					Bat.bat.position.X -= batSpeed;
					Bat.bat.rotation -= batRot;
					Bat.bat.Position = Bat.bat.position;
					for(int i = 0; i < 25; i++)
					{

						position += this.velocity / 20.0f;

						Bat.bat.position.X += batSpeed / 20.0f;
						Bat.bat.rotation += batRot / 20.0f;

						Bat.bat.Position = Bat.bat.position;

						if(collisionWithBat())
						{
							break;
						}

					}

					// Mirrors the heading about the bat's surface line: with the bat at 0, a ball
					// heading -π/4 (down and right) leaves at π/4 (up and right).
					this.rotation = -this.rotation + (2.0f * Bat.bat.rotation); //change angle 

					// End hit: reversing the reflected heading by π sends the ball back out. The
					// bat is turned a quarter turn only while MomentumCorrecter runs, so its terms
					// use the end face's direction.
					if (SideChecker(37.0f))
					{
						this.rotation += (float)Math.PI;
						sideCheck = true;
						prevVelocity = velocity;
						this.velocity = new Vector2((float)Math.Cos(this.rotation) * speed, (float)Math.Sin(this.rotation) * speed);
							
						Bat.bat.rotation += GameMath.HalfPi;

						this.MomentumCorrecter();

						Bat.bat.rotation -= GameMath.HalfPi;

						// Takes the heading from the momentum-adjusted velocity and rebuilds it at
						// length speed, so momentum changes only direction, never speed.
						this.rotation = Vector2Extension.GetAngle(velocity);

						this.velocity = new Vector2((float)Math.Cos(this.rotation) * speed, (float)Math.Sin(this.rotation) * speed);
					}

					else
					{
						sideCheck = false;
						this.velocity = new Vector2((float)Math.Cos(this.rotation) * speed, (float)Math.Sin(this.rotation) * speed);
					}

					// Face hit: the same adjust-then-renormalise step, with the bat at its real
					// angle.
					if (!sideCheck)
					{
						prevVelocity = velocity;
						this.velocity = new Vector2((float)Math.Cos(this.rotation) * speed, (float)Math.Sin(this.rotation) * speed);

						this.MomentumCorrecter();

						this.rotation = Vector2Extension.GetAngle(velocity);

						this.velocity = new Vector2((float)Math.Cos(this.rotation) * speed, (float)Math.Sin(this.rotation) * speed);
					}

					sideCheck = false;

					// Blocks another bat bounce until the ball hits a wall or is lost.
					this.hasBounced = false;
					this.wallBounced = true;
					Veloceraptor();
				}
				// With power 1 active the ball can be steered, each face button shifting it 12
				// units per frame (Cross down, Triangle up, since Y grows upward), but only with
				// no touch or a touch at or below Y = 200.
				if (PowerController.powerActive[1] == true)
				{
					if (AppMain.touchedThisRound0 == false || AppMain.touchState1.Y <= 200.0f) {
						GamePadButtons buttons = GamePad.GetData(0).Buttons;


						if ((buttons & GamePadButtons.Cross) != 0)
						{
							position.Y -= 12.0f;
						}

						if ((buttons & GamePadButtons.Triangle) != 0)
						{
							position.Y += 12.0f;
						}

						if ((buttons & GamePadButtons.Circle) != 0)
						{
							position.X += 12.0f;
						}

						// Square, or a touch in that band more than 20 units left of the ball,
						// moves it left.
						if ((buttons & GamePadButtons.Square) != 0 || (AppMain.touchedThisRound0 == true && AppMain.touchState1.Y <= 200.0f && AppMain.touchState1.X < position.X - 20.0f))
						{
							position.X -= 12.0f;
						}
					}
				}

				// Side walls: mirroring across the vertical gives π - rotation, e.g. 0.3 becomes
				// about 2.84; clamping back inside stops the same wall triggering again next
				// frame.
				if (position.X < center.X || position.X > AppMain.width - center.X)
				{
					AppMain.PlaySound("click.wav");

					// Bounce off either end of the playing field
					this.rotation = GameMath.Pi - this.rotation;

					if (position.X > AppMain.width - center.X)
					{
						position.X = AppMain.width - center.X;
					}
					if (position.X < center.X)
					{
						position.X = center.X;
					}

				
					this.hasBounced = true;
					this.wallBounced = true;
					Veloceraptor();
				}

				// Top wall: negating the heading flips only its vertical component.
				if (position.Y > AppMain.height - center.Y)
				{
					AppMain.PlaySound("click.wav");

					// Bounce off either end of the playing field
					this.rotation = -this.rotation;

					if (position.Y > AppMain.height - center.Y)
					{
						position.Y = AppMain.height - center.Y;
					}
					if (position.Y < center.Y)
					{
						position.Y = center.Y;
					}

					
					this.hasBounced = true;
					this.wallBounced = true;
					Veloceraptor();
				}

				// Lost the ball
				if (position.Y < 0.0f + center.Y)
				{
					// Falling below the bottom edge counts as a loss; hasBounced is set so the
					// next bat contact bounces normally.
					hasBounced = true;
					this.wallBounced = true;
					System.Random rand = new System.Random();
					AppMain.PlaySound("buh.wav");
					// In a normal game a life is lost and the ball restarts from the middle with a
					// fresh upward heading.
					if (AppMain.gamevalues.inGame)
					{
						AppMain.gamevalues.lives--;
						AppMain.gamevalues.KillAllTheCrosses();
						AppMain.gamevalues.wallChange = true;

						// Place the ball back in the middle
						position = new Vector2(AppMain.width / 2f, AppMain.height / 2f);

						// Generate a new starting angle so that the ball cannot go straight up or down
						this.rotation = GameMath.Lerp(0.1f, GameMath.Pi - 0.1f, (float)rand.NextDouble());
					}

					else if (AppMain.challengeGameValues.isChallengeRunning)
					{
						// In a challenge the ball is parked at a third of the height heading
						// straight down (-π/2) and frozen by waitForButton until relaunched.
						AppMain.challengeGameValues.deaths++;

						this.rotation = -1 * (float)Math.PI / 2;
						position.X = AppMain.width / 2f;
						position.Y = AppMain.height / 3f;
						AppMain.challengeGameValues.waitForButton = true;


					}

					// Rebuilds velocity from whichever heading was set above.
					Veloceraptor();
				}


				// SCREEN TOUCHES
				if (AppMain.touchedThisRound0 && !AppMain.touchedThisRound1 && (AppMain.touchState1.Y > 200.0f) && PowerController.powerActive[1] == true)
				{
					// A single touch above Y = 200 drags the ball 15 units (speed times 1.5) per
					// frame along the angle between its offset to the touch and the X axis,
					// snapping onto the touch within 10 units (squared distance below 100).
					float angle = Vector2.Angle(AppMain.touchState1 - this.position, Vector2.UnitX);
					position.X += (float)(Math.Cos(angle) * speed * 1.5f);
					position.Y -= (float)(Math.Sin(angle) * speed * 1.5f);
					if (this.position.DistanceSquared(AppMain.touchState1) < 100.0f)
					{
						this.position = AppMain.touchState1;
					}
				}

				this.Position = position;
			}
			else
			{
				// Cross, or either touch point within 30 units of the ball, clears the wait so
				// physics resumes next frame.
				if (AppMain.challengeGameValues.waitForButton) 
				{
					if ((GamePad.GetData (0).Buttons &GamePadButtons.Cross) != 0
					    || (AppMain.touchedThisRound0 == true && AppMain.touchState1.DistanceSquared (position) < 30 * 30 || AppMain.touchedThisRound1 == true && AppMain.touchState2.DistanceSquared (position) < 30 * 30))
					{
						AppMain.challengeGameValues.waitForButton = false;
					}
				}
			}

		}

		/// <summary>
		/// Keeps the working field and the sprite in step; heading and flags are untouched.
		/// </summary>
		public void SetPosition(Vector2 newPosition)
		{
			this.position = newPosition;
			this.Position = position;
		}

		/// <summary>
		/// Rebuilds velocity from rotation at length speed, e.g. π/2 gives (0, 10). Call it after
		/// every heading change, since Update moves by velocity.
		/// </summary>
		public void Veloceraptor(){ //velocity controller function


			this.velocity.X = FMath.Cos (this.rotation);
			this.velocity.Y = FMath.Sin (this.rotation);
			this.velocity *= speed;

		}

		/// <summary>
		/// Tests overlap of the ball's square (half-size 25) with the bat rectangle (64.5 by 16.5)
		/// in the bat's rotated frame, so the ball's box turns with the bat. Touching edges count
		/// as overlap.
		/// </summary>
		public bool collisionWithBat ()
		{
			float cosA = (float) Math.Cos (-Bat.bat.rotation);
			float sinA = (float) Math.Sin (-Bat.bat.rotation);
			float x1 = position.X - Bat.bat.position.X;
			float y1 = position.Y - Bat.bat.position.Y;
			Vector2 v1Rot = new Vector2 (x1 * cosA - y1 * sinA, x1 * sinA + y1 * cosA);

			// Subtracting from the bat centre mirrors the offset through it; the box test is
			// symmetric, so overlap is unaffected.
			v1Rot = Bat.bat.position - v1Rot;

			float leftX1 = v1Rot.X - center.X;
			float leftX2 = Bat.bat.position.X - Bat.center.X;
			float rightX1 = v1Rot.X + center.X;
			float rightX2 = Bat.bat.position.X + Bat.center.X;
			float upY1 = v1Rot.Y + center.Y;
			float upY2 = Bat.bat.position.Y + Bat.center.Y;
			float downY1 = v1Rot.Y - center.Y;
			float downY2 = Bat.bat.position.Y - Bat.center.Y;
			if (downY1 > upY2) {
				return false;
			}
			if (upY1 < downY2) {
				return false;
			}
			if (rightX1 < leftX2)
			{
				return false;
			}
			if (leftX1 > rightX2)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// An end hit needs the ball edge facing an end within distance of that end's midpoint, and
		/// the centre past the end by over 20 units (0.8 half-widths). On true it also wraps
		/// rotation into [0, 2π).
		/// </summary>
		private bool SideChecker (float distance)
		{
			float cosA = (float) Math.Cos (-Bat.bat.rotation);
			float sinA = (float) Math.Sin (-Bat.bat.rotation);
			float x1 = position.X - Bat.bat.position.X;
			float y1 = position.Y - Bat.bat.position.Y;
			Vector2 v1Rot = new Vector2 (x1 * cosA - y1 * sinA, x1 * sinA + y1 * cosA);

			v1Rot = Bat.bat.position - v1Rot;


			Vector2 ballRight = v1Rot + new Vector2 (center.X, 0.0f);
			Vector2 batLeft = Bat.bat.position - new Vector2 (Bat.center.X, 0.0f);


			if (ballRight.DistanceSquared (batLeft) < distance * distance || (v1Rot - new Vector2 (center.X, 0.0f)).DistanceSquared (Bat.bat.position + new Vector2 (Bat.center.X, 0.0f)) < distance * distance)
			{
				if (v1Rot.X + (center.X * 0.8f) < Bat.bat.position.X - Bat.center.X || v1Rot.X - (center.X * 0.8f) > Bat.bat.position.X + Bat.center.X)
				{
					this.rotation = AngleNormaliser(rotation);
					return true;
				}
			}
			return false;
			
		}

		/// <summary>
		/// Bends velocity by the bat's input at a hit. The added vector scales with |sin| of the
		/// bat angle, so a flat bat adds nothing. At π/4 with bat speed 10 and Left held, it adds
		/// about (-28.3, 20). For a positive bat speed the Y part is never negative.
		/// </summary>
		private void MomentumCorrecter()
		{
			float momentumScale = 4.0f;

			if ((GamePad.GetData(0).Buttons & GamePadButtons.Left) != 0 || (AppMain.touchedThisRound0 == true && AppMain.touchState1.Y < 200.0f && AppMain.touchState1.X < position.X))
			{

				this.velocity += (new Vector2(-1.0f * Bat.bat.speed * (float)Math.Abs(Math.Sin(Bat.bat.rotation)) * momentumScale,
					Bat.bat.speed * (float)(Math.Abs(Math.Cos(Bat.bat.rotation)) * Math.Abs(Math.Sin(Bat.bat.rotation))) * momentumScale));
			}
			else if ((GamePad.GetData(0).Buttons & GamePadButtons.Right) != 0 || (AppMain.touchedThisRound0 == true && AppMain.touchState1.Y < 200.0f && AppMain.touchState1.X > position.X))
			{
				this.velocity += (new Vector2(Bat.bat.speed * (float)Math.Abs(Math.Sin(Bat.bat.rotation)) * momentumScale,
					Bat.bat.speed * (float)(Math.Abs(Math.Cos(Bat.bat.rotation)) * Math.Abs(Math.Sin(Bat.bat.rotation))) * momentumScale));
			}

			// Stick tilts beyond ±0.3 add a share scaled by the tilt, on top of any button share;
			// a tilt of 0.5 gives half the button amount.
			if (GamePad.GetData(0).AnalogLeftX > 0.3f)
			{
				this.velocity += (new Vector2(GamePad.GetData(0).AnalogLeftX * Bat.bat.speed * (float)Math.Abs(Math.Sin(Bat.bat.rotation)) * momentumScale,
					-Math.Abs(GamePad.GetData(0).AnalogLeftX) * Bat.bat.speed * -(float)(Math.Abs(Math.Cos(Bat.bat.rotation)) * Math.Abs(Math.Sin(Bat.bat.rotation))) * momentumScale));
			}
			if (GamePad.GetData(0).AnalogLeftX < -0.3f)
			{
				this.velocity += (new Vector2(GamePad.GetData(0).AnalogLeftX * Bat.bat.speed * (float)Math.Abs(Math.Sin(Bat.bat.rotation)) * momentumScale,
					-Math.Abs(GamePad.GetData(0).AnalogLeftX) * Bat.bat.speed * -(float)(Math.Abs(Math.Cos(Bat.bat.rotation)) * Math.Abs(Math.Sin(Bat.bat.rotation))) * momentumScale));
			}

		}

		/// <summary>
		/// Pushes the overlapping ball out in the bat's frame, past the nearer end for an end hit
		/// or beyond the face on its side otherwise, then maps it back to world space.
		/// </summary>
		private void StopBatCollision()
		{
			float cosA = (float)Math.Cos(-Bat.bat.rotation);
			float sinA = (float)Math.Sin(-Bat.bat.rotation);
			float x1 = position.X - Bat.bat.position.X;
			float y1 = position.Y - Bat.bat.position.Y;
			Vector2 v1Rot = new Vector2(x1 * cosA - y1 * sinA, x1 * sinA + y1 * cosA);
			v1Rot = Bat.bat.position - v1Rot;

			float leftX2 = Bat.bat.position.X - Bat.center.X;
			float rightX2 = Bat.bat.position.X + Bat.center.X;
			float upY2 = Bat.bat.position.Y + Bat.center.Y;
			float downY2 = Bat.bat.position.Y - Bat.center.Y;


			if (SideChecker(37.0f))
			{
				
				if (v1Rot.X > Bat.bat.position.X)
				{
					// Clears the end by 1.1 ball half-widths; in grace the heading points straight
					// away from that end.
					v1Rot.X = rightX2 + (center.X * 1.1f);
					if (bounceGracePeriod)
					{
						this.rotation = Bat.bat.rotation - (float)Math.PI;
					}
				}
				else
				{
					v1Rot.X = leftX2 - (center.X * 1.1f);
					if (bounceGracePeriod)
					{
						this.rotation = Bat.bat.rotation;
					}
				}
				
			}
			else if(v1Rot.Y > Bat.bat.position.Y)
			{
				v1Rot.Y = upY2 + (center.Y * 1.1f);
				if (bounceGracePeriod)
				{
					this.rotation = Bat.bat.rotation - GameMath.HalfPi;
				}
			}
			else
			{
				// With the bat at (100, 50), angle 0, and the ball at (110, 60), the mirrored
				// point (90, 40) is below centre, so Y becomes 33.5 - 27.5 = 6; mapped back, the
				// ball lands at (110, 94).
				v1Rot.Y = downY2 - (center.Y * 1.1f);
				if (bounceGracePeriod)
				{
					this.rotation = Bat.bat.rotation + GameMath.HalfPi;
				}
			}
			
			v1Rot -= Bat.bat.position;

			// Negating undoes the mirroring, and rotating by the bat angle restores world
			// orientation.
			v1Rot = -v1Rot;

			cosA = (float)Math.Cos(Bat.bat.rotation);
			sinA = (float)Math.Sin(Bat.bat.rotation);

			v1Rot = new Vector2(v1Rot.X * cosA - v1Rot.Y * sinA, v1Rot.X * sinA + v1Rot.Y * cosA);

			position = v1Rot + Bat.bat.position;

			this.Position = position;

			// In grace the new heading takes effect at once, and the ball moves one full step
			// further out.
			if (bounceGracePeriod)
			{
				Veloceraptor();
				position += velocity;
			}
			


		}

		/// <summary>
		/// Wraps an angle into [0, 2π) by whole turns, e.g. -0.5 becomes about 5.78.
		/// </summary>
		private float AngleNormaliser(float x)
		{

			while (x >= GameMath.TwicePi)
				x -= GameMath.TwicePi;


			while (x < 0.0f)
				x += GameMath.TwicePi;
			return x;
		}

		/// <summary>
		/// Restarts from the centre with a fresh upward heading and clears the flags so the next
		/// bat contact bounces normally.
		/// </summary>
		public void ResetBall()
		{
			this.Position = new Vector2 (AppMain.width / 2, AppMain.height / 2); // put the sprite in the middle.
			this.position = this.Position;
			rotation = GameMath.Lerp (0.1f, GameMath.Pi - 0.1f, (float)new Random ().NextDouble ());
			this.velocity = new Vector2 ((float)Math.Cos (this.rotation) * speed, (float)Math.Sin (this.rotation) * speed);
			this.hasBounced = true;
			this.wallBounced = true;
			this.bounceGracePeriod = false;
		}
	}
}
