/*
 * Collects a scan schedule for the IP range held in the Declarations globals and passes it to
 * ScheduleManager. The constructor clips the window to a rounded shape. Load positions the form,
 * applies theme styling and selects the first frequency. The toggle and selection handlers show or
 * hide the interval box, the custom time pickers and the weekday list, and btnSave_Click uses
 * those Visible flags to decide which inputs count. Saving first checks for an existing schedule
 * for the range, then validates the input, builds the custom time strings and calls
 * CreateSchedule. On success it restarts the scheduler service on a background thread and closes
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Threading;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace IPScanner
{
    public partial class FrmSchedule : Form
    {

        #region System Generated Code

        /// <summary>
        /// Gdi32 call that builds a rounded-rectangle region and returns a GDI handle, which the
        /// caller must release with DeleteObject.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
(
    int nLeftRect,
    int nTopRect,
    int nRightRect,
    int nBottomRect,
    int nWidthEllipse,
    int nHeightEllipse
);

        /// <summary>
        /// Releases a GDI object handle, here the temporary region built in the constructor.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        public FrmSchedule()
        {
            InitializeComponent();
            // The region is 20 pixels taller than the form, so its lower corners fall outside the
            // window and only the top corners look rounded, with 15x15 curves. It uses the size at
            // construction time and is not rebuilt if the form is resized later.
            IntPtr hRgn = CreateRoundRectRgn(0, 0, this.Width, this.Height + 20, 15, 15);
            this.Region = Region.FromHrgn(hRgn);
            // FromHrgn copies the region, so its handle is deleted here.
            DeleteObject(hRgn);
        }

        #endregion

        /// <summary>
        /// Theme helper that supplies the fonts, colours and control-styling methods used by
        /// InitializeControls.
        /// </summary>
        clsTheme objTheme = new clsTheme();

        #region Event Handler

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Validate if schedule data is correct, e.g Recurrence is selected but no Interval, Custom option is choosen but no time is specified
        /// </summary>
        private string ValidateScheduleData()
        {
            // Messages accumulate in this string, and an empty result means the data is valid,
            // which btnSave_Click tests with IsNullOrEmpty.
            string vstrValidationMessage = string.Empty;

            if (cboFrequency.Text.Equals("Weekly") && clbWeekDays.CheckedItems.Count == 0)
            {
                vstrValidationMessage = "Please select the days for Weekly option." + '\n';
            }

            // Interval index 0 counts as "nothing chosen", and chkRecur_ToggleStateChanged resets
            // to it whenever recurrence is switched on. Because of the else-if, the custom gap
            // checks only run when this check does not fire.
            if (chkRecur.Checked && cboInterval.SelectedIndex == 0)
            {
                vstrValidationMessage += ("Please select the interval for Recurrence." + '\n');
            }
            else if (cboInterval.Visible && cboInterval.Text.Equals("Custom"))
            {
                TimeSpan scanTime = dtpTime.Value.TimeOfDay;
                TimeSpan customTime1 = dtpCustom1.Value.TimeOfDay;
                // Stays at zero (midnight) unless the second picker is visible, and it is only
                // compared when that picker is visible.
                TimeSpan customTime2 = new TimeSpan();

                if (dtpCustom2.Visible)
                {
                    customTime2 = dtpCustom2.Value.TimeOfDay;
                }

                // Gaps are plain differences in hours of the day. For example, a scan at 09:00
                // with a custom time of 10:30 gives 1.5 and is rejected, while 11:00 gives exactly
                // 2 and is accepted. The second custom time is compared with both the first custom
                // time and the scan time.
                if (Math.Abs(customTime1.TotalHours - scanTime.TotalHours) < 2)
                {
                    vstrValidationMessage += "Please specify minimum 2 hours interval for custom option.";
                }
                else if (dtpCustom2.Visible && (Math.Abs(customTime2.TotalHours - customTime1.TotalHours) < 2 || Math.Abs(customTime2.TotalHours - scanTime.TotalHours) < 2))
                {
                    vstrValidationMessage += "Please specify minimum 2 hours interval for custom option.";
                }
            }

            return vstrValidationMessage;
        }

        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {

            // The duplicate-range check runs before validation, so an already scheduled range
            // closes the dialog without checking the input.
            ScheduleManager objSchMgr = new ScheduleManager();

            if (objSchMgr.IsSchPresent(Declarations.GlbStartIP, Declarations.GlbEndIP))
            {
                RadMessageBox.Show(this, "Schedule already added for the IP range - " + Declarations.GlbStartIP + " to " + Declarations.GlbEndIP, "Schedule", MessageBoxButtons.OK, RadMessageIcon.Info);
                this.Close();
                return;
            }

            string vstrErrorMsg = ValidateScheduleData();

            if (!string.IsNullOrEmpty(vstrErrorMsg))
            {
                RadMessageBox.Show(this, vstrErrorMsg, "Schedule", MessageBoxButtons.OK, RadMessageIcon.Info);
                return;
            }

            string vstrCust1 = string.Empty;
            string vstrCust2 = string.Empty;

            // Uses the same condition as the custom branch in ValidateScheduleData, so the strings
            // are filled only when they were validated. Otherwise both stay empty.
            if ((cboInterval.Visible && cboInterval.Text.Equals("Custom")))
            {
                // Hours and minutes are not zero-padded, so 09:05 becomes "9:5".
                vstrCust1 = dtpCustom1.Value.TimeOfDay.Hours.ToString() + ":" + dtpCustom1.Value.TimeOfDay.Minutes.ToString();

                if (dtpCustom2.Visible)
                {
                    vstrCust2 = dtpCustom2.Value.TimeOfDay.Hours.ToString() + ":" + dtpCustom2.Value.TimeOfDay.Minutes.ToString();
                }
            }
            // Besides the form values, this passes the weekday CheckedListBox control itself, the
            // trimmed interval text, and false and "" as the last two arguments.
            if (objSchMgr.CreateSchedule(Declarations.GlbStartIP, Declarations.GlbEndIP, Declarations.GlbUserName, Declarations.GlbPwd, dtpDate.Value, dtpTime.Value, cboFrequency.Text, Declarations.GlbRRFlag, chkRecur.Checked, cboInterval.Text.Trim(), vstrCust1, vstrCust2, clbWeekDays, false, ""))
            {
                // The restart runs on a separate thread, so the success message and Close happen
                // without waiting for the service to restart.
                new Thread(() =>
                {
                    ServiceManager.RestartService("SYMELIAScheduler", 1000);
                }).Start();

                RadMessageBox.Show(this, "Schedule added successfully.", "Schedule", MessageBoxButtons.OK, RadMessageIcon.Info);
                this.Close();
            }
            else
            {
                // The dialog stays open on failure, so the user can change the input and save
                // again.
                RadMessageBox.Show(this, "Failed to add schedule.", "Schedule", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }

        #endregion

        #region Form Load

        private void FrmSchedule_Load(System.Object sender, System.EventArgs e)
        {
            // CenterScreenTop uses the form's Width, and InitializeControls styles the controls
            // before the frequency is selected.
            CenterScreenTop();
            InitializeControls();
            this.cboFrequency.SelectedIndex = 0;
            // The earliest date that can be picked is the moment the form loads, so past dates
            // cannot be chosen.
            this.dtpDate.MinDate = System.DateTime.Now;
        }

        /// <summary>
        /// Each theme method returns a styled control, which is assigned back to the same field.
        /// </summary>
        private void InitializeControls()
        {

            radPanelBackGround = objTheme.PanelDialogBody(radPanelBackGround);
            radPanelBackGround.BackColor = objTheme.WhiteColor;
            
            radPanelTitle = objTheme.PanelDialogTitle(radPanelTitle);
            
            lnkClose = objTheme.LinkLabelClose(lnkClose);
            lblTitle.Font = objTheme.FourteenBold;
            lblTitle.ForeColor = objTheme.ApplicationForeColor;
            lblTitle.BackColor = objTheme.TransparentColor;
            
            lblFrequency.Font = objTheme.TwelveRegular;
            lblFrequency.ForeColor = objTheme.ApplicationForeColor;
            lblFrequency.BackColor = objTheme.WhiteColor;
            
            lblStartTime.Font = objTheme.TwelveRegular;
            lblStartTime.ForeColor = objTheme.ApplicationForeColor;
            lblStartTime.BackColor = objTheme.WhiteColor;
            
            cboFrequency.Font = objTheme.TwelveRegular;
            cboFrequency.ForeColor = objTheme.ApplicationForeColor;
            
            dtpDate.Font = objTheme.TwelveRegular;
            dtpDate.ForeColor = objTheme.ApplicationForeColor;
            
            dtpTime.Font = objTheme.TwelveRegular;
            dtpTime.ForeColor = objTheme.ApplicationForeColor;
            dtpTime.ShowUpDown = true;
            dtpTime.CustomFormat = "HH:mm";
            dtpTime.Format = DateTimePickerFormat.Custom;
            
            btnCancel = objTheme.RadButtonNormalTheme(btnCancel);
            btnCancel.Font = objTheme.TwelveRegular;
            btnCancel.ForeColor = objTheme.ApplicationForeColor;
            
            btnSave = objTheme.RadButtonNormalTheme(btnSave);
            btnSave.Font = objTheme.TwelveRegular;
            btnSave.ForeColor = objTheme.ApplicationForeColor;
            
            radPanelSeperator = objTheme.SetPanelBorder(radPanelSeperator, objTheme.radPanelDetail_BorderColor, objTheme.radPanelDetail_BorderColor, objTheme.radPanelDetail_BorderColor, objTheme.radPanelDetail_BorderColor, 0, 1, 0, 0);
            
            // The separator is created here rather than in the designer, and is made one pixel
            // narrower than its host panel so it fits inside it.
            RadSeparator radSeparator = new RadSeparator();
            radSeparator = objTheme.RadSeperatorSolidTheme(radSeparator);
            radSeparator.Width = radPanelSeperator.Width - 1;
            radPanelSeperator.Controls.Add(radSeparator);
            btnCancel.Cursor = Cursors.Hand;
            btnSave.Cursor = Cursors.Hand;
            lblInfo.Font = objTheme.ElevenRegular;
            lblInfo.ForeColor = objTheme.ApplicationForeColor;
            lblInfo.BackColor = objTheme.WhiteColor;
        }

        #endregion

        #region Form Close
        
        /// <summary>
        /// Centres the form across the primary screen's width at a fixed 52 pixels from the top,
        /// whichever screen the form is on.
        /// </summary>
        private void CenterScreenTop()
        {
            Screen resolution = Screen.PrimaryScreen;
            Int32 screenWidth = resolution.Bounds.Width;
            this.Top = 52;
            this.Left = (screenWidth - this.Width) / 2;
        }

        private void lnkClose_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        #endregion

        private void chkRecur_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Turning recurrence on resets the interval to index 0, the state that validation
            // rejects until a real interval is chosen. Turning it off hides every custom control,
            // so btnSave_Click ignores them.
            if (chkRecur.Checked == true)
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
            // Entries beginning with "-----" act as separators and cannot stay selected. Setting
            // SelectedIndex to 0 raises this handler again with the first entry.
            if (cboInterval.Text.StartsWith("-----"))
            {
                cboInterval.SelectedIndex = 0;
                return;
            }
            else if (cboInterval.Text == "Custom")
            {
                dtpCustom1.Visible = true;
                lnkAddAnotherTime.Visible = true;
            }
            else
            {
                // Leaving Custom also hides the second picker, so choosing Custom again shows only
                // one time until the link is clicked.
                dtpCustom1.Visible = false;
                dtpCustom2.Visible = false;
                lnkAddAnotherTime.Visible = false;
            }
        }

        private void lnkAddAnotherTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The second picker stays visible until Custom is left or recurrence is turned off.
            dtpCustom2.Visible = true;
        }

        private void cboFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The weekday list is shown only for Weekly, which matches the weekday check in
            // ValidateScheduleData.
            if (cboFrequency.Text.Equals("Weekly"))
            {
                clbWeekDays.Visible = true;
            }
            else
            {
                clbWeekDays.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container holds only designer-created components. It is null when
            // there are none.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components;
        private Label lblStartTime;
        private DateTimePicker dtpDate;
        private ComboBox cboFrequency;
        private Label lblFrequency;
        private DateTimePicker dtpTime;
        private RadButton btnCancel;
        private RadButton btnSave;
        private RadPanel radPanelBackGround;
        private RadPanel radPanelTitle;
        private Label lblTitle;
        private RadPanel radPanelSeperator;
        private LinkLabel lnkClose;
        private Label lblInfo;
        private RadCheckBox chkRecur;
        private ComboBox cboInterval;
        private LinkLabel lnkAddAnotherTime;
        private DateTimePicker dtpCustom2;
        private DateTimePicker dtpCustom1;
        private CheckedListBox clbWeekDays;                     
    }
}
