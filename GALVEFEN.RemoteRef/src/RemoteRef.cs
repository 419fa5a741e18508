using System;
using System.Runtime.InteropServices;

namespace GALVEFEN.Irda_Connection_Server
{

    /// <summary>
    /// Marked serializable and not derived from MarshalByRefObject, so remoting copies it to the
    /// caller by value rather than handing out a proxy.
    /// </summary>
    [Serializable()]
    public sealed class irRecvRet
    {
        public int iError;		
        public byte[] bMessage;
    }

    public sealed class RemoteHookup : MarshalByRefObject
    {
        /// <summary>
        /// Static, so every RemoteHookup instance reads and writes through this one shared handle.
        /// </summary>
        public static IntPtr remote_sock;

#pragma warning disable 113

        [DllImport("IrDA_Utilities.dll")]
        public static extern int irda_send([In, Out]IntPtr sock, byte[] msg, int len);
        [DllImport("IrDA_Utilities.dll")]
        public static extern int irda_recv([Out]byte[] cmsg, IntPtr sock);

#pragma warning restore 113

        public RemoteHookup()
        {
        }

        ~RemoteHookup()
        {	//destructor
        }

        public IntPtr GetSock()
        {
            return remote_sock;
        }

        public int Send(byte[] bMsg, int iLen)
        {
            if (bMsg == null)
            {
                throw new ArgumentNullException("bMsg");
            }
            // Keeps the native call inside the array: for a 10-byte bMsg, iLen may be 0 through
            // 10.
            if (iLen < 0 || iLen > bMsg.Length)
            {
                throw new ArgumentOutOfRangeException("iLen");
            }
            return irda_send(remote_sock, bMsg, iLen);
        }

        public irRecvRet Recv()
        {
            irRecvRet ret = new irRecvRet();
            // The whole 100-byte buffer is returned whatever irda_recv wrote into it, and the
            // native int result is passed back unchanged in iError.
            byte[] buffer = new byte[100];
            ret.iError = irda_recv(buffer, remote_sock);
            ret.bMessage = buffer;
            return ret;
        }

        public String Greeting(String name)
        {
            // A zero handle is treated as a connection that was never set up.
            if ((int)remote_sock == 0)
            {
                return String.Format("Error: IR Connection is not properly set up. Note: It is possible that your IR device is already connected to another process. When using an GALVEFEN IrDA device you need to swipe it with a magnet when prompted to start and not before. Clear your system and start over. ");
            }
            else
            {
                return name + " is Connected to IR Socket " + remote_sock + "!";
            }
        }
    }
	// Declare a remotable class.
	public sealed class RemoteRef  : MarshalByRefObject
	{
		public IntPtr Isock;
		
		public RemoteRef() {
		}
		~RemoteRef() {	//destructor
		}
		public RemoteHookup GetRemoteHookup()
		{
			// Each call creates a new instance, but all of them share the static remote_sock.
			return new RemoteHookup();
		}

    }//end class RemoteRef
}//end namespace
