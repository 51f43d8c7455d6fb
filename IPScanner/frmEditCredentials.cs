/*
 * Shows a borderless, rounded dialog for editing one stored IP-range scan schedule and its login
 * credentials. On load it centres near the top of the screen, fills its controls from the shared
 * Declarations values, then styles them through one clsTheme instance. Visibility handlers show
 * the weekday list, interval list and custom time pickers only when the chosen options need them.
 * On Update it checks credentials and schedule rules, writes the credentials back to Declarations,
 * and passes everything to ScheduleManager.CreateSchedule. After a successful save it restarts the
 * scheduler service on a separate thread and closes.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;
using Telerik.WinControls;
using System.Runtime.InteropServices;
using Telerik.WinControls.UI;

namespace IPScanner
{
    public partial class FrmEditCredentials : Form
    {
        /// <summary>
        /// Container for designer-created components; it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblEndIP;
        private Label lblStartIP;
        private Label lblIPrange;
        private Label lbPwd;
        private Label lblUsername;
        private Label lblCredential;
        private Label lblSch;
        private Label label1;
        private Label label2;
        private RadPanel radPanelBackGround;
        private RadButton btnClose;
        private RadPanel radPanelTitle;
        private Label lblTitle;
        private Label lblOpenValue;
        private Label lblStateValue;
        private RadTextBox txtStartIP;
        private RadTextBox txtEndIP;
        private RadTextBox txtPwd;
        private RadTextBox txtUserName;
        private RadButton btnCancel;
        private RadButton btnUpdate;
        private RadTextBox txtTimeStamp;
        private LinkLabel lnkClose;
        private DateTimePicker dtpTime;
        private DateTimePicker dtpDate;
        private ComboBox cboFrequency;
        private CheckedListBox clbWeekDays;
        private Label lblFrequency;
        private LinkLabel lnkAddAnotherTime;
        private DateTimePicker dtpCustom1;
        private Label lblStartTime;
        private DateTimePicker dtpCustom2;
        private ComboBox cboInterval;
        private RadCheckBox chkRecur;
        private Label label3;
        private LinkLabel lnkModifyCredentials;

        /// <summary>
        /// Native GDI call that builds a rounded-rectangle region; the constructor uses it to clip
        /// the form's outline.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect, // x-coordinate of upper-left corner
            int nTopRect, // y-coordinate of upper-left corner
            int nRightRect, // x-coordinate of lower-right corner
            int nBottomRect, // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        /// <summary>
        /// Native GDI call that frees the region handle once the form has its own copy.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Supplies the fonts, colours and styling wrappers that InitializeControls applies to
        /// every control.
        /// </summary>
        clsTheme objTheme = new clsTheme();
        public FrmEditCredentials()
        {
            InitializeComponent();
            // The region is built a little larger than the form (5 px wider, 10 px taller) with 15
            // px corner ellipses, so only the corners are clipped.
            IntPtr hRgn = CreateRoundRectRgn(0, 0, Width + 5, Height + 10, 15, 15);
            Region = Region.FromHrgn(hRgn);
            // FromHrgn copies the region, so its handle is deleted here.
            DeleteObject(hRgn);
        }

        private void FrmEditCredentials_Load(object sender, EventArgs e)
        {
            // Positioning runs first, then the stored values are loaded, then the styling is
            // applied.
            CenterScreenTop();
            GetData();
            InitializeControls();
        }
        private void InitializeControls()
        {
            // Theme methods take a control and return it, so each result is assigned back to its
            // field.
            radPanelBackGround = objTheme.PanelDialogBody(radPanelBackGround);
            radPanelBackGround.BackColor = objTheme.WhiteColor;
            radPanelTitle = objTheme.PanelDialogTitle(radPanelTitle);

            lnkClose = objTheme.LinkLabelClose(lnkClose);
            lblTitle.Font = objTheme.FourteenBold;
            lblTitle.ForeColor = objTheme.ApplicationForeColor;
            lblTitle.BackColor = objTheme.TransparentColor;




            lblIPrange.Font = objTheme.TwelveBold;
            lblIPrange.ForeColor = objTheme.ApplicationForeColor;
            lblIPrange.BackColor = objTheme.WhiteColor;

            lblCredential.Font = objTheme.TwelveBold;
            lblCredential.ForeColor = objTheme.ApplicationForeColor;
            lblCredential.BackColor = objTheme.WhiteColor;

            lblSch.Font = objTheme.TwelveBold;
            lblSch.ForeColor = objTheme.ApplicationForeColor;
            lblSch.BackColor = objTheme.WhiteColor;
            
            lblStartIP.Font = objTheme.TwelveRegular;
            lblStartIP.ForeColor = objTheme.ApplicationForeColor;
            lblStartIP.BackColor = objTheme.WhiteColor;
            
            lblEndIP.Font = objTheme.TwelveRegular;
            lblEndIP.ForeColor = objTheme.ApplicationForeColor;
            lblEndIP.BackColor = objTheme.WhiteColor;

            lblUsername.Font = objTheme.TwelveRegular;
            lblUsername.ForeColor = objTheme.ApplicationForeColor;
            lblUsername.BackColor = objTheme.WhiteColor;

            lbPwd.Font = objTheme.TwelveRegular;
            lbPwd.ForeColor = objTheme.ApplicationForeColor;
            lbPwd.BackColor = objTheme.WhiteColor;

            lblFrequency.Font = objTheme.TwelveRegular;
            lblFrequency.ForeColor = objTheme.ApplicationForeColor;
            lblFrequency.BackColor = objTheme.WhiteColor;

            lblStartTime.Font = objTheme.TwelveRegular;
            lblStartTime.ForeColor = objTheme.ApplicationForeColor;
            lblStartTime.BackColor = objTheme.WhiteColor;

            cboFrequency.Font = objTheme.TwelveRegular;
            cboFrequency.ForeColor = objTheme.ApplicationForeColor;

            cboInterval.Font = objTheme.TwelveRegular;
            cboInterval.ForeColor = objTheme.ApplicationForeColor;
            
            dtpDate.Font = objTheme.TwelveRegular;
            dtpDate.ForeColor = objTheme.ApplicationForeColor;

            dtpTime.Font = objTheme.TwelveRegular;
            dtpTime.ForeColor = objTheme.ApplicationForeColor;
            // The time picker shows only 24-hour hours and minutes with spin buttons, and no
            // calendar drop-down.
            dtpTime.ShowUpDown = true;
            dtpTime.CustomFormat = "HH:mm";
            dtpTime.Format = DateTimePickerFormat.Custom;

            // Font and colour are set before TextBoxRound, which then receives the already-styled
            // box.
            txtStartIP.Font = objTheme.TwelveRegular;
            txtStartIP.ForeColor = objTheme.RadTextBox_ForeColor;
            txtStartIP = objTheme.TextBoxRound(txtStartIP);
            // Start and end IP are disabled, so the user can view the range but not edit it.
            txtStartIP.Enabled = false;

            txtEndIP.Font = objTheme.TwelveRegular;
            txtEndIP.ForeColor = objTheme.RadTextBox_ForeColor;
            txtEndIP = objTheme.TextBoxRound(txtEndIP);
            txtEndIP.Enabled = false;

            txtUserName.Font = objTheme.TwelveRegular;
            txtUserName.ForeColor = objTheme.RadTextBox_ForeColor;
            txtUserName = objTheme.TextBoxRound(txtUserName);

            txtPwd.Font = objTheme.TwelveRegular;
            txtPwd.ForeColor = objTheme.RadTextBox_ForeColor;
            // Masks the stored password when it is loaded into the box.
            txtPwd.PasswordChar = '*';
            txtPwd = objTheme.TextBoxRound(txtPwd);

            btnCancel = objTheme.RadButtonNormalTheme(btnCancel);
            btnCancel.Font = objTheme.TwelveRegular;
            btnCancel.ForeColor = objTheme.ApplicationForeColor;
            
            btnUpdate = objTheme.RadButtonNormalTheme(btnUpdate);
            btnUpdate.Font = objTheme.TwelveRegular;
            btnUpdate.ForeColor = objTheme.ApplicationForeColor;

            btnCancel.Cursor = Cursors.Hand;
            btnUpdate.Cursor = Cursors.Hand;


        }
        /// <summary>
        /// Copies the stored schedule from Declarations into the controls. Date and time strings
        /// are parsed with Convert.ToDateTime, which throws if a non-empty value cannot be parsed.
        /// </summary>
        private void GetData()
        {
            txtStartIP.Text = Declarations.GlbStartIP;
            txtEndIP.Text = Declarations.GlbEndIP;
            txtUserName.Text = Declarations.GlbUserName;
            txtPwd.Text = Declarations.GlbPwd;
            txtTimeStamp.Text = Declarations.GlbTimeStamp;
            cboFrequency.Text = Declarations.GlbFrequency;
            if (!string.IsNullOrEmpty(Declarations.GlbDate))
            {
                dtpDate.Value = Convert.ToDateTime(Declarations.GlbDate);
            }
            if (!string.IsNullOrEmpty(Declarations.GlbTime))
            {
                dtpTime.Value = Convert.ToDateTime(Declarations.GlbTime);
            }
            // The recurrence flag is set before the interval text, so if the toggle handler resets
            // the interval list, the stored interval is applied afterwards and kept.
            chkRecur.Checked = Declarations.GlbRptFlag;
            cboInterval.Text = Declarations.GlbInterval;
            if(Declarations.GlbFrequency == "Weekly")
            {
                // Weekdays are stored as comma-separated DayOfWeek numbers. For example, "1,3"
                // becomes Monday and Wednesday, and each is ticked by finding its English name
                // among the list items.
                foreach (string xValue in Declarations.weekdays.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    DayOfWeek day = (DayOfWeek)Convert.ToInt16(xValue);
                    int i = clbWeekDays.Items.IndexOf(day.ToString());
                    // A day whose name is not in the list is skipped rather than failing.
                    if (i != -1)
                        clbWeekDays.SetItemChecked(i, true);
                }

            }
            // The first custom time is loaded only when the stored interval is Custom and a value
            // is present.
            if(Declarations.GlbInterval == "Custom" && Declarations.GlbCustomTime1 != "")
            {
                dtpCustom1.Value = Convert.ToDateTime(Declarations.GlbCustomTime1);
            }
            if (Declarations.GlbInterval == "Custom" && Declarations.GlbCustomTime2 != "")
            {
                // A stored second custom time also reveals its picker, which otherwise stays
                // hidden until the user adds another time.
                dtpCustom2.Visible= true;
                dtpCustom2.Value = Convert.ToDateTime(Declarations.GlbCustomTime2);
            }
        }
        /// <summary>
        /// Centres the form horizontally on the primary screen and pins it 52 px from the top. For
        /// example, a 1920 px screen and a 600 px form give Left = 660.
        /// </summary>
        private void CenterScreenTop()
        {
            int WindowWidth = this.Width;

            Screen PrimaryScreen = Screen.PrimaryScreen;
            int ScreenWidth = PrimaryScreen.Bounds.Width;

            this.Left = (ScreenWidth - WindowWidth) / 2;
            this.Top = 52;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds one message from every failed rule, and returns an empty string when all rules
        /// pass.
        /// </summary>
        private string ValidateScheduleData()
        {
            string strValidationMessage = string.Empty; 
            if(cboFrequency.Text.Equals("Weekly") && clbWeekDays.CheckedItems.Count == 0)
            {
                strValidationMessage = "Please select the days for Weekly option.\n";
            }
            // Index 0 of the interval list is treated as "nothing chosen". When this rule fires,
            // the custom-time checks below are skipped.
            if(chkRecur.Checked && cboInterval.SelectedIndex == 0)
            {
                strValidationMessage += "Please select the interval for Recurrence.\n";
            }
            else if(cboInterval.Visible && cboInterval.Text.Equals("Custom"))
            {
                // Only time of day is compared, and the gaps are taken with Math.Abs on
                // TotalHours. For example, a start of 09:00 and a custom time of 10:30 give 1.5 h,
                // which is under 2 h, so the message is added.
                TimeSpan ts = dtpTime.Value.TimeOfDay;
                TimeSpan tsCustom1 = dtpCustom1.Value.TimeOfDay;
                TimeSpan tsCustom2 = new TimeSpan();
                if(dtpCustom2.Visible)
                {
                    tsCustom2 = dtpCustom2.Value.TimeOfDay;
                }
                if(Math.Abs(tsCustom1.TotalHours - ts.TotalHours) < 2)
                {
                    strValidationMessage += "Please specify minimum 2 hours interval for custom option.";
                }
                else if(dtpCustom2.Visible && (Math.Abs(tsCustom2.TotalHours - tsCustom1.TotalHours) < 2 || Math.Abs(tsCustom2.TotalHours - ts.TotalHours) < 2))
                {
                    strValidationMessage += "Please specify minimum 2 hours interval for custom option.";
                }
            }

            return strValidationMessage;
        }
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            ScheduleManager scheduleManager = new ScheduleManager();
            // Validation runs first, but blank credentials are reported before any schedule
            // message.
            string strValidationMessage = ValidateScheduleData();
            if(txtUserName.Text.Trim() == "" || txtPwd.Text.Trim() == "")
            {
                RadMessageBox.Show(this, "Username or password can not be blank", "Schedule", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            if (!string.IsNullOrEmpty(strValidationMessage))
            {
                RadMessageBox.Show(this, strValidationMessage, "Schedule", MessageBoxButtons.OK, RadMessageIcon.Info);
                return;
            }
            string strCustom1="", strCustom2="";
            if (cboInterval.Visible && cboInterval.Text.Equals("Custom"))
            {
                // Hours and minutes are joined without zero padding. For example, 09:05 becomes
                // "9:5".
                strCustom1 = dtpCustom1.Value.TimeOfDay.Hours + ":" + dtpCustom1.Value.TimeOfDay.Minutes;
                if(dtpCustom2.Visible)
                {
                    strCustom2 = dtpCustom2.Value.TimeOfDay.Hours + ":" + dtpCustom2.Value.TimeOfDay.Minutes;
                }
              
            }
            // Trimmed credentials are stored back in Declarations before the save, so they change
            // even if CreateSchedule then fails.
            Declarations.GlbUserName = txtUserName.Text.Trim();
            Declarations.GlbPwd = txtPwd.Text.Trim();
            Declarations.GlbRRFlag = chkRecur.Checked;
            // Passes the range, credentials, start date and time, frequency, recurrence settings,
            // interval text, custom times and weekday list to the schedule manager. Its true or
            // false result decides which message is shown.
            if (scheduleManager.CreateSchedule(Declarations.GlbStartIP, Declarations.GlbEndIP, Declarations.GlbUserName, Declarations.GlbPwd,dtpDate.Value, dtpTime.Value, cboFrequency.Text, Declarations.GlbRRFlag,chkRecur.Checked, cboInterval.Text.Trim(),strCustom1 , strCustom2,clbWeekDays, true, txtTimeStamp.Text.Trim()))
            {
                // The service restart (with a 1000 argument) runs on its own thread, so the
                // success message and the close do not wait for it.
                ThreadStart ts = new ThreadStart(() =>
                {
                    ServiceManager.RestartService("SYMELIAScheduler", 1000);
                });
                new System.Threading.Thread(ts).Start();
                RadMessageBox.Show(this, "Schedule updated successfully.", "Schedule", MessageBoxButtons.OK, RadMessageIcon.Info);                
                this.Close();
            }
            else
            {
                RadMessageBox.Show(this, "Failed to update schedule.", "Schedule", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }

        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();

        }

        /// <summary>
        /// Shows the interval list only while recurrence is ticked.
        /// </summary>
        private void chkRecur_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (chkRecur.Checked)
            {
                cboInterval.Visible = true;
            }
            else
            {
                cboInterval.Visible = false;
            }
        }

        /// <summary>
        /// The weekday list appears only for the Weekly frequency, matching the Weekly rule in
        /// ValidateScheduleData.
        /// </summary>
        private void cboFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cboFrequency.Text.Equals("Weekly"))
            {
                clbWeekDays.Visible = true;
                
            }
            else
            {
                clbWeekDays.Visible = false;
            }
        }

        /// <summary>
        /// Ticking recurrence resets the interval to its first entry. Unticking hides the interval
        /// list and all custom-time controls, so stale custom times are neither shown nor saved.
        /// </summary>
        private void chkRecur_ToggleStateChanged_1(object sender, StateChangedEventArgs args)
        {
            if (chkRecur.Checked)
            {
                cboInterval.Visible = true;
                cboInterval.SelectedIndex = 0;
            }
            else
            {
                cboInterval.Visible = false;
                dtpCustom1.Visible = false;
                dtpCustom2.Visible = false;
                lnkAddAnotherTime.Visible = false;
            }

        }

        private void cboInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entries starting with "-----" act as separators. Picking one snaps back to the first
            // entry, which raises this event again for that entry.
            if(cboInterval.Text.StartsWith("-----"))
            {
                cboInterval.SelectedIndex = 0;
                return;
            }
            // Custom reveals the first time picker and the link for a second one; any other
            // interval hides all three.
            if (cboInterval.Text == "Custom")
            {
                dtpCustom1.Visible = true;
                lnkAddAnotherTime.Visible = true;
            }
            else
            {
                dtpCustom1.Visible = false;
                dtpCustom2.Visible = false;
                lnkAddAnotherTime.Visible = false;
            }
        }

        private void lnkAddAnotherTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reveals the second custom-time picker, which ValidateScheduleData and
            // btnUpdate_Click then include because they test its visibility.
            dtpCustom2.Visible = true;
        }

        private void lnkModifyCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The credentials dialog opens modally and is disposed explicitly afterwards, because
            // closing a form shown with ShowDialog does not dispose it.
            FrmModifyCrd objFrmModifyCrd= new FrmModifyCrd();
            objFrmModifyCrd.ShowDialog();
            objFrmModifyCrd.Dispose();
        }

        /// <summary>
        /// Releases the designer components only on an explicit dispose, then lets the base Form
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
