using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BELRERIX.Tests
{
	/// <summary>
	/// Writes test scans: uncompressed RGB TIFF (one strip), binary PPM, and PNG.
	/// </summary>
	static class Scans
	{
		public static string Save(Bitmap bmp, string extension, int compression = 1, bool iccTag = false)
		{
			string name = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
			if (extension == ".png") {
				bmp.Save(name, ImageFormat.Png);
				return name;
			}
			byte[] rgb = new byte[bmp.Width * bmp.Height * 3];
			for (int y = 0; y < bmp.Height; y++) {
				for (int x = 0; x < bmp.Width; x++) {
					Color c = bmp.GetPixel(x, y);
					int i = (y * bmp.Width + x) * 3;
					rgb[i] = c.R; rgb[i + 1] = c.G; rgb[i + 2] = c.B;
				}
			}
			using (BinaryWriter w = new BinaryWriter(File.Create(name))) {
				if (extension == ".ppm") {
					w.Write(System.Text.Encoding.ASCII.GetBytes("P6\n" + bmp.Width + " " + bmp.Height + "\n255\n"));
					w.Write(rgb);
					return name;
				}
				int entries = iccTag ? 10 : 9;
				int extra = 8 + 2 + entries * 12 + 4;            // BitsPerSample values, pixels, then the ICC bytes
				int pixels = extra + 6;
				w.Write((short)0x4949); w.Write((short)42); w.Write(8);
				w.Write((short)entries);
				Entry(w, 256, 4, 1, bmp.Width);
				Entry(w, 257, 4, 1, bmp.Height);
				Entry(w, 258, 3, 3, extra);
				Entry(w, 259, 3, 1, compression);
				Entry(w, 262, 3, 1, 2);
				Entry(w, 273, 4, 1, pixels);
				Entry(w, 277, 3, 1, 3);
				Entry(w, 278, 4, 1, bmp.Height);
				Entry(w, 279, 4, 1, rgb.Length);
				if (iccTag) {
					Entry(w, 34675, 7, 16, pixels + rgb.Length);
				}
				w.Write(0);
				w.Write((short)8); w.Write((short)8); w.Write((short)8);
				w.Write(rgb);
				if (iccTag) {
					w.Write(new byte[16]);
				}
			}
			return name;
		}
		
		static void Entry(BinaryWriter w, int tag, int type, int count, int value)
		{
			w.Write((ushort)tag); w.Write((ushort)type); w.Write(count); w.Write(value);
		}
	}
}
