/*
 * Runs the whole IrDA connection server inside the form's constructor. It shows a tray icon and
 * kills running irftp processes. It publishes RemoteRef over an HTTP remoting channel on loopback
 * port 8086 and binds an IrDA socket through the native helper library. It then polls for devices
 * while an IR_Listen_Accept worker thread waits to accept a client, within the timer's 180-tick
 * limit. Once connected, the timer sets bAlarm so the main loop re-polls the device list, and the
 * link ends when no device answers. sMiles records how far setup got, for error messages.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Text;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace GALVEFEN.Irda_Connection_Server
{
    public sealed class Connection_form : Form
    {
        public const string sGALVEFENDirectory = "";

        private NotifyIcon NotifyIRIcon1;
        /// <summary>
        /// Counts timer ticks: up to 181 while waiting for a connection, then cycles from 1 to 10
        /// while connected, driving the icon animation.
        /// </summary>
        private int iSeconds;
        private System.Windows.Forms.Timer tmrIRtimeout;
        /// <summary>
        /// Set only by the tick handler; the constructor's polling and waiting loops stop on it.
        /// </summary>
        private bool bTimeOut;
        /// <summary>
        /// Selects the tick handler's mode: countdown while true, connected-state animation once
        /// false.
        /// </summary>
        private bool bAccept;
        /// <summary>
        /// Raised by the tick handler and cleared by the connected loop after it re-polls the
        /// device list.
        /// </summary>
        private bool bAlarm;
        /// <summary>
        /// Handle of the managed IrDA Socket; the native functions work on this handle, not on the
        /// Socket object.
        /// </summary>
        public IntPtr sock_Server;
        public IntPtr sock_Tag;
        public int irda_family_id;
        private Process[] pIrFtp;

        //DLL declarations
        [DllImport("IrDA_Utilities.dll")]
        public static extern int build_device_list(int irda_family_id, IntPtr sock, byte[] bDeviceList);

        [DllImport("IrDA_Utilities.dll")]
        public static extern int get_irda_family_id();

        [DllImport("IrDA_Utilities.dll")]
        public static extern int irda_bind([In, Out]IntPtr sock, int irda_family_id, byte[] bDevice);

        [DllImport("IrDA_Utilities.dll")]
        public static extern int irda_send([In, Out]IntPtr sock, byte[] msg, int len);

        [DllImport("IrDA_Utilities.dll")]
        public static extern void irda_shutdown(IntPtr sock);

        [DllImport("IrDA_Utilities.dll")]
        public static extern IntPtr irda_socket([In, Out]int irda_family_id);

        /// <summary>
        /// Progress marker appended to error messages as "Diag:", so a failure shows the last step
        /// reached.
        /// </summary>
        public string sMiles = "001";
        public string sErr = "";

        /// <summary>
        /// Nothing calls Application.Run, so Windows Forms timer ticks reach tmrIRtimeout_Tick only
        /// through the Application.DoEvents calls in this constructor's loops.
        /// </summary>
        public Connection_form()
        {
            NotifyIRIcon1 = new NotifyIcon();
            NotifyIRIcon1.Icon = new Icon("IR_icon0.ico");
            NotifyIRIcon1.Text = "GALVEFEN IR device connection is pending.";
            NotifyIRIcon1.Visible = true;

            NotifyIRIcon1.Text = "Getting processes.";
            // irftp processes are killed here, again once connected, and in each handler;
            // HasExited skips any that ended after the list was taken.
            pIrFtp = Process.GetProcessesByName("irftp");
            NotifyIRIcon1.Text = "Getting length.";
            int iProcCount = pIrFtp.GetLength(0);
            NotifyIRIcon1.Text = "Killing processes.";

            try
            {
                for (int iProc = 0; iProc < iProcCount; iProc++)
                {
                    if (!pIrFtp[iProc].HasExited)
                        pIrFtp[iProc].Kill();
                }

                NotifyIRIcon1.Text = "Building IRTimer.";
                tmrIRtimeout = new System.Windows.Forms.Timer();
                // One tick per second, so the 180-tick limit gives about three minutes to connect.
                tmrIRtimeout.Interval = 1000;
                tmrIRtimeout.Tick += new EventHandler(tmrIRtimeout_Tick);

                // Buffers passed by reference to the native calls: the device list is refilled on
                // every poll, and bDevice goes to both the bind and the listener.
                byte[] bDeviceList = new byte[160];
                int iDevices = 0;
                int iResult = 0;
                byte[] bDevice = new byte[5];

                sMiles = "100";
                // Binding to loopback keeps the remoting endpoint reachable only from this
                // machine; SingleCall creates a new RemoteRef for each call.
                Hashtable channelProps = new Hashtable();
                channelProps["port"] = 8086;
                channelProps["bindTo"] = IPAddress.Loopback.ToString();
                HttpServerChannel channel = new HttpServerChannel(channelProps, null);
                sMiles = "110";
                ChannelServices.RegisterChannel(channel, false);
                sMiles = "120";
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteRef), "RemoteIR", WellKnownObjectMode.SingleCall);
                sMiles = "130";
                Socket irSocket = new Socket(AddressFamily.Irda, SocketType.Stream, ProtocolType.IP);
                sMiles = "140";
                irda_family_id = get_irda_family_id();
                sMiles = "150";
                sock_Server = irSocket.Handle;
                sMiles = "160";
                iResult = irda_bind(sock_Server, irda_family_id, bDevice);
                sMiles = "170";
                // A positive result means the bind failed, and the server ends here.
                if (iResult > 0)
                {
                    MessageBox.Show("Error:Problem with bind -> " + iResult, "IrDA Connection Server Status Box");
                    irda_shutdown(sock_Server);
                    NotifyIRIcon1.Visible = false;
                    Application.Exit();
                    return;
                }

                // The listener's address and family id must be set before its thread starts,
                // because ThreadRun reads them at once.
                IR_Listen_Accept listener = new IR_Listen_Accept(sock_Server);
                sMiles = "180";
                listener.bIrAddress = bDevice;
                listener.iIrda_family_id = irda_family_id;

                bTimeOut = false;
                iSeconds = 0;
                bAccept = true;
                Thread listenThread = new Thread(new ThreadStart(listener.ThreadRun));

                tmrIRtimeout.Enabled = true;
                tmrIRtimeout.Interval = 1000;
                tmrIRtimeout.Start();

                // Spins until a device appears or the timeout fires; DoEvents is what lets the
                // tick set bTimeOut, so with no device present this loop ends only that way.
                while (iDevices == 0 && !bTimeOut)
                {
                    iDevices = build_device_list(irda_family_id, sock_Server, bDeviceList);
                    sMiles = "190";
                    Application.DoEvents();
                }

                // Started even after a timeout; the wait below is then skipped and the failure
                // branch cleans up.
                listenThread.Start();
                sMiles = "200";
                if (!bTimeOut)
                {
                    while (!listener.bDone && !bTimeOut)
                    {
                        Application.DoEvents();
                        Thread.Sleep(850);
                    }
                    tmrIRtimeout.Stop();
                }
                tmrIRtimeout.Enabled = false;

                // On failure the tray text reports it, and the server ends without a link to publish.
                if (iResult > 0 || !listener.bDone || bTimeOut)
                {
                    // The worker may still be blocked in irda_listen_accept, so it is aborted
                    // rather than waited for.
                    if (!listener.bDone)
                        listenThread.Abort();
                    sMiles = "210";
                    irda_shutdown(sock_Server);
                    NotifyIRIcon1.Text = "Error:Connection not accepted! - " + iResult;
                    // Releases a listener that has finished, so that it ends too.
                    listener.bWait = false;
                    NotifyIRIcon1.Visible = false;
                    Application.Exit();
                    return;
                }

                // The accepted socket goes to the static RemoteHookup.remote_sock as well as
                // sock_Tag; clearing bWait afterwards lets the worker's spin loop end.
                RemoteHookup.remote_sock = sock_Tag = listener.sockClient;
                sMiles = "230";
                listener.bWait = false;

                NotifyIRIcon1.Text = "Connecting...";
                byte[] bHello = Encoding.ASCII.GetBytes("Hello from the 'GALVEFENReader_IrDA_Server'.");
                irda_send(sock_Tag, bHello, bHello.Length);
                sMiles = "250";

                // A 250 ms interval with bAccept cleared switches the tick handler to connected
                // mode. iSeconds is not reset: left at 40, the first tick makes it 41, matches no
                // case, sets bAlarm and resets to 0.
                tmrIRtimeout.Enabled = true;
                tmrIRtimeout.Interval = 250;
                tmrIRtimeout.Start();
                bAccept = bAlarm = false;

                NotifyIRIcon1.Icon = new Icon("IR_icon1.ico");
                NotifyIRIcon1.Text = "GALVEFEN IR device is connected to " + sock_Tag + ".";

                pIrFtp = Process.GetProcessesByName("irftp");
                sMiles = "270";
                iProcCount = pIrFtp.GetLength(0);
                for (int iProc = 0; iProc < iProcCount; iProc++)
                {
                    if (!pIrFtp[iProc].HasExited)
                        pIrFtp[iProc].Kill();
                }

                // Stays connected while the last poll found a device. In each 10-tick (2.5 s)
                // cycle, ticks 1, 3, 6 and 9 raise bAlarm, giving four polls against sock_Tag.
                while (iDevices > 0)
                {
                    Application.DoEvents();
                    if (bAlarm)
                    {
                        iDevices = build_device_list(irda_family_id, sock_Tag, bDeviceList);
                        bAlarm = false;
                        NotifyIRIcon1.Text = "GALVEFEN IR device is connected to " + sock_Tag + ".";
                    }
                    Thread.Sleep(10);
                }

                tmrIRtimeout.Stop();
                sMiles = "280";
                irda_shutdown(sock_Server);
                NotifyIRIcon1.Text = "GALVEFEN IR device is disconnected.";
                NotifyIRIcon1.Icon = new Icon("IR_icon0.ico");
            }
            catch (SocketException ex)
            {
                sErr = "Socket Error " + Convert.ToString(ex.ErrorCode) + ": " + ex.Message + " ";
                if (ex.ErrorCode == 10048)
                {
                    sErr += " The Device is using the same address as the last one. Only one is normally permitted. Wait ... and try again.";
                    MessageBox.Show(sErr, "IrDA Connection Server Status Box");
                }
                else if (ex.ErrorCode == 10047)
                {
                    MessageBox.Show("Err 2:Windows Sockets Error 10047 -" + ex.ToString() + " Diag:" + sMiles + ". ****Suspect missing IrDa device driver.****", "IrDA Connection Server Status Box");
                }
                else
                {
                    MessageBox.Show("Err 1:Windows Sockets " + ex.ToString() + " Diag:" + sMiles, "IrDA Connection Server Status Box");
                }
                // Cut to 63 characters, the limit this code keeps for tray text.
                NotifyIRIcon1.Text = sErr.Length > 63 ? sErr.Substring(0, 63) : sErr;
                irda_shutdown(sock_Server);

                pIrFtp = Process.GetProcessesByName("irftp");
                iProcCount = pIrFtp.GetLength(0);
                for (int iProc = 0; iProc < iProcCount; iProc++)
                {
                    if (!pIrFtp[iProc].HasExited)
                        pIrFtp[iProc].Kill();
                }
            }
            catch (Exception ex)
            {
                sErr = "Err 2:" + ex.ToString() + " Diag:" + sMiles;
                NotifyIRIcon1.Text = sErr.Length > 63 ? sErr.Substring(0, 63) : sErr;
                MessageBox.Show(sErr, "IrDA Connection Server Status Box");
                irda_shutdown(sock_Server);

                pIrFtp = Process.GetProcessesByName("irftp");
                iProcCount = pIrFtp.GetLength(0);
                for (int iProc = 0; iProc < iProcCount; iProc++)
                {
                    if (!pIrFtp[iProc].HasExited)
                        pIrFtp[iProc].Kill();
                }
            }

            // Reached after a normal disconnect or a caught error.
            NotifyIRIcon1.Visible = false;
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(115, 46);
            this.Name = "Connection_form";
        }

        /// <summary>
        /// Constructing the form does all the work and the form is never shown. This catch covers
        /// failures before the constructor's try, such as loading the first icon.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                new Connection_form();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error 1:" + e.ToString() + " Diag: Main", "IrDA Connection Server Status Box");
            }
        }

        /// <summary>
        /// In countdown mode the text shows 181 minus the tick count, so tick 1 shows 180 seconds,
        /// and the icon alternates on even and odd ticks. The 181st tick sets bTimeOut, stops the
        /// timer and hides the icon.
        /// </summary>
        private void tmrIRtimeout_Tick(object sender, EventArgs e)
        {
            try
            {
                iSeconds++;
                if (bAccept)
                {
                    NotifyIRIcon1.Text = "Checking for an existing connection...       " + (181 - iSeconds) + " seconds.";
                    if (iSeconds % 2 == 0)
                        NotifyIRIcon1.Icon = new Icon("IR_icon0.ico");
                    else
                        NotifyIRIcon1.Icon = new Icon("IR_icon7.ico");

                    if (iSeconds > 180)
                    {
                        bTimeOut = true;
                        tmrIRtimeout.Enabled = false;
                        NotifyIRIcon1.Text = "Connection Timed Out.";
                        NotifyIRIcon1.Visible = false;
                    }
                }
                else
                {
                    // Animates through icons 0 to 6 and back. Ticks 10 to 12 reset the count, so
                    // the next tick is case 1 again.
                    switch (iSeconds)
                    {
                        case 1:
                            NotifyIRIcon1.Icon = new Icon("IR_icon0.ico");
                            NotifyIRIcon1.Text = "GALVEFEN IR device is connected to " + sock_Tag + ".";
                            bAlarm = true;
                            break;
                        case 2:
                            NotifyIRIcon1.Icon = new Icon("IR_icon1.ico");
                            break;
                        case 3:
                            NotifyIRIcon1.Icon = new Icon("IR_icon2.ico");
                            bAlarm = true;
                            break;
                        case 4:
                            NotifyIRIcon1.Icon = new Icon("IR_icon3.ico");
                            break;
                        case 5:
                            NotifyIRIcon1.Icon = new Icon("IR_icon4.ico");
                            break;
                        case 6:
                            NotifyIRIcon1.Icon = new Icon("IR_icon5.ico");
                            bAlarm = true;
                            break;
                        case 7:
                            NotifyIRIcon1.Icon = new Icon("IR_icon6.ico");
                            break;
                        case 8:
                            NotifyIRIcon1.Icon = new Icon("IR_icon5.ico");
                            break;
                        case 9:
                            NotifyIRIcon1.Icon = new Icon("IR_icon4.ico");
                            bAlarm = true;
                            break;
                        case 10:
                            NotifyIRIcon1.Icon = new Icon("IR_icon3.ico");
                            iSeconds = 0;
                            break;
                        case 11:
                            NotifyIRIcon1.Icon = new Icon("IR_icon2.ico");
                            iSeconds = 0;
                            break;
                        case 12:
                            NotifyIRIcon1.Icon = new Icon("IR_icon1.ico");
                            iSeconds = 0;
                            break;
                    }

                    // Counts above 12 carried over from the countdown match no case; they raise a
                    // poll and restart the cycle.
                    if (iSeconds > 10)
                    {
                        bAlarm = true;
                        iSeconds = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error 2:" + ex.ToString() + " Diag: tmrIRtimeout_Tick", "IrDA Connection Server Status Box");
            }
        }
    }
}
