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
    /// IPScanner started in the test process as Main starts it, and its scan screen's inputs.
    /// </summary>
    static class IPScannerApp
    {
        /// <summary>
        /// Shows and closes the login form, then opens the main window. The 500 ms pump lets the
        /// main window finish loading before callers look for its child forms.
        /// </summary>
        public static FrmMain StartMain()
        {
            var login = new FrmLogin();
            login.Show();
            Ui.Pump();
            // A login form that is already disposed here closed itself while loading, so the test
            // fails at this point rather than later.
            Assert.False(login.IsDisposed);
            login.Close();
            var main = new FrmMain();
            main.Show();
            Ui.Pump(500);
            return main;
        }

        public static void Exit(FrmMain main)
        {
            // Closing the main window asks for confirmation. Answering Yes lets the close go
            // through.
            using (new MessageBoxes(DialogResult.Yes)) { main.Close(); Ui.Pump(); }
        }

        public static FrmIPScan ScanScreen(FrmMain main)
        {
            // Single fails when there is no scan screen or when there are two.
            return main.MdiChildren.OfType<FrmIPScan>().Single();
        }

        /// <summary>Starts the program with the agent registered, acts on its main window, exits.</summary>
        public static void WithMainWindow(Action<FrmMain> act, string portalUrl = "http://127.0.0.1:9")
        {
            using (new AgentRegistration(portalUrl))
            {
                Ui.Run(() =>
                {
                    FrmMain main = StartMain();
                    try
                    {
                        act(main);
                    }
                    finally
                    {
                        // A test that closed the window itself leaves it disposed, and Exit would
                        // then have nothing to close.
                        if (!main.IsDisposed) { Exit(main); }
                    }
                });
            }
        }

        public static void EnterRange(FrmIPScan scan, string start, string end, string user, string password)
        {
            Ui.Get<RadTextBox>(scan, "txtStartIP").Text = start;
            Ui.Get<RadTextBox>(scan, "txtEndIP").Text = end;
            Ui.Get<RadTextBox>(scan, "txtUserName").Text = user;
            Ui.Get<RadTextBox>(scan, "txtPwd").Text = password;
        }

        public static LinkLabel[] RangeLinks(FrmIPScan scan)
        {
            Control list = Ui.Get<RadPanel>(scan, "radPanelLeft").Controls["pnlScroll"];
            // Only links named btn0 to btn2 are gathered, searching nested controls too, so a
            // fourth saved range would not be returned.
            return list.Controls.Find("btn0", true).Concat(list.Controls.Find("btn1", true)).Concat(list.Controls.Find("btn2", true)).Cast<LinkLabel>().ToArray();
        }

        public static string SavedRanges()
        {
            // A missing saved-ranges file reads as empty text.
            return File.Exists(Declarations.AddSubNetIniPath) ? File.ReadAllText(Declarations.AddSubNetIniPath) : "";
        }
    }
}
