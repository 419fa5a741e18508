#!/bin/sh
# Builds every part into bin/, the run folder, and lays the placeholder art beside it.
set -e
cd "$(dirname "$0")"
dotnet build GALVEFEN.sln -nologo -v q
# The schedule forms open their bitmaps by Windows path; GDI+ takes that literal name relative to
# the working directory, so the placeholders go into bin/ under exactly those names.
for vendor in "Example Vendor, Inc" "Example Devices, Inc"; do
    for art in Aselected.bmp aBselected.bmp; do
        cp GALVEFEN.TelneDex/art/$art "bin/C:\\Program Files\\$vendor\\GALVEFENReader\\$art"
    done
done
# The connection server's tray icons, opened from the working directory.
for i in 0 1 2 3 4 5 6 7; do
    cp GALVEFEN.Irda_Connection_Server/art/IR_icon.ico bin/IR_icon$i.ico
done
# The IrDA device stand-in (stubs/irda), loaded by the server's DllImports and by LD_PRELOAD.
gcc -shared -fPIC -Wall -o bin/libIrDA_Utilities.so stubs/irda/IrDA_Utilities.c -ldl -lpthread
# The serial port list helper (stubs/comport), mapped from its Windows path by a dllmap.
gcc -shared -fPIC -Wall -o bin/libComPort_Utilities.so stubs/comport/ComPort_Utilities.c
