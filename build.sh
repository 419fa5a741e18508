#!/bin/sh
# Builds every part into bin/, the run folder, and lays the placeholder art beside it.
set -e
cd "$(dirname "$0")"
dotnet build GALVEFEN.sln -nologo -v q
# The schedule forms open their bitmaps by Windows path; GDI+ takes that literal name relative to
# the working directory, so the placeholders go into bin/ under exactly those names.
for vendor in "Example Vendor, Inc" "Example Devices, Inc"; do
    for art in Aselected.bmp aBselected.bmp; do
        cp 003_GALVEFENTelneDex/art/$art "bin/C:\\Program Files\\$vendor\\GALVEFENReader\\$art"
    done
done
