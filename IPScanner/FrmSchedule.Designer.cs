namespace IPScanner
{
    partial class FrmSchedule
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.radPanelBackGround = new Telerik.WinControls.UI.RadPanel();
            this.radPanelTitle = new Telerik.WinControls.UI.RadPanel();
            this.lnkClose = new System.Windows.Forms.LinkLabel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.cboFrequency = new System.Windows.Forms.ComboBox();
            this.clbWeekDays = new System.Windows.Forms.CheckedListBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.chkRecur = new Telerik.WinControls.UI.RadCheckBox();
            this.cboInterval = new System.Windows.Forms.ComboBox();
            this.dtpCustom1 = new System.Windows.Forms.DateTimePicker();
            this.dtpCustom2 = new System.Windows.Forms.DateTimePicker();
            this.lnkAddAnotherTime = new System.Windows.Forms.LinkLabel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.radPanelSeperator = new Telerik.WinControls.UI.RadPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelBackGround)).BeginInit();
            this.radPanelBackGround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelTitle)).BeginInit();
            this.radPanelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelSeperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanelBackGround
            // 
            this.radPanelBackGround.Controls.Add(this.radPanelTitle);
            this.radPanelBackGround.Controls.Add(this.lblFrequency);
            this.radPanelBackGround.Controls.Add(this.cboFrequency);
            this.radPanelBackGround.Controls.Add(this.clbWeekDays);
            this.radPanelBackGround.Controls.Add(this.lblStartTime);
            this.radPanelBackGround.Controls.Add(this.dtpDate);
            this.radPanelBackGround.Controls.Add(this.dtpTime);
            this.radPanelBackGround.Controls.Add(this.chkRecur);
            this.radPanelBackGround.Controls.Add(this.cboInterval);
            this.radPanelBackGround.Controls.Add(this.dtpCustom1);
            this.radPanelBackGround.Controls.Add(this.dtpCustom2);
            this.radPanelBackGround.Controls.Add(this.lnkAddAnotherTime);
            this.radPanelBackGround.Controls.Add(this.lblInfo);
            this.radPanelBackGround.Controls.Add(this.radPanelSeperator);
            this.radPanelBackGround.Controls.Add(this.btnCancel);
            this.radPanelBackGround.Controls.Add(this.btnSave);
            this.radPanelBackGround.Location = new System.Drawing.Point(0, 0);
            this.radPanelBackGround.Name = "radPanelBackGround";
            this.radPanelBackGround.Size = new System.Drawing.Size(420, 330);
            this.radPanelBackGround.TabIndex = 0;
            // 
            // radPanelTitle
            // 
            this.radPanelTitle.Controls.Add(this.lnkClose);
            this.radPanelTitle.Controls.Add(this.lblTitle);
            this.radPanelTitle.Location = new System.Drawing.Point(0, 0);
            this.radPanelTitle.Name = "radPanelTitle";
            this.radPanelTitle.Size = new System.Drawing.Size(420, 32);
            this.radPanelTitle.TabIndex = 20;
            // 
            // lnkClose
            // 
            this.lnkClose.AutoSize = true;
            this.lnkClose.Location = new System.Drawing.Point(394, 6);
            this.lnkClose.Name = "lnkClose";
            this.lnkClose.Size = new System.Drawing.Size(11, 13);
            this.lnkClose.TabIndex = 21;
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
            this.lblTitle.TabIndex = 22;
            this.lblTitle.Text = "Add Schedule";
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrequency.Location = new System.Drawing.Point(20, 51);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(68, 15);
            this.lblFrequency.TabIndex = 1;
            this.lblFrequency.Text = "Frequency:";
            // 
            // cboFrequency
            // 
            // Daily and Weekly are the two frequencies ScheduleManager.CreateSchedule knows:
            // "DAILY" runs on all seven days, anything else takes the days ticked in clbWeekDays.
            // 
            this.cboFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFrequency.FormattingEnabled = true;
            this.cboFrequency.Items.AddRange(new object[] {
            "Daily",
            "Weekly"});
            this.cboFrequency.Location = new System.Drawing.Point(120, 47);
            this.cboFrequency.Name = "cboFrequency";
            this.cboFrequency.Size = new System.Drawing.Size(140, 21);
            this.cboFrequency.TabIndex = 2;
            this.cboFrequency.SelectedIndexChanged += new System.EventHandler(this.cboFrequency_SelectedIndexChanged);
            // 
            // clbWeekDays
            // 
            // The items are the English DayOfWeek names, because CreateSchedule parses each
            // checked item with Enum.Parse(typeof(DayOfWeek), ...).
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
            this.clbWeekDays.Location = new System.Drawing.Point(120, 77);
            this.clbWeekDays.MultiColumn = true;
            this.clbWeekDays.Name = "clbWeekDays";
            this.clbWeekDays.Size = new System.Drawing.Size(285, 60);
            this.clbWeekDays.TabIndex = 3;
            this.clbWeekDays.Visible = false;
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartTime.Location = new System.Drawing.Point(20, 152);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(67, 15);
            this.lblStartTime.TabIndex = 4;
            this.lblStartTime.Text = "Start Time:";
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(120, 148);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(130, 21);
            this.dtpDate.TabIndex = 5;
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(258, 148);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(70, 21);
            this.dtpTime.TabIndex = 6;
            // 
            // chkRecur
            // 
            this.chkRecur.Location = new System.Drawing.Point(20, 186);
            this.chkRecur.Name = "chkRecur";
            this.chkRecur.Size = new System.Drawing.Size(90, 18);
            this.chkRecur.TabIndex = 7;
            this.chkRecur.Text = "Recurrence";
            this.chkRecur.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkRecur_ToggleStateChanged);
            // 
            // cboInterval
            // 
            // Index 0 means that no interval was chosen. "Every Hour" and "Every N Hours" are the
            // shapes ScheduleManager.GetSchIntervals turns into minutes, up to the 5 hours its
            // conflict check allows for. The dashed entry is the separator that
            // cboInterval_SelectedIndexChanged sends back to index 0, and "Custom" opens the
            // custom time pickers.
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
            this.cboInterval.Location = new System.Drawing.Point(120, 184);
            this.cboInterval.Name = "cboInterval";
            this.cboInterval.Size = new System.Drawing.Size(140, 21);
            this.cboInterval.TabIndex = 8;
            this.cboInterval.Visible = false;
            this.cboInterval.SelectedIndexChanged += new System.EventHandler(this.cboInterval_SelectedIndexChanged);
            // 
            // dtpCustom1
            // 
            this.dtpCustom1.CustomFormat = "HH:mm";
            this.dtpCustom1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCustom1.Location = new System.Drawing.Point(120, 216);
            this.dtpCustom1.Name = "dtpCustom1";
            this.dtpCustom1.ShowUpDown = true;
            this.dtpCustom1.Size = new System.Drawing.Size(70, 21);
            this.dtpCustom1.TabIndex = 9;
            this.dtpCustom1.Visible = false;
            // 
            // dtpCustom2
            // 
            this.dtpCustom2.CustomFormat = "HH:mm";
            this.dtpCustom2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCustom2.Location = new System.Drawing.Point(198, 216);
            this.dtpCustom2.Name = "dtpCustom2";
            this.dtpCustom2.ShowUpDown = true;
            this.dtpCustom2.Size = new System.Drawing.Size(70, 21);
            this.dtpCustom2.TabIndex = 10;
            this.dtpCustom2.Visible = false;
            // 
            // lnkAddAnotherTime
            // 
            this.lnkAddAnotherTime.AutoSize = true;
            this.lnkAddAnotherTime.Location = new System.Drawing.Point(276, 220);
            this.lnkAddAnotherTime.Name = "lnkAddAnotherTime";
            this.lnkAddAnotherTime.Size = new System.Drawing.Size(92, 13);
            this.lnkAddAnotherTime.TabIndex = 11;
            this.lnkAddAnotherTime.TabStop = true;
            this.lnkAddAnotherTime.Text = "Add another time";
            this.lnkAddAnotherTime.Visible = false;
            this.lnkAddAnotherTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddAnotherTime_LinkClicked);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(20, 250);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(330, 14);
            this.lblInfo.TabIndex = 12;
            this.lblInfo.Text = "Scan times must be at least 2 hours apart from other schedules.";
            // 
            // radPanelSeperator
            // 
            this.radPanelSeperator.Location = new System.Drawing.Point(1, 274);
            this.radPanelSeperator.Name = "radPanelSeperator";
            this.radPanelSeperator.Size = new System.Drawing.Size(418, 10);
            this.radPanelSeperator.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(236, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 30);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(324, 288);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 30);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 330);
            this.ControlBox = false;
            this.Controls.Add(this.radPanelBackGround);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSchedule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Schedule";
            this.Load += new System.EventHandler(this.FrmSchedule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radPanelBackGround)).EndInit();
            this.radPanelBackGround.ResumeLayout(false);
            this.radPanelBackGround.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelTitle)).EndInit();
            this.radPanelTitle.ResumeLayout(false);
            this.radPanelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelSeperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
