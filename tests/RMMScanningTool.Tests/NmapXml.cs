using System.Net;
using System.Net.Sockets;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// nmap -oX output as ReadLockFile reads it: each element on its own line.
    /// </summary>
    static class NmapXml
    {
        public static string Run(params string[] hosts)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<nmaprun scanner=\"nmap\">\n"
                + string.Concat(hosts) + "<runstats><finished time=\"1\"/>\n</runstats>\n</nmaprun>\n";
        }

        /// <summary>
        /// A listener on a port of nmap's default list, so that nmap finds one open port on the
        /// host and its OS detection gives a match (an ephemeral port is not scanned).
        /// </summary>
        public static TcpListener OpenPort(string ip)
        {
            foreach (int port in new[] { 8080, 8000, 8888, 3389, 5900 })
            {
                var listener = new TcpListener(IPAddress.Parse(ip), port);
                try
                {
                    listener.Start();
                    return listener;
                }
                catch (SocketException) { }
            }
            throw new SocketException((int)SocketError.AddressAlreadyInUse);
        }

        public static string Host(string ip, string body)
        {
            return "<host starttime=\"1\" endtime=\"2\"><status state=\"up\" reason=\"localhost-response\" reason_ttl=\"0\"/>\n"
                + "<address addr=\"" + ip + "\" addrtype=\"ipv4\"/>\n" + body + "</host>\n";
        }

        public static string OsClass(string match, string type, string vendor, string family, int accuracy)
        {
            return "<osmatch name=\"" + match + "\" accuracy=\"" + accuracy + "\" line=\"1\">\n"
                + "<osclass type=\"" + type + "\" vendor=\"" + vendor + "\" osfamily=\"" + family + "\" accuracy=\"" + accuracy + "\"/>\n"
                + "</osmatch>\n";
        }
    }
}
