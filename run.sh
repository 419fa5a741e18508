#!/bin/sh
# Starts a program from bin/, its run folder:
#   ./run.sh reader     the reader program GALVEFENReader
#   ./run.sh server     the IrDA connection server (IRDA_TAG names the tag file; see README)
# Under the display when there is one, else under xvfb-run.
cd "$(dirname "$0")/bin" || exit 1
export PATH="$(cd ../stubs && pwd):$PATH" MONO_IOMAP=all
[ -n "$DISPLAY" ] && x= || x="xvfb-run -a"
case "$1" in
    reader)
        export MONO_HELP_VIEWER="$(cd ../stubs && pwd)/help-viewer"
        exec $x mono GALVEFENReader.exe ;;
    server)
        LD_PRELOAD="$PWD/libIrDA_Utilities.so" exec $x mono IrDA_Connection_Server.exe ;;
    *)
        echo "usage: $0 reader|server" >&2; exit 2 ;;
esac
