/*
 * Lists every schedule .ini file in the schedules folder as a grid row, lets the user open one for
 * editing by clicking its Start IP cell, and deletes the checked rows together with their
 * schedules. The constructor puts the Select checkbox column at index 0, and Load then adds ten
 * more columns. Rows added by position in ShowSchdules and cells read by index elsewhere depend on
 * that order: 1 Start IP, 2 End IP, 3 Username, 5 Frequency, 7 TimeStamp, 8 decrypted password, 9
 * StartTime and 10 last scan date. Editing works through shared static fields on Declarations: the
 * click handler fills them from the row and its .ini file, opens FrmEditCredentials modally,
 * reloads the grid and then clears most of them. After load, after a delete and after a grid value
 * change, the Delete, Save and Print buttons are themed enabled when the grid has rows and
 * disabled when it is empty.
 */
using System;
using System.Data;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using System.IO;

namespace IPScanner {
    public partial class FrmCredential:Form {
        //declarations
        private Cursor originalCursor;
        /// <summary>
        /// Backing fields for the public StartIP, EndIP, UserName and Pwd properties.
        /// </summary>
        private string startIP;
        private string endIP;
        private string userName;
        private string pwd;
        
        //creates a class instance for clsTheme 
        private clsTheme objTheme = new clsTheme();

        public FrmCredential() {
            InitializeComponent();
            // Inserts the Select checkbox column right after designer setup and before Load adds
            // the other columns, which keeps it at index 0 and shifts every later column up by
            // one.
            AddCheckColumn();
        }

        /// <summary>
        /// UpdateSchCredentials runs before the schedule files are read. InitializeGrid must come
        /// before ShowSchdules because rows are added by position and need all eleven columns to
        /// exist. Button state is then set from the loaded row count.
        /// </summary>
        private void FrmCredential_Load(object sender, EventArgs e) {
            ScheduleManager  sch = new ScheduleManager();
            sch.UpdateSchCredentials();
            InitializeGrid();
            ShowSchdules();
            if(GetRowsCount(dgvCredentialDet) > 0) {
                InitializeNormalButton();
            }
            else {
                InitializeDisabledButton();
            }
        }

        //function to initialize disabled buttons
        private void InitializeDisabledButton() {
            // Sets the same text, font and hand cursor as the enabled state, but with the disable
            // theme and Enabled false. Each theme call returns the button, which is stored back in
            // its field. An exception is logged and leaves the remaining buttons as they were.
            try {
                btnDelete.Font = objTheme.TwelveBold;
                btnDelete.Text = "Delete Scan";
                btnDelete = objTheme.RadButtonDisableTheme(btnDelete);
                btnDelete.Cursor = Cursors.Hand;
                btnDelete.Enabled = false;

                btnSaveXls.Font = objTheme.TwelveBold;
                btnSaveXls.Text = "Save as .xls file";
                btnSaveXls = objTheme.RadButtonDisableTheme(btnSaveXls);
                btnSaveXls.Cursor = Cursors.Hand;
                btnSaveXls.Enabled = false;

                btnPrint.Font = objTheme.TwelveBold;
                btnPrint.Text = "Print";
                btnPrint = objTheme.RadButtonDisableTheme(btnPrint);
                btnPrint.Cursor = Cursors.Hand;
                btnPrint.Enabled = false;

            } catch (Exception ex) {
                Declarations.lm.WriteToLog("FrmCredential", "InitializeDisabledButton", LogManager.MessageType.ERR, ex.Message);
            }
        }

        //function to initialize normal buttons
        private void InitializeNormalButton() {
            // Mirror of InitializeDisabledButton with the normal theme and Enabled true. It has no
            // try/catch, so a theme failure propagates to its caller: Load, the delete handler or
            // ValueChanged.
            btnDelete.Font = objTheme.TwelveBold;
            btnDelete.Text = "Delete Scan";
            btnDelete = objTheme.RadButtonNormalTheme(btnDelete);
            btnDelete.Cursor = Cursors.Hand;
            btnDelete.Enabled = true;

            btnSaveXls.Font = objTheme.TwelveBold;
            btnSaveXls.Text = "Save as .xls file";
            btnSaveXls = objTheme.RadButtonNormalTheme(btnSaveXls);
            btnSaveXls.Cursor = Cursors.Hand;
            btnSaveXls.Enabled = true;

            btnPrint.Font = objTheme.TwelveBold;
            btnPrint.Text = "Print";
            btnPrint = objTheme.RadButtonNormalTheme(btnPrint);
            btnPrint.Cursor = Cursors.Hand;
            btnPrint.Enabled = true;
        }

