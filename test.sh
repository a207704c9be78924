#!/usr/bin/env bash
# Builds every project and runs the tests under Xvfb with Mono (without shadow copies, so Mono finds
# the native stand-ins and their dllmap beside the assemblies).
set -eo pipefail
cd "$(dirname "$0")"
dotnet build BririRo.sln -c Release -nologo -v q
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all
# A home of its own for the run, so Mono's remembered dialog folders (~/.mono) from other runs play no part.
export HOME="$(mktemp -d)"
xvfb-run -a -n $((100 + RANDOM % 800)) mono "$runner" tests/BririRo.Tests/bin/Release/net48/BririRo.Tests.dll -noshadow -xml TestResults.xml "$@"
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('TestResults.xml').getroot().find('assembly')
print(f"{a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
