using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using IPScanner;
using Telerik.WinControls.UI;
using Xunit;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// Scanning and deployment through FrmIPScan's handlers, the CommunicationChannel stand-in
    /// and the real ReadLockFile.
    /// </summary>
    [Collection("IPScanner")]
    public class IPScannerScanTests
    {
        readonly string work = AppRunner.NewWorkFolder();

        public IPScannerScanTests()
        {
            // Each test starts with no saved ranges and no scan folders, so a folder made by
            // LastScan is the only one.
            File.Delete(Declarations.AddSubNetIniPath);
            if (Directory.Exists(Declarations.WatchFolderPath)) { Directory.Delete(Declarations.WatchFolderPath, true); }
        }

        static RadGridView Grid(FrmIPScan scan)
        {
            return Ui.Get<RadGridView>(scan, "dgvIPScanned");
        }

        /// <summary>
        /// Columns follow the grid: 0 is the tick box, 1 the IP, 4 the OS, 5 the agent status, 7
        /// the version, 8 the machine status, 9 the description. Single throws when the IP is
        /// missing or appears twice.
        /// </summary>
        static string Cell(RadGridView grid, string ip, int column)
        {
            return Convert.ToString(grid.Rows.Cast<GridViewRowInfo>().Single(r => (string)r.Cells[1].Value == ip).Cells[column].Value);
        }

        static string Status(FrmIPScan scan)
        {
            return Ui.Get<Label>(scan, "lblStatus").Text;
        }

        /// <summary>
        /// The last scan of a range as a scan leaves it: ReadLockFile's host files in
        /// ScanData\stamp_start-end, from the given nmap output.
        /// </summary>
        string LastScan(string start, string end, string nmapXml)
        {
            string folder = Path.Combine(Declarations.WatchFolderPath, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + start + "-" + end);
            Directory.CreateDirectory(folder);
            string nmapFile = Path.Combine(work, "nmap.xml");
            File.WriteAllText(nmapFile, nmapXml);
            AppRunner.Run("ReadLockFile.exe", work, "SCAN_OS", "u", "p", "", "", "", "", @"software\ZalmeVik", @"software\wow6432node\ZalmeVik", "endpointid", folder, nmapFile, "1", "0");
            return folder;
        }

        static void ShowSavedRange(FrmIPScan scan, string start, string end)
        {
            IPScannerApp.EnterRange(scan, start, end, "user1", "secret1");
            Ui.Click(scan, "btnAddSubnet_Click");
            // A range is opened by its link, whose trimmed text reads "start to end".
            Ui.Click(scan, "lb_Click", IPScannerApp.RangeLinks(scan).Single(l => l.Text.Trim() == start + " to " + end));
        }

        static int Running(string name)
        {
            return Process.GetProcessesByName(name).Length;
        }

        [Fact]
        public void StartScan_ListsEachHostWithItsOsAndAgent_ThenCompletes()
        {
            // The listener is stopped in finally, so a failed test does not leave the port open
            // for the next one.
            TcpListener listener = NmapXml.OpenPort("127.0.0.2");
            try
            {
                IPScannerApp.WithMainWindow(main =>
                {
                    FrmIPScan scan = IPScannerApp.ScanScreen(main);
                    IPScannerApp.EnterRange(scan, "127.0.0.2", "127.0.0.4", "user1", "secret1");
                    using (var boxes = new MessageBoxes())
                    {
                        Ui.Click(scan, "btnStartScan_Click");
                        // The grid is read only after the completion message, allowing up to 120
                        // for the scan.
                        Assert.True(Ui.PumpUntil(() => boxes.Texts.Contains("IP Scanning Completed."), 120));
                    }
                    // A pump after the boxes are released lets the last updates land.
                    Ui.Pump();

                    RadGridView grid = Grid(scan);
                    Assert.Equal(new[] { "127.0.0.2", "127.0.0.3", "127.0.0.4" }, grid.Rows.Cast<GridViewRowInfo>().Select(r => (string)r.Cells[1].Value).OrderBy(ip => ip));
                    Assert.StartsWith("Linux", Cell(grid, "127.0.0.2", 4));
                    Assert.Equal("Not Installed", Cell(grid, "127.0.0.2", 5));
                    Assert.Equal("Online", Cell(grid, "127.0.0.3", 8));
                    Assert.Contains("Total Online : 3", Status(scan));
                    Assert.Contains("Agents Not Installed : 1", Status(scan));
                });
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void InvalidRange_GivesTheCodesMessages()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                using (var boxes = new MessageBoxes())
                {
                    IPScannerApp.EnterRange(scan, "127.0.0.300", "", "user1", "secret1");
                    Ui.Click(scan, "txtStartIP_Leave");
                    IPScannerApp.EnterRange(scan, "127.0.0.2", "127.0.1.6", "user1", "secret1");
                    Ui.Click(scan, "txtEndIP_Leave");
                    IPScannerApp.EnterRange(scan, "127.0.0.9", "127.0.0.6", "user1", "secret1");
                    Ui.Click(scan, "txtEndIP_Leave");
                    Assert.Equal(new[] { "Invalid IP address entered.", "Start IP and End IP should belong to same class.", "Start IP should be less or equal to End IP." }, boxes.Texts);
                }
            });
        }

        [Fact]
        public void CancelScan_StopsTheChannelAndReadLockFile_AndFreesTheForm()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                IPScannerApp.EnterRange(scan, "127.0.0.2", "127.0.0.6", "user1", "secret1");
                Ui.Click(scan, "btnStartScan_Click");
                // Waiting for the channel to run makes the second click cancel a running scan.
                Assert.True(Ui.PumpUntil(() => Running("CommunicationChannel") == 1, 30));

                // A second click on the same button cancels, because its text reads "Cancel Scan"
                // while a scan runs.
                Ui.Click(scan, "btnStartScan_Click");

                // The status changes at once, before the processes have ended.
                Assert.Equal("Scan canceled.", Status(scan));
                Assert.True(Ui.PumpUntil(() => Ui.Get<RadButton>(scan, "btnStartScan").Text != "Cancel Scan", 30));
                // This counts processes across the whole machine, so any other running instance
                // would fail it.
                Assert.Equal(0, Running("CommunicationChannel") + Running("ReadLockFile"));
                Assert.True(Ui.Get<RadPanel>(scan, "radPanelLeft").Enabled);
            });
        }

        [Fact]
        public void OpenSavedRange_AfterARestart_ShowsItsLastScan()
        {
            // The scan folder is written before the program starts, as if left by an earlier run.
            LastScan("127.0.0.41", "127.0.0.43", NmapXml.Run(
                NmapXml.Host("127.0.0.41", NmapXml.OsClass("Linux 5.4", "general purpose", "Linux", "Linux", 96)),
                NmapXml.Host("127.0.0.42", ""),
                NmapXml.Host("127.0.0.43", "")));
            // This first run only types the range and exits, so the second run starts after a
            // restart.
            IPScannerApp.WithMainWindow(main => IPScannerApp.EnterRange(IPScannerApp.ScanScreen(main), "127.0.0.41", "127.0.0.43", "user1", "secret1"));
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                ShowSavedRange(scan, "127.0.0.41", "127.0.0.43");

                Assert.Equal(new[] { "127.0.0.41", "127.0.0.42", "127.0.0.43" }, Grid(scan).Rows.Cast<GridViewRowInfo>().Select(r => (string)r.Cells[1].Value).OrderBy(ip => ip));
                Assert.Equal("Not Installed", Cell(Grid(scan), "127.0.0.41", 5));
            });
        }

        [Fact]
        public void ClickOnAnIPCell_ShowsThatHostsStateAndPorts()
        {
            string folder = LastScan("127.0.0.51", "127.0.0.51", NmapXml.Run(NmapXml.Host("127.0.0.51",
                "<ports><extraports state=\"closed\" count=\"998\">\n</extraports>\n"
                + "<port protocol=\"tcp\" portid=\"22\"><state state=\"open\" reason=\"syn-ack\" reason_ttl=\"64\"/><service name=\"ssh\" method=\"table\" conf=\"3\"/></port>\n"
                // a port's own state, and no service where it has none
                + "<port protocol=\"tcp\" portid=\"80\"><state state=\"filtered\" reason=\"no-response\" reason_ttl=\"0\"/></port>\n"
                + "</ports>\n")));
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                ShowSavedRange(scan, "127.0.0.51", "127.0.0.51");
                // As after a scan of the range: UIConfig.ini names its folder.
                new IniManager(Path.Combine(Declarations.AppPath, "UIConfig.ini")).IniWriteValue("SETTING", "TIMESTAMPPATH", folder);
                string state = null, open = null, closed = null;
                string[] ports = null;
                // The pump lets the details form fill its labels before they are read. Closing the
                // form lets ClickCell return.
                using (Ui.WhenShown<FrmPortDet>(details =>
                {
                    Ui.Pump();
                    state = Ui.Get<Label>(details, "lblStateValue").Text;
                    open = Ui.Get<Label>(details, "lblOpenValue").Text;
                    closed = Ui.Get<Label>(details, "lblClosedValue").Text;
                    ports = Ui.Get<RadGridView>(details, "dgvportsdet").Rows.Cast<GridViewRowInfo>().Select(r => r.Cells[0].Value + "/" + r.Cells[2].Value + "/" + r.Cells[3].Value).ToArray();
                    details.Close();
                }))
                {
                    // Row 0, column 1 is the IP cell of the only host.
                    Ui.ClickCell(Grid(scan), 0, 1);
                }

                Assert.Equal("up", state);
                Assert.Equal("2", open);
                Assert.Equal("998", closed);
                // A port with no service gives an empty last part.
                Assert.Equal(new[] { "22/open/ssh", "80/filtered/" }, ports);
            });
        }

        [Fact]
        public void InstallAgents_EndsEachRowPerTheSetupFilesPresence()
        {
            LastScan("127.0.0.61", "127.0.0.61", NmapXml.Run(NmapXml.Host("127.0.0.61", NmapXml.OsClass("Linux 5.4", "general purpose", "Linux", "Linux", 96))));
            // The stored path uses backslashes, which are turned into slashes for this file
            // system.
            string setup = Path.Combine(Declarations.BINARYSTORAGELINUX.Replace('\\', '/'), "QuataTo-LINUX.exe");
            // Removed first, so the first deployment fails for want of it.
            File.Delete(setup);
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                ShowSavedRange(scan, "127.0.0.61", "127.0.0.61");
                Func<string> install = () =>
                {
                    using (Ui.WhenShown<FrmInstallUpdate>(dialog =>
                    {
                        Ui.Get<CheckBox>(dialog, "cbInstall").Checked = true;
                        Ui.Click(dialog, "btnProceed_Click");
                    }))
                    {
                        Ui.Click(scan, "btnInstallAgent_Click");
                    }
                    Assert.True(Ui.PumpUntil(() => Status(scan) == "Agent deployment completed.", 60));
                    return Cell(Grid(scan), "127.0.0.61", 5);
                };

                Assert.Equal("Installation Failed.", install());
                // The failure reason lands in the description column (9).
                Assert.Contains("Setup file not found", Cell(Grid(scan), "127.0.0.61", 9));
                Assert.True(Ui.Get<RadPanel>(scan, "radPanelLeft").Enabled);

                // The first deployment's last file events are handled before the next one starts.
                Ui.Pump(2000);
                Directory.CreateDirectory(Path.GetDirectoryName(setup));
                File.WriteAllText(setup, "setup");
                // The row is ticked again for the second deployment.
                Grid(scan).Rows[0].Cells[0].Value = true;
                Assert.Equal("Installed Successfully.", install());
            });
            // Removed so later tests start without the setup file.
            File.Delete(setup);
        }

        /// <summary>A host file as ReadLockFile writes it, ending with its Agent element.</summary>
        string HostFile(string ip, string state, string installStatus, string errMsg, string version = "", string deployStatus = "")
        {
            string file = Path.Combine(work, ip + ".xml");
            // Values are joined in as they are, so a quote or "<" in them would break the XML.
            File.WriteAllText(file, "<host><status state=\"" + state + "\"/>\n<address addr=\"" + ip + "\" addrtype=\"ipv4\"/>\n"
                + "<Agent InstallStatus=\"" + installStatus + "\" OSType=\"Windows\" OSName=\"Windows 10\" Version=\"" + version + "\" RegID=\"\" ErrMsg=\"" + errMsg + "\"></Agent>\n"
                + deployStatus + "</host>\n");
            return file;
        }

        static FileSystemEventArgs Event(string file)
        {
            // Directory and name are split as a watcher reports them.
            return new FileSystemEventArgs(WatcherChangeTypes.Changed, Path.GetDirectoryName(file), Path.GetFileName(file));
        }

        [Fact]
        public void HostRows_MapTheAgentsStatus_AndTheCountsFollowThem()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                Ui.Call(scan, "UpdateDataTable", Event(HostFile("127.0.0.71", "up", "Installed-DPMA", "")));
                Ui.Call(scan, "UpdateDataTable", Event(HostFile("127.0.0.72", "up", "Installed-DPMA", "Agent old version found")));
                Ui.Call(scan, "UpdateDataTable", Event(HostFile("127.0.0.73", "up", "Not Installed", "")));
                Ui.Call(scan, "UpdateDataTable", Event(HostFile("127.0.0.74", "down", "", "Unable to detect OS")));
                // AgentStatus.xml is never written here, and its event must add no row: four rows
                // remain.
                Ui.Call(scan, "UpdateDataTable", Event(Path.Combine(work, "AgentStatus.xml")));
                // The counts are only refreshed by this call.
                Ui.Call(scan, "DisplayScanCount");

                RadGridView grid = Grid(scan);
                Assert.Equal(4, grid.Rows.Count);
                // An installed agent with an old-version message shows "Not updated" and is
                // ticked. A down host shows no status and stays unticked.
                Assert.Equal(new[] { "Installed", "Not updated", "Not Installed", "" }, new[] { "71", "72", "73", "74" }.Select(n => Cell(grid, "127.0.0." + n, 5)));
                Assert.Equal(new[] { "False", "True", "True", "False" }, new[] { "71", "72", "73", "74" }.Select(n => Cell(grid, "127.0.0." + n, 0)));
                Assert.Equal("Offline", Cell(grid, "127.0.0.74", 8));
                string counts = Status(scan);
                Assert.Contains("Total Online : 4", counts);
                Assert.Contains("Agents Installed : 2", counts);
                Assert.Contains("Agents Not Installed : 1", counts);
                Assert.Contains("Unable To Connect : 1", counts);
            });
        }

        [Fact]
        public void DeployResult_TellsAnInstallFromAnUpdate_AndAFailedUpdate()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                RadGridView grid = Grid(scan);
                foreach (string ip in new[] { "127.0.0.81", "127.0.0.82", "127.0.0.83", "127.0.0.84" })
                {
                    // Rows are added directly in "in progress", and UpdateDataGrid finds each one
                    // by its IP.
                    grid.Rows.Add(false, ip, "", "", "Windows 10", "in progress", "Windows", "", "Online", "");
                }
                // The list is static, so it stays set for anything later in this process.
                Declarations.lstUpdateIP = new System.Collections.Generic.List<string> { "127.0.0.82", "127.0.0.83" };

                Ui.Call(scan, "UpdateDataGrid", Event(HostFile("127.0.0.81", "up", "Not Installed", "", "", "<DeployStatus RegID=\"\" Status=\"Success\" Version=\"6.0\"></DeployStatus>\n")));
                Ui.Call(scan, "UpdateDataGrid", Event(HostFile("127.0.0.82", "up", "Installed-DPMA", "", "5.0", "<DeployStatus RegID=\"\" Status=\"Success\" Version=\"6.0\"></DeployStatus>\n")));
                Ui.Call(scan, "UpdateDataGrid", Event(HostFile("127.0.0.83", "up", "Installed-DPMA", "", "6.0", "<DeployStatus RegID=\"\" Status=\"Success\" Version=\"6.0\"></DeployStatus>\n")));
                Ui.Call(scan, "UpdateDataGrid", Event(HostFile("127.0.0.84", "up", "Not Installed", "", "", "<DeployStatus RegID=\"\" Status=\"Access denied\" Version=\"\"></DeployStatus>\n")));

                // In the update list, Success with a version that differs from the deployed one
                // (.82 has 5.0, deployed 6.0) reads "Updated Successfully."; the same version
                // (.83, 6.0) reads "Update Failed.". Outside the list, Success reads "Installed
                // Successfully." and any other status "Installation Failed.".
                Assert.Equal(new[] { "Installed Successfully.", "Updated Successfully.", "Update Failed.", "Installation Failed." }, new[] { "81", "82", "83", "84" }.Select(n => Cell(grid, "127.0.0." + n, 5)));
                Assert.Equal("Access denied", Cell(grid, "127.0.0.84", 9));
                // The version column takes the deployed version.
                Assert.Equal("6.0", Cell(grid, "127.0.0.82", 7));
            });
        }
    }
}