        //function to set default values for the controls
        private void InitializeControls() {
            // Applies the normal theme, the regular font and the application fore colour to the
            // three buttons without touching their Enabled state or Text.
            try {
                btnDelete = objTheme.RadButtonNormalTheme(btnDelete);
                btnDelete.Font = objTheme.TwelveRegular;
                btnDelete.ForeColor = objTheme.ApplicationForeColor;

                btnPrint = objTheme.RadButtonNormalTheme(btnPrint);
                btnPrint.Font = objTheme.TwelveRegular;
                btnPrint.ForeColor = objTheme.ApplicationForeColor; 
                
                btnSaveXls = objTheme.RadButtonNormalTheme(btnSaveXls);
                btnSaveXls.Font = objTheme.TwelveRegular;
                btnSaveXls.ForeColor = objTheme.ApplicationForeColor;
                
                btnDelete.Cursor = Cursors.Hand;
                btnPrint.Cursor = Cursors.Hand;
                btnSaveXls.Cursor = Cursors.Hand;
            } catch(Exception ex) {
                Declarations.lm.WriteToLog("FrmCredential", "InitializeControls", LogManager.MessageType.ERR, ex.Message);
            }
        }

        //function to create grid structure
        private void InitializeGrid() {
            try {
                // Columns are added in a fixed order after the Select column already at index 0,
                // so they land at indexes 1 to 10. Rows from ShowSchdules and the index lookups in
                // the click, delete and formatting handlers all depend on this order.
                dgvCredentialDet.AutoGenerateColumns = false;
                dgvCredentialDet.Columns.Add("Start IP", "Start IP", "Start IP");
                dgvCredentialDet.Columns.Add("EndIP", "End IP", "End IP");
                dgvCredentialDet.Columns.Add("Username", "Username", "Username");
                dgvCredentialDet.Columns.Add("Password", "Password", "Password");
                dgvCredentialDet.Columns.Add("Frequency", "Frequency", "Frequency");
                dgvCredentialDet.Columns.Add("Recurrence(Hours)", "Recurrence(Hours)", "Recurrence(Hours)");
                dgvCredentialDet.Columns.Add("TimeStamp", "TimeStamp", "TimeStamp");
                dgvCredentialDet.Columns.Add("Pwd", "Pwd", "Pwd");
                dgvCredentialDet.Columns.Add("StartTime", "StartTime", "StartTime");
                dgvCredentialDet.Columns.Add("LastScan", "Last Scan Date", "Last Scan Date");
                dgvCredentialDet.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
                // Index 0 is the Select checkbox column: a fixed 50-pixel column with filtering,
                // grouping, resizing and sorting turned off.
                dgvCredentialDet.Columns[0].BestFit();
                dgvCredentialDet.Columns[0].Width = 50;
                dgvCredentialDet.Columns[0].AllowFiltering = false;
                dgvCredentialDet.Columns[0].AllowGroup = false;
                dgvCredentialDet.Columns[0].AllowResize = false;
                dgvCredentialDet.Columns[0].AllowSort = false;
                dgvCredentialDet.Columns[1].BestFit();
                dgvCredentialDet.Columns[2].BestFit();
                dgvCredentialDet.Columns[3].BestFit();
                dgvCredentialDet.Columns[4].BestFit();
                dgvCredentialDet.Columns[5].BestFit();

                // Index 9 is StartTime. Indexes 7 (TimeStamp) and 8 (decrypted password) are
                // hidden but still hold the values the click and delete handlers read. Indexes 6
                // (Recurrence) and 10 (last scan date) get a fixed width of 100.
                dgvCredentialDet.Columns[9].BestFit();
                dgvCredentialDet.Columns[7].IsVisible = false;
                dgvCredentialDet.Columns[8].IsVisible = false;
                dgvCredentialDet.Columns[6].Width = 100;
                dgvCredentialDet.Columns[10].Width = 100;

                dgvCredentialDet.AllowColumnResize = true;
                // The theme call returns the grid, which is stored back. The border width and font
                // set after it override what the theme applied. The three handlers are attached
                // here, and Load is the only caller, so each is attached once.
                dgvCredentialDet = objTheme.RadGridViewTheme(dgvCredentialDet, 9);
                dgvCredentialDet.GridViewElement.BorderLeftWidth = 1;
                dgvCredentialDet.Font = objTheme.TwelveRegular;
                dgvCredentialDet.MouseMove += dgv_MouseMove;
                dgvCredentialDet.CellClick += dgv_CellClick;
                dgvCredentialDet.RowFormatting += dgvIPScanned_RowFormatting;
            } catch (Exception ex) {
                Declarations.lm.WriteToLog("FrmCredential", "InitializeGrid", LogManager.MessageType.ERR, ex.Message);
            }
        }

