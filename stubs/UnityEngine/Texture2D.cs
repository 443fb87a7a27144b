// Stand-in for the Unity engine's Texture2D: pixels in memory (row 0 at the bottom, as in Unity),
// read from and written to PNG through BigGustave.
using System;
using BigGustave;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public int width { get; private set; }
		public int height { get; private set; }

		public Color GetPixel(int x, int y) => pixels[Index(x, y)];
		public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;

		// Coordinates outside the texture are clamped, as Unity's default wrap mode does.
		int Index(int x, int y) => Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1);

		public Color[] GetPixels() => (Color[])pixels.Clone();

		public void SetPixels(Color[] colors)
		{
			if (colors.Length != pixels.Length) throw new ArgumentException("SetPixels: array size does not match the texture");
			Array.Copy(colors, pixels, pixels.Length);
		}

		public void Apply() { }

		public bool LoadImage(byte[] data)
		{
			Png png;
			try { png = Png.Open(data); }
			catch (Exception) { return false; }
			width = png.Width;
			height = png.Height;
			pixels = new Color[width * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					var p = png.GetPixel(x, height - 1 - y);
					pixels[y * width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
				}
			return true;
		}

		public byte[] EncodeToPNG()
		{
			var builder = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					var c = pixels[y * width + x];
					builder.SetPixel(new Pixel(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a), false), x, height - 1 - y);
				}
			return builder.Save();
		}

		static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0, 1) * 255);
	}
}
