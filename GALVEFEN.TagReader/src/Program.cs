/*
 * Runs frmMain as the application's main window, on the single-threaded apartment thread Windows
 * Forms expects.
 */
using System;
using System.Windows.Forms;

namespace GALVEFEN.TagReader
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
