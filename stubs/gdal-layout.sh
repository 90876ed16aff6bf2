#!/usr/bin/env bash
# Stand-in layout, not GDAL itself: lays out Debian's GDAL (package gdal-bin) where the program's
# own search (src/GDALtools.cs) looks for an OSGeo4W install, so it runs unchanged under Mono.
# Under Mono on Linux, Directory.Exists("C:\osgeo4w") and File.Exists("C:\osgeo4w\bin\x.exe")
# look for entries of those literal names in the working directory, while Process.Start of the
# same path drops the drive and starts /osgeo4w/bin/x.exe.
# Usage: stubs/gdal-layout.sh DIR   (DIR: the folder the program or the tests are started in)
set -e
dir=${1:?usage: $0 DIR}
mkdir -p "$dir" /osgeo4w/bin
mkdir -p "$dir/C:\\osgeo4w"
for tool in gdal_translate gdalwarp; do
    path=$(command -v "$tool") || { echo "$tool not found: install gdal-bin" >&2; exit 1; }
    ln -sf "$path" "/osgeo4w/bin/$tool.exe"
    ln -sf "$path" "$dir/C:\\osgeo4w\\bin\\$tool.exe"
done
