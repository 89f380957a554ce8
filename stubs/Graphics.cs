// Stand-in for the console SDK (Sce.PlayStation.Core.Graphics and .Imaging): a 960x544 screen
// with no renderer. Drawing calls do nothing; textures and shaders only check that their file is
// there, and a texture reads its size from the PNG header.
using System;
using System.IO;

namespace Sce.PlayStation.Core.Imaging
{
	public enum FontAlias { System }

	[Flags]
	public enum FontStyle { Regular = 0, Bold = 1, Italic = 2 }

	public struct ImageRect
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;

		public ImageRect(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
	}

	public class Font
	{
		public Font(FontAlias alias, int size, FontStyle style) { }
	}
}

namespace Sce.PlayStation.Core.Graphics
{
	using Sce.PlayStation.Core.Imaging;

	/// <summary>Maps the console's paths onto this machine: /Application is the program's folder.</summary>
	internal static class ApplicationFiles
	{
		public static string Resolve(string path)
		{
			string local = path.StartsWith("/Application/")
				? Path.Combine(AppContext.BaseDirectory, path.Substring("/Application/".Length))
				: path;
			if (!File.Exists(local))
				throw new FileNotFoundException("File not found: " + path, path);
			return local;
		}
	}

	public enum DrawMode { TriangleStrip }

	public enum VertexFormat { Float2, Float3, Float4 }

	public class DisplayScreen
	{
		public ImageRect Rectangle { get { return new ImageRect(0, 0, GraphicsContext.ScreenWidth, GraphicsContext.ScreenHeight); } }
	}

	public class GraphicsContext
	{
		public const int ScreenWidth = 960;
		public const int ScreenHeight = 544;

		public GraphicsContext()
		{
			// The console's save folder.
			Directory.CreateDirectory("/Documents");
		}

		public DisplayScreen Screen { get { return new DisplayScreen(); } }
		public ImageRect GetViewport() { return new ImageRect(0, 0, ScreenWidth, ScreenHeight); }
		public void Clear() { }
		public void SwapBuffers() { }
		public void SetShaderProgram(ShaderProgram program) { }
		public void SetTexture(int index, Texture2D texture) { }
		public void SetVertexBuffer(int index, VertexBuffer buffer) { }
		public void DrawArrays(DrawMode mode, int first, int count) { }
	}

	public class Texture2D
	{
		public int Width { get; private set; }
		public int Height { get; private set; }

		public Texture2D(string fileName, bool mipmap)
		{
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead(ApplicationFiles.Resolve(fileName)))
				stream.ReadExactly(header);
			// A PNG file keeps width and height as big-endian 32-bit fields at bytes 16 to 23, in
			// its IHDR chunk. This stub reads only those fields, while the SDK decodes the whole
			// image.
			Width = (header[16] << 24) | (header[17] << 16) | (header[18] << 8) | header[19];
			Height = (header[20] << 24) | (header[21] << 16) | (header[22] << 8) | header[23];
		}
	}

	public class ShaderProgram
	{
		public ShaderProgram(string fileName) { ApplicationFiles.Resolve(fileName); }
		public void SetUniformBinding(int index, string name) { }
		public void SetUniformValue(int index, ref Matrix4 value) { }
	}

	public class VertexBuffer
	{
		public VertexBuffer(int vertexCount, int indexCount, params VertexFormat[] formats) { }
		public void SetVertices(int stream, float[] vertices) { }
		public void SetIndices(ushort[] indices) { }
	}
}
