/*
 * Tests the geometry helpers: the angle of a vector, inverting a matrix, and pixel overlap between
 * two images placed by matrices.
 */
using System;
using HelloWorld;
using Sce.PlayStation.Core;
using Xunit;

namespace Bounce.Tests
{
	public class HelperTests
	{
		[Fact]
		public void GetAngleGivesTheAngleInEveryQuadrantAndOnTheAxes()
		{
			// GetAngle returns angles in [0, 2π): (1, -1) gives 7π/4, not -π/4, and the zero
			// vector gives 0.
			Assert.Equal(Math.PI / 4, Vector2Extension.GetAngle(new Vector2(1, 1)), 5);
			Assert.Equal(3 * Math.PI / 4, Vector2Extension.GetAngle(new Vector2(-1, 1)), 5);
			Assert.Equal(5 * Math.PI / 4, Vector2Extension.GetAngle(new Vector2(-1, -1)), 5);
			Assert.Equal(7 * Math.PI / 4, Vector2Extension.GetAngle(new Vector2(1, -1)), 5);
			Assert.Equal(0, Vector2Extension.GetAngle(new Vector2(2, 0)), 5);
			Assert.Equal(Math.PI / 2, Vector2Extension.GetAngle(new Vector2(0, 2)), 5);
			Assert.Equal(Math.PI, Vector2Extension.GetAngle(new Vector2(-2, 0)), 5);
			Assert.Equal(3 * Math.PI / 2, Vector2Extension.GetAngle(new Vector2(0, -2)), 5);
			Assert.Equal(0, Vector2Extension.GetAngle(new Vector2(0, 0)), 5);
			// AngleNormaliser moves 4 by one full turn to 4 − 2π, about −2.28, and moves −4 to 2π
			// − 4.
			Assert.Equal(4 - 2 * Math.PI, Vector2Extension.AngleNormaliser(4), 5);
			Assert.Equal(2 * Math.PI - 4, Vector2Extension.AngleNormaliser(-4), 5);
		}

		[Fact]
		public void InvertGivesTheInverseOfATurnAndAMove()
		{
			Matrix4 m = Collisions.CreateRotationZ(0.7f) * Collisions.CreateTranslation(new Vector3(5, -3, 2));
			Matrix4 product = m * Collisions.Invert(m);
			float[] cells = { product.M11, product.M12, product.M13, product.M14, product.M21, product.M22, product.M23, product.M24,
				product.M31, product.M32, product.M33, product.M34, product.M41, product.M42, product.M43, product.M44 };
			// The cells are listed row by row, so indexes 0, 5, 10 and 15 are the diagonal that
			// must be 1; every other cell must be 0.
			for (int i = 0; i < 16; i++)
				Assert.Equal(i % 5 == 0 ? 1f : 0f, cells[i], 4);
		}

		[Fact]
		public void IntersectPixelsFindsOpaquePixelsThatMeetAndNotTransparentOnes()
		{
			// One byte per pixel for 2 by 2 images: a is opaque only at (1, 1), and b only at (0,
			// 0).
			byte[] a = { 0, 0, 0, 1 };
			byte[] b = { 1, 0, 0, 0 };
			Matrix4 atOrigin = Collisions.CreateTranslation(new Vector3(0, 0, 0));
			// Moving b by (1, 1) puts its opaque pixel on a's. With both at the origin, or with b
			// at (5, 5), no opaque pixels meet.
			Assert.True(Collisions.IntersectPixels(atOrigin, 2, 2, a, Collisions.CreateTranslation(new Vector3(1, 1, 0)), 2, 2, b));
			Assert.False(Collisions.IntersectPixels(atOrigin, 2, 2, a, atOrigin, 2, 2, b));
			Assert.False(Collisions.IntersectPixels(atOrigin, 2, 2, a, Collisions.CreateTranslation(new Vector3(5, 5, 0)), 2, 2, b));
		}
	}
}