        //event to cahnge cursor when user moves over to another cell
        private void dgv_MouseMove(object sender, MouseEventArgs e) {
            try {
                // Finds the element under the pointer. When that is a child element inside a cell
                // rather than the cell itself, the code walks up to the enclosing data cell.
                var element = dgvCredentialDet.RootElement.ElementTree.GetElementAtPoint(e.Location);
                var cell = element as GridDataCellElement;
                if(cell == null && element != null) {
                    cell = element.FindAncestor<GridDataCellElement>();
                }
                if(cell != null && cell.ColumnInfo.Name == "Start IP") {
                    // originalCursor doubles as a flag: it is non-null only while the hand cursor
                    // is showing. The grid's own cursor is therefore saved once on entering a
                    // Start IP cell and restored once on leaving it.
                    if(originalCursor == null) {
                        originalCursor = dgvCredentialDet.Cursor;
                        dgvCredentialDet.Cursor = Cursors.Hand;
                    }
                }
                else if(originalCursor != null) {
                    dgvCredentialDet.Cursor = originalCursor;
                    originalCursor = null; 
                }
                if(cell != null) {
                    // Shows the full cell text as a tooltip, so values cut off by narrow columns
                    // can still be read.
                    cell.ToolTipText = cell.Text;
                }
            } catch (Exception ex) {
                Declarations.lm.WriteToLog("FrmCredential", "dgv_MouseMove", LogManager.MessageType.ERR, ex.Message);
            }
        }

