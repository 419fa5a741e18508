#!/bin/sh
# Builds everything, then runs the tests under a virtual display with the stand-ins on PATH.
set -e
cd "$(dirname "$0")"
./build.sh
# The tests change the working directory, so a font setup named relative to it is made absolute.
[ -n "$FONTCONFIG_FILE" ] && export FONTCONFIG_FILE="$(realpath "$FONTCONFIG_FILE")"
# The native stand-ins in bin/ are found from the test folder too.
export PATH="$PWD/stubs:$PATH" MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/bin" MONO_HELP_VIEWER="$PWD/stubs/help-viewer"
xvfb-run -a dotnet test tests/GALVEFEN.Tests/GALVEFEN.Tests.csproj "$@"
