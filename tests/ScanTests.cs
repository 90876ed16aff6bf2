/*
 * Tests for opening scans in the main window: images are written to disk in several formats,
 * opened, and checked through the pixels and the size of the bitmap the main window displays,
 * together with its output and error text boxes. The final test reads rows far into a very large
 * scan through ImageFile directly.
 */
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xunit;

namespace BELRERIX.Tests
{
	public class ScanTests
	{
		static Bitmap View(FRM_MainForm main)
		{
			// The displayed bitmap is whatever image the PBX_Image box currently holds.
			return (Bitmap)((PictureBox)main.Controls.Find("PBX_Image", true)[0]).Image;
		}
		
		/// <summary>
		/// Red rises by 6 with x and green by 6 with y over a fixed blue of 100, so every pixel can
		/// be checked by its position; a 30 x 40 image peaks at 174 and 234, which stays within
		/// 255.
		/// </summary>
		static Bitmap Gradient(int width, int height)
		{
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			for (int y = 0; y < height; y++) {
				for (int x = 0; x < width; x++) {
					bmp.SetPixel(x, y, Color.FromArgb(x * 6, y * 6, 100));
				}
			}
			return bmp;
		}
		
		[Theory]
		[InlineData(".tif")]
		[InlineData(".ppm")]
		[InlineData(".png")]
		public void OpenImage_ShowsTheScanWithItsPixels(string extension)
		{
			FRM_MainForm main = new FRM_MainForm();
			string name = Scans.Save(Gradient(30, 40), extension);
			Assert.True(main.OpenImage(name));
			Bitmap view = View(main);
			Assert.Equal(new Size(30, 40), view.Size);
			Assert.Equal(Color.FromArgb(0, 0, 100).ToArgb(), view.GetPixel(0, 0).ToArgb());
			// The far corner is (29, 39), giving 29 × 6 = 174 red and 39 × 6 = 234 green.
			Assert.Equal(Color.FromArgb(174, 234, 100).ToArgb(), view.GetPixel(29, 39).ToArgb());
			Assert.Contains("Opened: " + name + "  30 x 40  not turned", main.TBX_Output.Text);
			if (extension == ".png") {
				// A PNG also logs a conversion step before it is opened.
				Assert.Contains("Converting: " + name, main.TBX_Output.Text);
			}
		}
		
		[Fact]
		public void OpenImage_TurnsLandscapeUnlessNeverRotateAndShrinksToThousandPixels()
		{
			// A 2001 × 4 white strip with a red last column: wider than tall, so it is turned to
			// portrait by default.
			Bitmap scan = new Bitmap(2001, 4, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(scan)) {
				g.Clear(Color.White);
			}
			for (int y = 0; y < 4; y++) {
				scan.SetPixel(2000, y, Color.Red);
			}
			string name = Scans.Save(scan, ".ppm");
			FRM_MainForm main = new FRM_MainForm();
			
			Assert.True(main.OpenImage(name));
			// Turned, the image is 4 × 2001; the expected 667 is 2001 divided by 3, and the side
			// of 4 shrinks to 2.
			Assert.Equal(new Size(2, 667), View(main).Size);
			Assert.Equal(Color.Red.ToArgb(), View(main).GetPixel(1, 0).ToArgb());
			Assert.Equal(Color.White.ToArgb(), View(main).GetPixel(1, 1).ToArgb());
			Assert.Contains("4 x 2001  turned", main.TBX_Output.Text);
			
			main.noRotation = true;
			Assert.True(main.OpenImage(name));
			// With noRotation set, the strip stays landscape and shrinks to 667 × 2 instead.
			Assert.Equal(new Size(667, 2), View(main).Size);
			Assert.Equal(Color.White.ToArgb(), View(main).GetPixel(666, 0).ToArgb());
		}
		
		[Fact]
		public void OpenImage_RefusesCompressedTiffIntoErrorsInAutomaticMode()
		{
			FRM_MainForm main = new FRM_MainForm();
			// A good TIFF is opened first, so the null view at the end shows that the refused file
			// cleared the picture.
			Assert.True(main.OpenImage(Scans.Save(Gradient(30, 40), ".tif")));
			main.RBN_Automatic.Checked = true;
			string name = Scans.Save(Gradient(30, 40), ".tif", 5);
			Assert.False(main.OpenImage(name));
			Assert.Equal(name + " : Can only process uncompressed tif files\n", main.TBX_Errors.Text);
			Assert.Null(View(main));
		}
		
		[Fact]
		public void OpenImage_ReadsTiffWithUndefinedTypeTag()
		{
			FRM_MainForm main = new FRM_MainForm();
			main.RBN_Automatic.Checked = true;
			Assert.True(main.OpenImage(Scans.Save(Gradient(30, 40), ".tif", 1, true)));
			Assert.Equal("", main.TBX_Errors.Text);
			// Pixel (10, 5) of the gradient is 10 × 6 = 60 red and 5 × 6 = 30 green.
			Assert.Equal(Color.FromArgb(60, 30, 100).ToArgb(), View(main).GetPixel(10, 5).ToArgb());
		}
		
		[Theory]
		[InlineData(".tif")]
		[InlineData(".ppm")]
		public void LoadFile_ReadsRowsPastTwoGigabytes(string extension)
		{
			// At three bytes a pixel, a 30000 × 40000 scan has rows starting well past two
			// gigabytes, so reading its last rows needs offsets beyond the 32-bit range.
			string name = Scans.Large(extension, 30000, 40000);
			try {
				FRM_MainForm main = new FRM_MainForm();
				main.RBN_Automatic.Checked = true;
				ImageFile scan = new ImageFile(main);
				// The error box is passed as the assertion message, so a failed load reports its
				// own error text.
				Assert.True(scan.LoadFile(name, GDALtools.GDAL_Translate), main.TBX_Errors.Text);
				Assert.Equal(40000, scan.Height);
				// ExtractSwath(39998, 2) reads the last two rows, and both are checked to have red
				// at 255.
				FRM_MainForm.Pixel[,] rows = scan.ExtractSwath(39998, 2);
				Assert.Equal("", main.TBX_Errors.Text);
				Assert.Equal(255, rows[0, 0].red);
				Assert.Equal(255, rows[1, 0].red);
				scan.CloseFiles();
			} finally {
				File.Delete(name);
			}
		}
	}
}
