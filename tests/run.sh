#!/usr/bin/env bash
# Builds the program and the tests, then runs the tests under Mono and Xvfb, with the GDAL layout
# from stubs/ in their working directory. Prints "N passed, N failed" last.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q
out=tests/bin/Debug/net48
bash stubs/gdal-layout.sh "$out"
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd "$out"
status=0
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" Tests.dll -parallel none -noshadow -xml results.xml || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('results.xml').getroot().find('assembly')
total, failed = int(a.get('total')), int(a.get('failed')) + int(a.get('errors'))
print(f"{total - failed - int(a.get('skipped'))} passed, {failed} failed")
PY
exit $status
