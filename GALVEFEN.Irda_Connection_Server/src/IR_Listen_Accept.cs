/*
 * Runs the blocking native accept on a worker thread so the owning form can keep polling devices
 * and pumping messages. The owner reads bDone to learn a client arrived, then reads sockClient.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Http;
using System.Net.Sockets;

namespace GALVEFEN.Irda_Connection_Server
{
    public sealed class IR_Listen_Accept
    {
        public IntPtr sockClient;
        private IntPtr sockServer;
        public byte[] bIrAddress;
        public int iIrda_family_id;

        // Both flags pass between this thread and its owner, so every read sees the last write.
        public volatile bool bDone;
        public volatile bool bWait;

        //DLL declarations
        [DllImport("IrDA_Utilities.dll")]
        public static extern IntPtr irda_listen_accept([In, Out]IntPtr sock, byte[] bDevice, int f_id);

        public IR_Listen_Accept(IntPtr Server)
        {
            sockServer = Server;
        }

        /// <summary>
        /// Sets bWait before accepting, so the thread spins until the owner clears it after taking
        /// sockClient.
        /// </summary>
        public void ThreadRun()
        {
            try
            {
                bWait = true;
                bDone = false;
                sockClient = irda_listen_accept(sockServer, bIrAddress, iIrda_family_id);
                bDone = true;

                do
                {
                } while (bWait);

            }

            catch (Exception e)
            {
                MessageBox.Show("Error 4:" + e.ToString() + " Diag: TheadRun", "IrDA Connection Server Status Box");
            }
        }



    }
}
