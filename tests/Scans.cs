using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BELRERIX.Tests
{
	/// <summary>
	/// Writes test scans: uncompressed RGB TIFF, binary PPM, and PNG.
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
				Header(w, extension, bmp.Width, bmp.Height, 4, bmp.Height, compression, iccTag);
				w.Write(rgb);
				if (iccTag) {
					w.Write(new byte[16]);
				}
			}
			return name;
		}
		
		/// <summary>
		/// Writes a sparse scan of more than 2 GB, black but for a red first pixel in each of its last
		/// two rows, with its sizes stored as SHORT in a TIFF; the TIFF has two strips, the first of
		/// all rows but the last.
		/// </summary>
		public static string Large(string extension, int width, int height)
		{
			string name = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
			using (BinaryWriter w = new BinaryWriter(File.Create(name))) {
				Header(w, extension, width, height, 3, height - 1, 1, false);
				long last = w.BaseStream.Position + (long)(height - 1) * width * 3;
				w.BaseStream.SetLength(last + width * 3);
				w.BaseStream.Position = last - width * 3;
				w.Write(new byte[] { 255, 0, 0 });
				w.BaseStream.Position = last;
				w.Write(new byte[] { 255, 0, 0 });
			}
			return name;
		}
		
		static void Header(BinaryWriter w, string extension, int width, int height, int sizeType, int strip, int compression, bool iccTag)
		{
			if (extension == ".ppm") {
				w.Write(System.Text.Encoding.ASCII.GetBytes("P6\n" + width + " " + height + "\n255\n"));
				return;
			}
			int entries = iccTag ? 10 : 9;
			int extra = 8 + 2 + entries * 12 + 4;            // BitsPerSample values, strip offsets, pixels, then the ICC bytes
			int pixels = extra + 6 + 8;
			long length = (long)width * height * 3;
			w.Write((short)0x4949); w.Write((short)42); w.Write(8);
			w.Write((short)entries);
			Entry(w, 256, sizeType, 1, width);
			Entry(w, 257, sizeType, 1, height);
			Entry(w, 258, 3, 3, extra);
			Entry(w, 259, 3, 1, compression);
			Entry(w, 262, 3, 1, 2);
			Entry(w, 273, 4, 2, extra + 6);
			Entry(w, 277, 3, 1, 3);
			Entry(w, 278, sizeType, 1, strip);
			Entry(w, 279, 4, 1, unchecked((int)length));
			if (iccTag) {
				Entry(w, 34675, 7, 16, unchecked((int)(pixels + length)));
			}
			w.Write(0);
			w.Write((short)8); w.Write((short)8); w.Write((short)8);
			w.Write(pixels); w.Write(unchecked((int)(pixels + (long)strip * width * 3)));
		}
		
		static void Entry(BinaryWriter w, int tag, int type, int count, int value)
		{
			w.Write((ushort)tag); w.Write((ushort)type); w.Write(count); w.Write(value);
		}
	}
}
