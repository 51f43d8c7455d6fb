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
    /// Schedules added, listed, edited and deleted through the forms' handlers and
    /// ScheduleManager, against the portal stand-in.
    /// </summary>
    [Collection("IPScanner")]
    public class IPScannerScheduleTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance, and so a new portal, for each test. The IPScanner collection
        /// keeps these tests from running alongside the other classes that use the same
        /// Declarations paths.
        /// </summary>
        readonly PortalStandIn portal = new PortalStandIn();

        public IPScannerScheduleTests()
        {
            File.Delete(Declarations.AddSubNetIniPath);
            if (Directory.Exists(Declarations.SchedulePath)) { Directory.Delete(Declarations.SchedulePath, true); }
        }

        public void Dispose()
        {
            portal.Dispose();
        }

        void WithScanScreen(Action<FrmMain, FrmIPScan> act)
        {
            IPScannerApp.WithMainWindow(main => act(main, IPScannerApp.ScanScreen(main)), portal.Url);
        }

        /// <summary>Add schedule details for the range, filled in and saved; its messages come back.</summary>
        static string[] AddSchedule(FrmIPScan scan, string start, string end, string frequency, int hour, int minute, int[] days = null, string interval = null, int[] customHours = null)
        {
            // A schedule's file is named after the second it is made in.
            Ui.Pump(1100);
            IPScannerApp.EnterRange(scan, start, end, "user1", "secret1");
            // Every box is answered Cancel, and its text is what this method returns.
            using (var boxes = new MessageBoxes(DialogResult.Cancel))
            {
                using (Ui.WhenShown<FrmSchedule>(form =>
                {
                    Ui.Get<ComboBox>(form, "cboFrequency").SelectedItem = frequency;
                    // Day indexes start with Sunday at 0 (see GetWDaysName), so { 1, 5 } is Monday
                    // and Friday.
                    foreach (int day in days ?? new int[0]) { Ui.Get<CheckedListBox>(form, "clbWeekDays").SetItemChecked(day, true); }
                    Ui.Get<DateTimePicker>(form, "dtpTime").Value = DateTime.Today.AddHours(hour).AddMinutes(minute);
                    if (interval != null)
                    {
                        Ui.Get<RadCheckBox>(form, "chkRecur").Checked = true;
                        Ui.Get<ComboBox>(form, "cboInterval").SelectedItem = interval;
                    }
                    for (int i = 0; i < (customHours ?? new int[0]).Length; i++)
                    {
                        // The link is clicked once, before the second time, so this helper covers
                        // one or two custom times.
                        if (i == 1) { Ui.Call(form, "lnkAddAnotherTime_LinkClicked", null, null); }
                        Ui.Get<DateTimePicker>(form, "dtpCustom" + (i + 1)).Value = DateTime.Today.AddHours(customHours[i]);
                    }
                    Ui.Click(form, "btnSave_Click");
                    // A refused save can leave the form open, and it is closed so the link handler
                    // returns.
                    if (!form.IsDisposed) { form.Close(); }
                }))
                {
                    Ui.Call(scan, "lnkAddSchDet_LinkClicked", null, null);
                }
                return boxes.Texts.ToArray();
            }
        }

        static string[] ScheduleFiles()
        {
            return Directory.Exists(Declarations.SchedulePath) ? Directory.GetFiles(Declarations.SchedulePath) : new string[0];
        }

        static string Scheduler()
        {
            return File.ReadAllText(Path.Combine(Declarations.AgentInstallationPath, "Configuration", "SYMELIAScheduler.ini"));
        }

        static int SchedulerSections()
        {
            // Each scheduler section has one line naming CommunicationChannel.exe.
            return Scheduler().Split('\n').Count(l => l.Contains("CommunicationChannel.exe"));
        }

        static FrmCredential OpenCredentials(FrmMain main)
        {
            using (new MessageBoxes(DialogResult.OK))
            {
                Ui.Click(main, "credentialsToolStripMenuItem_Click");
                Ui.Pump();
            }
            // Only the visible instance counts; hidden earlier ones may still be among the
            // children.
            return main.MdiChildren.OfType<FrmCredential>().Single(f => f.Visible);
        }

        static RadGridView CredentialGrid(FrmCredential form)
        {
            return Ui.Get<RadGridView>(form, "dgvCredentialDet");
        }

        [Fact]
        public void AddSchedule_DailyAndWeekly_WriteTheirFilesTheSchedulerAndThePortal()
        {
            WithScanScreen((main, scan) =>
            {
                Assert.Contains("Schedule added successfully.", AddSchedule(scan, "127.0.0.2", "127.0.0.6", "Daily", 7, 0));
                Assert.Contains("Schedule added successfully.", AddSchedule(scan, "127.0.0.10", "127.0.0.20", "Weekly", 10, 30, new[] { 1, 5 }, "Every 2 Hours"));

                Assert.Equal(2, ScheduleFiles().Length);
                // Schedule file names are timestamps, so the file is found by its start IP.
                IniManager weekly = new IniManager(ScheduleFiles().Single(f => new IniManager(f).IniReadValue("SETTING", "STARTIP") == "127.0.0.10"));
                Assert.Equal("Weekly", weekly.IniReadValue("SETTING", "Frequency"));
                Assert.Equal("1,5", weekly.IniReadValue("SETTING", "WDAYS"));
                Assert.Equal(2, SchedulerSections());
                // The start time is written as HH:mm.
                Assert.Contains("StartTime=10:30", Scheduler());
                string held = portal.AllSchedules();
                Assert.Contains("<ipfrom>127.0.0.2</ipfrom><ipto>127.0.0.6</ipto>", held);
                Assert.Contains("<ipfrom>127.0.0.10</ipfrom><ipto>127.0.0.20</ipto>", held);
            });
        }

        [Fact]
        public void AddSchedule_RefusesASecondOneForTheRange_AndOneWithinTwoHoursOfAnother()
        {
            WithScanScreen((main, scan) =>
            {
                AddSchedule(scan, "127.0.0.2", "127.0.0.6", "Daily", 7, 0);

                Assert.Equal(new[] { "Schedule already added for the IP range - 127.0.0.2 to 127.0.0.6" }, AddSchedule(scan, "127.0.0.2", "127.0.0.6", "Daily", 15, 0));
                // 08:00 is within 120 minutes of the daily 07:00, and the weekly Monday run falls
                // on a day the daily one also runs.
                string[] clash = AddSchedule(scan, "127.0.0.10", "127.0.0.20", "Weekly", 8, 0, new[] { 1 });
                Assert.Contains("at 07:00 is conflicting with new schedule time i.e. 08:00", clash.First());
                Assert.Equal("Failed to add schedule.", clash.Last());
                // Refused schedules leave no file and no scheduler section.
                Assert.Single(ScheduleFiles());
                Assert.Equal(1, SchedulerSections());
            });
        }

        [Fact]
        public void CredentialsMenu_ListsTheSchedules_WithTheCredentialsThePortalHolds()
        {
            WithScanScreen((main, scan) =>
            {
                AddSchedule(scan, "127.0.0.2", "127.0.0.6", "Daily", 7, 0);
                AddSchedule(scan, "127.0.0.10", "127.0.0.20", "Weekly", 10, 30, new[] { 1, 5 }, "Every 2 Hours");
                // The portal's copy changes, as when the credentials are changed there.
                File.WriteAllText(portal.Store, File.ReadAllText(portal.Store).Replace("\"user1\"", "\"portaluser\""));

                RadGridView grid = CredentialGrid(OpenCredentials(main));

                Assert.Equal(new[] { "127.0.0.10-127.0.0.20 Weekly", "127.0.0.2-127.0.0.6 Daily" },
                    grid.Rows.Cast<GridViewRowInfo>().Select(r => r.Cells[1].Value + "-" + r.Cells[2].Value + " " + r.Cells[5].Value).OrderBy(s => s));
                // Opening the credentials copies the portal's user name into every schedule file.
                Assert.All(ScheduleFiles(), f => Assert.Equal("portaluser", new IniManager(f).IniReadValue("SETTING", "USERNAME")));
            });
        }

        [Fact]
        public void CredentialsMenu_KeepsTheStoredCredentials_WhenThePortalsReplyCannotBeRead()
        {
            WithScanScreen((main, scan) =>
            {
                AddSchedule(scan, "127.0.0.2", "127.0.0.6", "Daily", 7, 0);
                // A control character makes the get-all reply XML that cannot be read.
                File.WriteAllText(portal.Store, File.ReadAllText(portal.Store).Replace("\"user1\"", "\"user\\u0001\""));

                OpenCredentials(main);

                Assert.Equal("user1", new IniManager(ScheduleFiles().Single()).IniReadValue("SETTING", "USERNAME"));
            });
        }

        [Fact]
        public void EditSchedule_ShowsTheCustomTimesOfThatScheduleOnly()
        {
            WithScanScreen((main, scan) =>
            {
                AddSchedule(scan, "127.0.0.2", "127.0.0.6", "Daily", 8, 0, null, "Custom", new[] { 12, 16 });
                AddSchedule(scan, "127.0.0.10", "127.0.0.20", "Daily", 19, 0, null, "Custom", new[] { 22 });
                RadGridView grid = CredentialGrid(OpenCredentials(main));
                var secondTimeShown = new System.Collections.Generic.List<bool>();
                foreach (string start in new[] { "127.0.0.2", "127.0.0.10" })
                {
                    using (Ui.WhenShown<FrmEditCredentials>(edit =>
                    {
                        // A second custom picker left visible from the previous schedule would
                        // fail this.
                        secondTimeShown.Add(Ui.Get<DateTimePicker>(edit, "dtpCustom2").Visible);
                        edit.Close();
                    }))
                    {
                        // The row is found by start IP, because row order need not follow the
                        // order schedules were added.
                        Ui.ClickCell(grid, grid.Rows.Cast<GridViewRowInfo>().ToList().FindIndex(r => (string)r.Cells[1].Value == start), 1);
                    }
                }

                Assert.Equal(new[] { true, false }, secondTimeShown);
            });
        }

        [Fact]
        public void EditSchedule_ChangesItsTimeAndLinuxUser_InTheFileTheSchedulerAndThePortal()
        {
            WithScanScreen((main, scan) =>
            {
                AddSchedule(scan, "127.0.0.10", "127.0.0.20", "Weekly", 10, 30, new[] { 1, 5 }, "Every 2 Hours");
                FrmCredential credentials = OpenCredentials(main);
                string[] texts = null;
                using (Ui.WhenShown<FrmEditCredentials>(edit =>
                {
                    Ui.Get<DateTimePicker>(edit, "dtpTime").Value = DateTime.Today.AddHours(11).AddMinutes(45);
                    using (Ui.WhenShown<FrmModifyCrd>(modify =>
                    {
                        Ui.Get<RadTextBox>(modify, "radTxtLinuxUsername").Text = "linadmin";
                        Ui.Get<RadTextBox>(modify, "radTxtLinuxPassword").Text = "linpw";
                        Ui.Click(modify, "btnSave_Click");
                    }))
                    {
                        Ui.Call(edit, "lnkModifyCredentials_LinkClicked", null, null);
                    }
                    using (var boxes = new MessageBoxes())
                    {
                        Ui.Click(edit, "btnUpdate_Click");
                        texts = boxes.Texts.ToArray();
                    }
                }))
                {
                    Ui.ClickCell(CredentialGrid(credentials), 0, 1);
                }

                Assert.Equal(new[] { "Schedule updated successfully." }, texts);
                IniManager schedule = new IniManager(ScheduleFiles().Single());
                Assert.Equal("11:45", schedule.IniReadValue("SETTING", "StartTime"));
                Assert.Equal("linadmin", schedule.IniReadValue("LINUX", "USERNAME"));
                Assert.Contains("StartTime=11:45", Scheduler());
                Assert.Contains("<restype>7</restype><username>linadmin</username><pwd>linpw</pwd>", portal.AllSchedules());
            });
        }

        [Fact]
        public void DeleteSchedules_RemovesTheTickedOnesEverywhere_AndRmschTheRest()
        {
            WithScanScreen((main, scan) =>
            {
                AddSchedule(scan, "127.0.0.2", "127.0.0.6", "Daily", 7, 0);
                AddSchedule(scan, "127.0.0.10", "127.0.0.20", "Weekly", 10, 30, new[] { 1, 5 }, "Every 2 Hours");
                FrmCredential credentials = OpenCredentials(main);
                RadGridView grid = CredentialGrid(credentials);
                int daily = grid.Rows.Cast<GridViewRowInfo>().ToList().FindIndex(r => (string)r.Cells[1].Value == "127.0.0.2");
                // Clicking column 0 ticks the row for deletion.
                Ui.ClickCell(grid, daily, 0);

                // The confirmation is answered OK.
                using (new MessageBoxes(DialogResult.OK)) { Ui.Click(credentials, "btnDelete_Click"); }

                Assert.Equal("127.0.0.10", new IniManager(ScheduleFiles().Single()).IniReadValue("SETTING", "STARTIP"));
                Assert.Equal(1, SchedulerSections());
                Assert.DoesNotContain("<ipfrom>127.0.0.2</ipfrom>", portal.AllSchedules());
                Assert.Contains("<ipfrom>127.0.0.10</ipfrom>", portal.AllSchedules());

                // ReadLockFile run with rmsch is expected to clear the scheduler sections that
                // remain.
                AppRunner.Run("ReadLockFile.exe", AppRunner.NewWorkFolder(), "rmsch");
                Assert.Equal(0, SchedulerSections());
            });
        }

        [Fact]
        public void ScheduleRules_ClashWithin120Minutes_WeekdayNames_AndIntervalsInMinutes()
        {
            var manager = new ScheduleManager();
            // The private method is called by name, so renaming it only fails at run time.
            Func<int, int, string> clash = (existing, added) => (string)Ui.Call(manager, "CheckForTimeConflictOnSameDate", DateTime.Today,
                new System.Collections.Generic.List<TimeSpan> { TimeSpan.FromMinutes(existing) }, new System.Collections.Generic.List<TimeSpan> { TimeSpan.FromMinutes(added) });
            // 07:00 against 05:50 is 70 minutes apart, a clash. 08:00 is 130 minutes apart, no
            // clash. 09:00 against 07:00 is exactly 120 minutes, also no clash.
            Assert.NotEqual("", clash(7 * 60, 5 * 60 + 50));
            Assert.Equal("", clash(8 * 60, 5 * 60 + 50));
            Assert.Equal("", clash(9 * 60, 7 * 60));

            Assert.Equal("Sun,Mon,Fri", Ui.Call(manager, "GetWDaysName", "0,1,5"));

            // Intervals come back in minutes, and Custom gives 0.
            Assert.Equal("60", Ui.Call(manager, "GetSchIntervals", "Every Hour"));
            Assert.Equal("180", Ui.Call(manager, "GetSchIntervals", "Every 3 Hours"));
            Assert.Equal("0", Ui.Call(manager, "GetSchIntervals", "Custom"));
        }
    }
}
