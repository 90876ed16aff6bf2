/*
 * Small value types and enums shared across the program. They include integer points, points that
 * also carry an RGB colour or a double value, and kinds of error caption. There are also the
 * shapes of control mark a search can look for, the settings and result of one search, and a
 * record of text settings for one scanned map.
 */
using System.Drawing;

namespace BELRERIX
{
    public struct PT
    {
        public int x;
        public int y;
        public PT(int X, int Y)
        {
            x = X;
            y = Y;
        }
    }
    //---------------------
    public struct PTrgb
    {
        public int x, y;
        public int r, g, b;
    }
    //---------------------
    public struct PTxyval
    {
        public int x, y;
        public double value;
    }
    //---------------------
    public enum ThumbCaptionType
    {
        Nothing,
        SearchError,
        TransformError,
        GeoTiffError
    }
    //---------------------
    public enum MarkType
    {
        /// <summary>
        /// The explicit numbers fix each mark's integer value, so casting between int and MarkType
        /// stays the same even if the members are reordered.
        /// </summary>
        TopTee = 0,
        BotTee = 1,
        LeftTee = 2,
        RightTee = 3,
        Plus = 4,
        BotLeftCorn = 5,
        TopLeftCorn = 6,
        TopRightCorn = 7,
        BotRightCorn = 8,
        LeftEdge = 9,    // [|
        RightEdge = 10,    // |]
        TopEdge = 11, // -
        BotEdge = 12, // __
        Custom = 13, // like HV - custom values
        None = 14
    }
    //---------------------
    public struct SearchInfo
    {
        public MarkType markType;
        public Rectangle imageRect;
        public double searchRatio;
        /// <summary>
        /// Holds the point a search found, in whole-pixel coordinates.
        /// </summary>
        public PT ptFound;
    }
    //---------------------
    public struct XmlScanNode
    {
        /// <summary>
        /// Every field is a string, including numeric ones such as latitude, scale and spacing, so
        /// readers must parse them themselves.
        /// </summary>
        public string fileName;
        public string mapName;
        public string controlMarkLayout;
        public string datum;
        public string outputGeographicFileName;
        public string controlMarkSpacing;
        public string latitude;
        public string longitude;
        public string mapScale;
        public string controlMarkSize;
        public string resolution;
        public string controMarkLonSpacing;
        public string controMarkLatSpacing;
        public string perimeterMarksOnly;
    }
}