        //event when grid cell is cliked
        private void dgv_CellClick(object sender, GridViewCellEventArgs e) {
            try {
                string iniFileName = string.Empty;
                GridCellElement cell = dgvCredentialDet.TableElement.GetCellElement(e.Row, e.Column);
                // Only clicks raised by a data cell are handled; clicks from other elements, such
                // as header cells, do nothing.
                if (sender is GridDataCellElement) {
                    // Clicking anywhere in the Select cell flips its boolean value.
                    if(cell.ColumnInfo.Name == "Select") {
                        if((bool)e.Row.Cells[0].Value) {
                            e.Row.Cells[0].Value = false;
                        }
                        else {
                            e.Row.Cells[0].Value = true;
                        }
                    }
                    else if(cell.ColumnInfo.Name == "Start IP") {
                        clsEncDecAE256 objEncDec = new clsEncDecAE256();
                        // The schedule file is found from the hidden TimeStamp column; for
                        // example, TimeStamp 123 opens Schedules\IPScanner_123.ini under AppPath,
                        // the same name pattern ShowSchdules splits on '_'.
                        iniFileName = "IPScanner_" + e.Row.Cells[7].Value.ToString() + ".ini";
                        IniManager ini = new IniManager(Declarations.AppPath + "\\Schedules\\" + iniFileName);

                        // The edit form gets its input through these shared Declarations fields.
                        // Column 8 holds the password already decrypted by ShowSchdules, not the
                        // mask shown in column 4.
                        Declarations.GlbStartIP = e.Row.Cells[1].Value.ToString();
                        Declarations.GlbEndIP = e.Row.Cells[2].Value.ToString();
                        Declarations.GlbUserName = e.Row.Cells[3].Value.ToString();
                        Declarations.GlbPwd = e.Row.Cells[8].Value.ToString();
                        Declarations.GlbTimeStamp = e.Row.Cells[7].Value.ToString().Trim();
                        Declarations.GlbFrequency = e.Row.Cells[5].Value.ToString();

                        Declarations.GlbDate = string.Format("{0:MM/dd/yyyy}", (e.Row.Cells["StartTime"].Value.ToString()));
                        Declarations.GlbTime = string.Format("{0:HH:mm}", (e.Row.Cells["StartTime"].Value.ToString()));

                        // Mac and Linux credentials exist only in the .ini file, not in the grid,
                        // and their passwords are decrypted here.
                        Declarations.Mac_Username = ini.IniReadValue("MAC", "USERNAME");
                        Declarations.Mac_Password = objEncDec.DecryptString(ini.IniReadValue("MAC", "PASSWORD"));
                        
                        Declarations.Linux_Username = ini.IniReadValue("LINUX", "USERNAME");
                        Declarations.Linux_Password = objEncDec.DecryptString(ini.IniReadValue("LINUX", "PASSWORD"));

                        // When no Windows, Mac or Linux username is available, the edit form is
                        // not opened.
                        if(String.IsNullOrEmpty(Declarations.GlbUserName) && String.IsNullOrEmpty(Declarations.Mac_Username) &&  String.IsNullOrEmpty(Declarations.Linux_Username)){
                            RadMessageBox.Show("Complete details are not loaded, Please try again after some time." + Environment.NewLine, "Credentials", MessageBoxButtons.OK, RadMessageIcon.Error);
                            Declarations.lm.WriteToLog("FrmCredential.cs", "dgv_CellClick", LogManager.MessageType.MSG, "User got message saying that : 'Complete details is not loaded, Please try again after some time.' It is because webpost didn't send the complete information or got failed.");
                            return;
                        }

                        if(Declarations.GlbFrequency == "Weekly") {
                            Declarations.weekdays = ini.IniReadValue("SETTING", "WDAYS");
                        }

                        // REPEAT is stored as text; only the exact value 1 turns the repeat flag
                        // on, and any other value turns it off.
                        if(ini.IniReadValue("SETTING", "REPEAT") == "1") {
                            Declarations.GlbRptFlag = true;
                        }
                        else {
                            Declarations.GlbRptFlag = false;
                        }
                        Declarations.GlbInterval = ini.IniReadValue("SETTING", "INTERVAL");
                        if (Declarations.GlbInterval == "Custom") {
                            // CUSTOM-TIMES is a comma-separated list. Empty entries are dropped
                            // and at most the first two are used: 08:00,,17:00 gives 08:00 and
                            // 17:00, and a single value fills only GlbCustomTime1.
                            string[] value = ini.IniReadValue("SETTING", "CUSTOM-TIMES").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            if (value.Length > 0) { Declarations.GlbCustomTime1 = value[0]; }
                            if (value.Length > 1) { Declarations.GlbCustomTime2 = value[1]; }
                        }

                        FrmEditCredentials objfrmEdtSchedule = new FrmEditCredentials();
                        // ShowDialog blocks until the edit form closes, so the grid is reloaded
                        // from the .ini files, with any saved changes, before the shared fields
                        // are cleared.
                        objfrmEdtSchedule.ShowDialog();
                        ShowSchdules();

                        // Clears the shared schedule fields so they no longer carry this row's
                        // values once editing is over.
                        Declarations.GlbStartIP = String.Empty;
                        Declarations.GlbEndIP = String.Empty;
                        Declarations.GlbUserName = String.Empty;
                        Declarations.GlbPwd = String.Empty;
                        Declarations.GlbTimeStamp = String.Empty;
                        Declarations.GlbFrequency = String.Empty;
                        Declarations.GlbDate = String.Empty;
                        Declarations.GlbTime = String.Empty;
                        Declarations.GlbRptFlag = false;
                        Declarations.GlbInterval = String.Empty;
                        Declarations.GlbCustomTime1 = String.Empty;
                        Declarations.GlbCustomTime2 = String.Empty;
                    }
                }
            } catch (Exception ex) {
                Declarations.lm.WriteToLog("FrmCredential", "dgv_CellClick", LogManager.MessageType.ERR, ex.Message);
            }
        }

