/*
 * Finds the GDAL command-line utilities gdal_translate.exe and gdalwarp.exe on the local drives
 * and keeps their folder and full paths in shared static fields. The static constructor runs the
 * search once, before the class is first used. FindGDALtools walks the drive letters and asks
 * CheckDriveForGDAL to try osgeo4w folders first, then FWTools folders under Program Files. If no
 * drive has both tools, the user gets a message and the process exits. AddBinToPath then appends
 * the tools' folder to this process's PATH.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace BELRERIX
{
    static class GDALtools
    {
        public static string Dir;
        public static string GDAL_Translate;
        public static string GDAL_Warp;

        //---------------------------------------------------------
        static GDALtools()
        {
            // The fields have no initializers, so Dir is null here on the first run. A failed
            // search sets it to an empty string before exiting.
            if (Dir == null)
            {
                FindGDALtools();
            }
        }
        //--------------------------------------------------------
        public static bool AddBinToPath()
        {
            // Tests Dir but then reads GDAL_Translate. That only works because a successful search
            // sets both fields.
            if (Dir == null)
                return false;

            string tempPath = Environment.GetEnvironmentVariable("PATH");

            // This adds the folder that holds the utilities, with a separator so it does not merge
            // with the last entry. For example, "C:\x" becomes "C:\x;C:\osgeo4w\bin;".
            if (!tempPath.EndsWith(";"))
                tempPath += ";";

            // The folder is cut from the gdal_translate path rather than taken from Dir. Under
            // osgeo4w the executables sit in Dir\bin, while FWTools may keep them directly in Dir.
            tempPath += (GDAL_Translate.Substring(0, GDAL_Translate.LastIndexOf('\\')) + ";");

            // Only this process's environment changes. The user and machine PATH are left alone,
            // and the change ends when the process does.
            Environment.SetEnvironmentVariable("PATH", tempPath, EnvironmentVariableTarget.Process);

            return true;
        }
        //--------------------------------------------------------
        public static bool FindGDALtools()
        {
            bool found = false;

            // Character codes 67 to 90 cover the letters C to Z. A drive with both tools ends the
            // loop through the break, and the search stops at the first such drive.
            for (int i = Convert.ToInt16('C'); i <= Convert.ToInt16('Z') && !found; i++)
            {
                string drive = Convert.ToChar(i) + ":";

                if (CheckDriveForGDAL(drive))
                {
                    found = true;
                    break;
                }
            }
            //----------------------
            if (!found)
            {
                string errMes = "Can't find GDAL utilities in standard locations on any of your drives.";
                errMes += "\nShould be \\osgeo4w or \\osgeo4w64 or \\Program Files (x86)\\FWTools2.4.7 or similar.";
                errMes += "\n\nSee www.gdal.org";

                MessageBox.Show(errMes, "GDAL is Required");

                // Environment.Exit ends the process, so the caller never receives this false.
                Dir = "";

                Environment.Exit(-1);
                return false;
            }

            return true;
        }
        //--------------------------------------------------------------
        private static bool CheckDriveForGDAL(string Drive)
        {
            string[] fileDirs;
            string dir;
            int i;
            // look for osgeo
            for (i = 0; i < 2; i++)
            {
                // On each drive, osgeo4w is tried before osgeo4w64, so the first of these that
                // holds both tools wins.
                if (i == 0)
                    dir = Drive + "\\osgeo4w";
                else
                    dir = Drive + "\\osgeo4w64";
                if (Directory.Exists(dir))
                {
                    // Dir is set as soon as the folder exists, even when it then fails for lack of
                    // an executable. Paths found in an earlier folder are cleared.
                    GDALtools.Dir = dir;
                    GDALtools.GDAL_Translate = GDALtools.GDAL_Warp = null;
                    // For osgeo4w, the tools are looked for only in the bin subfolder.
                    if (File.Exists(GDALtools.Dir + "\\bin\\gdal_translate.exe"))
                        GDALtools.GDAL_Translate = GDALtools.Dir + "\\bin\\gdal_translate.exe";

                    if (File.Exists(GDALtools.Dir + "\\bin\\gdalwarp.exe"))
                        GDALtools.GDAL_Warp = GDALtools.Dir + "\\bin\\gdalwarp.exe";

                    // Both executables are required, and a failure here goes on to the next folder.
                    if (string.IsNullOrEmpty(GDALtools.GDAL_Translate) || string.IsNullOrEmpty(GDALtools.GDAL_Warp))
                        continue;

                    return true; // success
                }
            }
            // look for fwtools
            for (i = 0; i < 2; i++)
            {
                // Program Files (x86) is checked before Program Files.
                if (i == 0)
                    dir = Drive + "\\Program Files (x86)";
                else
                    dir = Drive + "\\Program Files";
                if (Directory.Exists(dir))
                {
                    fileDirs = Directory.GetDirectories(dir);
                    foreach (string d in fileDirs)
                    {
                        // Upper-casing makes the match ignore case, so a folder named
                        // "FWTools2.4.7" matches.
                        string d1 = d.ToUpper();
                        if (d1.Contains("FWTOOLS"))
                        {
                            // Only the first matching subfolder is examined. The method returns
                            // there whether or not both tools were found, so neither later matches
                            // nor the other Program Files folder are tried on this drive.
                            GDALtools.Dir = d;
                            GDALtools.GDAL_Translate = GDALtools.GDAL_Warp = null;
                            // Each tool is looked for directly in the folder first, then in its
                            // bin subfolder.
                            if (File.Exists(GDALtools.Dir + "\\gdal_translate.exe"))
                                GDALtools.GDAL_Translate = GDALtools.Dir + "\\gdal_translate.exe";
                            else if (File.Exists(GDALtools.Dir + "\\bin\\gdal_translate.exe"))
                                GDALtools.GDAL_Translate = GDALtools.Dir + "\\bin\\gdal_translate.exe";

                            if (File.Exists(GDALtools.Dir + "\\gdalwarp.exe"))
                                GDALtools.GDAL_Warp = GDALtools.Dir + "\\gdalwarp.exe";
                            else if (File.Exists(GDALtools.Dir + "\\bin\\gdalwarp.exe"))
                                GDALtools.GDAL_Warp = GDALtools.Dir + "\\bin\\gdalwarp.exe";

                            // Success is reported only when both executables were found.
                            return (!string.IsNullOrEmpty(GDALtools.GDAL_Translate) && !string.IsNullOrEmpty(GDALtools.GDAL_Warp));
                        }
                    }
                }
            }
            return false;
        }

    }
}
