/*
 * Locates a mark in a 24-bit bitmap by sliding a template of coloured offset points over the image
 * and scoring each position. It also keeps the mark's image, estimated and geographic coordinates,
 * with error measures derived from them. Setting Type, Angle, LegLength or TicLength rebuilds the
 * template through SetPoints. Edge templates are built only during a search, after LockBitmap has
 * read the bitmap size they depend on. MatchPattern sends edge types to FindInsideEdge and the
 * rest to MarkSearch; both lock the bitmap, score candidate origins with the private
 * CheckLocation, record the chosen origin in xSW and ySW, unlock, and return the score. Scores run
 * from 0 for a perfect colour match to 1 for the largest possible difference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace BELRERIX
{
    public sealed class CMark
    {
        public int        xImage = -1, yImage = -1;             //image coordinates of mark
        public double     xHat = -1.0, yHat = -1.0, xHatCV = -1.0, yHatCV = -1.0;             //image coordinates of mark
        public double     xGeoRef = -1.0, yGeoRef = -1.0;       //Geo Referenced coordinates of mark 
        public double     lonTrue = -1.0, latTrue = -1.0;       //true position of mark found by using xImage, yImage and EObca
        public double     lonHat = -1.0, latHat = -1.0;       //true position of mark found by using xImage, yImage and EObca
        public double GeoTiffError, LSFitError;
        private MarkType type = MarkType.None;
        private int legLength = 25;              //for tee marks this is the length from the line out. 
                                          //for corner marks this is the length of both legs
                                          //for mats this is the length of the line out from the tee center

        private int ticLength = 25;              //for tee marks this is the length of the tic up and down
                                         //for mats this is the width of the base used for the tee
        private int lineThickness = 2;



        /// <summary>
        /// Field order blue, green, red matches the byte order of one pixel in a Format24bppRgb
        /// buffer, so a Pixel pointer reads a pixel directly; sizeof(Pixel) is 3.
        /// </summary>
        public struct Pixel {
            public byte blue;
            public byte green;
            public byte red;
        };

        /// <summary>
        /// Bytes per image row, computed in LockBitmap as width times three rounded up to a
        /// multiple of four.
        /// </summary>
        public int bitmapWidthBytes;
        public int bitmapWidth;
        public int bitmapHeight;
        public BitmapData bitmapData;

        /// <summary>
        /// Start of the locked pixel buffer; set by LockBitmap and null again after UnlockBitmap.
        /// </summary>
        public unsafe byte* pBase = null;
        public Bitmap bitmapProcess = new Bitmap(1, 1);


        /// <summary>
        /// Distance in pixels between the found position (xImage, yImage) and the estimate (xHat,
        /// yHat); -1 in both estimate fields marks it as unset and gives 0. Example: image (10, 20)
        /// and estimate (13, 24) give sqrt(9 + 16) = 5.
        /// </summary>
        public double PixelError
        {
            get {
                if (xHat == -1.0 && yHat == -1.0)
                    return (0.0);

                return (Math.Sqrt((xImage - xHat) * (xImage - xHat) + (yImage - yHat) * (yImage - yHat)));
            }        
        }


        /// <summary>
        /// Same measure as PixelError against the xHatCV, yHatCV estimate, with the same -1
        /// sentinel.
        /// </summary>
        public double PixelErrorCV
        {
            get
            {
                if (xHatCV == -1.0 && yHatCV == -1.0)
                    return (0.0);

                return (Math.Sqrt((xImage - xHatCV) * (xImage - xHatCV) + (yImage - yHatCV) * (yImage - yHatCV)));
            }
        }

        /// <summary>
        /// Returns the coordinate fields to their -1 sentinels, so PixelError, PixelErrorCV and
        /// EarthError report 0 until new estimates are set.
        /// </summary>
        public void ResetError()
        {
            xHat = yHat = xHatCV = yHatCV = -1.0;
            xImage = yImage = -1;
        }
        /// <summary>
        /// Uses the xHat/yHat sentinel to decide whether an estimate exists, even though the
        /// distance itself is computed from latHat/lonHat against latTrue/lonTrue.
        /// </summary>
        public double EarthError
        {
            get
            {
                if (xHat == -1.0 && yHat == -1.0)
                    return (0.0);

                // This is the great-circle distance in metres on a sphere of radius 6371 km, using
                // the spherical law of cosines. Rounding can push the argument slightly above 1, so
                // it is held at 1 and nearly identical points give 0, not NaN.
                return (6371000.0 * Math.Acos(Math.Min(1.0, Math.Sin(latHat * Math.PI / 180) * Math.Sin(latTrue * Math.PI / 180) +
                                              
                                              Math.Cos(latHat * Math.PI / 180) * Math.Cos(latTrue * Math.PI / 180) * 
                                              Math.Cos((lonHat - lonTrue) * Math.PI / 180))));
            }
        }

        public int LineThickness {
            get { return (lineThickness); }
            set { lineThickness = value;  }
        }
        /// <summary>
        /// Bounding box of the current template offsets, rebuilt with it; the searches use it to
        /// keep every template point inside the image.
        /// </summary>
        private int xmin, xmax, ymin, ymax;
        /// <summary>
        /// Template points: offsets from the mark origin with the colour expected there. Only the
        /// first npts entries are valid.
        /// </summary>
        private PTrgb[] pts;
        private int npts;
        private double angle = 0.0;

        /// <summary>
        /// Template rotation in degrees; setting it rebuilds the template.
        /// </summary>
        public double Angle
        {
            get {return(angle); }
            set {angle = value; SetPoints(); }
        }
        public MarkType Type
        {
            get {return(type); }
            set {type = value; SetPoints(); }
        }
        public int LegLength
        {
            get {return(legLength); }
            set {SetMarkSize(value, ticLength);}
        }

        public int TicLength
        {
            get {return(ticLength); }
            set {SetMarkSize(legLength, value);}
        }

        /// <summary>
        /// Accepts the pair only when both are positive, then rebuilds the template; otherwise
        /// returns false and keeps the old sizes. The LegLength and TicLength setters route through
        /// here with the other size unchanged, so a non-positive value is ignored without notice.
        /// </summary>
        public bool SetMarkSize(int LegLength, int TicLength)
        {
            if (LegLength>0 && TicLength >0)
            {
                legLength = LegLength;
                ticLength = TicLength;
                SetPoints();
                return (true);
            }
            else
                return(false);
        }

        /// <summary>
        /// Origin offset chosen by the last search; adding the template offsets to it gives the
        /// image pixels the template covered.
        /// </summary>
        public int xSW = 0, ySW = 0;            //image coordinates of possible mark found in MatchPattern

        /// <summary>
        /// Address of pixel (x, y) in the locked buffer: row start plus three bytes per column.
        /// There is no bounds check, so callers keep x and y inside the image.
        /// </summary>
        public unsafe Pixel* PixelAt(int x, int y) {
            return (Pixel*)(pBase + y*bitmapWidthBytes + x*sizeof(Pixel));
        }

        /// <summary>
        /// Must run before any pixel access; it also sets bitmapWidth and bitmapHeight, which
        /// SetEdgePts and the search ranges read.
        /// </summary>
        public unsafe void LockBitmap(Bitmap bmp) {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF boundsF = bmp.GetBounds(ref unit);
            Rectangle bounds = new Rectangle((int)boundsF.X, (int)boundsF.Y, (int)boundsF.Width, (int)boundsF.Height);

            //copied from a sample program gets the width in bytes of the image
            bitmapWidthBytes = (int)boundsF.Width * sizeof(Pixel);
            bitmapWidth = (int) boundsF.Width;
            bitmapHeight = (int) boundsF.Height;
            // 24-bit rows are padded to a four-byte boundary. Example: width 5 gives 15 bytes,
            // rounded up to 16; width 4 gives 12, unchanged.
            if (bitmapWidthBytes % 4 != 0)
                bitmapWidthBytes = 4 * (bitmapWidthBytes / 4 + 1);

            // Requesting Format24bppRgb gives a buffer of three bytes per pixel whatever the
            // source format, matching the Pixel layout.
            bitmapData = bmp.LockBits(bounds, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            pBase = (byte*) bitmapData.Scan0.ToPointer();
        }

        /// <summary>
        /// Releases the lock so changes reach the bitmap.
        /// </summary>
        public unsafe void UnlockBitmap(Bitmap bmp) {
            bmp.UnlockBits(bitmapData);
            bitmapData = null;
            pBase = null;
        }


        /// <summary>
        /// Edge types need a template sized from the bitmap and a first-minimum rule; all other
        /// types use the full search for the lowest score.
        /// </summary>
        public double MatchPattern(Bitmap bmp, string StatsFile)
        {
            if (Type == MarkType.BotEdge || Type == MarkType.TopEdge || Type == MarkType.LeftEdge || Type == MarkType.RightEdge)
                return FindInsideEdge(bmp, StatsFile);
            else
                return MarkSearch(bmp, StatsFile);
        }

        /// <summary>
        /// Scans the edge template along one line of offsets and returns every position that is a
        /// strict local minimum below a threshold. Top and bottom edges move in y at x = -xmin;
        /// left and right edges move in x at y = -ymin.
        /// </summary>
        public List<PT> FindPossEdges(Bitmap bmp, string StatsFile)
        {
            // Starting threshold; it is raised by 0.1 only when no minimum is found, so at most
            // two passes, at 0.40 and 0.50, run before the loop stops.
            double val = .40;
            bool   flag = true;
            int    xl, xr, yl, yr, x, y;
            PTxyval point;

            List<PTxyval> vals = new List<PTxyval>();
            List<PT> possEdges = new List<PT>();
            string Stats;

            StreamWriter s = null;
 

            LockBitmap(bmp);

            // A non-empty StatsFile saves the bitmap as StatsFile.png and opens StatsFile.txt for
            // per-position scores.
            if (StatsFile != "")
            {
                bmp.Save(StatsFile + ".png", ImageFormat.Png);
                s = new StreamWriter(StatsFile + ".txt");
            }

            // Edge points are built here rather than in SetPoints because their length comes from
            // the bitmap size set by LockBitmap.
            SetEdgePts();




            // Offsets from -xmin to bitmapWidth - xmax - 1 keep every template point within the
            // image. Example: template x from -4 to 48 on a 60-wide image gives x from 4 to 11.
            xl = -xmin; xr =  bitmapWidth - xmax - 1;                                         // beginning and end points
            yl = -ymin; yr =  bitmapHeight - ymax - 1;

                                            //get the stats for the possible locations and save them in the array vals
            x = xl;
            y = yl;

  
            if (Type == MarkType.BotEdge || Type == MarkType.TopEdge)
            {
                y = yl;
                for (; y <= yr; y++)
                {
                    point.x = x; point.y = y; point.value = CheckLocation(x, y);
                    vals.Add(point);
                }
            }
            else
            {
                x = xl;
                for (; x <= xr; x++)
                {
                    point.x = x; point.y = y; point.value = CheckLocation(x, y);
                    vals.Add(point);
                    // Only this left/right scan writes rows to the stats file.
                    if (s != null)
                    {
                        Stats = string.Format("{0:d5} {1:d5} {2:f6}", x, y, point.value);
                        s.WriteLine(Stats);
                    }
               }
            }

            UnlockBitmap(bmp);

            while (flag && val < .51)
            {
                // The first and last positions are skipped because each candidate needs a
                // neighbour on both sides. Once any minimum is found, flag ends the threshold loop
                // after this pass, keeping all minima from it.
                for (int i = 1; i < vals.Count - 1; i++)
                {
                    if (vals[i].value < val && vals[i].value < vals[i - 1].value && vals[i].value < vals[i + 1].value)
                    {
                        possEdges.Add(new PT(vals[i].x, vals[i].y));
                        flag = false;
                    }
                }
                val += 0.1;
            }

            if (s != null)  
                s.Close();

            return (possEdges);
        }

        /// <summary>
        /// Returns the score at the first qualifying local minimum in scan order, or 1.0E20 if none
        /// qualifies.
        /// </summary>
        public double FindInsideEdge(Bitmap bmp, string StatsFile)
        {
            double val, min;
            int xl, xr, yl, yr;
            List<double> vals = new List<double>();
            List<int> newList = new List<int>();
            string Stats;
            StreamWriter s = null;


  
            LockBitmap(bmp);

            if (StatsFile != "")
            {
                bmp.Save(StatsFile + ".png", ImageFormat.Png);
                s = new StreamWriter(StatsFile + ".txt");
            }

            SetEdgePts();

            min = 1.0E20;                                                   // put in a large number
            xSW = ySW = 0;

            xl = -xmin; xr = bitmapWidth - xmax - 1;                           // beginning and end points
            yl = -ymin; yr = bitmapHeight - ymax - 1;
            // A span under 25 positions is collapsed to its first position, so only the axis with
            // room is scanned. An edge template spans most of the image along its own length,
            // which leaves the perpendicular axis as the scan.
            if (xr - xl < 25) // if trying to find a 4 inch edge, then restrict the range of the edge files
                xr = xl;
            if (yr - yl < 25)                                                 // if trying to find a 4 inch edge, then restrict the range of the edge files
                yr = yl;

                                                                            //get the stats for the possible locations and save them in the array vals
            for (int x = xl; x <= xr; x++) 
            {
                for (int y = yl; y <= yr; y++)
                {
                    val = CheckLocation(x, y);
                    vals.Add(val);
                    // newList holds the coordinate along the scan direction for each score, in the
                    // same order, so an index in vals maps back to a position.
                    if (Type == MarkType.BotEdge || Type == MarkType.TopEdge)
                        newList.Add(y);
                    else
                        newList.Add(x);
                }
            }

            // A minimum must score under half this average to be accepted.
            double avg = vals.Average();

            // Reversing makes the search run from the largest coordinate down, so for top and left
            // edges the minimum nearest the bottom or right of the image is met first.
            if (Type == MarkType.TopEdge || Type == MarkType.LeftEdge)
            {
                vals.Reverse();
                newList.Reverse();
            }

            for (int i = 1; i < vals.Count - 1; i++)                                        //look for the minimum which may indicate a possible location of a mark
                if (vals[i] < avg / 2 && vals[i] < vals[i - 1] && vals[i] < vals[i + 1])
                {
                    min = vals[i];                                                              //got a possibility, save it and break out of loop
                    // Both receive the one coordinate along the scan direction, not an x, y pair.
                    xSW = newList[i];
                    ySW = newList[i];
                    if (s != null)
                    {
                        // The logged position is the list index i, not the coordinate.
                        Stats = string.Format("possible edge at {0:d5} error is {1:f6}", i , min);
                        s.WriteLine(Stats);
                    }
                    break;
                }

            if (s != null)
                s.Close();

            UnlockBitmap(bmp);

            return (min);

        }

        /// <summary>
        /// Tries every origin in the range and keeps the lowest score; ties keep the first found,
        /// since the comparison is strict. It uses the template already built by SetPoints, so Type
        /// and sizes must be set beforehand.
        /// </summary>
        public double MarkSearch(Bitmap bmp, string StatsFile)
        {
            double val, min;
            int xl, xr, yl, yr;
            string Stats;

            StreamWriter s = null;

  
            LockBitmap(bmp);

            if (StatsFile != "")
            {
                bmp.Save(StatsFile+".png", ImageFormat.Png);
                s = new StreamWriter(StatsFile+".txt");
            }

            min = 1.0E20;                                                   // put in a large number
            xSW = ySW = 0;

            xl = -xmin; xr = bitmapWidth - xmax - 1;                           // beginning and end points
            yl = -ymin; yr = bitmapHeight - ymax - 1;
            if (xr - xl < 25)                       // if trying to find a 4 inch mark, then restrict the range of the search
                xr = xl;
            if (yr - yl < 25)                       // if trying to find a 4 inch mark, then restrict the range of the search
                yr = yl;

            for (int x = xl; x <= xr; x++) 
            {
                for (int y = yl; y <= yr; y++)
                {
                    val = CheckLocation(x, y);
                    if (s != null)
                    {
                        Stats = string.Format("{0:d5} {1:d5} {2:f6}", x, y, val);
                        s.WriteLine(Stats);
                    }
                    if (val < min)
                    {
                        xSW = x;
                        ySW = y;
                        min = val;
                    }
               }
            }

            if (s != null)
                s.Close();

            UnlockBitmap(bmp);

            return (min);

        }

        /// <summary>
        /// Locks the bitmap around a single score, for callers that hold no lock.
        /// </summary>
        public double CheckLocation(Bitmap bmp, int x, int y)
        {
            double val;            
            LockBitmap(bmp);
            val = CheckLocation(x, y);                    

            UnlockBitmap(bmp);

            return (val);
        }

        /// <summary>
        /// Scores the template at origin (x, y) by summing squared red, green and blue differences
        /// over the points that fall inside the image. Points outside the image add nothing but
        /// still count in npts, which lowers the score.
        /// </summary>
        private unsafe double CheckLocation(int x, int y)
        {
            double val = 0;
            int xc, yc;

            unsafe
            {
                Pixel* pixel;
                for (int i = 0; i < npts; i++)
                {
                    xc = x + pts[i].x;
                    yc = y + pts[i].y;
                    if (xc >= 0 && xc < bitmapWidth && yc >= 0 && yc < bitmapHeight)
                    {
                        pixel = PixelAt(xc, yc);
                        val += (pixel->red - pts[i].r) * (pixel->red - pts[i].r) + (pixel->green - pts[i].g) * (pixel->green - pts[i].g) +
                               (pixel->blue - pts[i].b) * (pixel->blue - pts[i].b);
                    }
                }
            }
            // The divisions normalise so that a point off by 255 in all three channels scores 1.
            // Example: 100 points, half exact and half fully inverted, give sqrt(150 / 100) /
            // sqrt(3), about 0.707.
            return (Math.Sqrt(val/255/255/npts) / Math.Sqrt(3.0) );
        }

        /// <summary>
        /// Rebuilds the template for the current Type, sizes and Angle. None and the four edge
        /// types leave npts at 0; edges are built later by SetEdgePts.
        /// </summary>
        private void SetPoints()
        {
            npts = 0;

            if (Type == MarkType.None)
                return;

            if (Type ==MarkType.RightEdge || Type == MarkType.LeftEdge || Type == MarkType.BotEdge || Type == MarkType.TopEdge)
            {
                return;
            }

            if (Type == MarkType.Custom)
                SetCustomPts();
            else
                SetStdPoints();
        }

        private void RotatePoints()
        {
            RotatePoints(Angle);
        }


        /// <summary>
        /// Rotates the first npts offsets by angD degrees about the origin, rounding to whole
        /// pixels. x is held in a temporary so the new y uses the unrotated x. Rounding also
        /// absorbs cos(90°) not being exactly 0 in floating point, so (1, 0) becomes (0, 1).
        /// </summary>
        private void RotatePoints(double angD)
        {
            if (npts < 1 || angD == 0.0)
                return;

            int x;
            double cosAng = Math.Cos(angD * Math.PI / 180.0);
            double sinAng = Math.Sin(angD * Math.PI / 180.0);

            for (int i = 0; i < npts; i++)
            {
                x = (int)Math.Round(pts[i].x * cosAng - pts[i].y * sinAng);
                pts[i].y = (int)Math.Round(pts[i].x * sinAng + pts[i].y * cosAng);
                pts[i].x = x;
            }
        }

        private void SetCustomPts()
        {
            xmax = 0;
        }

        /// <summary>
        /// Builds an edge template as a column of black points at x = 0 with a parallel white
        /// column eThickness to its left, spanning the bitmap height, or the width for top and
        /// bottom edges. It then turns the column for the edge side and for Angle.
        /// </summary>
        private void SetEdgePts()
        {
            int eThickness = 2 + lineThickness;
            int len;

            if (Type == MarkType.TopEdge || Type == MarkType.BotEdge)
                len = bitmapWidth;
            else 
                len = bitmapHeight;

                
            pts = new PTrgb[2 * len];
            npts = 0;

            {
                // Two pixels are trimmed at each end. Example: len 100 runs i from -48 to 47,
                // giving 96 pairs or 192 points, within the 2 * len array.
                for (int i = -len/2 + 2; i < len/2 - 2; i++)
                {
                    pts[npts].x = 0;                                // first the black line
                    pts[npts].y = i;
                    // npts++ yields the old index, so all three channels are written to the same
                    // point before npts moves to the next slot.
                    pts[npts].r = pts[npts].g = pts[npts++].b = 0;

                    pts[npts].x = -eThickness;                          // now the white line
                    pts[npts].y = i;
                    pts[npts].r = pts[npts].g = pts[npts++].b = 255;
                }
            }

            // The base column fits a left edge; turns of 90, 180 and -90 degrees give top, right
            // and bottom.
            if (Type ==MarkType.TopEdge)
                RotatePoints(90.0);
            else if (Type ==MarkType.RightEdge)
                RotatePoints(180.0);
            else if (Type ==MarkType.BotEdge)
                RotatePoints(-90.0);

            if (Angle != 0.0)
                RotatePoints();


            // Start values lie outside any offset so the first point sets the box.
            xmax = ymax = - 10000;
            xmin = ymin = 10000;

            for (int i = 0; i < npts; i++)
            {
                xmin = Math.Min(xmin, pts[i].x);
                ymin = Math.Min(ymin, pts[i].y);
                xmax = Math.Max(xmax, pts[i].x);
                ymax = Math.Max(ymax, pts[i].y);
            }
        }

        /// <summary>
        /// Builds tee, corner or mat templates, with each array sized to exactly the points
        /// written: tee 4 * legLength + ticLength, corner 4 * legLength, mat 4 * ticLength.
        /// </summary>
        private void SetStdPoints()
        {
            int eThickness = 2 + lineThickness;
            npts = 0;

            if (Type == MarkType.LeftTee || Type == MarkType.RightTee ||
                Type == MarkType.TopTee  || Type == MarkType.BotTee)
            {
                pts = new PTrgb[4 * legLength + ticLength];

                // The tee stem has 2 * legLength black points on x = 0 from y = -legLength to
                // legLength - 1, each with a white partner eThickness to the left. The tic then
                // adds ticLength black points along +x at y = 0. The unrotated form is the
                // LeftTee.
                for (int i = 0; i < 2 * legLength; i++)
                {
                    pts[npts].x = 0;                                // first the black line
                    pts[npts].y = i - legLength;
                    pts[npts].r = pts[npts].g = pts[npts++].b = 0;

                    pts[npts].x = -eThickness;                          // now the white line
                    pts[npts].y = i - legLength;
                    pts[npts].r = pts[npts].g = pts[npts++].b = 255;
                }

                for (int i = 0; i < ticLength; i++)
                {
                    pts[npts].x = i;
                    pts[npts].y = 0;
                    pts[npts].r = pts[npts].g = pts[npts++].b = 0;
                }

                if (Type == MarkType.RightTee)
                    RotatePoints(180.0);
                else if (Type == MarkType.TopTee)
                    RotatePoints(90.0);
                else if (Type == MarkType.BotTee)
                    RotatePoints(-90.0);
            }
            else if (Type==MarkType.BotLeftCorn || Type == MarkType.TopLeftCorn ||
                     Type==MarkType.BotRightCorn || Type == MarkType.TopRightCorn)
            {
                // The vertical leg runs from y = -legLength to -1 with white to its left, and the
                // horizontal leg runs from x = 0 to legLength - 1 with white at y = eThickness.
                // The legs meet at the origin, and the unrotated form is the BotLeftCorn.
                pts = new PTrgb[4 * legLength];
                for (int i = 0; i < legLength; i++)
                {
                    pts[npts].x = 0;                                // first the black line
                    pts[npts].y = i - legLength;
                    pts[npts].r = pts[npts].g = pts[npts++].b = 0;

                    pts[npts].x = -eThickness;                          // now the white line
                    pts[npts].y = i - legLength;
                    pts[npts].r = pts[npts].g = pts[npts++].b = 255;
                }

                for (int i = 0; i < legLength; i++)
                {
                    pts[npts].x = i;
                    pts[npts].y = 0;                                // first the black line
                    pts[npts].r = pts[npts].g = pts[npts++].b = 0;

                    pts[npts].x = i;
                    pts[npts].y = eThickness;                          // now the white line
                    pts[npts].r = pts[npts].g = pts[npts++].b = 255;
                }

                if (Type == MarkType.TopLeftCorn)
                    RotatePoints(90.0);
                else if (Type == MarkType.TopRightCorn)
                    RotatePoints(180.0);
                else if (Type == MarkType.BotRightCorn)
                    RotatePoints(-90.0);
            }
            else     // mat mark
            {
                // Any type not handled above gets a black cross of 2 * ticLength points along each
                // axis, centred on the origin, with no white points.
                pts = new PTrgb[4 * ticLength ];
            
                for (int i = 0; i < 2*ticLength; i++)
                {
                    pts[npts].x = -ticLength + i;
                    pts[npts].y = 0;
                    pts[npts].r = pts[npts].g = pts[npts++].b = 0;
                }
                for (int i = 0; i < 2*ticLength; i++)
                {
                    pts[npts].x = 0;
                    pts[npts].y = -ticLength + i;                                
                    pts[npts].r = pts[npts].g = pts[npts++].b = 0;
                }
            }

            // Angle is applied after the per-type turn, so the two rotations add.
            RotatePoints();

            xmax = ymax = - 10000;
            xmin = ymin = 10000;

            for (int i = 0; i < npts; i++)
            {
                xmin = Math.Min(xmin, pts[i].x);
                ymin = Math.Min(ymin, pts[i].y);
                xmax = Math.Max(xmax, pts[i].x);
                ymax = Math.Max(ymax, pts[i].y);
            }
        }
    }
}
