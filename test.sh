#!/bin/sh
# Builds everything, then runs the tests under a virtual display with the stand-ins on PATH.
set -e
cd "$(dirname "$0")"
./build.sh
export PATH="$PWD/stubs:$PATH" MONO_IOMAP=all
xvfb-run -a dotnet test tests/GALVEFEN.Tests/GALVEFEN.Tests.csproj "$@"