        //event for row formatting 
        private void dgvIPScanned_RowFormatting(object sender, RowFormattingEventArgs e) {
            try {
                // Converts the zero-based index to one-based. Index 1 gives CurRow 2, which is
                // even, so it gets the alternate colour; index 0 gives CurRow 1, so it gets the
                // normal colour.
                int CurRow = e.RowElement.RowInfo.Index + 1;
                int remainder;
                Math.DivRem(CurRow, 2, out remainder);
                if(remainder == 0) {
                // All four BackColor stops get the same colour, so the stripe shows as one flat
                // colour.
                e.RowElement.BackColor = objTheme.RadGrid_AlternateRowBackColor;
                e.RowElement.BackColor2 = objTheme.RadGrid_AlternateRowBackColor;
                e.RowElement.BackColor3 = objTheme.RadGrid_AlternateRowBackColor;
                e.RowElement.BackColor4 = objTheme.RadGrid_AlternateRowBackColor;
                }
                else 
                {
                e.RowElement.BackColor = objTheme.RadGrid_RowBackColor;
                e.RowElement.BackColor2 = objTheme.RadGrid_RowBackColor;
                e.RowElement.BackColor3 = objTheme.RadGrid_RowBackColor;
                e.RowElement.BackColor4 = objTheme.RadGrid_RowBackColor;
                }
                // A checked Select cell overrides the stripe colour. DrawFill and a Solid gradient
                // make the selected colour fill the whole row.
                if((bool)e.RowElement.RowInfo.Cells[0].Value) {
                    e.RowElement.DrawFill = true;
                    e.RowElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                    e.RowElement.BackColor = objTheme.RadGrid_SelectedRowBackColor;
                    e.RowElement.BackColor2 = objTheme.RadGrid_SelectedRowBackColor;
                    e.RowElement.BackColor3 = objTheme.RadGrid_SelectedRowBackColor;
                    e.RowElement.BackColor4 = objTheme.RadGrid_SelectedRowBackColor;
                }
            } catch(Exception ex) {
                Declarations.lm.WriteToLog("FrmCredential", "dgvIPScanned_RowFormatting", LogManager.MessageType.ERR, ex.Message);
            }
        }

