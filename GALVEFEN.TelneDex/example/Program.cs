using System;
using System.IO;
using System.Windows.Forms;

namespace GALVEFEN.TelneDex.Example
{
    /// <summary>
    /// Example of FormSampleSchedule on a tag file: TelneDexExample.exe file [-r]. The dialog reads
    /// the schedule from the file's bytes (50 to 96) and, unless -r (read-only) is given, the bytes
    /// are written back to the file when the dialog closes.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            FormSampleSchedule form = new FormSampleSchedule();
            form.m_sTagFileName = args[0];
            form.m_bReadOnly = args.Length > 1 && args[1] == "-r";
            form.m_btTagFile = File.ReadAllBytes(args[0]);
            Application.Run(form);
            if (!form.m_bReadOnly)
                File.WriteAllBytes(args[0], form.m_btTagFile);
        }
    }
}
