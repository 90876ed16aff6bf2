/*
 * Opens an RGB raster image and reads it in bands without loading the whole image into memory.
 * LoadFile picks a reader from the file name: uncompressed TIFF and binary P6 PPM are parsed in
 * place, and any other format is first converted to a temporary PPM by an external program. Each
 * reader leaves an open stream in file, the size in scanImageWidth and scanImageHeight, and the
 * byte position of each row in scanLineOffsets. ExtractSwath then seeks through those offsets, and
 * CloseFiles closes the stream and deletes any temporary PPM. LockBitmap, PixelAt and UnlockBitmap
 * separately give pointer access to a locked 24-bit bitmap and must be called in that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

namespace BELRERIX
{
    public class ImageFile
    {
        /// <summary>
        /// The field order blue, green, red matches the in-memory byte order of a Format24bppRgb
        /// bitmap, so PixelAt can cast a raw address to Pixel*. With three byte fields,
        /// sizeof(Pixel) is 3.
        /// </summary>
        public struct Pixel
        {
            public Byte blue;
            public Byte green;
            public Byte red;
        }

        /// <summary>
        /// Owner form used for all user feedback: when its RBN_Automatic button is checked,
        /// problems are appended to TBX_Errors instead of shown in a message box.
        /// </summary>
        FRM_MainForm thisParent;
        /// <summary>
        /// Stays open after a successful load so that ExtractSwath can seek into it; only
        /// CloseFiles closes it.
        /// </summary>
        System.IO.FileStream file;
        public string fileName;
        int scanImageHeight;
        int scanImageWidth;
        /// <summary>
        /// Absolute file offset of the first byte of each image row. Both loaders assume rows are
        /// packed at 3 bytes per pixel in R, G, B order with no padding.
        /// </summary>
        long[] scanLineOffsets;
        Bitmap bitmapProcess = new Bitmap(1,1);
        public BitmapData bitmapData;
        /// <summary>
        /// Row stride of the locked bitmap, padded up to a multiple of 4; PixelAt uses it to step
        /// between rows.
        /// </summary>
        int bitmapWidthBytes;
        int bitmapHeightBytes;
        int bitmapWidthPixels;
        int bitmapHeightPixels;
        /// <summary>
        /// Address of the first row of the locked bitmap; it is null whenever no bitmap is locked.
        /// </summary>
        unsafe byte* pBase = null;
        /// <summary>
        /// Chooses the rotated column-band path in ExtractSwath; the loaders never set it.
        /// </summary>
        public bool needRotation;
        /// <summary>
        /// Name of the PPM written by ConvertToPPM, or empty when the image was read directly;
        /// CloseFiles deletes it.
        /// </summary>
        public string tempPpmName;

        public unsafe ImageFile(FRM_MainForm xThisParent)
        {
            thisParent = xThisParent;
        }

        public int Height
        {
            // Height and Width report the file image size set by the last load, regardless of
            // needRotation.
            get { return scanImageHeight; }
            set { }
        }
        public int Width
        {
            get { return scanImageWidth; }
            set { }
        }

        /// <summary>
        /// Returns true only when a stream was open. The temporary PPM is deleted after the stream
        /// is closed, because the stream may be reading that very file.
        /// </summary>
        public bool CloseFiles()
        {
            if (file != null)
            {
                file.Close();
                if (File.Exists(tempPpmName))
                {
                    File.Delete(tempPpmName);
                }
                return true;
            }
            return false;
        }

        public bool LoadFile(string FileName, string ConverterProc)
        {
            fileName = FileName;
            // Cleared before dispatch so that a later CloseFiles deletes only a temporary file
            // made by this load.
            tempPpmName = "";
            // The match is a substring test on the lowercased name, so ".tiff" and ".TIF" also
            // choose the TIFF reader.
            if (fileName.ToLower().Contains(".tif"))
            {
                return LoadTifFile(fileName);
            }
            else if (fileName.ToLower().Contains(".ppm"))
            {
                return LoadPPMFile(fileName);
            }
            else
            {
                // Any name matching neither test goes to the external converter.
                return ConvertToPPM(fileName, ConverterProc);
            }

        }

        public bool ConvertToPPM(string fileName, string converterProc)
        {
            // GetTempFileName creates an empty file. It is deleted and ".ppm" is appended, so the
            // converter writes to a fresh name with a PPM extension.
            tempPpmName = Path.GetTempFileName();
            File.Delete(tempPpmName);
            tempPpmName += ".ppm";
            string args;

            System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
            long origsize = fi.Length;
            // The converter path decides the argument syntax: a path containing "i_view" gets the
            // "/convert=" form, and any other gets "-of pnm" with input and output as separate
            // arguments.
            if (converterProc.ToLower().Contains("i_view"))
            {
                args = "\"" + fileName + "\" /convert=\"" + tempPpmName + "\"";
            }
            else
            {
                args = "\"" + fileName + "\" -of pnm \"" + tempPpmName + "\"";
            }
            thisParent.TBX_Output.AppendText("Converting: " + fileName + System.Environment.NewLine
                + "        to: " + tempPpmName + System.Environment.NewLine);
            Cursor.Current = Cursors.WaitCursor;
            // Blocks the calling thread, polling once a second, until the converter exits.
            using (System.Diagnostics.Process myp = System.Diagnostics.Process.Start(converterProc,args))
            {
                while (myp.HasExited == false)
                {
                    System.Threading.Thread.Sleep(1000);

                    if (converterProc.ToLower().Contains("i_view"))
                    {
                        System.IO.FileInfo file2 = new System.IO.FileInfo(tempPpmName);
                        if (file2.Exists)
                        {
                            long currentsize = file2.Length;
                            float fraction = (float)currentsize / origsize;
                            string.Format("{0:P} converted", fraction);
                        }
                    }
                }
                Cursor.Current = Cursors.Arrow;
                // A nonzero exit code counts as failure and nothing is loaded; the cursor has
                // already been reset above.
                if (myp.ExitCode != 0)
                {
                    return false;
                }
            }
            Application.DoEvents();
            // The converted output is read like any other P6 file, so the shared stream ends up on
            // the temporary file.
            return LoadPPMFile(tempPpmName);
        }

        public bool LoadPPMFile(string fileName)
        {//assumes P6 ppm file
            System.IO.StreamReader inLine = null;
            try
            {
                inLine = new System.IO.StreamReader(fileName);
                string fileType = inLine.ReadLine();

                // The offset counts header characters plus one byte per line end. For the header
                // "P6\n640 480\n255\n" it grows 3, then 8, then 4, so pixel data starts at byte
                // 15.
                long offset = fileType.Length + 1;
                if (fileType != "P6")
                {
                    inLine.Close();
                    MessageBox.Show(fileName + "not P6 (binary rgb)");
                    return false;
                }
                string dimensions = inLine.ReadLine();
                offset += dimensions.Length + 1;
                // Comment lines beginning with "#" are skipped only between the magic line and the
                // size line.
                while (dimensions.StartsWith("#"))
                {
                    dimensions = inLine.ReadLine();
                    offset += dimensions.Length + 1;
                }
                // The size line must hold width and height separated by a single space.
                string[] dim2 = dimensions.Split(' ');
                scanImageWidth = int.Parse(dim2[0]);
                scanImageHeight = int.Parse(dim2[1]);
                // The third header line (maximum sample value) is read only to advance the offset.
                dimensions = inLine.ReadLine();
                offset += dimensions.Length + 1;
                // The text reader is closed and the file is reopened as a raw stream for seeking.
                inLine.Close();
                file = File.OpenRead(fileName);
                // The product is formed in long so that large sizes cannot overflow int before
                // being compared with the file length.
                if (scanImageWidth < 0 || scanImageHeight < 0 || (long)scanImageHeight * scanImageWidth * 3 > file.Length)
                {
                    throw new InvalidDataException();
                }
                scanLineOffsets = new long[scanImageHeight];
                for (int i = 0; i < scanImageHeight; i++)
                {
                    // Rows follow one another directly at 3 * width bytes each. For width 640 and
                    // offset 15, row 2 starts at 15 + 2 * 1920 = 3855.
                    scanLineOffsets[i] = offset + (long)i * 3 * scanImageWidth;
                }
                return true;
            }
            catch
            {
                // Any parse or I/O failure, including a missing size value or a non-numeric one,
                // ends here with a message and false.
                if (inLine != null)
                    inLine.Close();
                MessageBox.Show("Couldn't open\n" + fileName);
                return false;
            }
        }

        public bool LoadTifFile(string fileName)
        {
            //assumes uncompressed .tif file
            string type;
            string tag;
            int ushortTag;
            int ushortType;
            // Starting at 1 gives one row per strip if the tag is absent, and the default
            // single-entry stripOffsets keeps the row loop below indexable.
            int rowsPerStrip = 1;  //needed in case tag not included, but usually tiffs are written with 1 strip
            long[] stripOffsets = new long[1];
            scanLineOffsets = new long[1];
            int byteCounts;
            byte[] bytes = null;
            long[] longs = null;
            double[] doubles = null;
            // Used only to turn tag numbers into names so the entry loop can dispatch on strings;
            // unlisted tags become "Unknown" and are ignored.
            Dictionary<int, string> tags = new Dictionary<int,string>() { 
                {254, "NewSubFileType"}, {255, "SubFileType"}, {256, "ImageWidth"}, {257, "ImageLength"}, {258, "BitsPerSample"},  
                {259, "Compression"}, {262, "Photometric"}, {273, "StripOffsets"}, {274, "Orientation"}, {277, "SamplesPerPixel"},
                {278, "RowsPerStrip"}, {279, "StripByteCounts"}, {282, "XResolution"}, {283, "YResolution"}, {284, "PlanarConfig"}, {296, "ResolutionUnit"},
                {305, "Software"}, {306, "DateTime"}, {339, "SampleFormat"}, {700, "XMP"}, {33550, "ModelPixelScale"},
                {33922, "ModelTiePoint"}, {34377, "Photoshop"}, {34665, "ExifIFD"}, {34735, "GeoKeyDirectory"}, {34736, "GeoDoubleParamsTag"}, {34737, "GeoAsciiParams"},
            };
            // Maps TIFF field type codes to the names that select how many bytes each value takes
            // and which array receives it.
            Dictionary<int,string>types = new Dictionary<int, string>() {
                {1, "Byte"}, {2, "String"}, {3, "Short"}, {4, "Long"}, {5, "Rational"}, {6, "Signed Byte"}, {7, "8-bit chunk Bytes"}, {8, "Signed Short"},
                {9, "Signed Long"}, {10, "Signed Rational"}, {11, "Float"}, {12, "Double"},    
            };
            int rgb = 2;  //photometric
            int uncompressed = 1;  //compression
            int threeSamples = 3;  //samples per pixel

            try
            {
                // BinaryReader reads little-endian values, so the header, entry fields and offsets
                // are interpreted as little-endian.
                file = File.OpenRead(fileName);
                BinaryReader fileStreamBinary = new BinaryReader(file);
                fileStreamBinary.ReadInt16();  //skip first two bytes
                int magicNumber = fileStreamBinary.ReadInt16();
                // Only the values 42 and 12 are accepted in the second header word; anything else
                // fails the load.
                if (magicNumber != 42 && magicNumber != 12)
                { 
                    if (!thisParent.RBN_Automatic.Checked)
                    {
                        MessageBox.Show("Invalid Tiff indicator (not 42)");
                    }
                    else
                    {
                        thisParent.TBX_Errors.AppendText(fileName + " : Invalid Tiff indicator (not 42)\n");
                    }
                    return false;
                }
                // The first directory's position comes from bytes 4 to 7 of the header. Only this
                // one directory is read.
                long IFDpos = fileStreamBinary.ReadInt32();
                file.Seek(IFDpos, SeekOrigin.Begin);
                int nIFDentries = fileStreamBinary.ReadInt16();
                for (int i = 0; i < nIFDentries; i++)
                {
                    // Each directory entry is 12 bytes after the 2-byte entry count. A seek is
                    // needed on every pass because reading out-of-line values moves the stream
                    // elsewhere.
                    file.Seek(IFDpos + 2 + 12 * i, SeekOrigin.Begin);  //ith entry
                    ushortTag = fileStreamBinary.ReadUInt16();  //tag

                    if (tags.ContainsKey(ushortTag))
                    {
                        tag = tags[ushortTag];
                    }
                    else
                    {
                        tag = "Unknown";
                    }

                    ushortType = fileStreamBinary.ReadUInt16();  //type
                    if (!types.ContainsKey(ushortType))
                    {
                        type = "unknown";
                    }
                    else
                    {
                        type = types[ushortType];
                    }
                    int count = fileStreamBinary.ReadInt32();  //count
                    // The count is bounded by the file length before any array is sized from it,
                    // which limits allocation for a corrupt entry.
                    if (count < 0 || count > file.Length)
                    {
                        throw new InvalidDataException();
                    }
                    if (type == "Byte")
                    {
                        byteCounts = count;
                        bytes = new byte[count];
                    }
                    else if (type == "String")
                    {
                        byteCounts = count;
                        bytes = new byte[count];
                    }
                    else if (type == "Short")
                    {
                        byteCounts = 2 * count;
                        longs = new long[count];  //ints don't have enough range
                    }
                    else if (type == "Long")
                    {
                        byteCounts = 4 * count;
                        longs = new long[count];
                    }
                    else if (type == "Rational")
                    {
                        byteCounts = 2 * count;
                        longs = new long[count];
                    }
                    else if (type == "Signed Byte")
                    {
                        byteCounts = count;
                        bytes = new byte[count];
                    }
                    else if (type == "8-bit chunk Bytes")
                    {
                        byteCounts = count;
                        bytes = new byte[count];
                    }
                    else if (type == "Signed Short")
                    {
                        byteCounts = 2 * count;
                        longs = new long[count];
                    }
                    else if (type == "Signed Long")
                    {
                        byteCounts = 4 * count;
                        longs = new long[count];
                    }
                    else if (type == "Signed Rational")
                    {
                        byteCounts = 2 * count;
                        longs = new long[count];
                    }
                    else if (type == "Float")
                    {
                        byteCounts = 4 * count;
                        doubles = new double[count];
                    }
                    else if (type == "Double")
                    {
                        byteCounts = 8 * count;
                        doubles = new double[count];
                    }
                    else
                    {
                        // An unlisted type is treated as one byte per value for the inline test,
                        // but each value is read as four bytes below.
                        byteCounts = count;
                        longs = new long[count];
                    }
                    // Values that fit in the entry's 4-byte value field are read in place. Larger
                    // ones are stored elsewhere, and this field holds their offset instead.
                    if (byteCounts > 4)
                    {
                        long jump = fileStreamBinary.ReadInt32();  //offset to data, go there and all later reads will be from there
                        file.Seek(jump, SeekOrigin.Begin);
                    }
                    for (int j = 0; j < count; j++)
                    {
                        // Contains("Byte") also matches "Signed Byte", and "Long" also matches
                        // "Signed Long", so signed and unsigned types share a read path; the Long
                        // and Short reads tell them apart.
                        if (type.Contains("Byte"))
                        {
                            bytes[j] = fileStreamBinary.ReadByte();
                        }
                        else if (type.Contains("String"))
                        {
                            bytes[j] = fileStreamBinary.ReadByte();
                        }
                        else if (type.Contains("Long"))
                        {
                            // An unsigned Long is widened through ReadUInt32 so values above
                            // int.MaxValue stay positive.
                            longs[j] = (type == "Long") ? (long)fileStreamBinary.ReadUInt32() : fileStreamBinary.ReadInt32();
                        }
                        else if (type.Contains("Rational"))
                        {
                            longs[j] = fileStreamBinary.ReadInt32();
                        }
                        else if (type.Contains("Short"))
                        {
                            // Short values are read as unsigned, Signed Short as signed, and widened
                            // into long.
                            longs[j] = (type == "Short") ? (long)fileStreamBinary.ReadUInt16() : fileStreamBinary.ReadInt16();
                        }
                        else if (type.Contains("Float"))
                        {
                            doubles[j] = fileStreamBinary.ReadSingle();
                        }
                        else if (type.Contains("Double"))
                        {
                            doubles[j] = fileStreamBinary.ReadDouble();
                        }
                        else
                        {
                            longs[j] = fileStreamBinary.ReadInt32();
                        }
                    }
                    // Dimensions are capped by the file length, which keeps the (int) casts and
                    // the scanLineOffsets allocation bounded.
                    if (tag == "ImageWidth")
                    {
                        if (longs[0] < 0 || longs[0] > file.Length)
                        {
                            throw new InvalidDataException();
                        }
                        scanImageWidth = (int)longs[0];
                    }
                    else if (tag == "ImageLength")
                    {
                        if (longs[0] < 0 || longs[0] > file.Length)
                        {
                            throw new InvalidDataException();
                        }
                        scanImageHeight = (int)longs[0];
                        scanLineOffsets = new long[scanImageHeight];
                    }
                    else if (tag == "StripOffsets")
                    {
                        // Strip offsets are copied out because longs is reallocated by later
                        // entries.
                        stripOffsets = new long[count];
                        for (int j = 0; j < count; j++)
                        {
                            stripOffsets[j] = longs[j];
                        }
                    }
                    else if (tag == "RowsPerStrip")
                    {
                        // A positive value is required because the row loop divides by it.
                        if (longs[0] <= 0)
                        {
                            throw new InvalidDataException();
                        }
                        rowsPerStrip = (int)longs[0];
                    }
                    else if (tag == "Photometric" && longs[0] != rgb)
                    {
                        if (!thisParent.RBN_Automatic.Checked)
                        {
                            MessageBox.Show("Can only process rgb tif files");
                        }
                        else
                        {
                            thisParent.TBX_Errors.AppendText(fileName + " : Can only process rgb tif files\n");
                        }
                        return false;
                    }
                    else if (tag == "Compression" && longs[0] != uncompressed)
                    {
                        if (!thisParent.RBN_Automatic.Checked)
                        {
                            MessageBox.Show("Can only process uncompressed tif files");
                        }
                        else
                        {
                            thisParent.TBX_Errors.AppendText(fileName + " : Can only process uncompressed tif files\n");
                        }
                        return false;
                    }
                    else if (tag == "SamplesPerPixel" && longs[0] != threeSamples)
                    {
                        if (!thisParent.RBN_Automatic.Checked)
                        {
                            MessageBox.Show("Can only process tif files with 3 bytes/pixels");
                        }
                        else
                        {
                            thisParent.TBX_Errors.AppendText(fileName + " : Can only process tif files with 3 bytes/pixels\n");
                        }
                        return false;
                    }
                    else
                    {  //ignore all other tags, e.g., ModelTransformationMatrix, etc.
                    }
                }
                // Each row lies in strip i / rowsPerStrip, at a row offset within that strip. With
                // rowsPerStrip 16, row 35 is in strip 2 as its 4th row (index 3), so it starts at
                // stripOffsets[2] + 3 * width * 3.
                for (int i = 0; i < scanImageHeight; i++)
                {
                    int whichStrip = i / rowsPerStrip;
                    // More rows than the strips cover counts as corrupt data; the exception is
                    // caught and reported below.
                    if (whichStrip >= stripOffsets.Length)
                    {
                        throw new InvalidDataException();
                    }
                    scanLineOffsets[i] = stripOffsets[whichStrip];
                    int remainingImageLines = i - whichStrip * rowsPerStrip;
                    scanLineOffsets[i] += (long)remainingImageLines * scanImageWidth * 3;
                }
                return true;
            }
            catch
            {
                if (!thisParent.RBN_Automatic.Checked)
                {
                    MessageBox.Show("Failed opening or reading tif\n" + fileName);
                }
                else
                {
                    thisParent.TBX_Errors.AppendText(fileName + " : Failed opening or reading tif\n");
                }
                return false;
            }
        }

        /// <summary>
        /// Returns a [rows, columns] array of pixels for one band of the image, or null after
        /// reporting bad arguments or a read failure. The band runs along the rows normally, or
        /// along columns turned a quarter turn when needRotation is set.
        /// </summary>
        public FRM_MainForm.Pixel[,] ExtractSwath(int SwathTop, int SwathHeight)
        {
            int i, j;
            // These start at -999 so the failure message shows that value if no loop was reached.
            i = j = -999;
            try
            {
                if (!needRotation)
                {
                    int swathWidth = Width;
                    int swathHeight = SwathHeight;
                    // The band must lie within the image rows; SwathTop + SwathHeight may equal
                    // Height.
                    bool swathOOb = (SwathTop < 0 || SwathTop + SwathHeight > Height);
                    if (swathOOb)
                    {
                        MessageBox.Show(string.Format("Bad swath arguments. SwathTop, SwathHeight are: {0:d5} {1:d5}", SwathTop, SwathHeight));
                        return null;
                    }
                    FRM_MainForm.Pixel[,] pix = new FRM_MainForm.Pixel[swathHeight, swathWidth];
                    byte[] row = new byte[swathWidth * 3];
                    for (i = 0; i < swathHeight; i++)
                    {
                        // Each band row is read in full width from its own offset, so this works
                        // for any strip layout the loaders recorded.
                        file.Seek(scanLineOffsets[SwathTop + i], SeekOrigin.Begin);
                        file.Read(row, 0, swathWidth * 3);
                        for (j = 0; j < swathWidth; j++)
                        {
                            // File bytes are R, G, B per pixel, and each is copied by name into
                            // the form's Pixel type.
                            pix[i, j].red = row[j * 3];
                            pix[i, j].green = row[j * 3 + 1];
                            pix[i, j].blue = row[j * 3 + 2];
                        }
                    }
                    return pix;
                }
                else
                {  //pretty slow way to do it! memory jumping
                    // Bands are measured from the right edge of the file image. With Width 1000,
                    // SwathTop 0 and SwathHeight 100, firstloc is 900, so columns 900 to 999 are
                    // read.
                    int firstloc = Width - SwathTop - SwathHeight;   //witht col = 0, start with last one
                    int swathWidth = SwathHeight;
                    int swathHeight = Height;
                    // The same bounds rule as the unrotated path, applied to columns: firstloc +
                    // SwathHeight must not exceed Width.
                    bool swathOOb = (firstloc < 0 || firstloc + swathWidth > Width);
                    if (swathOOb)
                    {
                        MessageBox.Show(string.Format("Bad swath arguments. SwathTop, SwathHeight are: {0:d5} {1:d5}", SwathTop, SwathHeight));
                        return null;
                    }
                    // The result is SwathHeight rows by Height columns, the band turned a quarter
                    // turn.
                    FRM_MainForm.Pixel[,] pix = new FRM_MainForm.Pixel[SwathHeight, Height];
                    byte[] row = new byte[swathWidth * 3];
                    // Every file row is visited, and only the band's columns are read from each
                    // row.
                    for (i = 0; i < swathHeight; i++)
                    {
                        // Each pixel takes 3 bytes, so the band starts 3 * firstloc bytes into the
                        // row.
                        file.Seek(3 * firstloc + scanLineOffsets[i], SeekOrigin.Begin);
                        file.Read(row, 0, swathWidth * 3);
                        for (j = 0; j < swathWidth; j++)
                        {
                            // Column j of the band becomes output row SwathHeight - 1 - j. In the
                            // example above, file column 999 (j = 99) lands in output row 0, and
                            // file column 900 lands in the last row.
                            pix[SwathHeight - 1 - j, i].red = row[j * 3];  //i is row number due to rotation of image
                            pix[SwathHeight - 1 - j, i].green = row[j * 3 + 1];
                            pix[SwathHeight - 1 - j, i].blue = row[j * 3 + 2];
                        }
                    }
                    return pix;
                }
            }
            catch
            {
                string msg = "Problem extracting swath, top, height, row, col:" + System.Environment.NewLine +
                    "{0:d5} {1:d5} {2:d5} {3:d5}" + System.Environment.NewLine;
                // The message reports the arguments and the row and column reached when the
                // failure happened.
                string msg2 = string.Format(msg, SwathTop, SwathHeight, i, j);
                if (!thisParent.RBN_Automatic.Checked)
                {
                    MessageBox.Show(msg2);
                }
                else
                {
                    thisParent.TBX_Errors.AppendText(msg2);
                }
                return null;
            }
        }

        public unsafe void LockBitmap(Bitmap bmp)
        {
            // Get the width and height of the Bitmap
            GraphicsUnit units = GraphicsUnit.Pixel;
            // GetBounds in pixel units gives the rectangle to lock, normally the full bitmap.
            RectangleF boundsF = bmp.GetBounds(ref units);
            // Rectangle structure
            Rectangle rect = new Rectangle((int)boundsF.X, (int)boundsF.Y, (int)boundsF.Width, (int)boundsF.Height);

            // One row holds width * sizeof(Pixel) bytes, that is width * 3.
            bitmapWidthBytes = (int)boundsF.Width * sizeof(Pixel);
            // bitmapHeightBytes is computed but not read.
            bitmapHeightBytes = (int)boundsF.Height * sizeof(Pixel);
            bitmapWidthPixels = (int)boundsF.Width;
            bitmapHeightPixels = (int)boundsF.Height;
            // For width 5, a row is 15 bytes and is rounded to 4 * (15 / 4 + 1) = 16. Widths
            // already divisible by 4 are left unchanged.
            if (bitmapWidthBytes % 4 != 0)
            {
                bitmapWidthBytes = 4 * (bitmapWidthBytes / 4 + 1);  //rows must be multiple of 4 bytes
            }
            // Lock the bitmap's bits
            bitmapData = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            // Get the address of the first line
            pBase = (byte*)bitmapData.Scan0.ToPointer();
        }

        /// <summary>
        /// The BitmapData passed in must be the one LockBitmap returned through the bitmapData
        /// field. Clearing the field and pBase afterwards marks that no bitmap is locked.
        /// </summary>
        public unsafe void UnlockBitmap(Bitmap Bmp, BitmapData BitmapData)
        {
            // Unlock the bits.
            Bmp.UnlockBits(BitmapData);
            bitmapData = null;
            pBase = null;
        }

        /// <summary>
        /// Computes the address of pixel (x, y) as pBase + y * stride + x * 3. It is valid only
        /// between LockBitmap and UnlockBitmap, and it does no bounds checking, so callers must
        /// keep x below the locked width and y below the locked height.
        /// </summary>
        public unsafe Pixel* PixelAt(int x, int y)
        {
            return (Pixel*)(pBase + y * bitmapWidthBytes + x * sizeof(Pixel));
        }  
    }
}
