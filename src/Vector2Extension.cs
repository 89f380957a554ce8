/*
 * Angle helpers for 2D vectors: GetAngle gives a direction in [0, 2π) measured from the positive X
 * axis, and AngleNormaliser wraps any angle into [-π, π).
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = Sce.PlayStation.HighLevel.GameEngine2D.Base.Math;

namespace Bounce
{
	public static class Vector2Extension
	{
		public static float GetAngle(Vector2 vector)
		{
			float x = vector.X, y = vector.Y;
			float angle = 0f;
			
			// An x below 1e-6 in size puts the vector on the Y axis, giving π/2 or 3π/2.
			if(FMath.Abs(x) < FMath.Pow(10, -6))
			{
				if(FMath.Abs(y) < FMath.Pow(10, -6))
				{ 
					// Should be undefined, but for now return something
					angle = 0;
				}
				else if(y > 0)
				{
					angle = Math.HalfPi;
				} 
				else if(y < 0)
				{
					angle = 3 * Math.HalfPi;
				}
			}
			else if(x > 0)
			{
				if(y >= 0)
				{
					angle = FMath.Atan(y / x); // First quadrant
				}
				else if(y < 0)
				{
					// Adding 2π moves the negative atan into (3π/2, 2π).
					angle = FMath.Atan(y / x) - -2 * Math.Pi;  // Fourth quadrant
				}
			}
			else if(x < 0)
			{
				if(y >= 0)
				{
					angle = Math.Pi - FMath.Atan(-y / x); // Second quadrant
				}
				else if(y < 0)
				{
					// This simplifies to π + atan(y / x), so (-1, -1) gives 5π/4.
					angle = -Math.Pi - -1 * FMath.Atan(y / x) - -2 * Math.Pi; // Third quadrant
				}
			}
			
			return angle;
		}
		
		/// <summary>
		/// Each loop shifts by 2π until the value lies in [-π, π): 4 becomes about -2.28, and π
		/// itself becomes -π.
		/// </summary>
		public static float AngleNormaliser(float rotation)
	    {
	        while (rotation >= Math.Pi)
	        {
	            rotation -= Math.TwicePi;
	        }
	        while (rotation < -Math.Pi)
	        {
	            rotation += Math.TwicePi;
	        }
	        return rotation;
	    }
	}
}
