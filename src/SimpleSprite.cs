/*
 * Draws one textured quad directly through GraphicsContext. The constructor lays out four vertex
 * positions, texture coordinates and colors in a per-sprite VertexBuffer, and it builds a fixed
 * matrix from the texture size and the screen size. SetColor and SetTextureCoord rewrite their
 * arrays and upload them again. Render binds that buffer, the shader program shared by every
 * instance, the texture and the matrix, then draws a four-vertex triangle strip.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;

namespace Bounce
{
	public class SimpleSprite {
		public Vector3 Position;
		public Vector2 Scale = Vector2.One;
		public Vector2 Center;
		const int indexSize = 4;

		static  ShaderProgram shaderProgram;
		protected GraphicsContext graphics;
		Matrix4 unitScreenMatrix;
		float[] vertices = new float[12];
		ushort[] indices;
		float[] texcoords = new float[] {
			0.0f, 0.0f,
			0.0f, 1.0f,
			1.0f, 0.0f,
			1.0f, 1.0f
		};
		float[] colors = new float[] {
			1.0f, 1.0f, 1.0f, 1.0f,
			1.0f, 1.0f, 1.0f, 1.0f,
			1.0f, 1.0f, 1.0f, 1.0f,
			1.0f, 1.0f, 1.0f, 1.0f
		};
		VertexBuffer vertexBuffer;
		protected Texture2D texture;
		protected Vector4 color = Vector4.One;
		float width;
		float height;

		public float Width { get { return width * Scale.X; } }

		public float Height { get { return height * Scale.Y; } }

		public SimpleSprite (GraphicsContext graphics, Texture2D texture)
		{
			// This runs before the null-texture check, so even a constructor that then throws
			// still loads the shader.
			if (shaderProgram == null) {
				shaderProgram = CreateSimpleSpriteShader ();
			}	
			if (texture == null) {
				throw new Exception ("ERROR: texture is null.");
			}

			this.graphics = graphics;
			this.texture = texture;
			Sce.PlayStation.Core.Imaging.ImageRect rect = graphics.Screen.Rectangle;
			width = texture.Width;
			height = texture.Height;
			
			// In texture-size units, the quad runs from 1.2 to 2.2 across and 0.5 to 1.5 down,
			// ordered top-left, bottom-left, top-right, bottom-right to suit a triangle strip.
			vertices[0] = 1.2f;
			vertices[1] = 0.5f;
			vertices[2] = 0;
			vertices[3] = 1.2f;
			vertices[4] = 1.5f;
			vertices[5] = 0;
			vertices[6] = 2.2f;
			vertices[7] = 0.5f;
			vertices[8] = 0;
			vertices[9] = 2.2f;
			vertices[10] = 1.5f;
			vertices[11] = 0;

			indices = new ushort[indexSize] {
				0, 1, 2, 3
			};
			vertexBuffer = new VertexBuffer (4, indexSize,
				VertexFormat.Float3, VertexFormat.Float2, VertexFormat.Float4);
			vertexBuffer.SetVertices (0, vertices);
			vertexBuffer.SetVertices (1, texcoords);
			vertexBuffer.SetVertices (2, colors);
			vertexBuffer.SetIndices (indices);
			// Built once, with Scale still at one: x is scaled by twice the texture width over the
			// screen width and y by minus twice the height over the screen height, then shifted by
			// -1 and +1. For a 64-pixel texture on a 960-wide screen, x 1.2 maps to -0.84, which
			// is pixel 76.8, or 1.2 widths in from the left.
			unitScreenMatrix = new Matrix4 (Width * 2f / rect.Width, 0f, 0f, 0f,
				0f, Height * -2f / rect.Height, 0f, 0f,
				0.0f, 0.0f, 1.0f, 0.0f,
				-1.0f, 1.0f, 0.0f, 1.0f);
			graphics.SetVertexBuffer (0, vertexBuffer);
		}

		public void SetColor (Vector4 color)
		{
			SetColor (color.R, color.G, color.B, color.A);
		}

		public void SetColor (float r, float g, float b, float a)
		{
			color.R = r;
			color.G = g;
			color.B = b;
			color.A = a;
			// Every vertex gets the same color, so the tint is uniform across the quad.
			for (int i = 0; i < colors.Length; i += 4) {
				colors [i] = r;
				colors [i + 1] = g;
				colors [i + 2] = b;
				colors [i + 3] = a;
			}
			vertexBuffer.SetVertices (2, colors);
		}

		/// <summary>
		/// Takes pixel coordinates and divides them by the texture size. For example, x 32 on a
		/// 64-wide texture gives 0.5. Like SetColor, this re-uploads the buffer.
		/// </summary>
		public void SetTextureCoord (float x0, float y0, float x1, float y1)
		{
			texcoords [0] = x0 / texture.Width;
			texcoords [1] = y0 / texture.Height;
			texcoords [2] = x0 / texture.Width;
			texcoords [3] = y1 / texture.Height;
			texcoords [4] = x1 / texture.Width;
			texcoords [5] = y0 / texture.Height;
			texcoords [6] = x1 / texture.Width;
			texcoords [7] = y1 / texture.Height;
			vertexBuffer.SetVertices (1, texcoords);
		}

		public void SetTextureCoord (Vector2 topLeft, Vector2 bottomRight)
		{
			SetTextureCoord (topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
		}

		public void Render ()
		{
			// The caller clears the screen before the frame's sprites and presents the frame after
			// them, so several sprites can share one frame.
			graphics.SetVertexBuffer (0, vertexBuffer);
			graphics.SetShaderProgram (shaderProgram);
			graphics.SetTexture (0, texture);
			shaderProgram.SetUniformValue (0, ref unitScreenMatrix);
			graphics.DrawArrays (DrawMode.TriangleStrip, 0, 4);
		}

		static ShaderProgram CreateSimpleSpriteShader ()
		{
			ShaderProgram p = new ShaderProgram ("/Application/shaders/SimpleSprite.cgx");
			p.SetUniformBinding (0, "u_WorldMatrix");
			return p;
		}
	}

}
