/*
 * Starts IrDA_Server.exe from the current working directory with the given arguments, waits for it
 * to exit and returns its exit code. A failed start or a failing exit code is reported in a
 * message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace GALVEFEN.ComPort_IR_CS
{
    public class Class_IrServer_Access
    {
        public Class_IrServer_Access()
        {

        }
        public static int OpenIrDAServerApp(String sArguments, String sApp)
        {
            String sAppName  = "";
            int intResult;
            // The value 10 is returned only when the process never started, because a normal exit
            // overwrites it with ExitCode.
            intResult = 10; //Initialize to error
            Process p1 = new Process();
            try
            {
                //IR Server Status Box----------------------------
                String sCurDir;
                sCurDir     = System.Environment.CurrentDirectory;
                int intPos0 = sCurDir.IndexOf(sApp);

                // The path comes from the process's current working directory, not from the
                // executable's folder, so the result depends on where the caller was launched.
                sAppName = sCurDir + "\\IrDA_Server.exe";
                p1.StartInfo.FileName = sAppName;
                p1.StartInfo.Arguments = sArguments;
                p1.Start();

                // Wait while the app has the focus
                p1.WaitForExit();
                // now IR_Server_Status_Box has exited
                intResult = p1.ExitCode;
                // Exit codes 0 and 425 are returned silently. Any other code is both shown and
                // returned.
                if (intResult != 0 && intResult != 425)//425 is a null arg.
                {
                    MessageBox.Show("Error:Ir1 " + intResult + " in  IrDA_Server.", "IR Status Box");
                }//End if
            }
            catch (System.ComponentModel.Win32Exception exc)
            {
                // Process.Start throws Win32Exception when the file can't be launched. Native code
                // 5 is access denied.
                if (exc.NativeErrorCode == 2)//System Cannot find specified file= wrong path.
                {
                    MessageBox.Show("Error:Ir2 " + exc.Message + ": " + sAppName + ". Check the path.", "IR Status Box");
                }
                else if (exc.NativeErrorCode == 5)
                {
                    MessageBox.Show("Error:Ir3 " + exc.Message + ". You do not have permission to use this feature.", "IR Status Box");
                }
                else
                {
                    MessageBox.Show("Error:Ir4 " + exc.Message, "IR Status Box");
                }
            }//End catch
            // Reached on both success and failure, so the Process object is always disposed before
            // returning.
            p1.Dispose();
            return intResult;
        }
    }//End Class

}//End namespace
