#!/bin/sh
# Builds every part into bin/, the run folder.
set -e
cd "$(dirname "$0")"
dotnet build GALVEFEN.sln -nologo -v q
