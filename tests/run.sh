#!/usr/bin/env bash
# Builds the module and its tests, runs the tests under Mono and Xvfb, and ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/GeologyVisual3D.Tests.csproj -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
export MONO_IOMAP=all DEVEXPRESS_STUB_NO_DIALOGS=1
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Debug/net48/GeologyVisual3D.Tests.dll -noappdomain -parallel none -xml tests/bin/results.xml "$@"
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
try:
    a = ET.parse("tests/bin/results.xml").getroot().find("assembly")
    print("%s passed, %s failed" % (a.get("passed"), int(a.get("failed")) + int(a.get("errors", "0"))))
except Exception:
    print("0 passed, 1 failed")
PY
exit $rc
