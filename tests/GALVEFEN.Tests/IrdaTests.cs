/*
 * Starts the IrDA server through run.sh with a file that stands for the tag, then talks to it over
 * .NET Remoting on HTTP. The tag file carries the server's greeting and any bytes sent through
 * RemoteIR, and deleting the file ends the server. Two further tests call RemoteHookup directly to
 * check its error text and argument checks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Text;
using System.Threading;
using GALVEFEN.Irda_Connection_Server;
using Xunit;

namespace GALVEFEN.Tests
{
    /// <summary>The IrDA connection server, started as run.sh starts it, and its RemoteIR service.</summary>
    public class IrdaTests
    {
        const string Hello = "Hello from the 'GALVEFENReader_IrDA_Server'.";

        /// <summary>
        /// Polls every 100 ms, up to seconds × 10 times, then gives the final result, so a
        /// condition that turns true on the last wait still counts.
        /// </summary>
        static bool WaitFor(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 10 && !done(); i++) Thread.Sleep(100);
            return done();
        }

        /// <summary>
        /// A missing file reads as empty, so polling does not throw before the server creates it.
        /// </summary>
        static string Read(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        [Fact]
        public void Server_links_the_tag_and_serves_RemoteIR_until_the_tag_leaves()
        {
            string tag = Path.Combine(TagFile.TempDir(), "tag-in-range");
            File.WriteAllText(tag, "");
            // run.sh is found one folder above Run.Bin, and IRDA_TAG tells the server which file
            // to treat as the tag.
            var start = new ProcessStartInfo("/bin/sh", Path.Combine(Run.Bin, "..", "run.sh") + " server")
            {
                UseShellExecute = false,
            };
            start.EnvironmentVariables["IRDA_TAG"] = tag;
            Process server = Process.Start(start);
            try
            {
                Assert.True(WaitFor(() => Read(tag) == Hello, 30), "the server greets the tag");

                // Registering a second channel under the same name throws, so the client channel
                // is added only once per test process.
                if (ChannelServices.GetChannel("http") == null)
                    ChannelServices.RegisterChannel(new HttpClientChannel(), false);
                var remote = (RemoteRef)Activator.GetObject(typeof(RemoteRef), "http://127.0.0.1:8086/RemoteIR");
                RemoteHookup link = remote.GetRemoteHookup();
                // The greeting ends with the number of the IR socket.
                Assert.Matches(@"^x is Connected to IR Socket \d+!$", link.Greeting("x"));

                byte[] ping = Encoding.ASCII.GetBytes("ping");
                // Send returns the number of bytes it sent.
                Assert.Equal(4, link.Send(ping, 4));
                Assert.True(WaitFor(() => Read(tag) == Hello + "ping", 5), "the tag gets the bytes");
                string answer = "";
                // The reply may arrive over several Recv calls, so the pieces are joined, using
                // iError as the byte count, for up to ten calls until the text ends with "ping".
                for (int i = 0; i < 10 && !answer.EndsWith("ping"); i++)
                {
                    irRecvRet got = link.Recv();
                    answer += Encoding.ASCII.GetString(got.bMessage, 0, got.iError);
                }
                Assert.EndsWith("ping", answer);

                // Removing the file means the tag has left, and the server should then exit with
                // code 0 within 20 seconds.
                File.Delete(tag);
                Assert.True(server.WaitForExit(20000), "the server ends when the tag leaves");
                Assert.Equal(0, server.ExitCode);
            }
            finally
            {
                // Kills a server still running after a failed assertion, so it does not outlive
                // the test.
                if (!server.HasExited) server.Kill();
            }
        }

        [Fact]
        public void Greeting_explains_a_link_that_was_never_set_up()
        {
            // A zero socket makes Greeting return its setup-error text.
            RemoteHookup.remote_sock = IntPtr.Zero;
            Assert.StartsWith("Error: IR Connection is not properly set up.", new RemoteRef().GetRemoteHookup().Greeting("x"));
        }

        [Fact]
        public void Send_checks_its_arguments_before_the_native_send()
        {
            var link = new RemoteHookup();
            // A null buffer, a count beyond the buffer's length, or a negative count each throw
            // before anything is sent.
            Assert.Throws<ArgumentNullException>(() => link.Send(null, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => link.Send(new byte[2], 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => link.Send(new byte[2], -1));
        }
    }
}
