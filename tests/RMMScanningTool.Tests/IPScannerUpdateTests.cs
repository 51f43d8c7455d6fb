using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using IPScanner;
using Xunit;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// The start-up update check (FrmIPScan_Shown, clsAutoUpdate) against the portal stand-in, the
    /// updater stand-in, and Help's pages opened with the browser stand-in.
    /// </summary>
    [Collection("IPScanner")]
    public class IPScannerUpdateTests
    {
        static readonly string UpdaterLog = Path.Combine(Declarations.AppPath, "ApplicationLog", "AutoUpdate.log");

        /// <summary>
        /// With no log there was no updater call. The empty array makes Single() fail and Empty()
        /// pass.
        /// </summary>
        static string[] UpdaterCalls()
        {
            return File.Exists(UpdaterLog) ? File.ReadAllLines(UpdaterLog) : new string[0];
        }

        /// <summary>Starts the program against a portal holding these versions; says whether the progress window showed.</summary>
        static bool StartWithVersions(string versions)
        {
            // Removes calls left by an earlier test, so Single() sees only this start's call.
            File.Delete(UpdaterLog);
            bool shown = false;
            using (var portal = new PortalStandIn())
            {
                File.WriteAllText(portal.Versions, versions);
                // The check runs while the main window opens, so the watch for the window starts first.
                IDisposable watch = null;
                Ui.Run(() => watch = Ui.WhenShown<FrmProgressBar>(progress => shown = true));
                IPScannerApp.WithMainWindow(main =>
                {
                    // The wait ends on this log line, and the extra pump gives the progress window
                    // time to close.
                    Ui.PumpUntil(() => File.ReadAllText(Declarations.AppLogPath).Contains("BAREBONE_AGENT and ResType=8"), 30);
                    Ui.Pump(500);
                    // Whether or not it showed, no progress window may still be open at this
                    // point.
                    Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<FrmProgressBar>());
                }, portal.Url);
                // The watch is disposed on the same thread that created it.
                Ui.Run(() => watch.Dispose());
            }
            return shown;
        }

        [Fact]
        public void StartUp_WithANewerIPScanner_RunsTheUpdaterBehindTheProgressWindow()
        {
            bool shown = StartWithVersions("[IPScanner]\nversion=2.0.0\nmd5=0123abcd\nurl1=http://127.0.0.1/a.msi\nurl2=http://127.0.0.1/b.msi\n");

            Assert.True(shown);
            // The updater gets one line of tab-separated key=value fields in this order: md5,
            // url1, url2, type, version.
            Assert.Contains("md5=0123abcd\turl1=http://127.0.0.1/a.msi\turl2=http://127.0.0.1/b.msi\ttype=IPScanner\tversion=2.0.0", UpdaterCalls().Single());
        }

        [Fact]
        public void StartUp_WithNoNewerIPScanner_ShowsNoWindow_AndUpdatesANewerMacAgent()
        {
            // An IPScanner version of 0 is never newer, so no progress window shows. The newer
            // MACAgent still gets one updater call, with type=MACAgent.
            bool shown = StartWithVersions("[IPScanner]\nversion=0\n[MACAgent]\nversion=1001\nmd5=feed\nurl1=http://127.0.0.1/m.pkg\nurl2=http://127.0.0.1/n.pkg\n");

            Assert.False(shown);
            Assert.Contains("No Update Required", File.ReadAllText(Declarations.AppLogPath));
            Assert.Contains("type=MACAgent\tversion=1001", UpdaterCalls().Single());
        }

        [Fact]
        public void UpdateReply_IsAnUpdateOnlyWithFiveFieldsStartingWith1()
        {
            var listener = new HttpListener();
            string url = "http://127.0.0.1:" + PortalStandIn.FreePort() + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            // The server thread answers every request with whatever reply holds, so reply is set
            // before each check.
            string reply = "";
            var server = new Thread(() =>
            {
                // Stop makes GetContext throw one of the two caught exceptions. Swallowing them
                // lets the loop see IsListening is false and end.
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes(reply);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }
            }) { IsBackground = true };
            server.Start();
            Declarations.UpdateRequiredWebpostURL = url + "tfr_wpipscannerdetails.asp";
            try
            {
                Func<string, bool> offered = text => { reply = text; return new clsAutoUpdate().IsUpdateRequired(); };
                var update = new clsAutoUpdate();
                reply = "1|2.0.0|md5|http://u1|http://u2";
                Assert.True(update.IsUpdateRequired());
                Assert.Equal(new[] { "2.0.0", "md5", "http://u1", "http://u2" }, new[] { update.AUVers, update.AUMD5, update.AUUrl1, update.AUUrl2 });
                Assert.False(offered("0|2.0.0|md5|http://u1|http://u2"));
                Assert.False(offered("1|2.0.0|md5|http://u1"));
                Assert.False(offered("1|2.0.0|md5|http://u1|http://u2|extra"));
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void HelpPages_OpenUrlconfigsAddress_OrTheCodesDefault()
        {
            string urlconfig = Path.Combine(Declarations.AppPath, "urlconfig.ini");
            string shipped = File.ReadAllText(urlconfig);
            string browserLog = Path.Combine(AppRunner.NewWorkFolder(), "iexplore.log");
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the stub folder first on PATH makes the iexplore script there the one that
            // runs. The ':' separator means a Unix-style PATH.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(AppRunner.AppFolder, "..", "stubs", "iexplore") + ":" + path);
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", browserLog);
            try
            {
                IPScannerApp.WithMainWindow(main =>
                {
                    Ui.Click(main, "fAQsToolStripMenuItem_Click");
                    // The file is rewritten between clicks, so urlconfig.ini must be read at each
                    // click. The first FAQ click, made before the rewrite, yields the code's
                    // default address.
                    File.WriteAllText(urlconfig, "[FAQ]\nURL=http://127.0.0.1/faq.html\n[ONLINESUPPORT]\nURL=http://127.0.0.1/support.html\n");
                    Ui.Click(main, "fAQsToolStripMenuItem_Click");
                    Ui.Click(main, "onlineSupportToolStripMenuItem_Click");
                });
                // Three lines means three opens: one per click.
                Assert.True(Ui.PumpUntil(() => File.Exists(browserLog) && File.ReadAllLines(browserLog).Length == 3, 10));
                // The three browsers run side by side, so their lines come in any order.
                Assert.Equal(new[] { "http://127.0.0.1/faq.html", "http://127.0.0.1/support.html", "http://faq.helpdesk.example" },
                    File.ReadAllLines(browserLog).Select(l => l.Split('\t')[1]).OrderBy(u => u));
            }
            finally
            {
                // Restores the shipped urlconfig.ini and PATH even when an assertion fails, so
                // later tests see them unchanged.
                File.WriteAllText(urlconfig, shipped);
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