        //function to display schedule .ini file in grid
        public void ShowSchdules() {
            try {
                clsEncDecAE256 objEncDec = new clsEncDecAE256();
                string TimeStamp = string.Empty;
                string dayTime = string.Empty;
                string LastScan = string.Empty;

                // Nothing is loaded when the schedules folder does not exist.
                if(Directory.Exists(Declarations.SchedulePath)) {
                    string[] arrfiles = Directory.GetFiles(Declarations.SchedulePath);
                    // Existing rows are cleared first because this method also runs to refresh the
                    // grid after an edit or a delete.
                    dgvCredentialDet.RowCount = 0;
                    for(int k = 0; k <= arrfiles.Length - 1; k++) {
                        LastScan = "";
                        IniManager ini = new IniManager(arrfiles[k].ToString());
                        // The TimeStamp is the second underscore-separated part of the file name
                        // before its first dot, so IPScanner_123.ini gives 123. A name without an
                        // underscore throws, and the outer catch then ends the load, keeping the
                        // rows added so far.
                        TimeStamp = Path.GetFileName(arrfiles[k]).Split('.')[0].Split('_')[1].Trim();
                        // GetLastScanDir returns an empty string when no scan folder matches this
                        // range, which leaves the Last Scan Date cell blank.
                        string strDirPath = GetLastScanDir(ini.IniReadValue("SETTING", "StartIP"), ini.IniReadValue("SETTING", "EndIP"));
                        if(strDirPath != "") {
                            // Appending a wildcard and taking the directory name gives back the
                            // folder path, so this yields the folder's own name. Its part before
                            // the first underscore must be a yyyyMMddHHmmss stamp, reformatted
                            // here as yyyy-MM-dd HH:mm. Any other text throws and ends the load
                            // through the outer catch.
                            strDirPath = Path.GetFileName((Path.GetDirectoryName(strDirPath + "\\*.*")));
                            LastScan = strDirPath.Split('_')[0];
                            string format = "yyyyMMddHHmmss";
                            LastScan = DateTime.ParseExact(LastScan, format, null).ToString("yyyy-MM-dd HH:mm");
                        }

                        // StartDate and StartTime must be in MM/dd/yyyy and HH:mm form. They are
                        // joined with a space, parsed with the invariant culture and shown as
                        // yyyy-MM-dd HH:mm.
                        dayTime = DateTime.ParseExact(ini.IniReadValue("SETTING", "StartDate") + " " + ini.IniReadValue("SETTING", "StartTime"), "MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm");
                        // Values are given in column order 0 to 10. Select starts unchecked, and
                        // column 4 shows a fixed mask while the decrypted password goes into the
                        // hidden column 8.
                        dgvCredentialDet.Rows.Add(new Object[] { false, ini.IniReadValue("SETTING", "StartIP"), ini.IniReadValue("SETTING", "EndIP"), ini.IniReadValue("SETTING", "UserName"), "*******", ini.IniReadValue("SETTING", "Frequency"), ini.IniReadValue("SETTING", "INTERVAL"), TimeStamp, objEncDec.DecryptString(ini.IniReadValue("SETTING", "Password")), dayTime, LastScan });
                    }
                }
            } catch (Exception ex) {
                Declarations.lm.WriteToLog("FrmCredential", "ShowSchdules", LogManager.MessageType.ERR, ex.Message);
            }
        }

        //function to get last Scan file name
        private string GetLastScanDir(string StartIP,string EndIP) {
            try {
                var dir = new DirectoryInfo(Declarations.AppPath+"\\ScanData")
                          .GetDirectories("*_"+StartIP+"-"+EndIP,System.IO.SearchOption.AllDirectories)
                          .OrderByDescending(d=>d.LastWriteTimeUtc)
                          .First();

                return dir.FullName;
            } catch (Exception ex) {
                return string.Empty;
            }
        }

        //adding the check column to the grid
        private void AddCheckColumn() {
            // The column name Select is what dgv_CellClick compares against; the empty header text
            // leaves the header cell blank.
            CustomCheckBoxColumn cbc = new CustomCheckBoxColumn();
            cbc.Name = "Select";
            cbc.HeaderText = "";

            //insert new column at first index position
            dgvCredentialDet.Columns.Insert(0, cbc);
        }

        //print grid data
        private void btnPrint_Click(object sender, EventArgs e) {
            // Printing is left entirely to PrintGridData, which receives the grid itself.
            PrintGridData objPrintData = new PrintGridData();
            objPrintData.PrintDGV(dgvCredentialDet);
        }

        // checking if any check box is getting selected or not
        private bool CheckIfSelected() {
            // Stops at the first checked row; an empty grid returns false.
            bool ISCheck = false;
            for (int z = 0; z <= dgvCredentialDet.Rows.Count - 1; z++) {
                if ((bool)dgvCredentialDet.Rows[z].Cells[0].Value) {
                    ISCheck = true;
                    break;
                }
            }
            return ISCheck;
        }

