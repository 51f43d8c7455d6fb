using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// The portal stand-in (stubs/portal/portal.py) on a free port of 127.0.0.1, with a schedule
    /// store and a versions file of the test's own.
    /// </summary>
    sealed class PortalStandIn : IDisposable
    {
        readonly Process process;
        public readonly string Url;
        /// <summary>
        /// Every instance gets a fresh folder. Versions sits next to Store in it.
        /// </summary>
        public readonly string Store = Path.Combine(AppRunner.NewWorkFolder(), "schedules.json");
        public readonly string Versions;

        public PortalStandIn()
        {
            Versions = Path.Combine(Path.GetDirectoryName(Store), "versions.ini");
            int port = FreePort();
            Url = "http://127.0.0.1:" + port;
            string script = Path.Combine(AppRunner.AppFolder, "..", "stubs", "portal", "portal.py");
            process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --store \"{2}\" --versions \"{3}\"", script, port, Store, Versions)) { UseShellExecute = false });
            // Polls up to 100 times, 100 ms apart (about 10 s), until the port accepts a
            // connection.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) { return; } }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("the portal stand-in did not start");
        }

        /// <summary>
        /// Port 0 makes the system pick a free port. The probe is stopped so the server can bind
        /// that port.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>What the get-all page answers.</summary>
        public string AllSchedules()
        {
            using (var client = new WebClient())
            {
                return client.UploadString(Url + "/tfr_wppvipscangetalldata.asp", "<wppvipscangetalldata/>");
            }
        }

        public void Dispose()
        {
            // Waiting for the exit frees the port and the files before the next test starts.
            process.Kill();
            process.WaitForExit();
        }
    }
}
