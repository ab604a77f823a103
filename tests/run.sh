#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs every test under Mono (Xvfb when there is no display).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/LannoVik.Tests -c Debug -v q -nologo
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd tests/LannoVik.Tests/bin/Debug/net48
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then x=(); else x=(xvfb-run -a -n $((100 + RANDOM % 5000)) -s "-screen 0 1280x800x24"); fi
"${x[@]}" mono "$runner" LannoVik.Tests.dll -noshadow -parallel none -appdomains denied "$@"
