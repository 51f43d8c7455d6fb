using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using Xunit;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// ReadLockFile run as its caller runs it: `mono ReadLockFile.exe mode ...` with the 14
    /// arguments Program.Main reads. One class, so no two copies run at once (the program lets
    /// only one copy run).
    /// </summary>
    public class ReadLockFileTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test has its own work folder.
        /// </summary>
        readonly string work = AppRunner.NewWorkFolder();

        string[] ScanArgs(string mode, string outFolder, string nmapFile)
        {
            // The 14 positional arguments in Program.Main's order are: mode; Windows, Linux and
            // Mac user and password; two registry paths; "RegID"; output folder; nmap file; "1";
            // "0".
            return new[] { mode, "winuser", "winpwd", "linuxuser", "linuxpwd", "macuser", "macpwd",
                @"Software\SAAZOD", @"Software\wow6432node\SAAZOD", "RegID", outFolder, nmapFile, "1", "0" };
        }

        string NewOutFolder()
        {
            // A GUID name keeps two runs in one work folder from sharing output.
            string dir = Path.Combine(work, "out" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static XmlElement Agent(string file)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            return (XmlElement)doc.DocumentElement.SelectSingleNode("Agent");
        }

        [Fact]
        public void ScanOs_OnRealNmapFile_WritesHostFilesAndAgentStatus()
        {
            TcpListener listener = NmapXml.OpenPort("127.0.0.2");
            string nmapFile = Path.Combine(work, "nmap.xml");
            try
            {
                Process nmap = Process.Start(new ProcessStartInfo("nmap", "-O -oX " + nmapFile + " 127.0.0.1-3") { UseShellExecute = false, RedirectStandardOutput = true });
                // Reading stdout to the end before WaitForExit keeps a full pipe buffer from
                // blocking nmap forever.
                nmap.StandardOutput.ReadToEnd();
                nmap.WaitForExit();
            }
            finally
            {
                listener.Stop();
            }
            string outFolder = NewOutFolder();

            AppRunner.Run("ReadLockFile.exe", work, ScanArgs("SCAN_OS", outFolder, nmapFile));

            foreach (string ip in new[] { "127.0.0.1", "127.0.0.2", "127.0.0.3" })
            {
                string hostFile = Path.Combine(outFolder, ip + ".xml");
                Assert.EndsWith("></Agent>\n</host>", File.ReadAllText(hostFile).TrimEnd() + "");
                Assert.NotNull(Agent(hostFile));
            }
            var status = new XmlDocument();
            status.Load(Path.Combine(outFolder, "AgentStatus.xml"));
            Assert.Equal(new[] { "127.0.0.1", "127.0.0.2", "127.0.0.3" },
                status.DocumentElement.SelectNodes("Agent").Cast<XmlElement>().Select(a => a.GetAttribute("IP")).OrderBy(ip => ip));
            // Working files in temp must all be removed by the end of the run.
            Assert.Empty(Directory.GetFiles(Path.Combine(outFolder, "temp")));
            XmlElement listening = Agent(Path.Combine(outFolder, "127.0.0.2.xml"));
            Assert.Equal("Linux", listening.GetAttribute("OSType"));
            Assert.Equal("Not Installed", listening.GetAttribute("InstallStatus"));
            Assert.StartsWith("Linux", listening.GetAttribute("OSName"));
        }

        [Fact]
        public void ScanPing_ChoosesTheOsOfEachHostByTheCodesRules()
        {
            string nmapFile = Path.Combine(work, "rules.xml");
            File.WriteAllText(nmapFile, NmapXml.Run(
                // the most accurate osclass wins, the first of equals
                NmapXml.Host("127.0.0.11", NmapXml.OsClass("Microsoft Windows 10", "general purpose", "Microsoft", "Windows", 95)
                    + NmapXml.OsClass("Linux 5.0", "general purpose", "Linux", "Linux", 98)
                    + NmapXml.OsClass("Microsoft Windows Server 2019", "general purpose", "Microsoft", "Windows", 98)),
                // on Apple hardware only "general purpose" classes count
                NmapXml.Host("127.0.0.12", "<address addr=\"00:11:22:33:44:55\" addrtype=\"mac\" vendor=\"Apple\"/>\n"
                    + NmapXml.OsClass("Apple iOS 14", "phone", "Apple", "iOS", 98)
                    + NmapXml.OsClass("Apple macOS 11", "general purpose", "Apple", "Mac OS X", 92)),
                // no osclass at all
                NmapXml.Host("127.0.0.13", "<hostnames>\n</hostnames>\n"),
                // a device outside the three families is labelled by its class type
                NmapXml.Host("127.0.0.14", NmapXml.OsClass("HP printer", "specialized", "HP", "embedded", 97)),
                // a Windows host keeps its type where the agent check reports no error
                NmapXml.Host("127.0.0.15", NmapXml.OsClass("Microsoft Windows 10", "general purpose", "Microsoft", "Windows", 97))));
            string outFolder = NewOutFolder();

            AppRunner.Run("ReadLockFile.exe", work, ScanArgs("SCAN_PING", outFolder, nmapFile));

            // Linux 5.0 and Windows Server 2019 tie at 98, and the first one listed wins.
            XmlElement linux = Agent(Path.Combine(outFolder, "127.0.0.11.xml"));
            Assert.Equal("Linux", linux.GetAttribute("OSType"));
            Assert.Equal("Linux 5.0", linux.GetAttribute("OSName"));
            Assert.Equal("Not Installed", linux.GetAttribute("InstallStatus"));
            // On Apple hardware the 98 "phone" class is skipped, so the 92 "general purpose" class
            // gives MAC.
            XmlElement mac = Agent(Path.Combine(outFolder, "127.0.0.12.xml"));
            Assert.Equal("MAC", mac.GetAttribute("OSType"));
            Assert.Equal("Apple macOS 11", mac.GetAttribute("OSName"));
            // With no osclass there is no OS type, so InstallStatus stays empty and the error says
            // so.
            XmlElement unknown = Agent(Path.Combine(outFolder, "127.0.0.13.xml"));
            Assert.Equal("Unable to detect OS", unknown.GetAttribute("ErrMsg"));
            Assert.Equal("", unknown.GetAttribute("InstallStatus"));
            // Type "embedded" falls outside Windows, Linux and Mac, so the host is marked "Other
            // Device" without an error.
            XmlElement device = Agent(Path.Combine(outFolder, "127.0.0.14.xml"));
            Assert.Equal("Other Device", device.GetAttribute("OSType"));
            Assert.Equal("", device.GetAttribute("ErrMsg"));
            Assert.Equal("Windows", Agent(Path.Combine(outFolder, "127.0.0.15.xml")).GetAttribute("OSType"));
        }

        [Fact]
        public void ScanPing_AndScanPingOs_OnAFileCutShort_EndWithTheHostsItHolds()
        {
            string whole = NmapXml.Run(NmapXml.Host("127.0.0.31", "<hostnames>\n</hostnames>\n"), NmapXml.Host("127.0.0.32", ""));
            string nmapFile = Path.Combine(work, "cut.xml");
            // The cut lands just before the second host's address, leaving XML that is not well
            // formed. Both modes must still write the first host and nothing for the second.
            File.WriteAllText(nmapFile, whole.Substring(0, whole.IndexOf("<address addr=\"127.0.0.32\"")));
            string outFolder = NewOutFolder();

            AppRunner.Run("ReadLockFile.exe", work, ScanArgs("SCAN_PING", outFolder, nmapFile));
            AppRunner.Run("ReadLockFile.exe", work, ScanArgs("SCAN_PINGOS", outFolder, nmapFile));

            Assert.NotNull(Agent(Path.Combine(outFolder, "127.0.0.31.xml")));
            Assert.False(File.Exists(Path.Combine(outFolder, "127.0.0.32.xml")));
            var status = new XmlDocument();
            status.Load(Path.Combine(outFolder, "AgentStatus.xml"));
            Assert.Equal(new[] { "127.0.0.31" }, status.DocumentElement.SelectNodes("Agent").Cast<XmlElement>().Select(a => a.GetAttribute("IP")));
        }

        [Fact]
        public void ScanPingOs_MergesTheOsBlockIntoExistingHostFiles()
        {
            string pingFile = Path.Combine(work, "ping.xml");
            File.WriteAllText(pingFile, NmapXml.Run(NmapXml.Host("127.0.0.21", "<hostnames>\n</hostnames>\n")));
            string osFile = Path.Combine(work, "os.xml");
            File.WriteAllText(osFile, NmapXml.Run(NmapXml.Host("127.0.0.21", "<os><portused state=\"open\" proto=\"tcp\" portid=\"22\"/>\n"
                + NmapXml.OsClass("Linux 5.4", "general purpose", "Linux", "Linux", 96)
                + "</os>\n<tcptssequence class=\"other\" values=\"1\"/>\n")));
            string outFolder = NewOutFolder();
            AppRunner.Run("ReadLockFile.exe", work, ScanArgs("SCAN_PING", outFolder, pingFile));

            // The second run must add the os and tcptssequence blocks to the host file from the
            // first run. The Agent element written by that first run stays.
            AppRunner.Run("ReadLockFile.exe", work, ScanArgs("SCAN_PINGOS", outFolder, osFile));

            var host = new XmlDocument();
            host.Load(Path.Combine(outFolder, "127.0.0.21.xml"));
            Assert.Equal("Linux 5.4", ((XmlElement)host.SelectSingleNode("/host/os/osmatch")).GetAttribute("name"));
            Assert.NotNull(host.SelectSingleNode("/host/tcptssequence"));
            Assert.Equal("Unable to detect OS", ((XmlElement)host.SelectSingleNode("/host/Agent")).GetAttribute("ErrMsg"));
        }

        [Fact]
        public void Rmsch_RemovesTheCommunicationChannelSectionsOfTheAgentScheduler()
        {
            const string key = @"Software\wow6432node\SAAZOD";
            string agent = Path.Combine(work, "agent");
            Directory.CreateDirectory(Path.Combine(agent, "Configuration"));
            string scheduler = Path.Combine(agent, "Configuration", "SYMELIAScheduler.ini");
            // The second section is all lower case, so sections are matched without regard to
            // case. Backup has another executable and must be kept.
            File.WriteAllText(scheduler, "[IPScanner_1]\r\nExecutableName=C:\\Agent\\CommunicationChannel.exe\r\nParam=x\r\n"
                + "[Backup]\r\nExecutableName=Backup.exe\r\n[ipscanner_2]\r\nexecutablename=communicationchannel.exe\r\n");
            // The previous INSTALLATIONPATH is saved and restored in finally, because this key is
            // the machine's own.
            RegistryKey saazod = Registry.LocalMachine.CreateSubKey(key);
            object before = saazod.GetValue("INSTALLATIONPATH");
            saazod.SetValue("INSTALLATIONPATH", agent);
            saazod.Flush();
            try
            {
                AppRunner.Run("ReadLockFile.exe", work, "rmsch");
            }
            finally
            {
                if (before == null) { saazod.DeleteValue("INSTALLATIONPATH"); }
                else { saazod.SetValue("INSTALLATIONPATH", before); }
                saazod.Close();
            }

            string left = File.ReadAllText(scheduler);
            Assert.DoesNotContain("IPScanner_", left, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("[Backup]", left);
            Assert.Contains("ExecutableName=Backup.exe", left);
        }

        [Fact]
        public void NoArguments_IsLoggedAndTheProgramEnds()
        {
            // Even with no arguments the program exits with 0. The failure shows only as a Main
            // ERR line in its log.
            Assert.Equal(0, AppRunner.Run("ReadLockFile.exe", work));

            string log = File.ReadAllText(Path.Combine(work, "ApplicationLog", "ReadLockFile.log"));
            Assert.Contains("\tMain\tERR\t", log);
        }
    }
}