        //action to perform on delete button
        private void btnDelete_Click(object sender, EventArgs e) {
            // Nothing is deleted without at least one checked row. After the OK confirmation, a
            // delete count of 0, which DeleteGrid also returns after a logged error, shows the
            // same prompt. Otherwise the grid is reloaded and ServiceManager.RestartService is
            // called for the scheduler service with 1000.
            if(!CheckIfSelected()) {
                RadMessageBox.Show("Select IP Range", "Delete Scan", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
            else if(RadMessageBox.Show("Are you sure you want to delete the selected IPs schedule", "Delete Scan", MessageBoxButtons.OKCancel, RadMessageIcon.Question) == DialogResult.OK) {
                if(DeleteGrid() == 0) { RadMessageBox.Show("Select IP Range", "Delete Scan", MessageBoxButtons.OK, RadMessageIcon.Info); }
                else {
                    ShowSchdules();
                    dgvCredentialDet.Refresh();
                    RadMessageBox.Show("Scanned IP Range deleted successfully", "Delete Scan", MessageBoxButtons.OK, RadMessageIcon.Info);
                    ServiceManager.RestartService("SYMELIAScheduler",1000);
                }
            }
           // Button state is recomputed on every path, including a cancelled confirmation, so
           // deleting the last schedule disables the buttons.
           if(GetRowsCount(dgvCredentialDet) > 0) {
                InitializeNormalButton();
           }
           else{
                  InitializeDisabledButton();
           }
        }

        //Deleting the selected ip ranges
        private int DeleteGrid() {
            try {
                IniManager ini = new IniManager(Declarations.SchedulePath);

                int selIPcount = 0;
                IniManager iniAddNet = new IniManager(Declarations.AddSubNetIniPath);

                // Each checked row's schedule is deleted by its TimeStamp and trimmed IP range.
                // The web status post gets the untrimmed IPs, and its exceptions are swallowed so
                // one failed post does not stop the other deletions.
                for(int y = 0; y <= dgvCredentialDet.Rows.Count - 1; y++) {
                        if((bool)dgvCredentialDet.Rows[y].Cells[0].Value) {
                        selIPcount++;
                        ScheduleManager objscheduler = new ScheduleManager();
                        objscheduler.DeleteSchedule(dgvCredentialDet.Rows[y].Cells[7].Value.ToString().Trim(), dgvCredentialDet.Rows[y].Cells[1].Value.ToString().Trim(), dgvCredentialDet.Rows[y].Cells[2].Value.ToString().Trim());
                            try{
                                objscheduler.WebpostDeleteStatus(dgvCredentialDet.Rows[y].Cells[1].Value.ToString(),dgvCredentialDet.Rows[y].Cells[2].Value.ToString());
                            } catch(Exception) { }
                        }
                    }
                return selIPcount;
            } catch (Exception ex) {
                // A failure in DeleteSchedule ends the loop here, and the method returns 0 even if
                // earlier rows were already removed.
                Declarations.lm.WriteToLog("FrmCredential", "DeleteGrid", LogManager.MessageType.ERR, ex.Message);
                return 0;
            }
        }

        public string StartIP {
            get { return startIP; }
            set { startIP = value; }
        }

        public string EndIP {
            get { return endIP; }
            set { endIP = value; }
        }

        public string UserName {
            get { return userName; }
            set { userName = value; }
        }

        public string Pwd {
            get { return pwd; }
            set { pwd = value; }
        }

        //save the grid data into xls format
        private void btnSaveXls_Click(object sender, EventArgs e) {
            // Export is left to ExportToExcel, which receives the grid itself.
            ExportToExcel objExpExcel = new ExportToExcel();
            objExpExcel.ExportGridDataToExcel(dgvCredentialDet);
        }

        //function to get the count of the rows
        private int GetRowsCount(RadGridView rgv) {
            // The buttons are enabled whenever the grid has at least one row, checked or not.
            try {
                // Adds one per row, so the result equals rgv.Rows.Count. An exception yields 0,
                // which callers treat as an empty grid and disable the buttons.
                int count = 0;
                for(int i = 0; i <= rgv.Rows.Count - 1; i++) {
                    count = count + 1;
                }
                return count;
            }catch(Exception ex) {
                return 0;
            }
        }

        //event to handle toggle button of check column
        private void dgvCredentialDet_ValueChanged(object sender, EventArgs e) {
            // Fires when a cell value changes, such as a Select toggle. The check uses only the
            // row count, so toggling a box does not change which button state is applied.
            if(GetRowsCount(dgvCredentialDet) > 0) {
                InitializeNormalButton();
            }
            else {
                InitializeDisabledButton();
            }
        }
    }
}
