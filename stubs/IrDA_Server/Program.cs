// Stand-in for IrDA_Server.exe, the program that commands tags over IR for the reader's Offload
// Data, Erase Data and Update Clock. It prints the command string it was given, appends it as a
// line to IrDA_Server.log in the working directory and exits 0; with no argument it exits 425,
// the "null arg" the reader's launcher expects.
using System;
using System.IO;

static class IrDA_Server
{
    static int Main(string[] args)
    {
        if (args.Length == 0)
            return 425;
        string sCommand = string.Join(" ", args);
        Console.WriteLine(sCommand);
        File.AppendAllText("IrDA_Server.log", sCommand + Environment.NewLine);
        return 0;
    }
}
