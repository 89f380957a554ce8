/*
 * Pixel-level overlap test for two transformed images, plus the small matrix helpers it needs.
 * IntersectPixels combines A's transform with the inverse of B's, walks every pixel of A, maps
 * each into B's pixel grid with Transform and TransformNormal, and reports a hit on the first pair
 * of non-zero bytes. Every helper treats a 2D point as a row vector with the translation in M41
 * and M42, which matches CreateTranslation and CreateRotationZ.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace HelloWorld
{
    public class Collisions
    {
        //checks to see if two sprites intersect
        public static Boolean IntersectPixels(
        Matrix4 transformA, int widthA, int heightA, Byte[] dataA,
        Matrix4 transformB, int widthB, int heightB, Byte[] dataB)
        {
            // Maps a point in A's pixel space into B's: apply A's transform, then undo B's.
            Matrix4 transformAToB = transformA * Collisions.Invert(transformB);
            // One pixel step along A's row or column, expressed in B; TransformNormal leaves out
            // translation, so this is a pure direction, and with no rotation or scale stepX is (1,
            // 0).
            Vector2 stepX = Collisions.TransformNormal(Vector2.UnitX, transformAToB);
            Vector2 stepY = Collisions.TransformNormal(Vector2.UnitY, transformAToB);
            // Where A's pixel (0, 0) lands in B; each row starts from here and moves on by stepY.
            Vector2 yPosInB = Collisions.Transform(Vector2.Zero, transformAToB);
            // For each row of pixels in A
            for (int yA = 0; yA < heightA; yA++)
            {
                // Reset to the row start so stepX offsets do not build up across rows.
                Vector2 posInB = yPosInB;
                                
                // For each pixel in this row
                for (int xA = 0; xA < widthA; xA++)
                {
                    // Try to map it to a pixel in B                    
                    int xB = (int)System.Math.Round(posInB.X);                    
                    // Rounding snaps to the nearest B pixel, so posInB (3.6, 2.4) reads B's pixel
                    // (4, 2).
                    int yB = (int)System.Math.Round(posInB.Y);
                                                                                                                                              
                    // If this pixel in in bounds of B
                    if (0 <= xB && xB < widthB && 0 <= yB && yB < heightB)
                    {
                        // Get the colors of the overlapping pixels
                        Byte colorA = dataA[xA + yA * widthA];
                        // Both arrays hold one byte per pixel, row-major, so the index is x + y *
                        // width, and a zero byte counts as transparent; with no hit every one of
                        // A's widthA * heightA pixels is visited.
                        Byte colorB = dataB[xB + yB * widthB];
                        
                        // If both pixels are not completely transparent,
                        if (colorA != 0 && colorB != 0)
                        {              
                            // then an intersection has been found
                            return true;
                        }
                    }
                    
                    // Move to the next pixel in the row and collide against rounded coordinate
                    posInB += stepX;                    
                }
                
                // Move to the next row
                yPosInB += stepY;
            }

            // No intersection found
            return false;
        }

        /// <summary>
        /// Rotation about Z in the row-vector layout the helpers use: the first row is (cos, sin),
        /// so at π/2 the vector (1, 0) becomes (0, 1).
        /// </summary>
        public static Matrix4 CreateRotationZ(float radians)
        {
            Matrix4 result;

            float cos = (float)System.Math.Cos(radians); //get cos value
            float sin = (float)System.Math.Sin(radians); //get sin value

            result.M11 = cos;
            result.M12 = sin;
            result.M13 = 0f;
            result.M14 = 0f;
            result.M21 = -sin;
            result.M22 = cos;
            result.M23 = 0f;
            result.M24 = 0f;
            result.M31 = 0f;
            result.M32 = 0f;
            result.M33 = 1f;
            result.M34 = 0f;
            result.M41 = 0f;
            result.M42 = 0f;
            result.M43 = 0f;
            result.M44 = 1f;

            return result;
        }

        /// <summary>
        /// Inverts by cofactors: the 2x2 determinants of the lower rows are computed once and
        /// shared, and each entry is a cofactor times 1/det, written transposed. A singular matrix
        /// makes the determinant 0, so invDet is infinity and the result holds infinities or NaN.
        /// </summary>
        public static Matrix4 Invert(Matrix4 matrix)
        {
            Matrix4 result;

            float m11 = matrix.M11;
            float m12 = matrix.M12;
            float m13 = matrix.M13;
            float m14 = matrix.M14;
            float m21 = matrix.M21;
            float m22 = matrix.M22;
            float m23 = matrix.M23;
            float m24 = matrix.M24;
            float m31 = matrix.M31;
            float m32 = matrix.M32;
            float m33 = matrix.M33;
            float m34 = matrix.M34;
            float m41 = matrix.M41;
            float m42 = matrix.M42;
            float m43 = matrix.M43;
            float m44 = matrix.M44;
            float sub3344 = m33 * m44 - (m34 * m43);
            float sub3244 = m32 * m44 - (m34 * m42);
            float sub3243 = m32 * m43 - (m33 * m42);
            float sub3144 = m31 * m44 - (m34 * m41);
            float sub3143 = m31 * m43 - (m33 * m41);
            float sub3142 = m31 * m42 - (m32 * m41);
            float cofactor11 = (((m22 * sub3344) - (m23 * sub3244)) + (m24 * sub3243));
            float cofactor12 = -(((m21 * sub3344) - (m23 * sub3144)) + (m24 * sub3143));
            float cofactor13 = (((m21 * sub3244) - (m22 * sub3144)) + (m24 * sub3142));
            float cofactor14 = -(((m21 * sub3243) - (m22 * sub3143)) + (m23 * sub3142));
            // Determinant by expansion along the first row; the four cofactors go into result
            // column 1, the transpose the adjugate needs.
            float invDet = 1f / (((((m11 * cofactor11) + (m12 * cofactor12)) + (m13 * cofactor13)) + (m14 * cofactor14)));
            result.M11 = cofactor11 * invDet;
            result.M21 = cofactor12 * invDet;
            result.M31 = cofactor13 * invDet;
            result.M41 = cofactor14 * invDet;
            result.M12 = -(((m12 * sub3344) - (m13 * sub3244)) + (m14 * sub3243)) * invDet;
            result.M22 = (((m11 * sub3344) - (m13 * sub3144)) + (m14 * sub3143)) * invDet;
            result.M32 = -(((m11 * sub3244) - (m12 * sub3144)) + (m14 * sub3142)) * invDet;
            result.M42 = (((m11 * sub3243) - (m12 * sub3143)) + (m13 * sub3142)) * invDet;
            // For the third result column the minors drop row 3, so their 2x2 parts come from rows
            // 2 and 4.
            float sub2344 = m23 * m44 - (m24 * m43);
            float sub2244 = m22 * m44 - (m24 * m42);
            float sub2243 = m22 * m43 - (m23 * m42);
            float sub2144 = m21 * m44 - (m24 * m41);
            float sub2143 = m21 * m43 - (m23 * m41);
            float sub2142 = m21 * m42 - (m22 * m41);
            result.M13 = (((m12 * sub2344) - (m13 * sub2244)) + (m14 * sub2243)) * invDet;
            result.M23 = -(((m11 * sub2344) - (m13 * sub2144)) + (m14 * sub2143)) * invDet;
            result.M33 = (((m11 * sub2244) - (m12 * sub2144)) + (m14 * sub2142)) * invDet;
            result.M43 = -(((m11 * sub2243) - (m12 * sub2143)) + (m13 * sub2142)) * invDet;
            // For the fourth result column the minors drop row 4, so their 2x2 parts come from
            // rows 2 and 3.
            float sub2334 = m23 * m34 - m24 * m33;
            float sub2234 = m22 * m34 - m24 * m32;
            float sub2233 = m22 * m33 - m23 * m32;
            float sub2134 = m21 * m34 - m24 * m31;
            float sub2133 = m21 * m33 - m23 * m31;
            float sub2132 = m21 * m32 - m22 * m31;
            result.M14 = -(((m12 * sub2334) - (m13 * sub2234)) + (m14 * sub2233)) * invDet;
            result.M24 = (((m11 * sub2334) - (m13 * sub2134)) + (m14 * sub2133)) * invDet;
            result.M34 = -(((m11 * sub2234) - (m12 * sub2134)) + (m14 * sub2132)) * invDet;
            result.M44 = (((m11 * sub2233) - (m12 * sub2133)) + (m13 * sub2132)) * invDet;

            return result;
        }

        /// <summary>
        /// Identity with the offset in the fourth row, where Transform reads it; Z is stored, but
        /// Transform ignores it.
        /// </summary>
        public static Matrix4 CreateTranslation(Vector3 position)
        {
            Matrix4 result;

            //Standard Forms
            result.M11 = 1f;
            result.M12 = 0f;
            result.M13 = 0f;
            result.M14 = 0f;
            result.M21 = 0f;
            result.M22 = 1f;
            result.M23 = 0f;
            result.M24 = 0f;
            result.M31 = 0f;
            result.M32 = 0f;
            result.M33 = 1f;
            result.M34 = 0f;
            result.M41 = position.X;
            result.M42 = position.Y;
            result.M43 = position.Z;
            result.M44 = 1f;

            return result;
        }

        /// <summary>
        /// Applies only the upper-left 2x2 block and leaves translation out, which suits directions
        /// and steps rather than points.
        /// </summary>
        public static Vector2 TransformNormal(Vector2 normal, Matrix4 matrix)
        {          
            Vector2 result;
            float normX = (normal.X * matrix.M11) + (normal.Y * matrix.M21);
            float normY = (normal.X * matrix.M12) + (normal.Y * matrix.M22);
            result.X = normX;
            result.Y = normY;
            return result;
        }

        /// <summary>
        /// Row-vector transform of a point: the 2x2 block plus the M41/M42 offset, with no divide
        /// by w. For example, CreateTranslation((5, 7, 0)) moves (1, 1) to (6, 8).
        /// </summary>
        public static Vector2 Transform(Vector2 position, Matrix4 matrix)
        {
            Vector2 result;
            float resX = (position.X * matrix.M11) + (position.Y * matrix.M21) + (matrix.M41);
            float resY = (position.X * matrix.M12) + (position.Y * matrix.M22) + (matrix.M42);
            result.X = resX;
            result.Y = resY;
            return result;
        }
    }
}
