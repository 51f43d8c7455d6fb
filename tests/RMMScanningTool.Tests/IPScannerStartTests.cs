using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IPScanner;
using Telerik.WinControls.UI;
using Xunit;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// Both IPScanner test classes share the files under Declarations.AppPath and change the
    /// process-wide PATH, so this collection runs alone and never beside another one.
    /// </summary>
    [CollectionDefinition("IPScanner", DisableParallelization = true)]
    public class IPScannerCollection { }

    /// <summary>
    /// IPScanner started as Main starts it: FrmLogin (log, agent check), then FrmMain with the
    /// scan screen; the saved ranges of the scan screen and the exit.
    /// </summary>
    [Collection("IPScanner")]
    public class IPScannerStartTests
    {
        public IPScannerStartTests()
        {
            // Some tests compare the full list of saved sections, so each test starts with no
            // saved ranges. File.Delete does not throw when the file is absent, so the first run
            // works too.
            File.Delete(Declarations.AddSubNetIniPath);
        }

        [Fact]
        public void Start_WithTheAgent_OpensTheScanScreen_LogsAndWritesUIConfig()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                Assert.NotNull(IPScannerApp.ScanScreen(main));
                Assert.Contains("Application Started", File.ReadAllText(Declarations.AppLogPath));
                Assert.Contains("CMDTYPE=ENUM_STARTSCAN", File.ReadAllText(Path.Combine(Declarations.AppPath, "UIConfig.ini")));
            });
        }

        [Fact]
        public void Start_WithoutTheAgent_SaysSoAndOpensNoWindow()
        {
            // With the agent registration gone, FrmLogin's agent check has to fail.
            AgentRegistration.Remove();
            Ui.Run(() =>
            {
                var login = new FrmLogin();
                using (var boxes = new MessageBoxes())
                {
                    login.Show();
                    Ui.Pump();
                    Assert.Equal(new[] { "RMM Agent not found." }, boxes.Texts);
                }
                // After that message the login form must dispose of itself, leaving no window
                // open.
                Assert.True(login.IsDisposed);
            });
        }

        [Fact]
        public void ScanAndCredentialsMenus_WithNoWindowOpen_OpenTheCredentials()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                // Closing the scan screen leaves FrmMain with no MDI child, which is the case both
                // menus are tested in.
                IPScannerApp.ScanScreen(main).Close();
                Ui.Pump();
                using (new MessageBoxes())
                {
                    Ui.Click(main, "scanToolStripMenuItem_Click");
                    Ui.Click(main, "credentialsToolStripMenuItem_Click");
                    Ui.Pump();
                }

                // Single() also proves that the two menu clicks together opened only one
                // credentials window, not one each.
                Assert.True(main.MdiChildren.OfType<FrmCredential>().Single().Visible);
            });
        }

        [Fact]
        public void AddSubnet_SavesEachRangeWithItsPasswordEncrypted_AndRefusesABlankUser()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                IPScannerApp.EnterRange(scan, "127.0.0.2", "127.0.0.6", "user1", "secret1");
                Ui.Click(scan, "btnAddSubnet_Click");
                IPScannerApp.EnterRange(scan, "127.0.0.10", "127.0.0.20", "user2", "secret2");
                Ui.Click(scan, "btnAddSubnet_Click");

                var ini = new IniManager(Declarations.AddSubNetIniPath);
                // Each range becomes a section named "start to end", in the order the ranges were
                // added.
                Assert.Equal(new[] { "127.0.0.2 to 127.0.0.6", "127.0.0.10 to 127.0.0.20" }, ini.SectionNames());
                string stored = ini.IniReadValue("127.0.0.2 to 127.0.0.6", "Password");
                // The password must not be stored as typed, yet it must decrypt back to it with
                // clsEncDecAE256.
                Assert.NotEqual("secret1", stored);
                Assert.Equal("secret1", new clsEncDecAE256().DecryptString(stored));
                Assert.Contains("UserName=user1", ini.ReadSection("127.0.0.2 to 127.0.0.6"));
                Assert.Equal(new[] { "127.0.0.2 to 127.0.0.6", "127.0.0.10 to 127.0.0.20" }, IPScannerApp.RangeLinks(scan).Select(l => l.Text.Trim()));

                IPScannerApp.EnterRange(scan, "127.0.0.30", "127.0.0.40", @"domain\username", "secret3");
                using (var boxes = new MessageBoxes())
                {
                    Ui.Click(scan, "btnAddSubnet_Click");
                    Assert.Equal(new[] { "User Name cannot be blank" }, boxes.Texts);
                }
                Assert.DoesNotContain("127.0.0.30", IPScannerApp.SavedRanges());
            });
        }

        [Fact]
        public void OpenSavedRange_FillsTheInputsWithThePasswordDecrypted()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                IPScannerApp.EnterRange(scan, "127.0.0.2", "127.0.0.6", "user1", "secret1");
                Ui.Click(scan, "btnAddSubnet_Click");

                // Opening a saved range must show its password decrypted, not as stored.
                Ui.Click(scan, "lb_Click", IPScannerApp.RangeLinks(scan)[0]);

                Assert.Equal("127.0.0.2", Ui.Get<RadTextBox>(scan, "txtStartIP").Text);
                Assert.Equal("127.0.0.6", Ui.Get<RadTextBox>(scan, "txtEndIP").Text);
                Assert.Equal("user1", Ui.Get<RadTextBox>(scan, "txtUserName").Text);
                Assert.Equal("secret1", Ui.Get<RadTextBox>(scan, "txtPwd").Text);
            });
        }

        [Fact]
        public void DeleteSavedRange_RemovesItFromTheListAndTheFile()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                IPScannerApp.EnterRange(scan, "127.0.0.2", "127.0.0.6", "user1", "secret1");
                Ui.Click(scan, "btnAddSubnet_Click");
                IPScannerApp.EnterRange(scan, "127.0.0.10", "127.0.0.20", "user1", "secret1");
                Ui.Click(scan, "btnAddSubnet_Click");
                // The delete button of row 0 is named btnDeleteIP0 and sits in the same parent as
                // that row's link.
                Control delete = IPScannerApp.RangeLinks(scan)[0].Parent.Controls["btnDeleteIP0"];

                // The first box must be the confirmation. Answering Yes lets the delete go ahead.
                using (var boxes = new MessageBoxes(DialogResult.Yes))
                {
                    Ui.Click(scan, "btnDelIP_Click", delete);
                    Assert.Equal("Are you sure you want to delete this range?", boxes.Texts.First());
                }

                Assert.DoesNotContain("127.0.0.2 to 127.0.0.6", IPScannerApp.SavedRanges());
                Assert.Contains("127.0.0.10 to 127.0.0.20", IPScannerApp.SavedRanges());
                // The links are rebuilt from what is left, so only the second range remains.
                Assert.Equal(new[] { "127.0.0.10 to 127.0.0.20" }, IPScannerApp.RangeLinks(scan).Select(l => l.Text.Trim()));
            });
        }

        [Fact]
        public void AdditionalCredentials_AreSavedWithTheRange()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                // With chkUseSameCrd cleared, the per-family credentials entered in FrmAddCrd are
                // saved with the range.
                Ui.Get<CheckBox>(scan, "chkUseSameCrd").Checked = false;
                IPScannerApp.EnterRange(scan, "127.0.0.30", "127.0.0.40", "user3", "secret3");
                // The FrmAddCrd handler must be in place before the link is clicked, because the
                // form opens during that call.
                using (new MessageBoxes())
                using (Ui.WhenShown<FrmAddCrd>(crd =>
                {
                    Ui.Get<RadTextBox>(crd, "radTxtMacUsername").Text = "macuser";
                    Ui.Get<RadTextBox>(crd, "radTxtMacPassword").Text = "macpass";
                    Ui.Get<RadTextBox>(crd, "radTxtLinuxUsername").Text = "linuser";
                    Ui.Get<RadTextBox>(crd, "radTxtLinuxPassword").Text = "linpass";
                    Ui.Click(crd, "btnSave_Click");
                }))
                {
                    Ui.Call(scan, "lnkAddCrd_LinkClicked", null, null);
                }
                Ui.Click(scan, "btnAddSubnet_Click");

                var ini = new IniManager(Declarations.AddSubNetIniPath);
                // User names are stored as typed. Passwords, as with the Windows one, are stored
                // encrypted.
                Assert.Equal("macuser", ini.IniReadValue("127.0.0.30 to 127.0.0.40", "MAC-USERNAME"));
                Assert.Equal("linuser", ini.IniReadValue("127.0.0.30 to 127.0.0.40", "LINUX-USERNAME"));
                Assert.Equal("linpass", new clsEncDecAE256().DecryptString(ini.IniReadValue("127.0.0.30 to 127.0.0.40", "LINUX-PASSWORD")));
            });
        }

        [Fact]
        public void Exit_AsksFirst_AndLogsTheStop()
        {
            IPScannerApp.WithMainWindow(main =>
            {
                // Answering No must cancel the close, so the window stays and nothing is logged
                // yet.
                using (var boxes = new MessageBoxes(DialogResult.No))
                {
                    main.Close();
                    Ui.Pump();
                    Assert.Equal(new[] { "Are you sure you want to exit?" }, boxes.Texts);
                }
                Assert.False(main.IsDisposed);

                IPScannerApp.Exit(main);

                Assert.True(main.IsDisposed);
                Assert.Contains("Application Stopped", File.ReadAllText(Declarations.AppLogPath));
            });
        }
    }
}
