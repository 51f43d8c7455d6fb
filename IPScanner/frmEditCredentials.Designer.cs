namespace IPScanner
{
    partial class FrmEditCredentials
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.radPanelBackGround = new Telerik.WinControls.UI.RadPanel();
            this.radPanelTitle = new Telerik.WinControls.UI.RadPanel();
            this.lnkClose = new System.Windows.Forms.LinkLabel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblIPrange = new System.Windows.Forms.Label();
            this.lblStartIP = new System.Windows.Forms.Label();
            this.txtStartIP = new Telerik.WinControls.UI.RadTextBox();
            this.lblEndIP = new System.Windows.Forms.Label();
            this.txtEndIP = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCredential = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUserName = new Telerik.WinControls.UI.RadTextBox();
            this.lbPwd = new System.Windows.Forms.Label();
            this.txtPwd = new Telerik.WinControls.UI.RadTextBox();
            this.lnkModifyCredentials = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSch = new System.Windows.Forms.Label();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.cboFrequency = new System.Windows.Forms.ComboBox();
            this.txtTimeStamp = new Telerik.WinControls.UI.RadTextBox();
            this.clbWeekDays = new System.Windows.Forms.CheckedListBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.chkRecur = new Telerik.WinControls.UI.RadCheckBox();
            this.cboInterval = new System.Windows.Forms.ComboBox();
            this.dtpCustom1 = new System.Windows.Forms.DateTimePicker();
            this.dtpCustom2 = new System.Windows.Forms.DateTimePicker();
            this.lnkAddAnotherTime = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblStateValue = new System.Windows.Forms.Label();
            this.lblOpenValue = new System.Windows.Forms.Label();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnUpdate = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelBackGround)).BeginInit();
            this.radPanelBackGround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelTitle)).BeginInit();
            this.radPanelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeStamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanelBackGround
            // 
            this.radPanelBackGround.Controls.Add(this.radPanelTitle);
            this.radPanelBackGround.Controls.Add(this.lblIPrange);
            this.radPanelBackGround.Controls.Add(this.lblStartIP);
            this.radPanelBackGround.Controls.Add(this.txtStartIP);
            this.radPanelBackGround.Controls.Add(this.lblEndIP);
            this.radPanelBackGround.Controls.Add(this.txtEndIP);
            this.radPanelBackGround.Controls.Add(this.label1);
            this.radPanelBackGround.Controls.Add(this.lblCredential);
            this.radPanelBackGround.Controls.Add(this.lblUsername);
            this.radPanelBackGround.Controls.Add(this.txtUserName);
            this.radPanelBackGround.Controls.Add(this.lbPwd);
            this.radPanelBackGround.Controls.Add(this.txtPwd);
            this.radPanelBackGround.Controls.Add(this.lnkModifyCredentials);
            this.radPanelBackGround.Controls.Add(this.label2);
            this.radPanelBackGround.Controls.Add(this.lblSch);
            this.radPanelBackGround.Controls.Add(this.lblFrequency);
            this.radPanelBackGround.Controls.Add(this.cboFrequency);
            this.radPanelBackGround.Controls.Add(this.txtTimeStamp);
            this.radPanelBackGround.Controls.Add(this.clbWeekDays);
            this.radPanelBackGround.Controls.Add(this.lblStartTime);
            this.radPanelBackGround.Controls.Add(this.dtpDate);
            this.radPanelBackGround.Controls.Add(this.dtpTime);
            this.radPanelBackGround.Controls.Add(this.chkRecur);
            this.radPanelBackGround.Controls.Add(this.cboInterval);
            this.radPanelBackGround.Controls.Add(this.dtpCustom1);
            this.radPanelBackGround.Controls.Add(this.dtpCustom2);
            this.radPanelBackGround.Controls.Add(this.lnkAddAnotherTime);
            this.radPanelBackGround.Controls.Add(this.label3);
            this.radPanelBackGround.Controls.Add(this.lblStateValue);
            this.radPanelBackGround.Controls.Add(this.lblOpenValue);
            this.radPanelBackGround.Controls.Add(this.btnClose);
            this.radPanelBackGround.Controls.Add(this.btnCancel);
            this.radPanelBackGround.Controls.Add(this.btnUpdate);
            this.radPanelBackGround.Location = new System.Drawing.Point(0, 0);
            this.radPanelBackGround.Name = "radPanelBackGround";
            this.radPanelBackGround.Size = new System.Drawing.Size(440, 470);
            this.radPanelBackGround.TabIndex = 0;
            // 
            // radPanelTitle
            // 
            this.radPanelTitle.Controls.Add(this.lnkClose);
            this.radPanelTitle.Controls.Add(this.lblTitle);
            this.radPanelTitle.Location = new System.Drawing.Point(0, 0);
            this.radPanelTitle.Name = "radPanelTitle";
            this.radPanelTitle.Size = new System.Drawing.Size(440, 32);
            this.radPanelTitle.TabIndex = 30;
            // 
            // lnkClose
            // 
            this.lnkClose.AutoSize = true;
            this.lnkClose.Location = new System.Drawing.Point(414, 6);
            this.lnkClose.Name = "lnkClose";
            this.lnkClose.Size = new System.Drawing.Size(11, 13);
            this.lnkClose.TabIndex = 31;
            this.lnkClose.TabStop = true;
            this.lnkClose.Text = "-";
            this.lnkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClose_LinkClicked);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(10, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(84, 15);
            this.lblTitle.TabIndex = 32;
            this.lblTitle.Text = "Edit Schedule";
            // 
            // lblIPrange
            // 
            this.lblIPrange.AutoSize = true;
            this.lblIPrange.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIPrange.Location = new System.Drawing.Point(15, 44);
            this.lblIPrange.Name = "lblIPrange";
            this.lblIPrange.Size = new System.Drawing.Size(59, 15);
            this.lblIPrange.TabIndex = 33;
            this.lblIPrange.Text = "IP Range";
            // 
            // lblStartIP
            // 
            this.lblStartIP.AutoSize = true;
            this.lblStartIP.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartIP.Location = new System.Drawing.Point(25, 72);
            this.lblStartIP.Name = "lblStartIP";
            this.lblStartIP.Size = new System.Drawing.Size(50, 15);
            this.lblStartIP.TabIndex = 34;
            this.lblStartIP.Text = "Start IP:";
            // 
            // txtStartIP
            // 
            this.txtStartIP.Location = new System.Drawing.Point(120, 68);
            this.txtStartIP.Name = "txtStartIP";
            this.txtStartIP.Size = new System.Drawing.Size(110, 20);
            this.txtStartIP.TabIndex = 1;
            // 
            // lblEndIP
            // 
            this.lblEndIP.AutoSize = true;
            this.lblEndIP.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndIP.Location = new System.Drawing.Point(245, 72);
            this.lblEndIP.Name = "lblEndIP";
            this.lblEndIP.Size = new System.Drawing.Size(46, 15);
            this.lblEndIP.TabIndex = 35;
            this.lblEndIP.Text = "End IP:";
            // 
            // txtEndIP
            // 
            this.txtEndIP.Location = new System.Drawing.Point(300, 68);
            this.txtEndIP.Name = "txtEndIP";
            this.txtEndIP.Size = new System.Drawing.Size(110, 20);
            this.txtEndIP.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(15, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(410, 2);
            this.label1.TabIndex = 36;
            // 
            // lblCredential
            // 
            this.lblCredential.AutoSize = true;
            this.lblCredential.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCredential.Location = new System.Drawing.Point(15, 110);
            this.lblCredential.Name = "lblCredential";
            this.lblCredential.Size = new System.Drawing.Size(75, 15);
            this.lblCredential.TabIndex = 37;
            this.lblCredential.Text = "Credentials";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsername.Location = new System.Drawing.Point(25, 138);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(66, 15);
            this.lblUsername.TabIndex = 38;
            this.lblUsername.Text = "Username:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(120, 134);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(150, 20);
            this.txtUserName.TabIndex = 3;
            // 
            // lbPwd
            // 
            this.lbPwd.AutoSize = true;
            this.lbPwd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPwd.Location = new System.Drawing.Point(25, 168);
            this.lbPwd.Name = "lbPwd";
            this.lbPwd.Size = new System.Drawing.Size(64, 15);
            this.lbPwd.TabIndex = 39;
            this.lbPwd.Text = "Password:";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(120, 164);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(150, 20);
            this.txtPwd.TabIndex = 4;
            // 
            // lnkModifyCredentials
            // 
            this.lnkModifyCredentials.AutoSize = true;
            this.lnkModifyCredentials.Location = new System.Drawing.Point(284, 168);
            this.lnkModifyCredentials.Name = "lnkModifyCredentials";
            this.lnkModifyCredentials.Size = new System.Drawing.Size(96, 13);
            this.lnkModifyCredentials.TabIndex = 5;
            this.lnkModifyCredentials.TabStop = true;
            this.lnkModifyCredentials.Text = "Modify credentials";
            this.lnkModifyCredentials.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkModifyCredentials_LinkClicked);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(15, 196);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(410, 2);
            this.label2.TabIndex = 40;
            // 
            // lblSch
            // 
            this.lblSch.AutoSize = true;
            this.lblSch.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSch.Location = new System.Drawing.Point(15, 206);
            this.lblSch.Name = "lblSch";
            this.lblSch.Size = new System.Drawing.Size(62, 15);
            this.lblSch.TabIndex = 41;
            this.lblSch.Text = "Schedule";
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrequency.Location = new System.Drawing.Point(25, 234);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(68, 15);
            this.lblFrequency.TabIndex = 42;
            this.lblFrequency.Text = "Frequency:";
            // 
            // cboFrequency
            // 
            // The same two frequencies as FrmSchedule: ScheduleManager.CreateSchedule runs
            // "DAILY" on all seven days and takes the ticked days for anything else.
            // 
            this.cboFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFrequency.FormattingEnabled = true;
            this.cboFrequency.Items.AddRange(new object[] {
            "Daily",
            "Weekly"});
            this.cboFrequency.Location = new System.Drawing.Point(120, 230);
            this.cboFrequency.Name = "cboFrequency";
            this.cboFrequency.Size = new System.Drawing.Size(140, 21);
            this.cboFrequency.TabIndex = 6;
            this.cboFrequency.SelectedIndexChanged += new System.EventHandler(this.cboFrequency_SelectedIndexChanged);
            // 
            // txtTimeStamp
            // 
            // Holds the schedule's timestamp, which names its file; it is only read back by
            // btnUpdate_Click, so it is never shown.
            // 
            this.txtTimeStamp.Location = new System.Drawing.Point(300, 230);
            this.txtTimeStamp.Name = "txtTimeStamp";
            this.txtTimeStamp.Size = new System.Drawing.Size(110, 20);
            this.txtTimeStamp.TabIndex = 43;
            this.txtTimeStamp.TabStop = false;
            this.txtTimeStamp.Visible = false;
            // 
            // clbWeekDays
            // 
            // English DayOfWeek names: GetData looks the stored day numbers up by
            // DayOfWeek.ToString(), and CreateSchedule parses the checked items with Enum.Parse.
            // 
            this.clbWeekDays.CheckOnClick = true;
            this.clbWeekDays.ColumnWidth = 92;
            this.clbWeekDays.FormattingEnabled = true;
            this.clbWeekDays.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.clbWeekDays.Location = new System.Drawing.Point(120, 260);
            this.clbWeekDays.MultiColumn = true;
            this.clbWeekDays.Name = "clbWeekDays";
            this.clbWeekDays.Size = new System.Drawing.Size(285, 60);
            this.clbWeekDays.TabIndex = 7;
            this.clbWeekDays.Visible = false;
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartTime.Location = new System.Drawing.Point(25, 335);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(67, 15);
            this.lblStartTime.TabIndex = 44;
            this.lblStartTime.Text = "Start Time:";
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(120, 331);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(130, 21);
            this.dtpDate.TabIndex = 8;
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(258, 331);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(70, 21);
            this.dtpTime.TabIndex = 9;
            // 
            // chkRecur
            // 
            this.chkRecur.Location = new System.Drawing.Point(25, 368);
            this.chkRecur.Name = "chkRecur";
            this.chkRecur.Size = new System.Drawing.Size(90, 18);
            this.chkRecur.TabIndex = 10;
            this.chkRecur.Text = "Recurrence";
            this.chkRecur.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkRecur_ToggleStateChanged_1);
            // 
            // cboInterval
            // 
            // The same list as FrmSchedule: index 0 is "no interval", the hour entries are the
            // shapes ScheduleManager.GetSchIntervals reads, the dashed entry is a separator and
            // "Custom" opens the custom time pickers. GetData selects the stored INTERVAL by its
            // text.
            // 
            this.cboInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInterval.FormattingEnabled = true;
            this.cboInterval.Items.AddRange(new object[] {
            "Select Interval",
            "Every Hour",
            "Every 2 Hours",
            "Every 3 Hours",
            "Every 4 Hours",
            "Every 5 Hours",
            "--------------------",
            "Custom"});
            this.cboInterval.Location = new System.Drawing.Point(120, 366);
            this.cboInterval.Name = "cboInterval";
            this.cboInterval.Size = new System.Drawing.Size(140, 21);
            this.cboInterval.TabIndex = 11;
            this.cboInterval.Visible = false;
            this.cboInterval.SelectedIndexChanged += new System.EventHandler(this.cboInterval_SelectedIndexChanged);
            // 
            // dtpCustom1
            // 
            this.dtpCustom1.CustomFormat = "HH:mm";
            this.dtpCustom1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCustom1.Location = new System.Drawing.Point(120, 398);
            this.dtpCustom1.Name = "dtpCustom1";
            this.dtpCustom1.ShowUpDown = true;
            this.dtpCustom1.Size = new System.Drawing.Size(70, 21);
            this.dtpCustom1.TabIndex = 12;
            this.dtpCustom1.Visible = false;
            // 
            // dtpCustom2
            // 
            this.dtpCustom2.CustomFormat = "HH:mm";
            this.dtpCustom2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCustom2.Location = new System.Drawing.Point(198, 398);
            this.dtpCustom2.Name = "dtpCustom2";
            this.dtpCustom2.ShowUpDown = true;
            this.dtpCustom2.Size = new System.Drawing.Size(70, 21);
            this.dtpCustom2.TabIndex = 13;
            this.dtpCustom2.Visible = false;
            // 
            // lnkAddAnotherTime
            // 
            this.lnkAddAnotherTime.AutoSize = true;
            this.lnkAddAnotherTime.Location = new System.Drawing.Point(276, 402);
            this.lnkAddAnotherTime.Name = "lnkAddAnotherTime";
            this.lnkAddAnotherTime.Size = new System.Drawing.Size(92, 13);
            this.lnkAddAnotherTime.TabIndex = 14;
            this.lnkAddAnotherTime.TabStop = true;
            this.lnkAddAnotherTime.Text = "Add another time";
            this.lnkAddAnotherTime.Visible = false;
            this.lnkAddAnotherTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddAnotherTime_LinkClicked);
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(15, 424);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(410, 2);
            this.label3.TabIndex = 45;
            // 
            // lblStateValue
            // 
            this.lblStateValue.AutoSize = true;
            this.lblStateValue.Location = new System.Drawing.Point(15, 440);
            this.lblStateValue.Name = "lblStateValue";
            this.lblStateValue.Size = new System.Drawing.Size(0, 13);
            this.lblStateValue.TabIndex = 46;
            this.lblStateValue.Visible = false;
            // 
            // lblOpenValue
            // 
            this.lblOpenValue.AutoSize = true;
            this.lblOpenValue.Location = new System.Drawing.Point(15, 440);
            this.lblOpenValue.Name = "lblOpenValue";
            this.lblOpenValue.Size = new System.Drawing.Size(0, 13);
            this.lblOpenValue.TabIndex = 47;
            this.lblOpenValue.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(170, 432);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 30);
            this.btnClose.TabIndex = 48;
            this.btnClose.Text = "&Close";
            this.btnClose.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(258, 432);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 30);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(346, 432);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(80, 30);
            this.btnUpdate.TabIndex = 15;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // FrmEditCredentials
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 470);
            this.ControlBox = false;
            this.Controls.Add(this.radPanelBackGround);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditCredentials";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Edit Schedule";
            this.Load += new System.EventHandler(this.FrmEditCredentials_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radPanelBackGround)).EndInit();
            this.radPanelBackGround.ResumeLayout(false);
            this.radPanelBackGround.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelTitle)).EndInit();
            this.radPanelTitle.ResumeLayout(false);
            this.radPanelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeStamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
