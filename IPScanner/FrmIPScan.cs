/*
 * Runs one screen that scans an IPv4 range for machines and installs or updates agents on the
 * machines it finds, while an external CommunicationChannel.exe process does the network work.
 * Scans and deployments share one path: settings go into UIConfig.ini, the process starts with
 * that file as its argument, and a FileSystemWatcher turns each host XML file it writes into a
 * grid row or a status change. Watcher and process callbacks run off the UI thread, so grid,
 * label, progress and button changes go through Invoke. Saved ranges and their credentials live in
 * AddSubNet.ini and appear as a clickable list, and choosing one reloads its inputs and its newest
 * scan folder. When the form is first shown, the scanner and its agent setups are checked for
 * updates through clsAutoUpdate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Xml.Linq;

namespace IPScanner
{
    /// <summary>
    /// Main scan screen. Runs scans and agent deployments by writing UIConfig.ini, starting
    /// CommunicationChannel.exe and reading, through a FileSystemWatcher, the host XML files it
    /// writes. Grid columns have fixed indexes: 0 Select, 1 IP address, 2 host name, 3 MAC, 4 OS, 5
    /// agent status, 6 resource type, 7 agent version, 8 machine status, 9 description. Most
    /// handlers read cells by these numbers.
    /// </summary>
    public class FrmIPScan : Form
    {        
        /// <summary>
        /// Recreated for each scan or deployment in InitializeFileWatcher and disposed when that
        /// job ends. Its handlers run on thread-pool threads and reach the grid through Invoke.
        /// </summary>
        private FileSystemWatcher watcher;
        /// <summary>
        /// Last octets of the start and end IP; they size the scan progress bar.
        /// </summary>
        private short stno, endno;
        /// <summary>
        /// Counters shared by UpdateDataTable, ShowLastScanData and DisplayScanCount.
        /// </summary>
        private int AgtInstCnt;
        /// <summary>
        /// Counts rows whose agent is not installed or failed to install. UpdateDataTable and
        /// ShowLastScanData add to it as rows arrive, and btnStartScan_Click zeroes it at the start
        /// of a scan.
        /// </summary>
        private int AgtNotInstCnt;
        private int AgtNotUpdateCnt;
        /// <summary>
        /// When true, the auto-update progress dialog is not shown, and the update block in
        /// CheckForUpdate is entered even if no update flag is set.
        /// </summary>
        public bool HidePopup = false;
        /// <summary>
        /// Same "start to end" form used for AddSubNet.ini section names; empty if either box is
        /// blank.
        /// </summary>
        public string StartIP_EndIP { get { if (this.txtStartIP.Text.Trim() != "" && this.txtEndIP.Text.Trim() != "") { return txtStartIP.Text.Trim() + " to " + txtEndIP.Text.Trim(); } else { return ""; } } }
        /// <summary>
        /// Supplies the fonts, colours and themed controls. Several Initialize methods hand a
        /// control to one of its methods and store the control it returns back in the same field.
        /// </summary>
        private clsTheme objTheme = new clsTheme();
        System.Data.DataTable dt = new System.Data.DataTable();
        
        public FrmIPScan()
        {
            InitializeComponent();

            // Runs before InitializeGrid in Load, so the check column sits at index 0 and the data
            // columns take 1 to 9.
            AddCheckColumn();

            this.txtStartIP.Text = "";
            this.txtEndIP.Text = "";
            // Placeholder text; every check treats this exact value as an empty user name.
            this.txtUserName.Text = @"domain\username";
            this.txtPwd.Text = "";
        }

        #region "Main Screen Event"

        /// <summary>
        /// Raised once, after the constructor has built the controls and added the check column,
        /// and before the form is first shown and Shown runs the update check.
        /// </summary>
        private void FrmIPScan_Load(object sender, EventArgs e)
        {
            // One try covers every step, so an exception in any initializer skips all later ones,
            // EnableButtons included. The log line after each step shows how far loading got.
            try
            {
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "IPScanner main screen loaded...");
                // Sets a flat white fill on Install, Save and Print and attaches the balloon
                // tooltips of the three info icons.
                buttonFormat();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "buttonFormat");
                // Adds the nine data columns after the check column, sets their minimum widths and
                // attaches the grid's mouse, click and row-formatting handlers.
                InitializeGrid();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "InitializeGrid");
                // Writes UIConfig.ini with the still-empty fields, so the file and the Setup
                // folders exist before any scan.
                CreateConfigFile();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "CreateConfigFile");
                // Sizes and docks the left, subnet, footer and status panels and adds the
                // separator lines. It must run before InitializeAddSubnet, which adds the range
                // list into radPanelLeft.
                RadPanelLeftInitialize();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "RadPanelLeftInitialize");
                StartScanbtnInitialize();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "StartScanbtnInitialize");
                BtnSubnetInitialize();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "BtnSubnetInitialize");                
                InitializeTextBox();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "InitializeTextBox");
                InitializeLabel();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "InitializeLabel");                
                // Builds the range list from AddSubNet.ini. With no saved range it also hides the
                // same-credentials panel and puts the placeholder user name back.
                InitializeAddSubnet();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "InitializeAddSubnet");
                InitializeProgressBar();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "InitializeProgressBar");
                // At load the grid is empty and the boxes are blank or hold the placeholder, so
                // Start Scan and all three action buttons start disabled.
                EnableButtons();
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.MSG, "EnableButtons");
            }
            catch (Exception ex)
            {
                // Only the message is logged, so the form still opens, with every step after the
                // failing one skipped.
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_Load", LogManager.MessageType.ERR, ex.Message);
            }
        }

        private void FrmIPScan_Shown(object sender, EventArgs e)
        {
            // Lets the form finish painting before CheckForUpdate, which can block the UI thread
            // on a modal progress dialog.
            Application.DoEvents();
            CheckForUpdate();
        }

        /// <summary>
        /// Checks the scanner itself and the agent setups. A scanner update takes precedence: when
        /// one is needed, agent setups are not updated in this pass.
        /// </summary>
        public void CheckForUpdate()
        {
            try
            {
                // The scanner's own updater object. It is also the one handed to CallAutoUpdate
                // below when the scanner needs an update.
                clsAutoUpdate au_RMMScanning = new clsAutoUpdate();
                au_RMMScanning.HideFromAddRemoveProgram();
                bool FlagIPUpdt = false;
                // The scanner check runs first, and only its up-to-date case is logged here.
                bool isIPScannerUpdate = au_RMMScanning.IsUpdateRequired();
                if (!isIPScannerUpdate)
                {
                    Declarations.lm.WriteToLog("FrmIPScan", "CheckForUpdate", LogManager.MessageType.MSG, "No Update Required. It is upto date ! ");
                }
                clsAutoUpdate au_DPMA = new clsAutoUpdate();
                clsAutoUpdate su_msMA = new clsAutoUpdate();
                // Each agent setup gets its own updater object, and the object used to check a
                // setup is the same one later asked to refresh it.
                clsAutoUpdate au_MAC = new clsAutoUpdate();
                clsAutoUpdate au_Linux32 = new clsAutoUpdate();
                clsAutoUpdate au_Linux64 = new clsAutoUpdate();
                clsAutoUpdate au_Barebone = new clsAutoUpdate();
                bool isDPMAUpdate = false;
                bool isMSMAUpdate = false;
                // The resource type is passed unchanged to IsSetupUpdtRequired. FlagIPUpdt is false
                // on this startup path and true on the deployment path.
                bool isMACAUpdate = CheckUpdateSetupForAgent(au_MAC, (int)clsAutoUpdate.UpdateType.MAC, "MACAgent", "MACAgent", FlagIPUpdt);
                bool isLinux32AUpdate = CheckUpdateSetupForAgent(au_Linux32, (int)clsAutoUpdate.UpdateType.Linux, "LinuxAgent32", "LinuxAgent32", FlagIPUpdt);
                bool isLinux64AUpdate = CheckUpdateSetupForAgent(au_Linux64, (int)clsAutoUpdate.UpdateType.Linux, "LinuxAgent64", "LinuxAgent64", FlagIPUpdt);
                bool isBareboneAUpdate = CheckUpdateSetupForAgent(au_Barebone, 8, "BAREBONE_AGENT", "BAREBONE_AGENT", FlagIPUpdt);
                bool isUpdateRequired = false;
                // Any single flag is enough to set isUpdateRequired. Both branches set the same
                // value, so the result is the OR of all the flags.
                if (isIPScannerUpdate | isDPMAUpdate | isMSMAUpdate | isMACAUpdate | isLinux32AUpdate | isLinux64AUpdate | isBareboneAUpdate)
                {
                    if (isIPScannerUpdate)
                    {
                        isUpdateRequired = true;
                    }
                    else
                        isUpdateRequired = true;
                }
                // HidePopup forces entry into this block, but each action inside still depends on
                // its own flag.
                if (isUpdateRequired || this.HidePopup)
                {
                    if (isIPScannerUpdate)
                    {
                        CallAutoUpdate(au_RMMScanning);
                    }
                    else
                    {
                        if (isDPMAUpdate)
                        {
                            UpdateSetupForAgent(au_DPMA, (int)clsAutoUpdate.UpdateType.All, "DPMA", "DPMAAgent", FlagIPUpdt);
                        }
                        if (isMSMAUpdate)
                        {
                            UpdateSetupForAgent(su_msMA, (int)clsAutoUpdate.UpdateType.All, "MSMA", "MSMAAgent", FlagIPUpdt);
                        }
                        // Each agent setup is refreshed only when its own check above returned
                        // true. The name and resource type passed are the same as in the check.
                        if (isMACAUpdate)
                        {
                            UpdateSetupForAgent(au_MAC, (int)clsAutoUpdate.UpdateType.MAC, "MACAgent", "MACAgent", FlagIPUpdt);
                        }
                        if (isLinux32AUpdate)
                        {
                            UpdateSetupForAgent(au_Linux32, (int)clsAutoUpdate.UpdateType.Linux, "LinuxAgent32", "LinuxAgent32", FlagIPUpdt);
                        }
                        if (isLinux64AUpdate)
                        {
                            UpdateSetupForAgent(au_Linux64, (int)clsAutoUpdate.UpdateType.Linux, "LinuxAgent64", "LinuxAgent64", FlagIPUpdt);
                        }
                        if (isBareboneAUpdate)
                        {
                            UpdateSetupForAgent(au_Barebone, 8, "BAREBONE_AGENT", "BAREBONE_AGENT", FlagIPUpdt);
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                // Any exception ends the remaining checks and updates for this pass. A fixed
                // message is logged, and the form carries on without an update.
                Declarations.lm.WriteToLog("FrmIPScan", "CheckForUpdate", LogManager.MessageType.ERR, "Error in updating Agent and RMM Scanning Tool");
            }
        }

        /// <summary>
        /// Hands the scanner update to the updater. When AutoUpdatePID is positive and popups are
        /// allowed, a modal progress dialog blocks this form until AutoUpdateClosed closes it from
        /// a worker thread.
        /// </summary>
        private void CallAutoUpdate(clsAutoUpdate au_RMMScanning)
        {
            FrmProgressBar objFrmProgress;
            try
            {                
                Declarations.lm.WriteToLog("FrmIPScan", "CallAutoUpdate", LogManager.MessageType.MSG, "Send request to AutoUpdate for updating IPScanner.......");
                // The second argument is false on this startup path. Declarations.AutoUpdatePID is
                // read right after this call, and a value of zero or less means no dialog and no
                // waiting.
                au_RMMScanning.CallAutoUpdate("IPScanner", false);
                if (Declarations.AutoUpdatePID > 0)
                {
                    // With HidePopup set, no dialog and no waiting thread are created, so this
                    // method goes straight on to IsSetupUpdateSuccess.
                    if (!HidePopup)
                    {
                        objFrmProgress = new FrmProgressBar();
                        // The thread must start before ShowDialog, because ShowDialog does not
                        // return until that thread closes the dialog.
                        System.Threading.Thread thrAutoUpdateStatus = new System.Threading.Thread(delegate () { AutoUpdateClosed(objFrmProgress); });
                        thrAutoUpdateStatus.Start();
                        objFrmProgress.ShowDialog();
                    }
                }
                // Runs only after the progress dialog has closed, or at once when no dialog was
                // shown.
                au_RMMScanning.IsSetupUpdateSuccess();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the caller's check carries on with nothing
                // more to do.
                Declarations.lm.WriteToLog("FrmIPScan", "CallAutoUpdate", LogManager.MessageType.ERR, "Exception occurred : " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a worker thread. Polls every 2 s, at most 2700 times, so the wait for the
        /// updater process is capped at 5400 s (90 minutes). After closing the dialog it keeps
        /// waiting, with no cap, while any process whose name contains IPSCANNERUPDATE is running.
        /// </summary>
        private void AutoUpdateClosed(FrmProgressBar progressBar)
        {
            Declarations.lm.WriteToLog("FrmMain", "AutoUpdateClosed", LogManager.MessageType.MSG, "PID : " + Declarations.AutoUpdatePID.ToString());
            int NotificationCount = 2700;
            int MaxWaitFor_NotificationPID_To_Close = 0;
            // Each poll lists every process on the machine and looks for the stored id. If the
            // updater is already gone on the first check, the loop does not sleep and the dialog
            // closes at once.
            while (Process.GetProcesses().Any(x => x.Id == Declarations.AutoUpdatePID) && (MaxWaitFor_NotificationPID_To_Close < NotificationCount))
            {
                Thread.Sleep(2000);
                MaxWaitFor_NotificationPID_To_Close = MaxWaitFor_NotificationPID_To_Close + 1;
            }
            progressBar.Close();
            // Names are upper-cased before the Contains test, so the match ignores case. This
            // second wait never touches the dialog; it only holds this worker thread until those
            // processes end.
            while (Process.GetProcesses().Any(x => x.ProcessName.ToUpper().Contains("IPSCANNERUPDATE")))
            {
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Logs the request and passes only the updater name and the flag to CallAutoUpdate. It
        /// does not wait for the result or check it.
        /// </summary>
        private void UpdateSetupForAgent(clsAutoUpdate su, int restype, string agentName, string agentName_ForAutoUpdate, bool FlagIPUpdt)
        {
            Declarations.lm.WriteToLog("FrmIPScan", "UpdateSetupForAgent", LogManager.MessageType.MSG, "Send request to AutoUpdate for updating " + agentName_ForAutoUpdate + ".......");
            su.CallAutoUpdate(agentName_ForAutoUpdate, FlagIPUpdt);
        }
        /// <summary>
        /// Asks the updater object whether the setup named agentName needs refreshing for the given
        /// resource type. The answer is returned as it is.
        /// </summary>
        private bool CheckUpdateSetupForAgent(clsAutoUpdate su, int restype, string agentName, string agentName_ForAutoUpdate, bool FlagIPUpdt)
        {
            return su.IsSetupUpdtRequired(agentName, restype);
        }

        /// <summary>
        /// Can be called from any thread; it re-invokes itself on the UI thread. pnlScroll is found
        /// by name because InitializeAddSubnet recreates it each time.
        /// </summary>
        private void DisableLeftPanel()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Invoke blocks the calling worker thread until the UI thread has run this
                    // method again, so the panel is disabled before the caller goes on.
                    this.Invoke(new MethodInvoker(DisableLeftPanel));
                }
                else
                {
                    this.btnAddSubnet.Enabled = false;
                    this.radPanelIP.Enabled = false;
                    this.radPanelSubnet.Enabled = false;
                    // OfType<Control> gives a typed view of the panel's children, and only the
                    // child named pnlScroll, the range list, is changed.
                    foreach (Control c in this.radPanelLeft.Controls.OfType<Control>())
                    {                        
                        if (c.Name == "pnlScroll")
                        {
                            c.Enabled = false;                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "DisableLeftPanel", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Counterpart of DisableLeftPanel. It is called from myProc_Exited, from OnChanged when a
        /// deployment ends, and from the InitializeFileWatcher error path, so it must work from any
        /// thread.
        /// </summary>
        private void EnableLeftPanel()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(EnableLeftPanel));
                }
                else
                {
                    // Also re-enables radPanelLeft itself, which btnInstallAgent_Click disables
                    // directly.
                    this.radPanelLeft.Enabled = true;
                    this.btnAddSubnet.Enabled = true;
                    this.radPanelIP.Enabled = true;
                    this.radPanelSubnet.Enabled = true;
                    foreach (Control c in this.radPanelLeft.Controls.OfType<Control>())
                    {
                        if (c.Name == "pnlScroll")
                        {
                            c.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "EnableLeftPanel", LogManager.MessageType.ERR, ex.Message);
            }
        }

        private void TestData()
        {
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.4", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.3", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.3", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
            dgvIPScanned.Rows.Add(false, "10.2.14.1", "win2008-host.corp.example", "", "Windows 2008 Pro1", "Installed", "Desktop", "Online", "This is a test Data.");
        }

        private void buttonFormat()
        {
            try
            {
                // Solid gradient style with a white back colour gives the three action buttons a
                // flat fill. The theme methods called later by EnableButtons set their enabled
                // look.
                btnInstallAgent.ButtonElement.ButtonFillElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                btnInstallAgent.ButtonElement.ButtonFillElement.BackColor = Color.White;
                btnSaveXls.ButtonElement.ButtonFillElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                btnSaveXls.ButtonElement.ButtonFillElement.BackColor = Color.White;
                btnPrint.ButtonElement.ButtonFillElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                btnPrint.ButtonElement.ButtonFillElement.BackColor = Color.White;
                // One-second delay before showing, five seconds on screen and half a second
                // between icons. ShowAlways lets the balloon appear even when the form is not the
                // active window.
                System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip()
                {
                    AutoPopDelay = 5000,
                    InitialDelay = 1000,
                    ReshowDelay = 500,
                    ShowAlways = true,
                    IsBalloon = true,
                    ForeColor = objTheme.ApplicationForeColor
                };
                // The Remote Registry icon sits next to chkRRFlag. Its text explains the option
                // that CreateConfigFile writes as RRFLAG.
                tooltip.SetToolTip(this.picERR, "Remote Registry service allows you to remotely view and edit the registry of another PC via the network.");
                System.Windows.Forms.ToolTip tooltip2 = new System.Windows.Forms.ToolTip()
                {
                    AutoPopDelay = 5000,
                    InitialDelay = 1000,
                    ReshowDelay = 500,
                    ShowAlways = true,
                    IsBalloon = true,
                    ForeColor = objTheme.ApplicationForeColor
                };
                // The subnet icon is a child of btnAddSubnet, so its tooltip explains that button.
                tooltip2.SetToolTip(this.picSubNet, "Scan multiple IP ranges at once.");
                System.Windows.Forms.ToolTip tooltip3 = new System.Windows.Forms.ToolTip()
                {
                    AutoPopDelay = 5000,
                    InitialDelay = 1000,
                    ReshowDelay = 500,
                    ShowAlways = true,
                    IsBalloon = true,
                    ForeColor = objTheme.ApplicationForeColor
                };
                // Explains lnkAddCrd, which opens FrmAddCrd for the Mac and Linux credentials of
                // the current range.
                tooltip3.SetToolTip(this.picAddCrd, "Add credentials for Mac or Linux.");
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "buttonFormat", LogManager.MessageType.ERR, ex.Message);
            }
        }

        private void btnSchedule_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Start Scan needs both IPs, a non-placeholder user name and a non-empty password. The
        /// action buttons follow whether the grid has any row, not whether any row is ticked. Can
        /// be called from worker threads.
        /// </summary>
        private void EnableButtons()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(EnableButtons));
                }
                else
                {
                    // The password is compared untrimmed, so a password made only of spaces counts
                    // as entered. The IP boxes are also compared untrimmed.
                    if ((this.txtStartIP.Text != "") && (this.txtEndIP.Text != "") && (this.txtUserName.Text != @"domain\username") && (this.txtPwd.Text != ""))
                    {
                        this.btnStartScan.Enabled = true;
                    }
                    else
                    {
                        this.btnStartScan.Enabled = false;
                    }

                    // Rows.Count counts every row, so any result at all, even one with nothing to
                    // install, enables Install, Save and Print.
                    if (dgvIPScanned.Rows.Count >= 1)
                    {
                        InitializeNormalButton();
                    }
                    else
                    {
                        InitializeDisabledButton();
                    }
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "EnableButtons", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Turns FrmMain's auto-update check off while a scan or deployment runs and back on when
        /// it ends. The form is found by its Name; if FrmMain is not open nothing changes, and
        /// exceptions are ignored.
        /// </summary>
        public void setEnableCheckForUpdate(bool status)
        {
            try
            {
                // Application.OpenForms lists the forms open in this application. The first form
                // whose Name is FrmMain is cast and changed, and the loop stops there.
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Name == "FrmMain")
                    {
                        ((FrmMain)form).CheckForAutoUpdate_Enabled = status;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The button text doubles as the run state: "Cancel Scan" means a scan is running. The
        /// comparison is exact, so the text restored when a scan ends must differ from it.
        /// </summary>
        private void btnStartScan_Click(object sender, EventArgs e)
        {
            try
            {
                // An exact text test: the idle text is "Start Scan" from the designer and "Start
                // scan" after a run, and neither equals this value.
                if (this.btnStartScan.Text == "Cancel Scan")
                {
                    // Kills every process with these names on the machine, not just the one this
                    // form started. Killing CommunicationChannel raises myProc_Exited, which
                    // restores the button text, the left panel and the check column.
                    foreach (Process process in Process.GetProcessesByName("CommunicationChannel"))
                    {
                        // Kill only sends the request and does not wait for the process to end, so
                        // the status text below can be set before the Exited handler runs.
                        process.Kill();
                    }
                    foreach (Process process in Process.GetProcessesByName("ReadLockFile"))
                    {
                        process.Kill();
                    }
                    // myProc_Exited later replaces this text. After a cancel it is usually "Scan
                    // aborted.", because no AgentStatus.xml reaches the scan folder.
                    lblStatus.Text = "Scan canceled.";
                    // The check column comes back only when there are rows to tick. myProc_Exited
                    // also makes it visible again and gives back the 100 added to Description.
                    if (dgvIPScanned.Rows.Count() > 0) { dgvIPScanned.Columns[0].IsVisible = true; }
                    this.dgvIPScanned.Refresh();
                }
                else
                {
                    // Only one CommunicationChannel may run at a time; a running one blocks a new
                    // scan.
                    if (IsCCRunning("Scanning Request")) { return; }
                    // With results already in the grid, the user must confirm. Answering No leaves
                    // the grid, the inputs and the button unchanged.
                    if (dgvIPScanned.Rows.Count >= 1)
                    {
                        if (RadMessageBox.Show("Starting a new scan may cause previous scan data loss. Do you want to continue?", "Start Scan", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
                        {
                            this.setEnableCheckForUpdate(false);
                            // The check column is hidden for the whole run so selections cannot
                            // change while results stream in, and Description widens by 100 to
                            // fill the space.
                            this.dgvIPScanned.Columns[0].IsVisible = false;
                            this.dgvIPScanned.Columns["Description"].Width = this.dgvIPScanned.Columns["Description"].Width + 100;
                            // These counters are zeroed for the new run. DisplayScanCount recounts
                            // from the grid when the scan completes.
                            AgtInstCnt = 0;
                            AgtNotInstCnt = 0;
                            DisableLeftPanel();
                            // Clears the previous results before the new scan's files arrive.
                            dgvIPScanned.DataSource = null;                          
                            dgvIPScanned.RowCount = 0;
                            this.dgvIPScanned.Refresh();
                            // The grid is now empty, so this disables Install, Save and Print for
                            // the rest of the run.
                            EnableButtons();
                            PrgBarStatus.Value1 = 0;
                            lblStatus.Text = "Scan in progress...";
                            stno = Convert.ToInt16((this.txtStartIP.Text).Split(new[] { '.' })[3]);
                            endno = Convert.ToInt16((this.txtEndIP.Text).Split(new[] { '.' })[3]);
                            PrgBarStatus.Minimum = 0;
                            PrgBarStatus.Maximum = endno - stno + 1;
                            // The text is set before the channel starts, so a click during the run
                            // is taken as a cancel.
                            this.btnStartScan.Text = "Cancel Scan";
                            // 1 means scan mode: the config is rewritten with ENUM_STARTSCAN and a
                            // new timestamped folder before the channel starts.
                            InitializeFileWatcher(1);
                        }
                    }
                    else
                    {
                        // Empty grid, so no confirmation is needed. The steps match the branch
                        // above, except that there are no rows to clear.
                        this.setEnableCheckForUpdate(false);
                        this.dgvIPScanned.Columns[0].IsVisible = false;
                        this.dgvIPScanned.Columns["Description"].Width = this.dgvIPScanned.Columns["Description"].Width + 100;
                        AgtInstCnt = 0;
                        AgtNotInstCnt = 0;
                        EnableButtons();
                        DisableLeftPanel();                        
                        PrgBarStatus.Value1 = 0;
                        lblStatus.Text = "Scan in progress...";
                        stno = Convert.ToInt16((this.txtStartIP.Text).Split(new[] { '.' })[3]);
                        endno = Convert.ToInt16((this.txtEndIP.Text).Split(new[] { '.' })[3]);
                        PrgBarStatus.Minimum = 0;
                        PrgBarStatus.Maximum = endno - stno + 1;
                        this.btnStartScan.Text = "Cancel Scan";
                        InitializeFileWatcher(1);
                    }
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "btnStartScan_Click", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Returns true and tells the user to wait when any CommunicationChannel process exists. An
        /// exception while listing processes is logged and treated as not running.
        /// </summary>
        private bool IsCCRunning(string str)
        {
            bool flag = false;
            try
            {
                // GetProcessesByName takes the name without the .exe extension and matches
                // processes of any user on the machine.
                if (Process.GetProcessesByName("CommunicationChannel").Length > 0)
                {
                    flag = true;
                    // The str argument becomes the title of the message box and the prefix of the
                    // log line, which tells a scan request from an install request.
                    RadMessageBox.Show("Please wait for few minutes, process is already running in the background." + Environment.NewLine, str, MessageBoxButtons.OK, RadMessageIcon.Info);
                    Declarations.lm.WriteToLog("FrmIPScan.cs", "IsCCRunning", LogManager.MessageType.MSG, str + " : CommunicationChannel.exe is already running. Partner is asked to wait for few minutes");
                }
            }
            catch (Exception)
            {
                // The same text as the running case is logged, but flag stays false, so the caller
                // goes ahead.
                Declarations.lm.WriteToLog("FrmIPScan.cs", "IsCCRunning", LogManager.MessageType.MSG, "CommunicationChannel.exe is already running. Partner is asked to wait for few minutes");
            }
            return flag;
        }

        /// <summary>
        /// Clears dt's rows and adds nine typed columns in the grid's order, with no Agent Version
        /// column. Any exception is ignored.
        /// </summary>
        private void CreateDataTable()
        {
            try
            {
                dt.Clear();
                dt.Columns.Add("Select", typeof(bool));
                dt.Columns.Add("IP Address", typeof(string));
                dt.Columns.Add("Host Name", typeof(string));
                dt.Columns.Add("Mac Address", typeof(string));
                dt.Columns.Add("Operating System", typeof(string));
                dt.Columns.Add("Agent Status", typeof(string));
                dt.Columns.Add("Resource Type", typeof(string));
                dt.Columns.Add("Machine Status", typeof(string));
                dt.Columns.Add("Description", typeof(string));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Installs or updates agents on the ticked rows. UpdateIniForDeployment must run first. It
        /// reads the description cell for "old version" and unticks rows it will not touch, and
        /// only then does the loop below overwrite the status and clear the description.
        /// </summary>
        private void btnInstallAgent_Click(object sender, EventArgs e)
        {
            try
            {
                // Checked before any dialog or write, so UIConfig.ini is not changed while a
                // channel process is still running.
                if (IsCCRunning("Installation Request")) { return; }
                int Agntinst = 0;
                if (UpdateIniForDeployment())
                {
                    for (int rowIndex = 0; rowIndex <= dgvIPScanned.Rows.Count - 1; rowIndex++)
                    {
                        // Convert.ToBoolean turns a null cell into false, so a row whose box was
                        // never set counts as not ticked.
                        if (Convert.ToBoolean(dgvIPScanned.Rows[rowIndex].Cells[0].Value) == true)
                        {
                            // Status text is compared trimmed and lower-cased against the texts
                            // UpdateDataTable, UpdateDataGrid and ShowLastScanData write.
                            if (dgvIPScanned.Rows[rowIndex].Cells[5].Value.ToString().Trim().ToLower() == "not installed" || dgvIPScanned.Rows[rowIndex].Cells[5].Value.ToString().Trim().ToLower() == "installation failed.")
                            {
                                // OnChanged compares this exact text, case included, to decide
                                // whether the deployment is still open, so its wording must stay
                                // the same in both places.
                                dgvIPScanned.Rows[rowIndex].Cells[5].Value = "Agent installation in progress...";
                                // The old description goes; UpdateDataGrid fills it again from the
                                // result, with an empty text on success and the status text on
                                // failure.
                                dgvIPScanned.Rows[rowIndex].Cells[9].Value = "";
                                Agntinst++;
                            }
                            else if (dgvIPScanned.Rows[rowIndex].Cells[5].Value.ToString().Trim().ToLower() == "not updated" || dgvIPScanned.Rows[rowIndex].Cells[5].Value.ToString().Trim().ToLower() == "update failed.")
                            {
                                dgvIPScanned.Rows[rowIndex].Cells[5].Value = "Agent update in progress...";
                                dgvIPScanned.Rows[rowIndex].Cells[9].Value = "";
                                Agntinst++;
                            }
                        }                        
                    }
                    this.setEnableCheckForUpdate(false);
                    this.dgvIPScanned.Columns[0].IsVisible = false;
                    this.dgvIPScanned.Columns["Description"].Width = this.dgvIPScanned.Columns["Description"].Width + 100;
                    lblStatus.Text = "Agent deployment in progress...";
                    this.PrgBarStatus.Minimum = 0;
                    // One progress step per row marked in progress; this replaces the maximum
                    // UpdateIniForDeployment set from its IP list.
                    this.PrgBarStatus.Maximum = Agntinst;
                    this.PrgBarStatus.Value1 = 0;
                    this.radPanelLeft.Enabled = false;
                    // Install, Save and Print stay disabled until OnChanged sees no row left in
                    // progress and calls EnableActionBtn(true).
                    InitializeDisabledButton();
                    // Patch setups are checked and refreshed only when at least one machine is
                    // being updated, not for pure installs.
                    if (Declarations.lstUpdateIP.Count() > 0)
                    {
                        Declarations.lm.WriteToLog("FrmMain", "UpdateIniForDeployment", LogManager.MessageType.MSG, "Declarations.lstUpdateIP : " + Declarations.lstUpdateIP.Count().ToString());
                        bool FlagIPUpdt = true;
                        clsAutoUpdate su_patch = new clsAutoUpdate();
                        clsAutoUpdate su_mspatch = new clsAutoUpdate();
                        clsAutoUpdate au_Linuxpatch = new clsAutoUpdate();
                        clsAutoUpdate au_MACpatch = new clsAutoUpdate();
                        // The three patch setups are each checked first. Only those whose check
                        // returns true are refreshed, and this happens before
                        // InitializeFileWatcher starts the channel.
                        bool isSetupUpdateDPMA = CheckUpdateSetupForAgent(su_patch, (int)clsAutoUpdate.UpdateType.All, "DPMAPATCH", "DPMAPATCHAgent", FlagIPUpdt);
                        bool isSetupUpdateMSMA = CheckUpdateSetupForAgent(su_mspatch, (int)clsAutoUpdate.UpdateType.All, "MSMAPATCH", "MSMAPATCHAgent", FlagIPUpdt);
                        bool isSetupUpdateLINUXPATCH = CheckUpdateSetupForAgent(au_Linuxpatch, (int)clsAutoUpdate.UpdateType.Linux, "LINUXPATCH", "LinuxPatchAgent", FlagIPUpdt);
                        if (isSetupUpdateDPMA | isSetupUpdateMSMA | isSetupUpdateLINUXPATCH)
                        {
                            if (isSetupUpdateDPMA)
                            {
                                this.UpdateSetupForAgent(su_patch, (int)clsAutoUpdate.UpdateType.All, "DPMAPATCH", "DPMAPATCHAgent", FlagIPUpdt);
                                
                            }
                            if (isSetupUpdateMSMA)
                            {
                                this.UpdateSetupForAgent(su_mspatch, (int)clsAutoUpdate.UpdateType.All, "MSMAPATCH", "MSMAPATCHAgent", FlagIPUpdt);
                            }
                            if (isSetupUpdateLINUXPATCH)
                            {
                                UpdateSetupForAgent(au_Linuxpatch, (int)clsAutoUpdate.UpdateType.Linux, "LinuxPatchAgent", "LinuxPatchAgent", FlagIPUpdt);
                            }
                        }
                        
                    }
                    // 0 means deployment mode. CreateConfigFile is skipped, so the ENUM_DEPLOY
                    // command, the target IP list and the last-scan TIMESTAMPPATH just written all
                    // stay in UIConfig.ini. Any other value would reset CMDTYPE to ENUM_STARTSCAN
                    // and point the watcher at a new, empty folder.
                    InitializeFileWatcher(0);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. Rows already marked in progress keep that text.
                Declarations.lm.WriteToLog("FrmIPScan", "btnInstallAgent_Click", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Splits the ticked rows into installs and updates, asks for confirmation and writes the
        /// deployment settings to UIConfig.ini. Returns false, writing nothing, when no row
        /// qualifies, when the dialog does not return OK, or on an exception. Both Declarations
        /// lists are replaced on every call. UpdateDataGrid and ShowLastScanData use them later to
        /// tell an install from an update.
        /// </summary>
        private bool UpdateIniForDeployment()
        {
            bool flag;
            string strTargetPath = string.Empty;
            int DeployCount = 0, UpdateCount = 0;
            try
            {
                IniManager iniMgr = new IniManager(Declarations.AppPath + "\\UIConfig.ini");                
                Declarations.lstUpdateIP = new List<string>();
                Declarations.lstDeployIP = new List<string>();
                for (int rowIndex = 0; rowIndex <= dgvIPScanned.Rows.Count - 1; rowIndex++)
                {
                    if (Convert.ToBoolean(dgvIPScanned.Rows[rowIndex].Cells[0].Value) == true)
                    {
                        // A row that qualifies for both is treated as an install; the else branch
                        // keeps each IP in one list.
                        if (dgvIPScanned.Rows[rowIndex].Cells[5].Value.ToString().Trim().ToLower() == "not installed" || dgvIPScanned.Rows[rowIndex].Cells[5].Value.ToString().Trim().ToLower() == "installation failed.")
                        {
                            Declarations.lstDeployIP.Add(dgvIPScanned.Rows[rowIndex].Cells[1].Value.ToString().Trim());
                        }
                        else if ((dgvIPScanned.Rows[rowIndex].Cells[9].Value.ToString().Trim().ToLower()).Contains("old version") || dgvIPScanned.Rows[rowIndex].Cells[5].Value.ToString().Trim().ToLower().Contains("update failed."))
                        {
                            Declarations.lstUpdateIP.Add(dgvIPScanned.Rows[rowIndex].Cells[1].Value.ToString().Trim());
                        }                        
                    }
                }
                // Ticked rows that are neither installable nor updatable, such as "Installed",
                // leave both lists empty and end here with a message.
                if(Declarations.lstDeployIP.Count() == 0 && Declarations.lstUpdateIP.Count() == 0)
                {
                    RadMessageBox.Show("No machines are found for RMM agent deployment and updation.", "Install/Update Agents", MessageBoxButtons.OK, RadMessageIcon.Info);
                    flag = false; 
                }
                else
                {
                    DeployCount = Declarations.lstDeployIP.Count();
                    UpdateCount = Declarations.lstUpdateIP.Count();                    
                    FrmInstallUpdate frmInstallUpdate;
                    // FrmInstallUpdate takes an install message and an update message; an empty
                    // string stands for the side that has no machines.
                    if (DeployCount > 0 && UpdateCount > 0)
                    {
                        frmInstallUpdate = new FrmInstallUpdate(DeployCount.ToString() + " resource(s) are available for RMM Agent installation. Do you want to install the agent(s) now?", UpdateCount.ToString() + " resource(s) are available for RMM Agent update. Do you want to update the agent(s) now?");
                        frmInstallUpdate.ShowDialog();
                    }
                    else if(UpdateCount > 0)
                    {
                        frmInstallUpdate = new FrmInstallUpdate("", UpdateCount.ToString() + " resource(s) are available for RMM Agent update. Do you want to update the agent(s) now?");
                        frmInstallUpdate.ShowDialog();
                    }
                    else
                    {
                        frmInstallUpdate = new FrmInstallUpdate(DeployCount.ToString() + " resource(s) are available for RMM Agent installation. Do you want to install the agent(s) now?", "");
                        frmInstallUpdate.ShowDialog();
                    }

                    // DialogResult is read from the form after ShowDialog has returned, so any
                    // close other than OK ends with false.
                    if (frmInstallUpdate.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // Installs come first, then updates, and the comma list below follows the
                        // same order.
                        List<string> finalIP = new List<string>();
                        if (Declarations.lstDeployIP.Count() > 0)
                        {
                            finalIP.AddRange(Declarations.lstDeployIP);
                            foreach (string IP in Declarations.lstDeployIP)
                            {
                                strTargetPath = strTargetPath + IP + ",";
                            }
                        }
                        if (Declarations.lstUpdateIP.Count() > 0)
                        {
                            finalIP.AddRange(Declarations.lstUpdateIP);
                            foreach (string IP in Declarations.lstUpdateIP)
                            {
                                strTargetPath = strTargetPath + IP + ",";
                            }
                        }                        
                        if (strTargetPath.EndsWith(","))
                        {                            
                            strTargetPath = strTargetPath.Substring(0, strTargetPath.Length - 1);
                        }

                        // Rows outside the final list are unticked, so the caller's in-progress
                        // loop and progress count skip them.
                        for (int rowIndex = 0; rowIndex <= dgvIPScanned.Rows.Count - 1; rowIndex++)
                        {
                            // The cell text is used as it is, while the lists hold trimmed text.
                            // Rows outside the final list are also unticked when they were never
                            // ticked.
                            if (!finalIP.Contains(dgvIPScanned.Rows[rowIndex].Cells[1].Value.ToString()))
                            {
                                dgvIPScanned.Rows[rowIndex].Cells[0].Value = false;
                            }
                        }

                        clsEncDecAE256 objEncDec = new clsEncDecAE256();
                        // The Windows password is stored encrypted. The Mac and Linux values below
                        // are written as read from AddSubNet.ini or memory.
                        string password = objEncDec.EncryptString(this.txtPwd.Text);
                        // STARTIP and ENDIP come from the boxes, which hold the range chosen in
                        // the list. They are also the range used for the last-scan folder below.
                        iniMgr.IniWriteValue("SETTING", "STARTIP", txtStartIP.Text.Trim());
                        iniMgr.IniWriteValue("SETTING", "ENDIP", txtEndIP.Text.Trim());
                        iniMgr.IniWriteValue("SETTING", "THREAD", "50");
                        iniMgr.IniWriteValue("SETTING", "USERNAME", txtUserName.Text.Trim());
                        // The user name is trimmed and the password is not, matching how
                        // CreateConfigFile writes them.
                        iniMgr.IniWriteValue("SETTING", "PASSWORD", password);
                        // Mac/Linux credentials are read from the saved range only when none are
                        // held in memory, so credentials already loaded for the current range win.
                        if (Declarations.Linux_Username == "" && Declarations.Mac_Username == "" && this.txtStartIP.Text.Trim() != "" && this.txtEndIP.Text.Trim() != "")
                        {
                            //AddSubNet.ini
                            IniManager iniAddSubNet = new IniManager(Declarations.AddSubNetIniPath);
                            string startip_endip = this.txtStartIP.Text.Trim() + " to " + this.txtEndIP.Text.Trim();
                            Declarations.Linux_Username = iniAddSubNet.IniReadValue(startip_endip, "LINUX-USERNAME");
                            Declarations.Linux_Password = iniAddSubNet.IniReadValue(startip_endip, "LINUX-PASSWORD");
                            Declarations.Mac_Username = iniAddSubNet.IniReadValue(startip_endip, "MAC-USERNAME");
                            Declarations.Mac_Password = iniAddSubNet.IniReadValue(startip_endip, "MAC-PASSWORD");
                        }

                        // The Mac and Linux keys are written even when empty, so no value left
                        // from an earlier run stays in UIConfig.ini.
                        iniMgr.IniWriteValue("MAC", "USERNAME", Declarations.Mac_Username);
                        iniMgr.IniWriteValue("MAC", "PASSWORD", Declarations.Mac_Password);
                        iniMgr.IniWriteValue("LINUX", "USERNAME", Declarations.Linux_Username);
                        iniMgr.IniWriteValue("LINUX", "PASSWORD", Declarations.Linux_Password);
                        // Deployment works in the newest folder from the last scan of this range,
                        // where the host XML files already are. This is empty when no such folder
                        // exists.
                        string timeStampPath = GetLastScanDir(this.txtStartIP.Text.Trim(), this.txtEndIP.Text.Trim());
                        iniMgr.IniWriteValue("SETTING", "TIMESTAMPPATH", timeStampPath);
                        // This command tells the channel to deploy rather than scan.
                        // CreateConfigFile writes ENUM_STARTSCAN in its place, which is why
                        // deployment skips that method.
                        iniMgr.IniWriteValue("SETTING", "CMDTYPE", "ENUM_DEPLOY");
                        // The whole target list goes into the file as one comma-separated value
                        // under DEPLOYIPRANGE/IP.
                        iniMgr.IniWriteValue("DEPLOYIPRANGE", "IP", strTargetPath);
                        PrgBarStatus.Minimum = 0;
                        PrgBarStatus.Maximum = finalIP.Count();
                        flag = true;
                    }
                    else
                    {
                        // Cancel or close writes nothing to UIConfig.ini, but both Declarations
                        // lists keep this call's contents until the next call.
                        flag = false;
                    }
                }                
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "UpdateIniForDeployment", LogManager.MessageType.ERR, ex.Message);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// FrmSchedule reads the range and credentials from these Declarations globals. They are
        /// cleared once the dialog closes, so a later open does not see old values.
        /// </summary>
        private void lnkAddSchDet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the same checks as adding a range. The first failure is shown, and focus moves
            // to its box.
            string strValidateEntry = ValidationOnSubnetAdd();
            if (string.IsNullOrEmpty(strValidateEntry))
            {
                Declarations.GlbStartIP = this.txtStartIP.Text.Trim();
                Declarations.GlbEndIP = this.txtEndIP.Text.Trim();
                Declarations.GlbUserName = this.txtUserName.Text.Trim();
                Declarations.GlbPwd = this.txtPwd.Text;
                Declarations.GlbRRFlag = this.chkRRFlag.Checked;
                // With Use same Credentials ticked, the Mac and Linux globals are loaded from the
                // last saved range before the schedule dialog reads them.
                if (this.chkUseSameCrd.Checked) { LoadAdditionalCredentialForPreviousAddedSubnet(); }
                FrmSchedule frmSchedule = new FrmSchedule();
                frmSchedule.ShowDialog();
                Declarations.GlbStartIP = string.Empty;
                Declarations.GlbEndIP = string.Empty;
                Declarations.GlbUserName = string.Empty;
                Declarations.GlbPwd = string.Empty;
                Declarations.GlbRRFlag = false;
            }
            else
            {
                RadMessageBox.Show(strValidateEntry, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Each keystroke in Start IP is copied into End IP, so End IP must be edited after Start
        /// IP. The copy raises txtEndIP_TextChanged, which calls EnableButtons again.
        /// </summary>
        private void txtStartIP_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
            this.txtEndIP.Text = this.txtStartIP.Text;
        }

        /// <summary>
        /// Each edit in any of the four inputs re-evaluates whether Start Scan can be pressed.
        /// </summary>
        private void txtEndIP_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void txtPwd_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void btnSaveXls_Click(object sender, EventArgs e)
        {
            ExportToExcel toExcel = new ExportToExcel();
            // The grid itself is passed to ExportToExcel, which writes the rows.
            toExcel.ExportGridDataToExcel(this.dgvIPScanned);
        }

        private bool IsValidIp(string addr)
        {
            try
            {
                Regex rx = new Regex(@"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                Match m = rx.Match(addr);
                // Tested after the match, but an empty string can never match the pattern, so this
                // returns true before the failed match is looked at.
                if (addr == "")
                {
                    return true;
                }
                else if (!m.Success)
                {
                    return false;
                }
                else if ((addr.Split(new[] { '.' }).Length == 4) && (int.Parse(addr.Split(new[] { '.' })[3]) > 0) && (int.Parse(addr.Split(new[] { '.' })[3]) < 255) && (addr != "127.0.0.1"))
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception)
            {
                // An exception counts as invalid, which makes the Leave handler show its message.
                return false;
            }
        }

        private void txtStartIP_Leave(object sender, EventArgs e)
        {
            // Focus and selection go back to the box so that the wrong address can be retyped at
            // once.
            if (!IsValidIp(this.txtStartIP.Text))
            {
                RadMessageBox.Show("Invalid IP address entered.", "Invalid IP", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                this.txtStartIP.Focus();
                this.txtStartIP.SelectAll();
            }
        }

        private void txtEndIP_Leave(object sender, EventArgs e)
        {
            int intStartIP;
            int intEndIP;
            if (!IsValidIp(this.txtEndIP.Text))
            {
                RadMessageBox.Show("Invalid IP address entered.", "Invalid IP", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                this.txtEndIP.Focus();
                this.txtEndIP.SelectAll();
            }
            else
            {
                if ((this.txtStartIP.Text != "") && (this.txtEndIP.Text != ""))
                {
                    string strStartIP_Part = this.txtStartIP.Text.Trim().Substring(0, this.txtStartIP.Text.LastIndexOf('.'));
                    string strEndIP_Part = this.txtEndIP.Text.Trim().Substring(0, this.txtEndIP.Text.LastIndexOf('.'));
                    if (strStartIP_Part != strEndIP_Part)
                    {
                        RadMessageBox.Show("Start IP and End IP should belong to same class.", "Invalid IP", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                        this.txtEndIP.Focus();
                        this.txtEndIP.SelectAll();
                    }
                    else
                    {
                        intStartIP = Convert.ToInt32(this.txtStartIP.Text.Substring(this.txtStartIP.Text.LastIndexOf('.') + 1));
                        intEndIP = Convert.ToInt32(this.txtEndIP.Text.Substring(this.txtEndIP.Text.LastIndexOf('.') + 1));
                        if (intStartIP > intEndIP)
                        {
                            RadMessageBox.Show("Start IP should be less or equal to End IP.", "Invalid IP", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                            this.txtEndIP.Focus();
                            this.txtEndIP.SelectAll();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recounts the grid. Installed: "installed", "not updated", "installed successfully." and
        /// "updated successfully.". Not installed: "not installed" and "installation failed.".
        /// Every other status, including "update failed." and empty, falls into Unable To Connect.
        /// Example: 10 rows with 6 installed and 3 not installed show 1 unable to connect. Total
        /// counts every row.
        /// </summary>
        private void DisplayScanCount()
        {
            try
            {
                // short is enough here: one range gives at most a few hundred rows.
                short intTotal = 0;
                int intUnableToConnect = 0;

                // Zeroed here so increments made while rows were added are not counted twice.
                AgtInstCnt = 0;
                AgtNotInstCnt = 0;

                intTotal = (short) dgvIPScanned.Rows.Count;
                for (int icnt = 0; icnt <= dgvIPScanned.Rows.Count - 1; icnt++)
                {
                    if (this.dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().Trim().ToLower() == "not installed") { AgtNotInstCnt += 1; }
                    else if (this.dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().Trim().ToLower() == "installation failed.") { AgtNotInstCnt += 1; }
                    else if (this.dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().Trim().ToLower() == "installed") { AgtInstCnt += 1; }
                    else if (this.dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().Trim().ToLower() == "not updated") { AgtInstCnt += 1; }
                    else if (this.dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().Trim().ToLower() == "installed successfully.") { AgtInstCnt += 1; }
                    else if (this.dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().Trim().ToLower() == "updated successfully.") { AgtInstCnt += 1; }
                }
                intUnableToConnect = intTotal - (AgtInstCnt + AgtNotInstCnt);
                // The long runs of spaces spread the four figures across the single status line.
                SetLblText("Total Online : " + intTotal.ToString() + "                    Agents Installed : " + AgtInstCnt.ToString() + "                    Agents Not Installed : " + AgtNotInstCnt.ToString() + "                    Unable To Connect : " + intUnableToConnect.ToString());
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "DisplayScanCount", LogManager.MessageType.ERR, ex.Message);
                // On error the status line is cleared. One such error is a null status cell, where
                // ToString throws.
                SetLblText("");
            }
        }

        /// <summary>
        /// Saves the current range to AddSubNet.ini, rebuilds the range list and clears the inputs.
        /// The Mac/Linux globals are then emptied, so the next range does not inherit them unless
        /// "Use same Credentials" copies them.
        /// </summary>
        private void btnAddSubnet_Click(object sender, EventArgs e)
        {
            string strValidateEntry = ValidationOnSubnetAdd();
            if (string.IsNullOrEmpty(strValidateEntry))
            {
                // The checkbox is read before it is forced on below, so the user's choice for this
                // range decides whether the last range's Mac and Linux credentials are copied.
                AddSubNetToIni(this.chkUseSameCrd.Checked);
                // The list is rebuilt from the file, so the new section appears as a link and
                // every entry starts collapsed, apart from Add IP Range.
                InitializeAddSubnet();
                this.txtStartIP.Text = "";
                this.txtEndIP.Text = "";
                // A saved range now exists, so the same-credentials panel is shown and ticked for
                // the next range.
                this.pnlCrd.Visible = true;
                this.chkUseSameCrd.Checked = true;                
                Declarations.Mac_Username = string.Empty;
                Declarations.Mac_Password = string.Empty;
                Declarations.Linux_Username = string.Empty;
                Declarations.Linux_Password = string.Empty;
                // Grid and progress are cleared, because the results shown belonged to the range
                // that was being entered.
                dgvIPScanned.RowCount = 0;
                dgvIPScanned.Refresh();
                PrgBarStatus.Value1 = 0;
            }
            else
            {
                RadMessageBox.Show(strValidateEntry, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        public enum LightStatus
        {
            Unknown,
            TurnedOn,
            TurnedOff
        }

        /// <summary>
        /// Puts the four inputs back to their blank and placeholder values. Setting Start IP also
        /// clears End IP through its TextChanged handler.
        /// </summary>
        private void InitializeControls()
        {
            this.txtStartIP.Text = "";
            this.txtEndIP.Text = "";
            this.txtUserName.Text = @"domain\username";
            this.txtPwd.Text = "";
        }

        /// <summary>
        /// Copies Mac/Linux credentials from the last section name AddSubNet.ini returns into the
        /// globals. With no sections they keep their current values.
        /// </summary>
        private void LoadAdditionalCredentialForPreviousAddedSubnet()
        {
            IniManager iniMgr = new IniManager(Declarations.AddSubNetIniPath);
            string[] Items = iniMgr.SectionNames();
            if (Items.Length > 0)
            {
                // The last name in the order SectionNames returns. Example: with three sections,
                // index 2 is used.
                int subnetIndex = Items.Length - 1;
                string startip_endip = Items[subnetIndex];
                Declarations.Mac_Username = iniMgr.IniReadValue(startip_endip, "MAC-USERNAME");
                Declarations.Mac_Password = iniMgr.IniReadValue(startip_endip, "MAC-PASSWORD");
                Declarations.Linux_Username = iniMgr.IniReadValue(startip_endip, "LINUX-USERNAME");
                Declarations.Linux_Password = iniMgr.IniReadValue(startip_endip, "LINUX-PASSWORD");
            }
        }

        /// <summary>
        /// Returns the first failing check as a message, or an empty string when all pass. Order
        /// matters: only one message is shown, and focus goes to that field. The placeholder user
        /// name counts as blank. Unlike IsValidIp, the first octet here must be 1 to 255.
        /// </summary>
        private string ValidationOnSubnetAdd()
        {
            string hasvalidation = string.Empty;
            Regex ip = new Regex(@"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$");

            // The blank checks come first, so an empty box gets the blank message rather than the
            // format message.
            if (this.txtStartIP.Text == "")
            {
                hasvalidation = "Start IP Address cannot be blank";
                this.txtStartIP.Focus();
            }
            else if (this.txtEndIP.Text == "")
            {
                hasvalidation = "End IP Address cannot be blank";
                this.txtEndIP.Focus();
            }
            else if (this.txtUserName.Text == @"domain\username")
            {
                hasvalidation = "User Name cannot be blank";
                this.txtUserName.Focus();
            }

            else if (this.txtPwd.Text == "")
            {
                hasvalidation = "Password cannot be blank";
                this.txtPwd.Focus();
            }
            else if (!ip.IsMatch(this.txtStartIP.Text))
            {
                hasvalidation = "Enter valid Start IP Address";
                this.txtStartIP.Focus();
            }
            else if (!ip.IsMatch(this.txtEndIP.Text))
            {
                hasvalidation = "Enter valid End IP Address";
                this.txtEndIP.Focus();
            }
            return hasvalidation;
        }

        /// <summary>
        /// Each range gets one section named "start to end"; btnDelIP_Click and lb_Click find it
        /// again through the trimmed link text. With useSameCredentials, the Mac/Linux credentials
        /// of the last saved range are loaded first and then written into this section.
        /// </summary>
        private void AddSubNetToIni(bool useSameCredentials = false)
        {
            try
            {
                IniManager iniMgr = new IniManager(Declarations.AddSubNetIniPath);
                clsEncDecAE256 objEncDec = new clsEncDecAE256();
                // Must run before the writes below, because it fills the globals that are then
                // written into the new section.
                if (useSameCredentials) { LoadAdditionalCredentialForPreviousAddedSubnet(); }
                string strSection = this.txtStartIP.Text.Trim() + " to " + this.txtEndIP.Text.Trim();
                iniMgr.IniWriteValue(strSection, "StartIP", this.txtStartIP.Text);
                iniMgr.IniWriteValue(strSection, "EndIP", this.txtEndIP.Text);
                iniMgr.IniWriteValue(strSection, "UserName", this.txtUserName.Text);
                // Only the Windows password is encrypted here. The Mac and Linux values are
                // written as they are held in the globals.
                iniMgr.IniWriteValue(strSection, "Password", objEncDec.EncryptString(this.txtPwd.Text));
                string startip_endip = this.txtStartIP.Text + " to " + this.txtEndIP.Text;
                iniMgr.IniWriteValue(startip_endip, "MAC-USERNAME", Declarations.Mac_Username);
                iniMgr.IniWriteValue(startip_endip, "MAC-PASSWORD", Declarations.Mac_Password);
                iniMgr.IniWriteValue(startip_endip, "LINUX-USERNAME", Declarations.Linux_Username);
                iniMgr.IniWriteValue(startip_endip, "LINUX-PASSWORD", Declarations.Linux_Password);
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "AddSubNetToIni", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Starts CommunicationChannel.exe with UIConfig.ini as its argument and watches the folder
        /// in SETTING/TIMESTAMPPATH for *.xml files. The watcher is enabled before the process
        /// starts so that no early file is missed. For scans, CreateConfigFile runs before
        /// TIMESTAMPPATH is read, so the watcher follows the new timestamped folder.
        /// </summary>
        private void InitializeFileWatcher(int flagAddEdit)
        {
            try
            {
                Process myProc = new Process();
                watcher = new FileSystemWatcher();
                IniManager ini = new IniManager(Declarations.AppPath + "\\UIConfig.ini");
                string strTimeStampPath = string.Empty;
                if (flagAddEdit != 0) { CreateConfigFile(); }
                // Read back from the file, so a deployment uses the folder UpdateIniForDeployment
                // wrote and a scan uses the folder CreateConfigFile has just written.
                strTimeStampPath = ini.IniReadValue("SETTING", "TIMESTAMPPATH");

                // FileSystemWatcher.Path rejects a folder that does not exist, so the folder is
                // created first.
                if (!Directory.Exists(strTimeStampPath))
                {
                    Directory.CreateDirectory(strTimeStampPath);
                }
                // The watcher hands its path to the system as it is, so the separators are the
                // system's own.
                watcher.Path = strTimeStampPath.Replace('\\', Path.DirectorySeparatorChar);

                // Only the scan folder itself is watched. The temp subfolder, which holds the
                // AgentStatus.xml in progress, raises no events.
                watcher.IncludeSubdirectories = false;
                // With this many notify flags, one write to a file can raise several Changed
                // events. OnUpdate and OnChanged can therefore run more than once for the same
                // host.
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Attributes | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.CreationTime | NotifyFilters.Security;
                // The filter matches both the host files and AgentStatus.xml, and the handlers
                // tell them apart by name.
                watcher.Filter = "*.xml";
                myProc.StartInfo.FileName = Declarations.AppPath + "\\CommunicationChannel.exe";
                myProc.StartInfo.Arguments = Declarations.AppPath + "\\UIConfig.ini";
                myProc.StartInfo.CreateNoWindow = false;
                // Deployment: host files are rewritten with a DeployStatus node, so Changed is
                // enough. Completion is decided in OnChanged, and no Exited handler is attached.
                if (flagAddEdit == 0)
                {
                    watcher.Changed += new FileSystemEventHandler(OnChanged);
                    watcher.EnableRaisingEvents = true;
                    // No Exited handler is attached in deployment mode, so a channel that ends
                    // without rewriting every host leaves rows in progress and the left panel
                    // disabled.
                    myProc.Start();
                }
                else
                {
                    watcher.Created += new FileSystemEventHandler(OnCreated);
                    watcher.Changed += new FileSystemEventHandler(OnUpdate);
                    watcher.EnableRaisingEvents = true;
                    // Process raises Exited only when EnableRaisingEvents is set, and it must be
                    // set before Start for the handler to run.
                    myProc.EnableRaisingEvents = true;
                    myProc.Exited += new EventHandler(myProc_Exited);
                    myProc.Start();
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "InitializeFileWatcher", LogManager.MessageType.ERR, ex.Message);
                // Undoes what the caller set up before starting: the auto-update check, the hidden
                // check column and the extra 100 on Description.
                setEnableCheckForUpdate(true);
                this.dgvIPScanned.Columns[0].IsVisible = true;
                this.dgvIPScanned.Columns["Description"].Width = this.dgvIPScanned.Columns["Description"].Width - 100;
                // Nothing was started, so the form is given back as a finished run leaves it.
                EnableLeftPanel();
                SetBtnText("Start scan");
                EnableButtons();
            }
        }

        /// <summary>
        /// Raised on a thread-pool thread, so UI changes go through the Invoke helpers. Waits up to
        /// 50 × 5 s = 250 s for ReadLockFile, which finishes after the channel. agentstatus.xml in
        /// the scan folder marks a completed scan. If only temp\agentstatus.xml exists, the scan
        /// stopped early and SyncCancelScan completes the file.
        /// </summary>
        void myProc_Exited(object sender, EventArgs e)
        {
            try
            {
                int intelapsedtime = 0;
                //CommunicationChannel.exe : ReadLockFile happens at the end after scanning for all subnet           
                for (int i = 1; i <= 50; i++)
                {
                    // Checked before the first sleep, so there is no wait at all when ReadLockFile
                    // has already ended.
                    if (Process.GetProcessesByName("ReadLockFile").Length == 0) { break; }
                    Thread.Sleep(5 * 1000);
                    // Counted in milliseconds.
                    intelapsedtime += (5 * 1000);
                }
                if (intelapsedtime > 0)
                {
                    Declarations.lm.WriteToLog("FrmIPScan.cs", "myProc_Exited", LogManager.MessageType.MSG, "Waited " + intelapsedtime.ToString() + " second for ReadLockFile to exit even after CommunicationChannel.exe is finished");
                }

                IniManager iniMgr = new IniManager(Declarations.AppPath + "\\UIConfig.ini");
                // Read again from the ini, so the file check below looks in this run's folder.
                string timeStampPath = iniMgr.IniReadValue("SETTING", "TIMESTAMPPATH");
                // The watcher is disposed before the result is checked, so files written after
                // this point are not read into the grid.
                watcher.Dispose();
                EnableLeftPanel();
                SetBtnText("Start scan");
                // Rows exist once any host has been found, so this re-enables Install, Save and
                // Print.
                EnableButtons();
                if (File.Exists(timeStampPath + "\\AgentStatus.xml"))
                {
                    SetPrgbarValueTo(PrgBarStatus.Maximum);
                    SetLblText("Scan completed.");
                    // ShowMsgBox blocks this thread until the user closes the box, so the counts
                    // and the column restore below wait for that.
                    ShowMsgBox("IP Scanning Completed.", "IP Scan");
                    DisplayScanCount();
                }
                else
                {
                    // A cancel and any run that ends without the summary file in the scan folder
                    // both take this branch.
                    SetLblText("Scan aborted.");
                    if (File.Exists(timeStampPath + "\\temp\\AgentStatus.xml"))
                    {
                        SyncCancelScan();
                    }
                }
                setEnableCheckForUpdate(true);
                // The grid's columns are changed on the UI thread. Description gives back the 100
                // it was widened by when the scan started.
                this.Invoke(new MethodInvoker(delegate ()
                {
                    this.dgvIPScanned.Columns[0].IsVisible = true;
                    this.dgvIPScanned.Columns["Description"].Width = this.dgvIPScanned.Columns["Description"].Width - 100;
                }));
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "myProc_Exited", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Raised for each new XML file. The summary agentstatus.xml is skipped here, and
        /// UpdateDataTable keeps only names with five dot-separated parts. The 200 ms pause gives
        /// the writer time before the file is loaded.
        /// </summary>
        public void OnCreated(object source, FileSystemEventArgs e)
        {
            try
            {
                // The name is lower-cased first, so the summary file is skipped whatever its case.
                if (e.Name.ToLower() != "agentstatus.xml")
                {
                    Thread.Sleep(200);
                    // Always true on a watcher thread. Invoke runs UpdateDataTable on the UI
                    // thread and waits for it to finish before the progress step.
                    if (this.dgvIPScanned.InvokeRequired)
                    {
                        GridCallback d = new GridCallback(UpdateDataTable);
                        this.Invoke(d, new object[] { e });
                    }
                    else
                    {
                        UpdateDataTable(e);
                    }
                    // Progress stops 10 short of the maximum, and myProc_Exited fills it on
                    // completion. Example: for 254 addresses it climbs to 244 at most.
                    if (PrgBarStatus.Value1 < PrgBarStatus.Maximum - 10)
                        IncrementPrgbarValue(1); 
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "OnCreated", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Deployment handler. Each change refreshes the row for that host, then the grid is
        /// rescanned. Any row still "in progress" keeps the deployment open. Once none is left, the
        /// watcher is disposed, which stops further events, and the form is restored.
        /// </summary>
        public void OnChanged(object source, FileSystemEventArgs e)
        {
            try
            {
                // Counts rows that hold a final result: installed, installation failed, updated or
                // update failed.
                int Agntinst = 0;
                bool Success = true;
                // The same 200 ms pause as OnCreated, so the writer can finish before the file is
                // loaded.
                Thread.Sleep(200);
                if (this.dgvIPScanned.InvokeRequired)
                {
                    GridCallback d = new GridCallback(UpdateDataGrid);
                    this.Invoke(d, new object[] { e });
                }
                else
                {
                    UpdateDataGrid(e);
                }
                for (int icnt = 0; icnt <= dgvIPScanned.Rows.Count - 1; icnt++)
                {                    
                    // In-progress texts are compared exactly as btnInstallAgent_Click writes them;
                    // finished texts are compared lower-cased.
                    if (dgvIPScanned.Rows[icnt].Cells[5].Value.ToString() == "Agent installation in progress..." || dgvIPScanned.Rows[icnt].Cells[5].Value.ToString() == "Agent update in progress...")
                    {
                        Success = false;
                    }
                    else if (dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().ToLower() == "installed successfully." || dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().ToLower() == "installation failed." || dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().ToLower() == "updated successfully." || dgvIPScanned.Rows[icnt].Cells[5].Value.ToString().ToLower() == "update failed.")
                    { Agntinst += 1; }
                }
                // Only host files (five dot-separated name parts) move the bar, and only while
                // fewer rows have finished than the maximum.
                if (Agntinst < PrgBarStatus.Maximum)
                {
                    if (e.Name.Split(new[] { '.' }).Length == 5)
                    {
                        SetPrgbarValueTo(Agntinst);
                    }
                }

                // Also true when no row was marked in progress, so the first change event then
                // ends the deployment at once.
                if (Success == true)
                {
                    watcher.Dispose();
                    SetLblText("Agent deployment completed.");
                    SetPrgbarValueTo(PrgBarStatus.Maximum);
                    EnableLeftPanel();
                    // Re-enables Install, Save and Print, which btnInstallAgent_Click disabled
                    // when the deployment began.
                    EnableActionBtn(true);
                    this.setEnableCheckForUpdate(true);
                    // Undoes the +100 applied when the deployment started, on the UI thread.
                    this.Invoke(new MethodInvoker(delegate ()
                    {
                        this.dgvIPScanned.Columns[0].IsVisible = true;
                        this.dgvIPScanned.Columns["Description"].Width = this.dgvIPScanned.Columns["Description"].Width - 100;
                    }));
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "OnChanged", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Scan-mode Changed handler. A host file rewritten after creation can add a host name and
        /// OS, and RefreshDataGrid fills only cells that are still empty.
        /// </summary>
        public void OnUpdate(object source, FileSystemEventArgs e)
        {
            try
            {
                // Runs for every Changed event, the summary file included. RefreshDataGrid ignores
                // names that do not have five dot-separated parts.
                if (this.dgvIPScanned.InvokeRequired)
                {
                    GridCallback d = new GridCallback(RefreshDataGrid);
                    this.Invoke(d, new object[] { e });
                }
                else
                {
                    RefreshDataGrid(e);
                }
                // Changed events move the bar too, so one host can step it more than once. The cap
                // still holds it 10 below the maximum until myProc_Exited fills it.
                if (PrgBarStatus.Value1 < PrgBarStatus.Maximum - 10)
                    IncrementPrgbarValue(1);
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "OnUpdate", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Rewrites UIConfig.ini for a scan. It writes the target range, the Windows credentials
        /// (password encrypted), the setup folder and file name for each agent type, the registry
        /// keys to probe, a new scan folder and CMDTYPE ENUM_STARTSCAN. Also runs at load, while
        /// the range fields are still empty.
        /// </summary>
        private void CreateConfigFile()
        {
            try
            {
                // Only the keys named in this method are written. DEPLOYIPRANGE is left as it is,
                // while CMDTYPE and TIMESTAMPPATH are always overwritten.
                IniManager ini = new IniManager(Declarations.AppPath + "\\UIConfig.ini");

                clsEncDecAE256 objEncDec = new clsEncDecAE256();                
                string password = string.Empty;

                var scanFolderName = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now) + "_" + this.txtStartIP.Text.Trim() + "-" + this.txtEndIP.Text.Trim();

                ini.IniWriteValue("SETTING", "STARTIP", this.txtStartIP.Text.Trim());
                ini.IniWriteValue("SETTING", "ENDIP", this.txtEndIP.Text.Trim());
                // Same thread count as the deployment settings.
                ini.IniWriteValue("SETTING", "THREAD", "50");
                // Trimmed user name, same as in UpdateIniForDeployment. At load this is the
                // placeholder text.
                ini.IniWriteValue("SETTING", "USERNAME", this.txtUserName.Text.Trim());

                password = objEncDec.EncryptString(this.txtPwd.Text);
                ini.IniWriteValue("SETTING", "PASSWORD", password);

                // Each agent type gets a BINARYSTORAGE value from Declarations and an EXETOINSTALL
                // file name, and its Setup subfolder is created when missing.
                ini.IniWriteValue("DPMA", "BINARYSTORAGE", Declarations.BINARYSTORAGEDPMA);
                if (!Directory.Exists(Declarations.AppPath + "\\Setup\\DPMA"))
                {
                    Directory.CreateDirectory(Declarations.AppPath + "\\Setup\\DPMA");
                }
                ini.IniWriteValue("DPMA", "EXETOINSTALL", "ZalmeVik.msi");
                ini.IniWriteValue("DPMAPATCH", "BINARYSTORAGE", Declarations.BINARYSTORAGEDPMAPATCH);
                if (!Directory.Exists(Declarations.AppPath + "\\Setup\\DPMA\\DPMAPATCH"))
                {
                    Directory.CreateDirectory(Declarations.AppPath + "\\Setup\\DPMA\\DPMAPATCH");
                }
                ini.IniWriteValue("DPMAPATCH", "EXETOINSTALL", "DPMAPatch.exe");

                ini.IniWriteValue("MSMA", "BINARYSTORAGE", Declarations.BINARYSTORAGEMSMA);
                if (!Directory.Exists(Declarations.AppPath + "\\Setup\\MSMA"))
                {
                    Directory.CreateDirectory(Declarations.AppPath + "\\Setup\\MSMA");
                }
                ini.IniWriteValue("MSMA", "EXETOINSTALL", "ZalmeVik.msi");
                ini.IniWriteValue("MSMAPATCH", "BINARYSTORAGE", Declarations.BINARYSTORAGEMSMAPATCH);
                if (!Directory.Exists(Declarations.AppPath + "\\Setup\\MSMA\\MSMAPATCH"))
                {
                    Directory.CreateDirectory(Declarations.AppPath + "\\Setup\\MSMA\\MSMAPATCH");
                }
                ini.IniWriteValue("MSMAPATCH", "EXETOINSTALL", "MSMAPatch.exe");

                ini.IniWriteValue("MAC", "BINARYSTORAGE", Declarations.BINARYSTORAGEMAC);
                if (!Directory.Exists(Declarations.AppPath + "\\Setup\\MAC"))
                {
                    Directory.CreateDirectory(Declarations.AppPath + "\\Setup\\MAC");
                }
                ini.IniWriteValue("MAC", "EXETOINSTALL", "QuataTo-MAC.exe");
                ini.IniWriteValue("MACPATCH", "BINARYSTORAGE", Declarations.BINARYSTORAGEMACPATCH);
                if (!Directory.Exists(Declarations.AppPath + "\\Setup\\MAC\\PATCHMAC"))
                {
                    Directory.CreateDirectory(Declarations.AppPath + "\\Setup\\MAC\\PATCHMAC");
                }
                ini.IniWriteValue("MACPATCH", "EXETOINSTALL", "QuataTo-MAC.exe");

                ini.IniWriteValue("LINUX", "BINARYSTORAGE", Declarations.BINARYSTORAGELINUX);
                if (!Directory.Exists(Declarations.AppPath + "\\Setup\\LINUX"))
                {
                    Directory.CreateDirectory(Declarations.AppPath + "\\Setup\\LINUX");
                }
                ini.IniWriteValue("LINUX", "EXETOINSTALL", "QuataTo-LINUX.exe");
                ini.IniWriteValue("LINUXPATCH", "BINARYSTORAGE", Declarations.BINARYSTORAGELINUXPATCH);

                if (!Directory.Exists(Declarations.AppPath + "\\Setup\\LINUX\\PATCHLINUX"))
                {
                    Directory.CreateDirectory(Declarations.AppPath + "\\Setup\\LINUX\\PATCHLINUX");
                }
                ini.IniWriteValue("LINUXPATCH", "EXETOINSTALL", "QuataTo-LINUX.exe");
                #region "AGENT CONFIGURATION REGISTRY"
                // REG64 points at the Wow6432Node view, where keys of 32-bit software appear on
                // 64-bit Windows.
                ini.IniWriteValue("SETTING", "REG32", "software\\ZalmeVik");
                ini.IniWriteValue("SETTING", "REG64", "software\\wow6432node\\ZalmeVik");
                ini.IniWriteValue("SETTING", "INSTALLATIONPATH", "endpointid");
                #endregion
                // Only the parent folder is created here. The timestamped folder itself is created
                // by InitializeFileWatcher before the watcher starts.
                if (!Directory.Exists(Declarations.WatchFolderPath))
                {
                    Directory.CreateDirectory(Declarations.WatchFolderPath);
                }
                ini.IniWriteValue("SETTING", "TIMESTAMPPATH", Declarations.WatchFolderPath + "\\" + scanFolderName);
                // The designer sets chkRRFlag checked and disabled, so "1" is written unless its
                // state is changed in code.
                if (this.chkRRFlag.Checked) { ini.IniWriteValue("SETTING", "RRFLAG", "1"); }
                else { ini.IniWriteValue("SETTING", "RRFLAG", "0"); }
                ini.IniWriteValue("SETTING", "CMDTYPE", "ENUM_STARTSCAN");
                // The command key is cleared on every scan.
                ini.IniWriteValue("NMAPCOMMAND", "CMD", "");

                string Mac_Username = string.Empty, Mac_Password = string.Empty, Linux_Username = string.Empty, Linux_Password = string.Empty;
                // A failure reading AddSubNet.ini leaves the Mac/Linux keys empty rather than
                // stopping the config write.
                try
                {
                    //AddSubNet.ini                                            
                    if (Declarations.Linux_Username == "" && Declarations.Mac_Username == "" && this.txtStartIP.Text.Trim() != "" && this.txtEndIP.Text.Trim() != "")
                    {
                        IniManager iniAddSubNet = new IniManager(Declarations.AddSubNetIniPath);
                        string startip_endip = this.txtStartIP.Text.Trim() + " to " + this.txtEndIP.Text.Trim();
                        Declarations.Linux_Username = iniAddSubNet.IniReadValue(startip_endip, "LINUX-USERNAME");
                        Declarations.Linux_Password = iniAddSubNet.IniReadValue(startip_endip, "LINUX-PASSWORD");
                        Declarations.Mac_Username = iniAddSubNet.IniReadValue(startip_endip, "MAC-USERNAME");
                        Declarations.Mac_Password = iniAddSubNet.IniReadValue(startip_endip, "MAC-PASSWORD");
                    }
                    Mac_Username = Declarations.Mac_Username;
                    Mac_Password = Declarations.Mac_Password;
                    Linux_Username = Declarations.Linux_Username;
                    Linux_Password = Declarations.Linux_Password;
                }
                catch (Exception ex)
                {
                    Declarations.lm.WriteToLog("FrmIPScan", "CreateConfigFile", LogManager.MessageType.ERR, "Error in reading AddSubnet.ini to fetch MAC and LINUX Credential : " + ex.Message);
                    Mac_Username = string.Empty;
                    Mac_Password = string.Empty;
                    Linux_Username = string.Empty;
                    Linux_Password = string.Empty;
                }
                ini.IniWriteValue("MAC", "USERNAME", Mac_Username);
                ini.IniWriteValue("MAC", "PASSWORD", Mac_Password);
                ini.IniWriteValue("LINUX", "USERNAME", Linux_Username);
                ini.IniWriteValue("LINUX", "PASSWORD", Linux_Password);
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "CreateConfigFile", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Adds one grid row per host file. Names with five dot-separated parts are host files,
        /// e.g. "10.0.0.5.xml"; "agentstatus.xml" has two parts and is ignored. A missing attribute
        /// throws and is logged, and no row is added for that file.
        /// </summary>
        private void UpdateDataTable(FileSystemEventArgs e)
        {
            try
            {
                if (e.Name.Split(new[] { '.' }).Length == 5)
                {
                    string fullFileName = e.FullPath;
                    XmlDocument doc = new XmlDocument();
                    // Load throws on a file that is still locked or only half written. That error
                    // is logged and no row is added; OnUpdate can fill empty cells later only for
                    // rows that already exist.
                    doc.Load(fullFileName);
                    string strHostIP = string.Empty;
                    string strHostName = string.Empty;
                    string strMacAddress = string.Empty;
                    string strStatus = string.Empty;
                    string strOSType = string.Empty;
                    string strAgentType = string.Empty;
                    string strAgentVer = string.Empty;
                    string strAgentErrMsg = string.Empty;
                    string strOSName = string.Empty;
                    string strOSAccr = string.Empty;
                    string strOSVersion = string.Empty;
                    bool showCheckbox = false;
                    // If the root is not host, both loops are skipped, but a row is still added
                    // with every value empty.
                    XmlNodeList list = doc.SelectNodes("/host");
                    foreach (XmlNode nodelist in list)
                    {
                        foreach (XmlNode node in nodelist.ChildNodes)
                        {
                            if (node.Name == "status")
                            {
                                // The state attribute must exist; a missing one throws and no row
                                // is added.
                                strStatus = node.Attributes["state"].Value;
                                // A state of "up" shows as Online; anything else shows as Offline.
                                if (strStatus.ToLower() == "up") { strStatus = "Online"; } else { strStatus = "Offline"; }
                            }
                            else if (node.Name == "address")
                            {
                                // Each address node overwrites the earlier one of its type, so the
                                // last ipv4 and the last mac entry in the file win.
                                if (node.Attributes["addrtype"].Value == "ipv4") { strHostIP = node.Attributes["addr"].Value; }
                                else if (node.Attributes["addrtype"].Value == "mac") { strMacAddress = node.Attributes["addr"].Value; }
                            }
                            else if (node.Name == "hostnames")
                            {
                                // The first child under hostnames supplies the name.
                                if (node.HasChildNodes) { strHostName = node.FirstChild.Attributes["name"].Value; }
                                else { strHostName = ""; }
                            }
                            else if (node.Name == "os")
                            {
                                foreach (XmlNode node1 in node.ChildNodes)
                                {
                                    if (node1.Name == "osmatch")
                                    {                                        
                                        // When no DNS name was found, the best OS class type fills
                                        // Host Name unless it is "general purpose". Reassigning
                                        // strOSName afterwards keeps an agent-reported OS name
                                        // ahead of the scan's guess; the Agent branch does the
                                        // same when that node comes after os.
                                        GetHostAccurateDetail(fullFileName, ref strOSAccr, ref strOSVersion);                                        
                                        if (strHostName == "" && (strOSVersion.Trim().ToLower() != "general purpose")) { strHostName = strOSVersion; }
                                        if (strOSName.Trim() != "") { strOSAccr = strOSName; }
                                    }
                                }
                            }                           
                            else if (node.Name == "Agent")
                            {
                                strAgentErrMsg = node.Attributes["ErrMsg"].Value.Trim();
                                strOSType = node.Attributes["OSType"].Value.Trim();
                                strAgentVer = node.Attributes["Version"].Value.Trim();
                                strOSName = node.Attributes["OSName"].Value.Trim();
                                if (strOSName.Trim() != "") { strOSAccr = strOSName; }
                                {
                                    // An InstallStatus starting with "installed" must contain a
                                    // '-' with text after it, because the second part is read. A
                                    // description containing "old version" turns it into "Not
                                    // updated" with the box ticked, so the machine is offered for
                                    // update.
                                    strAgentType = node.Attributes["InstallStatus"].Value;
                                    if (strAgentType.Split(new char[] { '-' })[0].ToLower() == "installed") 
                                    { 
                                        string strAgentState = strAgentType.Split(new char[] { '-' })[1];
                                        if (strAgentErrMsg.ToLower().Contains("old version"))
                                        {
                                            showCheckbox = true;
                                            strAgentType = "Not updated";
                                        }
                                        else
                                        {
                                            showCheckbox = false;
                                            strAgentType = "Installed";
                                        }
                                        AgtInstCnt += 1; 
                                    }
                                    else if (strAgentType.ToLower() == "not installed") { AgtNotInstCnt += 1; showCheckbox = true; }
                                    else { showCheckbox = false; }
                                }
                            }
                            else { }
                        }
                    }
                    // Values follow the fixed column order: resource type from OSType, version
                    // from the Agent node, description from ErrMsg.
                    this.dgvIPScanned.Rows.Add(showCheckbox, strHostIP, strHostName, strMacAddress, strOSAccr, strAgentType, strOSType, strAgentVer, strStatus, strAgentErrMsg);
                    // Re-sorted after every add. Descending text order puts "Not updated" and "Not
                    // installed" above "Installed" and leaves empty statuses last, so machines
                    // needing action stay at the top.
                    this.dgvIPScanned.Columns[5].Sort(RadSortOrder.Descending, false);
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "UpdateDataTable", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Finds rows by IPv4 address and fills host name and OS only where they are still empty,
        /// so values from the first read are never overwritten.
        /// </summary>
        private void RefreshDataGrid(FileSystemEventArgs e)
        {
            try
            {
                if (e.Name.Split(new[] { '.' }).Length == 5)
                {
                    string fullFileName = e.FullPath;
                    XmlDocument doc = new XmlDocument();
                    doc.Load(fullFileName);
                    string strHostIP = string.Empty;
                    string strHostName = string.Empty;
                    string strMacAddress = string.Empty;
                    string strOSAccr = string.Empty;
                    string strOSVersion = string.Empty;
                    XmlNodeList list = doc.SelectNodes("/host");
                    foreach (XmlNode nodelist in list)
                    {
                        foreach (XmlNode node in nodelist.ChildNodes)
                        {                            
                            if (node.Name == "address")
                            {
                                // Only the ipv4 address is needed here, because it is the key for
                                // finding the row to fill.
                                if (node.Attributes["addrtype"].Value == "ipv4") { strHostIP = node.Attributes["addr"].Value; }
                            }                            
                            else if (node.Name == "os")
                            {
                                foreach (XmlNode node1 in node.ChildNodes)
                                {
                                    if (node1.Name == "osmatch")
                                    {
                                        GetHostAccurateDetail(fullFileName, ref strOSAccr, ref strOSVersion);                                        
                                        // strHostName starts empty here, since hostnames is not
                                        // read, so the OS class type is always the candidate name
                                        // unless it is "general purpose".
                                        if (strHostName == "" && (strOSVersion.Trim().ToLower() != "general purpose")) { strHostName = strOSVersion; }
                                    }
                                }
                            }
                        }
                    }
                    for (int i = 0; i <= dgvIPScanned.Rows.Count - 1; i++)
                    {
                        // Every row with this address is filled. An address missing from the grid
                        // changes nothing.
                        if (strHostIP == dgvIPScanned.Rows[i].Cells[1].Value.ToString())
                        {
                            if (dgvIPScanned.Rows[i].Cells[2].Value.ToString().Length <= 0) { dgvIPScanned.Rows[i].Cells[2].Value = strHostName; }
                            if (dgvIPScanned.Rows[i].Cells[4].Value.ToString().Length <= 0) { dgvIPScanned.Rows[i].Cells[4].Value = strOSAccr; }
                        }
                    }
                    // Refresh redraws the grid so the filled cells show at once.
                    dgvIPScanned.Refresh();
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "RefreshDataGrid", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Picks the osmatch with the highest accuracy, then, within that match, the osclass with
        /// the highest accuracy, and returns its name and type. Ties keep the earlier element.
        /// Example: osmatch accuracies 90, 95, 95 pick the second. Accuracy must parse as an
        /// integer; on any error both ref values keep what they held. The file is loaded again on
        /// each call.
        /// </summary>
        public void GetHostAccurateDetail(string xmlpath, ref string OSAcc, ref string TypeAcc)
        {
            try
            {                
                XDocument xdoc = XDocument.Load(xmlpath);
                // A missing name or accuracy attribute throws when the query is enumerated in the
                // loop below.
                var elements = from el in xdoc.Descendants("osmatch") select new { name = el.Attribute("name").Value, accr = el.Attribute("accuracy").Value };
                string accrOS = string.Empty;
                string OSName = string.Empty;
                foreach (var p in elements)
                {
                    // "0" is the start value; while the best so far is 0, any later element
                    // replaces it.
                    if (accrOS == "") { accrOS = "0"; }
                    // Example: accuracies 90, 95 and 95. The 90 replaces the start value "0", the
                    // first 95 is greater and replaces it, and the second 95 is not greater, so
                    // the first 95 stays.
                    if ((Convert.ToInt32(accrOS) < Convert.ToInt32(p.accr)) || accrOS == "0")
                    {
                        accrOS = p.accr;
                        OSName = p.name;
                    }
                }
                // OSAcc is assigned before the osclass pass runs, so an error in that pass keeps
                // the new OS name but leaves TypeAcc unchanged.
                OSAcc = OSName;
              
                // Matches by name, so every osmatch that shares the chosen name contributes its
                // osclass entries to the second pass.
                var elementsType = from ell in xdoc.Descendants("osmatch").Where(ell => ell.Attribute("name").Value == OSName) 
						        select new {el1 = from attr in ell.Descendants("osclass") select new {type = attr.Attribute("type").Value, accr1 = attr.Attribute("accuracy").Value}};
                string accrType = string.Empty;
                string accrClass = string.Empty;
                foreach (var p in elementsType)
                {
                    foreach (var p1 in p.el1)
                    {
                        // Same rule as above, applied to the osclass entries of the chosen match.
                        if (accrClass == "") { accrClass = "0"; }
                        if ((Convert.ToInt32(accrClass) < Convert.ToInt32(p1.accr1)) || accrClass == "0")
                        {
                            accrClass = p1.accr1;
                            accrType = p1.type;
                        }
                    }
                }
                // Empty when the chosen match has no osclass entries, and the callers then take no
                // host name from it.
                TypeAcc = accrType;
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "GetHostAccurateDetail", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Reads a host file rewritten during deployment. A status is produced once the address,
        /// Agent and DeployStatus nodes have all been seen; the check runs after each child, so
        /// their order in the file does not matter. For an update, success with an agent version
        /// equal to the deployed version is shown as "Update Failed.", because the version did not
        /// change. All rows with the same IP get the new status, deployed version and description.
        /// </summary>
        private void UpdateDataGrid(FileSystemEventArgs e)
        {
            try
            {
                string fullFileName = e.FullPath;
                XmlDocument doc = new XmlDocument();
                doc.Load(fullFileName);
                string strHostName = string.Empty;
                string strStatus = string.Empty;
                string strInstStatus = string.Empty;
                string strErrMsg = string.Empty;
                string strHostIP = string.Empty;
                string strMacAddress = string.Empty;
                string strAgntVer = string.Empty;
                string strDeployVer = string.Empty;
                XmlNodeList list = doc.SelectNodes("/host");
                foreach (XmlNode nodelist in list)
                {
                    // The three flags start false for each host element, so nodes from one host
                    // cannot complete another host's status.
                    bool addressRead = false;
                    bool AgentRead = false;
                    bool DeployStatus = false;
                    foreach (XmlNode node in nodelist.ChildNodes)
                    {
                        if (node.Name == "address")
                        {
                            addressRead = true;
                            if (node.Attributes["addrtype"].Value == "ipv4") { strHostIP = node.Attributes["addr"].Value; }
                            else if (node.Attributes["addrtype"].Value == "mac") { strMacAddress = node.Attributes["addr"].Value; }
                        }
                        else if (node.Name == "Agent")
                        {
                            AgentRead = true;
                            strAgntVer = node.Attributes["Version"].Value;
                        }
                        else if (node.Name == "DeployStatus")
                        {
                            DeployStatus = true;
                            // RegID must be present; a missing attribute throws and the refresh of
                            // this file is logged and skipped.
                            string regid = node.Attributes["RegID"].Value;
                            strStatus = node.Attributes["Status"].Value;
                            strDeployVer = node.Attributes["Version"].Value;
                        }

                        if (addressRead && AgentRead && DeployStatus)
                        {
                            bool isUpdate = false;
                            // lstUpdateIP is filled by UpdateIniForDeployment; membership decides
                            // whether the wording says install or update.
                            if (Declarations.lstUpdateIP.Contains(strHostIP)) { isUpdate = true; }
                            // Status text is compared trimmed and lower-cased, so "Success" and
                            // "success" both count.
                            if (strStatus.Trim().ToLower() == "success")
                            {
                                if (isUpdate == false)
                                    strInstStatus = "Installed Successfully.";
                                else
                                {
                                    if(strAgntVer == strDeployVer)
                                        strInstStatus = "Update Failed.";
                                    else
                                        strInstStatus = "Updated Successfully.";
                                }
                                strErrMsg = "";
                            }
                            else
                            {
                                if (isUpdate == false)
                                    strInstStatus = "Installation Failed.";
                                else
                                    strInstStatus = "Update Failed.";
                                // On failure the raw Status text from the file becomes the row's
                                // description.
                                strErrMsg = strStatus;
                            }
                        }
                    }
                }
                for (int i = 0; i <= dgvIPScanned.Rows.Count - 1; i++)
                {
                    if (strHostIP == dgvIPScanned.Rows[i].Cells[1].Value.ToString())
                    {
                        dgvIPScanned.Rows[i].Cells[5].Value = strInstStatus;
                        // The version column now shows the deployed version from DeployStatus
                        // rather than the version the scan found.
                        dgvIPScanned.Rows[i].Cells[7].Value = strDeployVer;
                        dgvIPScanned.Rows[i].Cells[9].Value = strErrMsg;
                    }
                }
                dgvIPScanned.Refresh();
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "UpdateDataGrid", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the grid from every host file in a previous scan folder and folds in any
        /// DeployStatus result. A missing folder is logged and leaves the grid empty. Counts and
        /// buttons are refreshed after the loop, also when the folder is missing.
        /// </summary>
        private void ShowLastScanData(string fldpath)
        {
            try
            {
                string fullFileName = string.Empty;
                string strInstStatus = string.Empty;
                dgvIPScanned.RowCount = 0;
                dgvIPScanned.Refresh();
                PrgBarStatus.Value1 = 0;
                if (Directory.Exists(fldpath))
                {
                    // Files come in the order the file system returns them. The grid is re-sorted
                    // by status after each add, so that order does not show.
                    string[] dir = Directory.GetFiles(fldpath);
                    foreach (string file in dir)
                    {
                        // Keeps names with five dot-separated parts, such as 10.0.0.5.xml, and
                        // drops AgentStatus.xml. The extension itself is not checked.
                        if (Path.GetFileName(file).Split(new[] { '.' }).Length == 5)
                        {
                            fullFileName = file;
                            XmlDocument doc = new XmlDocument();
                            doc.Load(fullFileName);
                            string strHostIP = string.Empty;
                            string strHostName = string.Empty;
                            string strMacAddress = string.Empty;
                            string strStatus = string.Empty;
                            string strOSType = string.Empty;
                            string strAgentType = string.Empty;
                            string strAgentVer = string.Empty;
                            string strAgentErrMsg = string.Empty;
                            string strOSName = string.Empty;
                            string strOSAccr = string.Empty;
                            string strOSVersion = string.Empty;
                            bool showCheckbox = false;
                            bool bStatus = false;
                            XmlNodeList list = doc.SelectNodes("/host");
                            foreach (XmlNode nodelist in list)
                            {
                                foreach (XmlNode node in nodelist.ChildNodes)
                                {
                                    if (node.Name == "status")
                                    {
                                        strStatus = node.Attributes["state"].Value;
                                        if (strStatus.ToLower() == "up") { strStatus = "Online"; } else { strStatus = "Offline"; }
                                    }
                                    else if (node.Name == "address")
                                    {
                                        if (node.Attributes["addrtype"].Value == "ipv4") { strHostIP = node.Attributes["addr"].Value; }
                                        else if (node.Attributes["addrtype"].Value == "mac") { strMacAddress = node.Attributes["addr"].Value; }
                                    }
                                    else if (node.Name == "hostnames")
                                    {
                                        if (node.HasChildNodes) { strHostName = node.FirstChild.Attributes["name"].Value; }
                                        else { strHostName = ""; }
                                    }
                                    else if (node.Name == "os")
                                    {
                                        foreach (XmlNode node1 in node.ChildNodes)
                                        {
                                            if (node1.Name == "osmatch")
                                            {                                                
                                                GetHostAccurateDetail(file, ref strOSAccr, ref strOSVersion);                                                
                                                if (strHostName == "" && (strOSVersion.Trim().ToLower() != "general purpose")) { strHostName = strOSVersion; }
                                                if (strOSName.Trim() != "") { strOSAccr = strOSName; }
                                            }
                                        }
                                    }
                                    else if (node.Name == "DeployStatus")
                                    {
                                        bStatus = true;
                                        string regid = node.Attributes["RegID"].Value;
                                        strInstStatus = node.Attributes["Status"].Value;
                                        // strAgentVer takes the deployed version here. If the
                                        // Agent node comes later in the file, its Version
                                        // overwrites this value again.
                                        strAgentVer = node.Attributes["Version"].Value;
                                    }
                                    else if (node.Name == "Agent")
                                    {
                                        strAgentErrMsg = node.Attributes["ErrMsg"].Value.Trim();
                                        strOSType = node.Attributes["OSType"].Value.Trim();
                                        strAgentVer = node.Attributes["Version"].Value.Trim();
                                        strOSName = node.Attributes["OSName"].Value.Trim();                                        
                                        if (strOSName.Trim() != "") { strOSAccr = strOSName; }
                                        {
                                            strAgentType = node.Attributes["InstallStatus"].Value;
                                            if (strAgentType.Split(new char[] { '-' })[0].ToLower() == "installed")
                                            {
                                                string strAgentState = strAgentType.Split(new char[] { '-' })[1];
                                                if (strAgentErrMsg.ToLower().Contains("old version"))
                                                {
                                                    showCheckbox = true;
                                                    strAgentType = "Not updated";
                                                }
                                                else
                                                {
                                                    showCheckbox = false;
                                                    strAgentType = "Installed";
                                                }
                                                AgtInstCnt += 1;
                                            }
                                            else if (strAgentType.ToLower() == "not installed") { AgtNotInstCnt += 1; showCheckbox = true; }
                                            else { showCheckbox = false; }
                                        }
                                    }
                                    else { }
                                }
                            }
                            // A DeployStatus result replaces the agent state from the scan.
                            // Success clears the description; on failure, the status text goes
                            // into it.
                            if (bStatus)
                            {
                                bool isUpdate = false;
                                // Uses lstUpdateIP from the last deployment in this session. When
                                // that list holds other IPs, results are worded as installs.
                                if (Declarations.lstUpdateIP.Contains(strHostIP)) { isUpdate = true; }
                                // Unlike UpdateDataGrid, success here always reads as updated for
                                // an update, with no comparison of versions.
                                if (strInstStatus.Trim().ToLower() == "success")
                                {
                                    if (isUpdate == false)
                                        strAgentType = "Installed Successfully.";
                                    else
                                        strAgentType = "Updated Successfully.";
                                    strAgentErrMsg = "";
                                }
                                else
                                {
                                    if (isUpdate == false)
                                        strAgentType = "Installation Failed.";
                                    else
                                        strAgentType = "Update Failed.";
                                    strAgentErrMsg = strInstStatus;
                                }
                            }

                            // showCheckbox still comes from the scan part. A DeployStatus result
                            // changes the status text but not whether the row is ticked.
                            this.dgvIPScanned.Rows.Add(showCheckbox, strHostIP, strHostName, strMacAddress, strOSAccr, strAgentType, strOSType, strAgentVer, strStatus, strAgentErrMsg);
                            this.dgvIPScanned.Columns[5].Sort(RadSortOrder.Descending, false);
                        }
                    }
                }
                else
                {
                    // Logged under the UpdateDataTable method name.
                    Declarations.lm.WriteToLog("FrmIPScan", "UpdateDataTable", LogManager.MessageType.MSG, "Folder Path not found - " + fldpath);
                }
                // The counts are rebuilt from the rows just added, which also zeroes the
                // increments made above.
                DisplayScanCount();
                EnableButtons();
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "UpdateDataTable", LogManager.MessageType.ERR, ex.Message);
            }
        }

        public static void OnRenamed(object source, RenamedEventArgs e)
        {
        }

        private void PrgBarStatus_ValueChanged(object sender, ProgressBarEventArgs e)
        {
        }
        #endregion

        #region "Private Function"
        /// <summary>
        /// Each of these helpers may be called from a watcher or process thread and re-invokes
        /// itself on the UI thread.
        /// </summary>
        private void SetLblText(string text)
        {
           
            if (this.lblStatus.InvokeRequired)
            {
                SetLblTextCallback d = new SetLblTextCallback(SetLblText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                // Runs only on the UI thread; a call from a watcher or process thread arrives here
                // through the Invoke above.
                this.lblStatus.Text = text;
            }
        }

        /// <summary>
        /// Adds to the current value; SetPrgbarValueTo below replaces it.
        /// </summary>
        private void IncrementPrgbarValue(int iVal)
        {
            if (this.PrgBarStatus.InvokeRequired)
            {
                SetPrgbarValue d = new SetPrgbarValue(IncrementPrgbarValue);
                this.Invoke(d, new object[] { iVal });
            }
            else
            {
                // No check against Maximum here; OnCreated and OnUpdate cap the value before
                // calling.
                this.PrgBarStatus.Value1 += iVal;
                this.PrgBarStatus.Refresh();
            }
        }

        private void SetPrgbarValueTo(int iVal)
        {
            if (this.PrgBarStatus.InvokeRequired)
            {
                SetPrgbarValue d = new SetPrgbarValue(SetPrgbarValueTo);
                this.Invoke(d, new object[] { iVal });
            }
            else
            {
                // Sets the value directly. myProc_Exited and OnChanged use it to fill the bar, and
                // OnChanged also uses it to jump to the finished count.
                this.PrgBarStatus.Value1 = iVal;
                this.PrgBarStatus.Refresh();
            }
        }

        private void ShowMsgBox(string text, string title)
        {
            if (this.InvokeRequired)
            {
                ShowMsgCallback d = new ShowMsgCallback(ShowMsgBox);
                this.Invoke(d, new object[] { text, title });
            }
            else
            {
                // The message box is owned by this form, so it opens over it.
                RadMessageBox.Show(this, text, title, MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }

        private void SetBtnText(string text)
        {
            if (this.btnStartScan.InvokeRequired)
            {
                SetBtnTextCallback d = new SetBtnTextCallback(SetBtnText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                // Used by myProc_Exited and the InitializeFileWatcher error path to return the
                // button to its idle text.
                this.btnStartScan.Text = text;
            }
        }

        private void EnableActionBtn(bool blnFlag)
        {
            if (this.InvokeRequired)
            {
                EnableBtnCallback d = new EnableBtnCallback(EnableActionBtn);
                this.Invoke(d, new object[] { blnFlag });
            }
            else
            {
                // true themes and enables Install, Save and Print; false themes them as disabled
                // and disables them.
                if (blnFlag == true)
                {
                    InitializeNormalButton();
                }
                else
                {
                    InitializeDisabledButton();
                }
            }
        }

        /// <summary>
        /// Each delegate matches the signature of the helper that re-invokes itself through it.
        /// </summary>
        private delegate void EnableBtnCallback(bool blnFlag);
        private delegate void GridCallback(FileSystemEventArgs e);
        private delegate void SetBtnTextCallback(string text);
        private delegate void SetLblTextCallback(string text);
        private delegate void SetPrgbarValue(int iVal);
        private delegate void ShowMsgCallback(string text, string title);
        #endregion

        /// <summary>
        /// Kills the helper processes by name so that a scan or deployment does not keep running
        /// after the form closes.
        /// </summary>
        private void FrmIPScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {                
                // The names match every process on the machine, the same ones a cancel kills. An
                // exception in the first loop skips the second.
                foreach (Process process in Process.GetProcessesByName("CommunicationChannel"))
                {
                    process.Kill();
                }
                foreach (Process process in Process.GetProcessesByName("ReadLockFile"))
                {
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "FrmIPScan_FormClosing", LogManager.MessageType.ERR, ex.Message);
            }
        }

        #region "RadGridview"
        private void AddCheckColumn()
        {
            // The check column is added before the data columns, so it takes position 0. Its
            // values come from the first argument of each Rows.Add.
            CustomCheckBoxColumn checkColumn = new CustomCheckBoxColumn();
            checkColumn.Name = "Select";
            checkColumn.HeaderText = "";
            dgvIPScanned.Columns.Insert(0, checkColumn);
        }

        /// <summary>
        /// Removes the filter editor from the check column's filter cell.
        /// </summary>
        private void dgvIPScanned_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridFilterCellElement && e.CellElement.ColumnIndex == 0)
            {
                // Runs for every formatted cell; only the filter row's cell in the check column is
                // emptied.
                e.CellElement.Children.Clear();
            }
        }
        #endregion

        #region "Public Properties"

        /// <summary>
        /// Trimmed copies of the inputs, for other forms to read.
        /// </summary>
        public string GetStartIP { get { return this.txtStartIP.Text.Trim(); } }
        public string GetEndIP { get { return this.txtEndIP.Text.Trim(); } }
        public string GetUsername { get { return this.txtUserName.Text.Trim(); } }
        /// <summary>
        /// The password is returned untrimmed, as in every other use, so leading or trailing spaces
        /// stay part of it.
        /// </summary>
        public string GetPwd { get { return this.txtPwd.Text; } }
        /// <summary>
        /// Returns the same value CreateConfigFile writes as RRFLAG.
        /// </summary>
        public bool GetRRFlag { get { if (chkRRFlag.Checked) { return true; } else { return false; } } }

        #endregion

        #region "Use same credential"

        /// <summary>
        /// Unchecking clears the Windows credentials and shows the Add credentials link instead of
        /// the checkbox panel.
        /// </summary>
        private void chkUseSameCrd_CheckedChanged(object sender, EventArgs e)
        {
            // Also raised when code changes Checked, such as in InitializeAddSubnet and lb_Click,
            // and unchecking there clears the Windows credentials too.
            if (this.chkUseSameCrd.Checked)
            {                
                this.pnlCrd.Visible = true;
                this.lnkAddCrd.Visible = false;
                this.picAddCrd.Visible = false;
            }
            else
            {                
                this.pnlCrd.Visible = false;
                this.txtUserName.Text = @"domain\username";
                this.txtPwd.Text = "";
                this.lnkAddCrd.Visible = true;
                this.picAddCrd.Visible = true;
            }
        }

        #endregion

        private void InitializeDisabledButton()
        {
            this.btnInstallAgent.Font = objTheme.TwelveBold;
            this.btnInstallAgent.Text = "Install/Update Agents";
            // The theme method returns the button, and the field is set to the returned object.
            this.btnInstallAgent = objTheme.RadButtonDisableTheme(this.btnInstallAgent);
            this.btnInstallAgent.Cursor = Cursors.Hand;
            // Disabled buttons keep the hand cursor and their text; only the theme and Enabled
            // differ from InitializeNormalButton.
            this.btnInstallAgent.Enabled = false;
            this.btnSaveXls.Font = objTheme.TwelveBold;
            this.btnSaveXls.Text = "Save as .xls file";
            this.btnSaveXls = objTheme.RadButtonDisableTheme(this.btnSaveXls);
            this.btnSaveXls.Cursor = Cursors.Hand;
            this.btnSaveXls.Enabled = false;
            this.btnPrint.Font = objTheme.TwelveBold;
            this.btnPrint.Text = "Print";
            this.btnPrint = objTheme.RadButtonDisableTheme(this.btnPrint);
            this.btnPrint.Cursor = Cursors.Hand;
            this.btnPrint.Enabled = false;            
        }

        private void InitializeNormalButton()
        {
            this.btnInstallAgent.Font = objTheme.TwelveBold;
            this.btnInstallAgent.Text = "Install/Update Agents";
            // The same steps as InitializeDisabledButton with the normal theme, so the two can be
            // switched freely as the row count changes.
            this.btnInstallAgent = objTheme.RadButtonNormalTheme(this.btnInstallAgent);
            this.btnInstallAgent.Cursor = Cursors.Hand;
            this.btnInstallAgent.Enabled = true;
            this.btnSaveXls.Font = objTheme.TwelveBold;
            this.btnSaveXls.Text = "Save as .xls file";
            this.btnSaveXls = objTheme.RadButtonNormalTheme(this.btnSaveXls);
            this.btnSaveXls.Cursor = Cursors.Hand;
            this.btnSaveXls.Enabled = true;
            this.btnPrint.Font = objTheme.TwelveBold;
            this.btnPrint.Text = "Print";
            this.btnPrint = objTheme.RadButtonNormalTheme(this.btnPrint);
            this.btnPrint.Cursor = Cursors.Hand;
            this.btnPrint.Enabled = true;
        }

        private void InitializeProgressBar()
        {
            // The bar shows "0% " until a job sets its value.
            this.PrgBarStatus.Text = String.Format("{0}% ", 0);
            this.PrgBarStatus = objTheme.ProgressBarTheme(this.PrgBarStatus);
        }

        private void InitializeLabel()
        {
            this.lblStartIP.Font = objTheme.TwelveRegular;
            this.lblStartIP.ForeColor = objTheme.ApplicationForeColor;
            this.lblEndIP.Font = objTheme.TwelveRegular;
            this.lblEndIP.ForeColor = objTheme.ApplicationForeColor;
            this.lblUsername.Font = objTheme.TwelveRegular;
            this.lblUsername.ForeColor = objTheme.ApplicationForeColor;
            this.lbPwd.Font = objTheme.TwelveRegular;
            this.lbPwd.ForeColor = objTheme.ApplicationForeColor;
            this.lnkAddSchDet.Font = objTheme.TwelveRegular;
            this.lnkAddSchDet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkAddSchDet.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
            this.lnkAddSchDet.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            // The leading spaces leave room for the link image drawn at the left.
            this.lnkAddSchDet.Text = "  Add schedule details";
            this.lnkAddSchDet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkAddSchDet.UseCompatibleTextRendering = true;
            this.lnkAddSchDet.LinkColor = objTheme.DefaultLinkColor;
            this.lnkAddCrd.Font = objTheme.TwelveRegular;
            this.lnkAddCrd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkAddCrd.LinkArea = new System.Windows.Forms.LinkArea(2, 100);
            this.lnkAddCrd.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            // The leading spaces leave room for the image, and the link area starts after the
            // first two characters.
            this.lnkAddCrd.Text = "    Add additional credentials";
            this.lnkAddCrd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkAddCrd.UseCompatibleTextRendering = true;
            this.lnkAddCrd.LinkColor = objTheme.DefaultLinkColor;
            this.chkRRFlag.Font = objTheme.TwelveRegular;
            this.chkRRFlag.ForeColor = objTheme.ApplicationForeColor;
            this.chkUseSameCrd.Font = objTheme.TwelveRegular;
            this.chkUseSameCrd.ForeColor = objTheme.ApplicationForeColor;
            this.lblStatus.Font = objTheme.ElevenRegular;
            this.lblStatus.ForeColor = objTheme.ApplicationForeColor;
        }

        private void InitializeTextBox()
        {
            this.txtStartIP.Font = objTheme.TwelveRegular;
            this.txtStartIP.ForeColor = objTheme.RadTextBox_ForeColor;
            // TextBoxRound returns the box, and the field is set to the returned object.
            this.txtStartIP = objTheme.TextBoxRound(this.txtStartIP);
            this.txtEndIP.Font = objTheme.TwelveRegular;
            this.txtEndIP.ForeColor = objTheme.RadTextBox_ForeColor;
            this.txtEndIP = objTheme.TextBoxRound(this.txtEndIP);
            this.txtUserName.Font = objTheme.TwelveRegular;
            this.txtUserName.ForeColor = objTheme.RadTextBox_ForeColor;
            this.txtUserName = objTheme.TextBoxRound(this.txtUserName);
            this.txtPwd.Font = objTheme.TwelveRegular;           
            this.txtPwd.ForeColor = objTheme.RadTextBox_ForeColor;
            // Password characters are masked with '*', as the designer also sets.
            this.txtPwd.PasswordChar = '*';
            this.txtPwd = objTheme.TextBoxRound(this.txtPwd);
        }

        private void BtnSubnetInitialize()
        {
            this.btnAddSubnet.BackColor = objTheme.btnAddSubnet_BackColor;
            this.btnAddSubnet.Font = objTheme.TwelveRegular;
            this.btnAddSubnet.ForeColor = objTheme.btnStartScan_ForeColor;
            // Padding of 10 on the left and 6 on the right, the same values as in the designer.
            this.btnAddSubnet.Padding = new Padding(10, 0, 6, 0);
            this.btnAddSubnet.Text = "Add Subnet";
            this.btnAddSubnet = objTheme.SubnetButtonTheme(this.btnAddSubnet);
            this.btnAddSubnet.Cursor = Cursors.Hand;
        }

        private void RadPanelLeftInitialize()
        {            
            // The left panel is 261 wide and docked left. The separators below are one pixel
            // narrower than it.
            this.radPanelLeft.Width = 261;
            this.radPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            radPanelLeft = objTheme.SetPanelBorder(radPanelLeft, objTheme.radPanelLeft_RightBorderColor, objTheme.radPanelLeft_RightBorderColor, objTheme.radPanelLeft_RightBorderColor, objTheme.radPanelLeft_RightBorderColor, 0, 1, 0, 0);

            this.radPanelSubnetFooter.Width = 271;
            this.radPanelSubnetFooter.Height = 75;
            this.radPanelSubnetFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radPanelSubnetFooter.BackColor = objTheme.radPanelSubnetFooter_BackColor;            
            radPanelSubnetFooter = objTheme.SetPanelBorder(radPanelSubnetFooter, objTheme.radPanelSubnetFooter_TopBorderColor, objTheme.radPanelLeft_RightBorderColor, objTheme.radPanelSubnetFooter_TopBorderColor, objTheme.radPanelSubnetFooter_BottomBorderColor, 0, 1, 0, 1);

            this.radPanelSubnet.Width = 261;
            this.radPanelSubnet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanelSubnet.BackColor = objTheme.radPanelSubnet_BackColor;
            radPanelSubnet = objTheme.SetPanelBorder(radPanelSubnet, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_RightBorderColor, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, 0, 1, 0, 0);

            this.radPanelStatus.Padding = new Padding(10, 4, 0, 4);
            radPanelStatus = objTheme.SetPanelBorder(radPanelStatus, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_RightBorderColor, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, 0, 0, 0, 0);
            this.radPanelStatus.BackColor = objTheme.PanelStatus_BackColor;

            RadSeparator RS = new RadSeparator();
            RS = objTheme.RadSeperatorTheme(RS);            
            // One pixel narrower than the left panel, so the separator fits inside the panel
            // width.
            RS.Width = this.radPanelLeft.Width - 1;
            this.radPanelSubnetFooter.Controls.Add(RS);
            RadSeparator RS2 = new RadSeparator();
            RS2 = objTheme.RadSeperatorTheme(RS2);
            RS2.Width = this.radPanelLeft.Width - 1;
            this.radPanelBehindSubnet.Controls.Add(RS2);
            RadSeparator RS3 = new RadSeparator();
            RS3 = objTheme.RadSeperatorTheme(RS3);
            RS3.Width = this.radPanelLeft.Width - 1;
            RS3.Dock = System.Windows.Forms.DockStyle.Bottom;            
            this.radPanelBehindSubnet.Controls.Add(RS3);

            RadSeparator RSSS = new RadSeparator();
            RSSS = objTheme.RadSeperatorSolidTheme(RSSS);            
            RSSS.Width = this.radLine1.Width;            
            this.radLine1.Controls.Add(RSSS);
            RadSeparator RS4 = new RadSeparator();
            RS4 = objTheme.RadSeperatorSolidTheme(RS4);
            RS4.Width = this.radLine2.Width;
            this.radLine2.Controls.Add(RS4);

            this.radPanelBehindSubnet = objTheme.SetPanelBorder(radPanelBehindSubnet, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, 0, 0, 0, 0);
            this.radLine1 = objTheme.SetPanelBorder(radLine1, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, 0, 0, 0, 0);
            this.radLine2 = objTheme.SetPanelBorder(radLine2, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, objTheme.radPanelSubnet_BottomBorderColor, 0, 0, 0, 0);
            
            this.radPanelRightTop.BackColor = objTheme.PanelProgress_BackColor;
            this.radPanelProgress.BackColor = objTheme.PanelProgress_BackColor;
        }

        private void StartScanbtnInitialize()
        {
            this.btnStartScan.Cursor = Cursors.Hand;
            this.btnStartScan = objTheme.StartScanButtonTheme(this.btnStartScan);
        }

        private void myButton_GotFocus(object sender, EventArgs e)
        {
            RadButton ctl = (RadButton)sender;
            // Tells the button it is not the form's default button, so its look is not changed
            // when it gets focus.
            ctl.NotifyDefault(false);
        }

        #region "Add Subnet"

        /// <summary>
        /// Rebuilds the range list from AddSubNet.ini. Layout: pnlScroll holds one panel per range,
        /// and each holds a button panel with the delete link at Controls[0] and the range link at
        /// Controls[1]. The "Add IP Range" panel holds only its link. lb_Click and btnDelIP_Click
        /// rely on these indexes and names.
        /// </summary>
        public void InitializeAddSubnet()
        {
            try
            {
                Declarations.lm.WriteToLog("FrmIPScan", "InitializeAddSubnet", LogManager.MessageType.MSG, "Removing previous controls.");
                //Remove all subnet panel controls
                foreach (Control c in this.radPanelLeft.Controls.OfType<Control>())
                {
                    if (c.Name == "pnlScroll")
                    {
                        this.radPanelLeft.Controls.Remove(c);
                    }
                }
                IniManager iniMgr = new IniManager(Declarations.AddSubNetIniPath);
                string[] iniItems = iniMgr.SectionNames();
                RadPanel pnlScroll = new RadPanel();
                pnlScroll = objTheme.SetPanelBorder(pnlScroll, objTheme.pnlScroll_BorderColor, objTheme.pnlScroll_BorderColor, objTheme.pnlScroll_BorderColor, objTheme.pnlScroll_BorderColor,1,1,1,0);
                pnlScroll.Name = "pnlScroll";
                pnlScroll.AutoScroll = true;
                pnlScroll.Dock = System.Windows.Forms.DockStyle.Top;
                // The list is at most 260 wide and 400 high, and scrolls beyond that.
                pnlScroll.MaximumSize = new System.Drawing.Size(260, 400);
                int icnt = 0;
                // SectionNames may return null; the count then stays 0, and only the Add IP Range
                // entry is built.
                if (iniItems != null) { icnt = iniItems.Length; }
                int panelheight = 0;
                // Counts down from the "Add IP Range" entry to section 0. With Dock Top, the last
                // control added is docked first and ends up highest, so saved ranges show in file
                // order with "Add IP Range" at the bottom.
                for (int i = icnt; i >= 0; i--)
                {
                    RadPanel pnl = new RadPanel();
                    pnl = objTheme.SetPanelBorder(pnl, objTheme.pnlIP_BorderColor, objTheme.pnlIP_BorderColor, objTheme.pnlIP_BorderColor, objTheme.pnlIP_BorderColor,1,1,1,0);
                    pnl.Height = 30;
                    pnl.Dock = System.Windows.Forms.DockStyle.Top;
                    // Index icnt is one past the last section and stands for the Add IP Range
                    // entry. Example: with two saved ranges, i runs 2 for Add IP Range, then 1 and
                    // 0.
                    if (i == icnt)
                    {
                        pnl.Name = "pnlNew";
                    }
                    else
                    {
                        // Panels are named pnl plus the section index, and lb_Click matches the
                        // clicked entry by this name.
                        pnl.Name = "pnl" + i.ToString();
                    }
                    RadPanel pnlbutton = new RadPanel();
                    pnlbutton = objTheme.SetPanelBorder(pnlbutton, objTheme.pnlButton_BorderColor, objTheme.pnlButton_BorderColor, objTheme.RadSeperator_TopBorderColor, objTheme.Accordian_BottomBorderColor, 1, 0, 1, 1);
                    pnlbutton.Height = 30;
                    pnlbutton.Dock = System.Windows.Forms.DockStyle.Top;
                    pnlbutton.BackColor = objTheme.SubnetActive_BackColor;
                    pnlbutton.Padding = new Padding(0, 0, 2, 0);
                    System.Windows.Forms.LinkLabel lb = new System.Windows.Forms.LinkLabel();
                    lb.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                    lb.Padding = new System.Windows.Forms.Padding(0, 2, 3, 3);
                    lb.BackColor = System.Drawing.Color.Transparent;
                    lb.Font = objTheme.TwelveBold;                    
                    lb.LinkColor = objTheme.ApplicationForeColor;
                    lb.Image = objTheme.ArrowShow;
                    lb.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lb.Location = new System.Drawing.Point(5, 1);
                    lb.ActiveLinkColor = objTheme.ApplicationForeColor;
                    {
                        if (i == icnt)
                        {
                            lb.Name = "btnNew";
                            lb.Text = "    Add IP Range";
                            lb.Width = 245;
                        }
                        else
                        {
                            lb.Name = "btn" + i.ToString();
                            // The leading spaces make room for the arrow image; readers trim them
                            // to get the section name back.
                            lb.Text = "     " + iniItems[i];
                            // Narrower than the Add IP Range link, which leaves room for the
                            // delete icon docked at the right.
                            lb.Width = 235;
                        }
                        lb.Height = 30;
                    }
                    LinkLabel lbdel = new LinkLabel();
                    // Only saved ranges get a delete link. It is added before the range link, so
                    // it lands at Controls[0].
                    if(i != icnt )
                    {
                        lbdel.Name = "btnDeleteIP" + i.ToString();
                        lbdel.Width = 20;
                        lbdel.Text = " ";
                        lbdel.Height = 25;
                        lbdel.BackColor = System.Drawing.Color.Transparent;
                        lbdel.Image = objTheme.CloseIP;
                        lbdel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                        lbdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        lbdel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbdel.ActiveLinkColor = objTheme.ApplicationForeColor;
                        lbdel.Dock = System.Windows.Forms.DockStyle.Right;
                        // The delete link stays hidden until its range is selected.
                        lbdel.Visible = false;
                        lbdel.Click += new EventHandler(btnDelIP_Click);
                        pnlbutton.Controls.Add(lbdel);
                    }
                    lb.Click += new EventHandler(lb_Click);
                    pnlbutton.Controls.Add(lb);
                    pnl.Controls.Add(pnlbutton);
                    pnlScroll.Controls.Add(pnl);
                    if (i == icnt) { InitialNewIPRange(pnl, lb, i, icnt); }
                    panelheight += pnl.Height;
                }
                // With no saved range there is nothing to copy credentials from, so "Use same
                // Credentials" is hidden and unchecked, and the Windows credentials are reset.
                if (icnt == 0) 
                {
                    this.pnlCrd.Visible = false;
                    this.chkUseSameCrd.Checked = false;
                    this.txtUserName.Text = @"domain\username";
                    this.txtPwd.Text = "";
                }
                // The panel heights summed include the Add IP Range entry, already grown to 350.
                // Example: two saved ranges give 30 + 30 + 350 = 410, which MaximumSize caps at
                // 400.
                pnlScroll.Height = panelheight;
                this.radPanelLeft.Controls.Add(pnlScroll);
                Declarations.lm.WriteToLog("FrmIPScan", "InitializeAddSubnet", LogManager.MessageType.MSG, "AddSubnet Panel created.");
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "InitializeAddSubnet", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// The clicked delete link's button panel holds the range link at Controls[1]; its trimmed
        /// text is the AddSubNet.ini section name.
        /// </summary>
        void btnDelIP_Click(object sender, EventArgs e)
        {
            try
            {
                // sender is the delete link; its parent is the button panel, whose Controls[1] is
                // the range link.
                System.Windows.Forms.LinkLabel lb = (System.Windows.Forms.LinkLabel)(((RadPanel)((System.Windows.Forms.LinkLabel)sender).Parent).Controls[1]);
                string startip_endip = lb.Text.Trim();
                IniManager iniMgr = new IniManager(Declarations.AddSubNetIniPath);
                // Nothing is changed unless the user answers Yes.
                if (RadMessageBox.Show("Are you sure you want to delete this range?", "Delete IP Range", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
                {
                    // Null key and value are passed for the whole section to delete it, and the
                    // list is rebuilt from the file straight after.
                    iniMgr.IniWriteValue(startip_endip, null, null);
                    InitializeAddSubnet();
                    InitializeControls();
                    this.btnAddSubnet.Enabled = true;
                    // The grid is emptied, because its results may belong to the range just
                    // deleted.
                    this.dgvIPScanned.RowCount = 0;
                    this.dgvIPScanned.Refresh();
                    SetLblText("");
                    RadMessageBox.Show("Subnet " + startip_endip + " deleted successfully", "Delete Subnet", MessageBoxButtons.OK , RadMessageIcon.Info);
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "btnDelIP_Click", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// The "Add IP Range" panel starts expanded to 350 with radPanelIP inside.
        /// </summary>
        void InitialNewIPRange(RadPanel p, System.Windows.Forms.LinkLabel b, int i, int icount)
        {
            try
            {
                // Padding of 3 on every side for the Add IP Range link.
                b.Padding = new Padding(3, 3, 3, 3);
                if (i == icount)
                {
                    if (p.Height == 300)
                    {
                        p.Height = 30;
                        b.Image = objTheme.ArrowShow;
                    }
                    else
                    {
                        p.Height = 350;
                        b.Image = objTheme.ArrowHide;
                        b.Height = 30;
                        // Fill makes radPanelIP take the space of the expanded entry below its
                        // link.
                        radPanelIP.Dock = System.Windows.Forms.DockStyle.Fill;
                        radPanelIP.Visible = true;
                        // The designer places radPanelIP in the grid's Controls, hidden, so the
                        // first call moves it out of the grid into this entry.
                        p.Controls.Add(radPanelIP);
                    }
                }
                else
                {
                    p.Height = 30;
                    b.Image = objTheme.ArrowShow;
                }

            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "InitialNewIPRange", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Expands the clicked range, or collapses it if it is already open at 350, and collapses
        /// all others. Expanding loads the saved range, decrypts its password into the inputs and
        /// shows that range's last scan results. Collapsing clears the inputs.
        /// </summary>
        void lb_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled first, and enabled again only when the clicked entry is Add IP Range.
                this.btnAddSubnet.Enabled = false;
                // sender is the clicked link; its parent is the button panel, and that panel's
                // parent is the entry panel.
                RadPanel SelectedPanel = (RadPanel)(((System.Windows.Forms.LinkLabel)sender).Parent).Parent;
                RadPanel pnlScroll = (RadPanel)SelectedPanel.Parent;
                IniManager iniMgr = new IniManager(Declarations.AddSubNetIniPath);
                clsEncDecAE256 objEncDec = new clsEncDecAE256();
                int Totalheight = 0;
                bool isExpanded = false;
                // AutoScroll stays off while heights change and is turned back on at the end.
                pnlScroll.AutoScroll = false;

                foreach (RadPanel pnl in pnlScroll.Controls)
                {
                    RadPanel pnlbutton = (RadPanel)pnl.Controls[0];
                    System.Windows.Forms.LinkLabel lb;
                    System.Windows.Forms.LinkLabel lbdel;
                    if (pnl.Name == "pnlNew")
                    {
                        lb = (System.Windows.Forms.LinkLabel)pnlbutton.Controls[0];
                        lbdel = null;
                    }
                    else
                    {
                        // Runs for every saved-range entry, whichever was clicked, so any click
                        // while saved ranges exist hides and unticks Use same Credentials.
                        this.pnlCrd.Visible = false;
                        this.chkUseSameCrd.Checked = false;
                        lb = (System.Windows.Forms.LinkLabel)pnlbutton.Controls[1];
                        lbdel = (System.Windows.Forms.LinkLabel)pnlbutton.Controls[0];
                    }
                    // Entries are matched by panel name, pnlNew or pnl plus the section index.
                    if (pnl.Name == SelectedPanel.Name)
                    {
                        if (lbdel != null) { lbdel.Visible = true; }
                        if (lb.Name == "btnNew") { this.btnAddSubnet.Enabled = true; }

                        string strTimeStamp;
                        // A height of 350 means this entry is open now, so the click closes it.
                        if (pnl.Height == 350)
                        {
                            if (lbdel != null) { lbdel.Visible = false; }
                            lb.Image = objTheme.ArrowShow;
                            pnl.Height = 30;
                            this.txtStartIP.Text = "";
                            this.txtEndIP.Text = "";
                            this.txtUserName.Text = @"domain\username";
                            this.txtPwd.Text = "";
                        }
                        else
                        {
                            isExpanded = true;
                            if (lbdel != null) { lbdel.Visible = true; }
                            lb.Image = objTheme.ArrowHide;
                            pnl.Height = 350;
                            // The link text minus its leading spaces is the section name.
                            string sectionname = lb.Text.Trim();
                            this.txtStartIP.Text = iniMgr.IniReadValue(sectionname, "StartIP");
                            this.txtEndIP.Text = iniMgr.IniReadValue(sectionname, "EndIP");
                            this.txtUserName.Text = iniMgr.IniReadValue(sectionname, "UserName");
                            // Start IP is set first, and its handler copies the value into End IP,
                            // which the next line then overwrites. The stored password is
                            // decrypted into the box.
                            this.txtPwd.Text = objEncDec.DecryptString(iniMgr.IniReadValue(sectionname, "Password"));
                        }

                        radPanelIP.Dock = System.Windows.Forms.DockStyle.Fill;
                        radPanelIP.Visible = true;
                        // A control has one parent, so adding radPanelIP here moves it out of the
                        // panel that held it.
                        pnl.Controls.Add(radPanelIP);
                        //Display Scanned Data
                        strTimeStamp = GetLastScanDir(this.txtStartIP.Text, this.txtEndIP.Text);
                        ShowLastScanData(strTimeStamp);
                    }
                    else
                    {
                        if (lbdel != null) { lbdel.Visible = false; }
                        pnl.Height = 30;
                        lb.Image = objTheme.ArrowShow;
                    }
                    // Only collapsed entries add to Totalheight, 30 each.
                    if (pnl.Height == 30)
                    {
                        Totalheight += 30;
                    }
                }
                // An open panel makes the list 330 high and scrollable; otherwise its height is
                // the sum of the 30-pixel collapsed rows.
                if (isExpanded)
                {
                    pnlScroll.MaximumSize = new System.Drawing.Size(260, 400);
                    // 330 shows the open entry's 350 in a scrollable view within the 400 maximum.
                    pnlScroll.Height = 330;
                }
                else
                {
                    pnlScroll.Height = Totalheight;
                }
                pnlScroll.AutoScroll = true;

                // The Mac/Linux globals always follow the selected range and are emptied when no
                // range is selected.
                if (this.txtStartIP.Text.Trim() != "" && this.txtEndIP.Text.Trim() != "")
                {
                    IniManager iniAddSubNet = new IniManager(Declarations.AddSubNetIniPath);
                    string startip_endip = this.txtStartIP.Text.Trim() + " to " + this.txtEndIP.Text.Trim();
                    Declarations.Mac_Username = iniAddSubNet.IniReadValue(startip_endip, "MAC-USERNAME");
                    Declarations.Mac_Password = iniAddSubNet.IniReadValue(startip_endip, "MAC-PASSWORD");
                    Declarations.Linux_Username = iniAddSubNet.IniReadValue(startip_endip, "LINUX-USERNAME");
                    Declarations.Linux_Password = iniAddSubNet.IniReadValue(startip_endip, "LINUX-PASSWORD");
                }
                else
                {
                    Declarations.Mac_Username = string.Empty;
                    Declarations.Mac_Password = string.Empty;
                    Declarations.Linux_Username = string.Empty;
                    Declarations.Linux_Password = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "lb_Click", LogManager.MessageType.ERR, ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Column keys such as "IPAddress" and "Description" are used by name elsewhere; positions
        /// 1 to 9 are used by index.
        /// </summary>
        private void InitializeGrid()
        {
            try
            {
                // Each call passes a unique name, a header text and a field name. The unique names
                // are what other methods use when they look a column up by name.
                this.dgvIPScanned.Columns.Add("IPAddress", "IP Address", "IPAddress");
                this.dgvIPScanned.Columns.Add("HostName", "Host Name", "Host Name");
                this.dgvIPScanned.Columns.Add("MacAddress", "Mac Address", "Mac Address");               
                this.dgvIPScanned.Columns.Add("OperatingSystem", "Operating System", "Operating System");
                this.dgvIPScanned.Columns.Add("AgentStatus", "Agent Status", "Agent Status");
                this.dgvIPScanned.Columns.Add("ResourceType", "Resource Type", "Resource Type");
                this.dgvIPScanned.Columns.Add("AgentVersion", "Agent Version", "Agent Version");
                this.dgvIPScanned.Columns.Add("MachineStatus", "Machine Status", "Machine Status");
                this.dgvIPScanned.Columns.Add("Description","Description", "Description");

                // Index 0 is the check column inserted in the constructor.
                this.dgvIPScanned.Columns[0].MinWidth = 50;
                this.dgvIPScanned.Columns["IPAddress"].MinWidth = 120;
                this.dgvIPScanned.Columns["HostName"].MinWidth = 120;
                this.dgvIPScanned.Columns["MacAddress"].MinWidth = 120;
                this.dgvIPScanned.Columns["OperatingSystem"].MinWidth = 120;
                this.dgvIPScanned.Columns["AgentStatus"].MinWidth = 120;
                this.dgvIPScanned.Columns["ResourceType"].MinWidth = 120;
                this.dgvIPScanned.Columns["AgentVersion"].MinWidth = 120;
                this.dgvIPScanned.Columns["MachineStatus"].MinWidth = 120;
                this.dgvIPScanned.Columns["Description"].MinWidth = 120;

                this.dgvIPScanned.AllowColumnResize = true; //allow user to resize the columns
                this.dgvIPScanned = objTheme.RadGridViewTheme(this.dgvIPScanned, 8);
                this.dgvIPScanned.Font = objTheme.TwelveRegular;
                // The handlers are attached here and not in the designer. InitializeGrid runs
                // once, from Load, so each is attached once.
                this.dgvIPScanned.MouseMove += new MouseEventHandler(dgvIPScanned_MouseMove);
                this.dgvIPScanned.CellClick += new GridViewCellEventHandler(dgvIPScanned_CellClick);
                this.dgvIPScanned.RowFormatting += new RowFormattingEventHandler(dgvIPScanned_RowFormatting);                
                // Fill mode spreads the columns over the grid width. The Description changes of
                // plus and minus 100 are made on top of it.
                this.dgvIPScanned.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "InitializeGrid", LogManager.MessageType.ERR, ex.Message);
            }
        }

        private Cursor originalCursor = null;
        /// <summary>
        /// originalCursor doubles as a flag: it is non-null while the hand cursor is shown over an
        /// IP cell.
        /// </summary>
        private void dgvIPScanned_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {                
                // Hit test at the mouse point. The element found may be a child inside a cell, so
                // its ancestors are searched for the data cell.
                RadElement element = this.dgvIPScanned.RootElement.ElementTree.GetElementAtPoint(e.Location);
                var target = element as Telerik.WinControls.UI.GridDataCellElement;
                if (target == null && element != null) {
                    target = element.FindAncestor<Telerik.WinControls.UI.GridDataCellElement>();
                }
                if (target != null && target.ColumnInfo.Name == "IPAddress")
                {
                    if (originalCursor == null)
                    {
                        originalCursor = this.dgvIPScanned.Cursor;
                        this.dgvIPScanned.Cursor = Cursors.Hand;
                    }
                }
                else if (originalCursor != null)
                {
                    this.dgvIPScanned.Cursor = originalCursor;
                    originalCursor = null;
                }
                if (target != null)
                {
                    // Each cell under the pointer gets its own text as its tooltip, so cut-off
                    // values can still be read.
                    target.ToolTipText = target.Text;
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "dgvIPScanned_MouseMove", LogManager.MessageType.ERR, ex.Message);
            }
        }

        private delegate void dgvIPScannedCellClick(object sender, GridViewCellEventArgs e);
        /// <summary>
        /// Row index −1 is a header or filter row. Clicking an IP opens port details for it.
        /// Clicking the check cell toggles it, and Refresh repaints the row highlight.
        /// </summary>
        private void dgvIPScanned_CellClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                if (this.dgvIPScanned.InvokeRequired)
                {
                    dgvIPScannedCellClick d = new dgvIPScannedCellClick(dgvIPScanned_CellClick);
                    this.Invoke(d, new object[] { e });
                }
                else
                {
                    if (e.Row.Index != -1)
                    {
                        if (e.Column.Index == 1)
                        {
                            // The IP is stored in the global before FrmPortDet opens modally.
                            Declarations.PortDetIP = e.Row.Cells[1].Value.ToString();
                            FrmPortDet fpd = new FrmPortDet();
                            fpd.ShowDialog();
                        }
                        else if (e.Column.Index == 0) {
                            // A null cell converts to false, so the first click ticks it.
                            if (Convert.ToBoolean(e.Row.Cells[0].Value))
                            {
                                e.Row.Cells[0].Value = false;
                            }
                            else 
                            {
                                e.Row.Cells[0].Value = true;
                            }
                            // Refresh makes RowFormatting run again, so the ticked row colour
                            // shows at once.
                            this.dgvIPScanned.Refresh();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "dgvIPScanned_CellClick", LogManager.MessageType.ERR, ex.Message);
            }
        }
        
        private void dgvIPScanned_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            try
            {
                // The row index is made 1-based, so even 1-based rows (index 1, 3, ...) get the
                // alternate colour.
                int iRow = e.RowElement.RowInfo.Index + 1;
                int iRemainder;
                // Only the remainder is used. Example: index 0 becomes 1 with remainder 1, the
                // normal colour; index 1 becomes 2 with remainder 0, the alternate colour.
                System.Math.DivRem(iRow, 2, out iRemainder);
                if (iRemainder == 0)
                {
                    //Change color of alternate rows
                    e.RowElement.BackColor = objTheme.RadGrid_AlternateRowBackColor;
                    e.RowElement.BackColor2 = objTheme.RadGrid_AlternateRowBackColor;
                    e.RowElement.BackColor3 = objTheme.RadGrid_AlternateRowBackColor;
                    e.RowElement.BackColor4 = objTheme.RadGrid_AlternateRowBackColor;
                }
                else
                {
                    //Change color of main rows
                    e.RowElement.BackColor = objTheme.RadGrid_RowBackColor;
                    e.RowElement.BackColor2 = objTheme.RadGrid_RowBackColor;
                    e.RowElement.BackColor3 = objTheme.RadGrid_RowBackColor;
                    e.RowElement.BackColor4 = objTheme.RadGrid_RowBackColor;
                }
                //if checkbox is checked then change color of row
                if (Convert.ToBoolean(e.RowElement.RowInfo.Cells[0].Value))
                {
                    // A ticked row overrides the striping.
                    e.RowElement.DrawFill = true;
                    e.RowElement.GradientStyle = GradientStyles.Solid;
                    e.RowElement.BackColor = objTheme.RadGrid_SelectedRowBackColor;
                    e.RowElement.BackColor2 = objTheme.RadGrid_SelectedRowBackColor;
                    e.RowElement.BackColor3 = objTheme.RadGrid_SelectedRowBackColor;
                    e.RowElement.BackColor4 = objTheme.RadGrid_SelectedRowBackColor;
                }
                
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "dgvIPScanned_RowFormatting", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// Called after an early stop. Appends the closing root tag to the temp AgentStatus.xml and
        /// moves it into the scan folder, so the file there is well-formed. The 1 s pause gives the
        /// writer time to release it. File.Move throws if the target exists; the caller only calls
        /// this when the target is absent. Windows paths ignore case, so this name matches the
        /// lower-case one checked in myProc_Exited.
        /// </summary>
        private void SyncCancelScan()
        {
            try
            {
                IniManager iniMgr = new IniManager(Declarations.AppPath + "\\UIConfig.ini");
                string strTimeStampPath = iniMgr.IniReadValue("SETTING", "TIMESTAMPPATH");
                string strTempFile = strTimeStampPath + "\\temp\\AgentStatus.xml";
                string strFile = strTimeStampPath + "\\AgentStatus.xml";
                System.Threading.Thread.Sleep(1000);
                if (File.Exists(strTempFile))
                {
                    // FileShare.ReadWrite lets the append go ahead even while another handle still
                    // has the file open.
                    FileStream fs = new FileStream(strTempFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.WriteLine("</AgentStatus>");
                    // Closing the writer also closes the stream under it, so the second Close has
                    // nothing left to do.
                    sw.Close();
                    fs.Close();
                    File.Move(strTempFile, strFile);
                    // Runs only when the summary file was completed and moved.
                    EnableButtons();
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("FrmIPScan", "SyncCancelScan", LogManager.MessageType.ERR, ex.Message);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintGridData printgriddata = new PrintGridData();
            // The grid itself is passed to PrintGridData.
            printgriddata.PrintDGV(this.dgvIPScanned);
        }

        /// <summary>
        /// Returns the newest folder (by UTC last write time) under ScanData, searched recursively,
        /// whose name ends with "_start-end". Returns an empty string when no folder matches or the
        /// search throws.
        /// </summary>
        private string GetLastScanDir(string StartIP, string EndIP)
        {            
            try
            {                
                var directory = new DirectoryInfo(Declarations.AppPath + "\\ScanData");
                var dir = directory.GetDirectories("*_" + StartIP + "-" + EndIP, SearchOption.AllDirectories).OrderByDescending(d => d.LastWriteTimeUtc).First();
                return dir.FullName;
            }            
            catch (Exception)
            {
               return string.Empty;
            }
        }
        
        private int GetRowsCount(RadGridView rgv)
        {
            try
            {
                int CheckCnt = 0;
                for (int rowIndex = 0; rowIndex <= rgv.Rows.Count - 1; rowIndex++)
                {
                    CheckCnt += 1;
                }
                // Returns the number of rows, or 0 if an exception occurs.
                return CheckCnt;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        /// <summary>
        /// Occurs when the end users changes a cell in Edit mode.
        /// </summary>
        private void dgvIPScanned_ValueChanged(object sender, EventArgs e)
        {            
            // Any value change re-themes the action buttons by row count, the same rule
            // EnableButtons uses.
            if (GetRowsCount(this.dgvIPScanned) > 0) { InitializeNormalButton(); }
            else { InitializeDisabledButton(); }
        }

        private void picERR_Click(object sender, EventArgs e)
        {
            // Each click attaches a new tooltip object with the same text and settings as in
            // buttonFormat.
            System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip()
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true,
                IsBalloon = true,
                ForeColor = objTheme.ApplicationForeColor
            };
            tooltip.SetToolTip(this.picERR, "Remote Registry service allows you to remotely view and edit the registry of another PC via the network.");
        }

        private void picSubNet_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip()
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true,
                IsBalloon = true,
                ForeColor = objTheme.ApplicationForeColor
            };
            tooltip.SetToolTip(this.picSubNet, "Scan multiple IP ranges at once.");
        }

        private void lnkAddCrd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strValidateEntry = ValidationOnSubnetAdd();
            if (string.IsNullOrEmpty(strValidateEntry))
            {
                // FrmAddCrd receives the range in the "start to end" form used for AddSubNet.ini
                // section names.
                FrmAddCrd frmAddCrd = new FrmAddCrd(this.txtStartIP.Text + " to " + this.txtEndIP.Text);
                frmAddCrd.ShowDialog();
            }
            else
            {
                RadMessageBox.Show(strValidateEntry, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void picAddCrd_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip()
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true,
                IsBalloon = true,
                ForeColor = objTheme.ApplicationForeColor
            };
            tooltip.SetToolTip(this.picAddCrd, "Add credentials for Mac or Linux.");
        }

        /// <summary>
        /// Placeholder handling: entering clears it and switches to black text; leaving an empty
        /// box restores it in gray.
        /// </summary>
        private void txtUserName_Enter(object sender, EventArgs e)
        {
            if (this.txtUserName.Text == @"domain\username")
            {
                this.txtUserName.Text = "";
                //set color to black
                this.txtUserName.TextBoxElement.TextBoxItem.ForeColor = Color.Black;                
            }
        }

        private void txtUserName_Leave(object sender, EventArgs e)
        {
            // Only an empty box gets the placeholder back; a name made only of spaces stays as
            // typed.
            if (this.txtUserName.Text.Length == 0)
            {
                this.txtUserName.Text = @"domain\username";
                //set color to gray
                this.txtUserName.TextBoxElement.TextBoxItem.ForeColor = Color.Gray;                
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // components holds the designer's non-control components; they are disposed before the
            // base class disposes the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIPScan));
            this.radPanelLeft = new Telerik.WinControls.UI.RadPanel();
            this.radPanelSubnet = new Telerik.WinControls.UI.RadPanel();
            this.radPanelBehindSubnet = new Telerik.WinControls.UI.RadPanel();
            this.btnAddSubnet = new Telerik.WinControls.UI.RadButton();
            this.picSubNet = new System.Windows.Forms.PictureBox();
            this.radPanelSubnetFooter = new Telerik.WinControls.UI.RadPanel();
            this.btnStartScan = new Telerik.WinControls.UI.RadButton();
            this.radPanelRight = new Telerik.WinControls.UI.RadPanel();
            this.dgvIPScanned = new Telerik.WinControls.UI.RadGridView();
            this.radPanelIP = new Telerik.WinControls.UI.RadPanel();
            this.picAddCrd = new System.Windows.Forms.PictureBox();
            this.pnlCrd = new System.Windows.Forms.Panel();
            this.chkUseSameCrd = new System.Windows.Forms.CheckBox();
            this.lnkAddCrd = new System.Windows.Forms.LinkLabel();
            this.radLine2 = new Telerik.WinControls.UI.RadPanel();
            this.radLine1 = new Telerik.WinControls.UI.RadPanel();
            this.picERR = new System.Windows.Forms.PictureBox();
            this.chkRRFlag = new System.Windows.Forms.CheckBox();
            this.lnkAddSchDet = new System.Windows.Forms.LinkLabel();
            this.txtPwd = new Telerik.WinControls.UI.RadTextBox();
            this.txtUserName = new Telerik.WinControls.UI.RadTextBox();
            this.lbPwd = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtEndIP = new Telerik.WinControls.UI.RadTextBox();
            this.txtStartIP = new Telerik.WinControls.UI.RadTextBox();
            this.lblStartIP = new System.Windows.Forms.Label();
            this.lblEndIP = new System.Windows.Forms.Label();
            this.radPanelStatus = new Telerik.WinControls.UI.RadPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.radPanelRightTop = new Telerik.WinControls.UI.RadPanel();
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.btnSaveXls = new Telerik.WinControls.UI.RadButton();
            this.btnInstallAgent = new Telerik.WinControls.UI.RadButton();
            this.radPanelProgress = new Telerik.WinControls.UI.RadPanel();
            this.PrgBarStatus = new Telerik.WinControls.UI.RadProgressBar();
            this.object_e57bacd9_0008_4e77_8d4b_79d2bb17efc0 = new Telerik.WinControls.RootRadElement();
            this.object_1b1de67d_e4ef_47e1_aace_95b8281160bd = new Telerik.WinControls.RootRadElement();
            this.customShape1 = new Telerik.WinControls.CustomShape(this.components);
            this.customShape2 = new Telerik.WinControls.OldShapeEditor.CustomShape();
            this.office2010SilverTheme1 = new Telerik.WinControls.Themes.Office2010SilverTheme();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelLeft)).BeginInit();
            this.radPanelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelSubnet)).BeginInit();
            this.radPanelSubnet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelBehindSubnet)).BeginInit();
            this.radPanelBehindSubnet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSubnet)).BeginInit();
            this.btnAddSubnet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSubNet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelSubnetFooter)).BeginInit();
            this.radPanelSubnetFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelRight)).BeginInit();
            this.radPanelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPScanned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPScanned.MasterTemplate)).BeginInit();
            this.dgvIPScanned.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelIP)).BeginInit();
            this.radPanelIP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAddCrd)).BeginInit();
            this.pnlCrd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picERR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelStatus)).BeginInit();
            this.radPanelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelRightTop)).BeginInit();
            this.radPanelRightTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveXls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstallAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelProgress)).BeginInit();
            this.radPanelProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrgBarStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanelLeft
            // 
            this.radPanelLeft.BackColor = System.Drawing.Color.White;
            this.radPanelLeft.Controls.Add(this.radPanelSubnet);
            this.radPanelLeft.Controls.Add(this.radPanelSubnetFooter);
            this.radPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.radPanelLeft.Location = new System.Drawing.Point(0, 0);
            this.radPanelLeft.Name = "radPanelLeft";
            this.radPanelLeft.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            this.radPanelLeft.Size = new System.Drawing.Size(261, 733);
            this.radPanelLeft.TabIndex = 24;
            // 
            // radPanelSubnet
            // 
            this.radPanelSubnet.Controls.Add(this.radPanelBehindSubnet);
            this.radPanelSubnet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanelSubnet.Location = new System.Drawing.Point(0, 0);
            this.radPanelSubnet.Name = "radPanelSubnet";
            this.radPanelSubnet.Size = new System.Drawing.Size(261, 658);
            this.radPanelSubnet.TabIndex = 33;
            // 
            // radPanelBehindSubnet
            // 
            this.radPanelBehindSubnet.Controls.Add(this.btnAddSubnet);
            this.radPanelBehindSubnet.Location = new System.Drawing.Point(0, 0);
            this.radPanelBehindSubnet.Name = "radPanelBehindSubnet";
            this.radPanelBehindSubnet.Size = new System.Drawing.Size(260, 48);
            this.radPanelBehindSubnet.TabIndex = 0;
            // 
            // btnAddSubnet
            // 
            this.btnAddSubnet.Controls.Add(this.picSubNet);
            this.btnAddSubnet.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSubnet.Image")));
            this.btnAddSubnet.ImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddSubnet.Location = new System.Drawing.Point(0, 9);
            this.btnAddSubnet.Name = "btnAddSubnet";
            this.btnAddSubnet.Padding = new System.Windows.Forms.Padding(10, 0, 6, 0);
            this.btnAddSubnet.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 9, 110, 24);
            this.btnAddSubnet.Size = new System.Drawing.Size(261, 30);
            this.btnAddSubnet.TabIndex = 29;
            this.btnAddSubnet.Text = "Add Subnet";
            this.btnAddSubnet.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddSubnet.Click += new System.EventHandler(this.btnAddSubnet_Click);
            // 
            // picSubNet
            // 
            this.picSubNet.BackColor = System.Drawing.Color.Transparent;
            this.picSubNet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picSubNet.BackgroundImage")));
            this.picSubNet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSubNet.Location = new System.Drawing.Point(77, 3);
            this.picSubNet.Name = "picSubNet";
            this.picSubNet.Size = new System.Drawing.Size(30, 24);
            this.picSubNet.TabIndex = 27;
            this.picSubNet.TabStop = false;
            this.picSubNet.Click += new System.EventHandler(this.picSubNet_Click);
            // 
            // radPanelSubnetFooter
            // 
            this.radPanelSubnetFooter.Controls.Add(this.btnStartScan);
            this.radPanelSubnetFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radPanelSubnetFooter.Location = new System.Drawing.Point(0, 658);
            this.radPanelSubnetFooter.Name = "radPanelSubnetFooter";
            this.radPanelSubnetFooter.Padding = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.radPanelSubnetFooter.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 658, 200, 100);
            this.radPanelSubnetFooter.Size = new System.Drawing.Size(261, 75);
            this.radPanelSubnetFooter.TabIndex = 32;
            // 
            // btnStartScan
            // 
            this.btnStartScan.Location = new System.Drawing.Point(23, 21);
            this.btnStartScan.Name = "btnStartScan";
            this.btnStartScan.Size = new System.Drawing.Size(210, 35);
            this.btnStartScan.TabIndex = 28;
            this.btnStartScan.Text = "Start Scan";
            this.btnStartScan.Click += new System.EventHandler(this.btnStartScan_Click);
            // 
            // radPanelRight
            // 
            this.radPanelRight.Controls.Add(this.dgvIPScanned);
            this.radPanelRight.Controls.Add(this.radPanelStatus);
            this.radPanelRight.Controls.Add(this.radPanelRightTop);
            this.radPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanelRight.Location = new System.Drawing.Point(261, 0);
            this.radPanelRight.Name = "radPanelRight";
            this.radPanelRight.RootElement.ControlBounds = new System.Drawing.Rectangle(261, 0, 200, 100);
            this.radPanelRight.Size = new System.Drawing.Size(1015, 733);
            this.radPanelRight.TabIndex = 25;
            // 
            // dgvIPScanned
            // 
            this.dgvIPScanned.Controls.Add(this.radPanelIP);
            this.dgvIPScanned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvIPScanned.HideSelection = true;
            this.dgvIPScanned.Location = new System.Drawing.Point(0, 49);
            this.dgvIPScanned.MasterTemplate.ShowHeaderCellButtons = true;
            this.dgvIPScanned.Name = "dgvIPScanned";
            this.dgvIPScanned.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.dgvIPScanned.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 49, 240, 150);
            this.dgvIPScanned.ShowHeaderCellButtons = true;
            this.dgvIPScanned.Size = new System.Drawing.Size(1015, 651);
            this.dgvIPScanned.TabIndex = 2;
            this.dgvIPScanned.Text = "radGridView1";
            this.dgvIPScanned.ValueChanged += new System.EventHandler(this.dgvIPScanned_ValueChanged);
            // 
            // radPanelIP
            // 
            this.radPanelIP.BackColor = System.Drawing.Color.White;
            this.radPanelIP.Controls.Add(this.picAddCrd);
            this.radPanelIP.Controls.Add(this.pnlCrd);
            this.radPanelIP.Controls.Add(this.lnkAddCrd);
            this.radPanelIP.Controls.Add(this.radLine2);
            this.radPanelIP.Controls.Add(this.radLine1);
            this.radPanelIP.Controls.Add(this.picERR);
            this.radPanelIP.Controls.Add(this.chkRRFlag);
            this.radPanelIP.Controls.Add(this.lnkAddSchDet);
            this.radPanelIP.Controls.Add(this.txtPwd);
            this.radPanelIP.Controls.Add(this.txtUserName);
            this.radPanelIP.Controls.Add(this.lbPwd);
            this.radPanelIP.Controls.Add(this.lblUsername);
            this.radPanelIP.Controls.Add(this.txtEndIP);
            this.radPanelIP.Controls.Add(this.txtStartIP);
            this.radPanelIP.Controls.Add(this.lblStartIP);
            this.radPanelIP.Controls.Add(this.lblEndIP);
            this.radPanelIP.Location = new System.Drawing.Point(416, 176);
            this.radPanelIP.Name = "radPanelIP";
            this.radPanelIP.RootElement.ControlBounds = new System.Drawing.Rectangle(416, 176, 200, 100);
            this.radPanelIP.Size = new System.Drawing.Size(241, 387);
            this.radPanelIP.TabIndex = 26;
            this.radPanelIP.Visible = false;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanelIP.GetChildAt(0).GetChildAt(1))).Width = 0F;
            // 
            // picAddCrd
            // 
            this.picAddCrd.BackColor = System.Drawing.Color.Transparent;
            this.picAddCrd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picAddCrd.BackgroundImage")));
            this.picAddCrd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picAddCrd.Location = new System.Drawing.Point(187, 236);
            this.picAddCrd.Name = "picAddCrd";
            this.picAddCrd.Size = new System.Drawing.Size(30, 24);
            this.picAddCrd.TabIndex = 55;
            this.picAddCrd.TabStop = false;
            // 
            // pnlCrd
            // 
            this.pnlCrd.AccessibleName = "";
            this.pnlCrd.Controls.Add(this.chkUseSameCrd);
            this.pnlCrd.Location = new System.Drawing.Point(13, 132);
            this.pnlCrd.Name = "pnlCrd";
            this.pnlCrd.Size = new System.Drawing.Size(234, 73);
            this.pnlCrd.TabIndex = 47;
            this.pnlCrd.Visible = false;
            // 
            // chkUseSameCrd
            // 
            this.chkUseSameCrd.AutoSize = true;
            this.chkUseSameCrd.Location = new System.Drawing.Point(13, 25);
            this.chkUseSameCrd.Name = "chkUseSameCrd";
            this.chkUseSameCrd.Size = new System.Drawing.Size(135, 17);
            this.chkUseSameCrd.TabIndex = 47;
            this.chkUseSameCrd.Text = "Use same Credentials";
            this.chkUseSameCrd.UseVisualStyleBackColor = true;
            this.chkUseSameCrd.CheckedChanged += new System.EventHandler(this.chkUseSameCrd_CheckedChanged);
            // 
            // lnkAddCrd
            // 
            this.lnkAddCrd.Image = ((System.Drawing.Image)(resources.GetObject("lnkAddCrd.Image")));
            this.lnkAddCrd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkAddCrd.LinkArea = new System.Windows.Forms.LinkArea(0, 50);
            this.lnkAddCrd.Location = new System.Drawing.Point(26, 236);
            this.lnkAddCrd.Name = "lnkAddCrd";
            this.lnkAddCrd.Size = new System.Drawing.Size(176, 27);
            this.lnkAddCrd.TabIndex = 4;
            this.lnkAddCrd.TabStop = true;
            this.lnkAddCrd.Text = " Add additional credentials";
            this.lnkAddCrd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkAddCrd.UseCompatibleTextRendering = true;
            this.lnkAddCrd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddCrd_LinkClicked);
            // 
            // radLine2
            // 
            this.radLine2.Location = new System.Drawing.Point(16, 120);
            this.radLine2.Name = "radLine2";
            this.radLine2.Size = new System.Drawing.Size(220, 10);
            this.radLine2.TabIndex = 50;
            // 
            // radLine1
            // 
            this.radLine1.Location = new System.Drawing.Point(16, 216);
            this.radLine1.Name = "radLine1";
            this.radLine1.Size = new System.Drawing.Size(220, 10);
            this.radLine1.TabIndex = 49;
            // 
            // picERR
            // 
            this.picERR.BackColor = System.Drawing.Color.Transparent;
            this.picERR.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picERR.BackgroundImage")));
            this.picERR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picERR.Location = new System.Drawing.Point(187, 301);
            this.picERR.Name = "picERR";
            this.picERR.Size = new System.Drawing.Size(30, 24);
            this.picERR.TabIndex = 48;
            this.picERR.TabStop = false;
            this.picERR.Click += new System.EventHandler(this.picERR_Click);
            // 
            // chkRRFlag
            // 
            this.chkRRFlag.AutoSize = true;
            this.chkRRFlag.Checked = true;
            this.chkRRFlag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRRFlag.Enabled = false;
            this.chkRRFlag.Location = new System.Drawing.Point(28, 305);
            this.chkRRFlag.Name = "chkRRFlag";
            this.chkRRFlag.Size = new System.Drawing.Size(150, 17);
            this.chkRRFlag.TabIndex = 6;
            this.chkRRFlag.Text = " Enable Remote Registry";
            this.chkRRFlag.UseVisualStyleBackColor = true;
            // 
            // lnkAddSchDet
            // 
            this.lnkAddSchDet.Image = ((System.Drawing.Image)(resources.GetObject("lnkAddSchDet.Image")));
            this.lnkAddSchDet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkAddSchDet.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
            this.lnkAddSchDet.Location = new System.Drawing.Point(26, 268);
            this.lnkAddSchDet.Name = "lnkAddSchDet";
            this.lnkAddSchDet.Size = new System.Drawing.Size(159, 28);
            this.lnkAddSchDet.TabIndex = 5;
            this.lnkAddSchDet.TabStop = true;
            this.lnkAddSchDet.Text = "Add schedule details";
            this.lnkAddSchDet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkAddSchDet.UseCompatibleTextRendering = true;
            this.lnkAddSchDet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddSchDet_LinkClicked);
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtPwd.Location = new System.Drawing.Point(88, 173);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.RootElement.ControlBounds = new System.Drawing.Rectangle(88, 173, 100, 20);
            this.txtPwd.RootElement.StretchVertically = true;
            this.txtPwd.Size = new System.Drawing.Size(148, 25);
            this.txtPwd.TabIndex = 3;
            this.txtPwd.TextChanged += new System.EventHandler(this.txtPwd_TextChanged);
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtUserName.Location = new System.Drawing.Point(88, 140);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.RootElement.ControlBounds = new System.Drawing.Rectangle(88, 140, 100, 20);
            this.txtUserName.RootElement.StretchVertically = true;
            this.txtUserName.Size = new System.Drawing.Size(148, 25);
            this.txtUserName.TabIndex = 2;
            this.txtUserName.Text = "domain\\username";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            this.txtUserName.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtUserName.Leave += new System.EventHandler(this.txtUserName_Leave);
            ((Telerik.WinControls.UI.RadTextBoxElement)(this.txtUserName.GetChildAt(0))).Text = "domain\\username";
            ((Telerik.WinControls.UI.RadTextBoxItem)(this.txtUserName.GetChildAt(0).GetChildAt(0))).ForeColor = System.Drawing.Color.Gray;
            // 
            // lbPwd
            // 
            this.lbPwd.AutoSize = true;
            this.lbPwd.Location = new System.Drawing.Point(13, 178);
            this.lbPwd.Name = "lbPwd";
            this.lbPwd.Size = new System.Drawing.Size(59, 13);
            this.lbPwd.TabIndex = 17;
            this.lbPwd.Text = "Password:";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(12, 146);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(61, 13);
            this.lblUsername.TabIndex = 16;
            this.lblUsername.Text = "Username:";
            // 
            // txtEndIP
            // 
            this.txtEndIP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtEndIP.Location = new System.Drawing.Point(86, 80);
            this.txtEndIP.Name = "txtEndIP";
            this.txtEndIP.RootElement.ControlBounds = new System.Drawing.Rectangle(86, 80, 100, 20);
            this.txtEndIP.RootElement.StretchVertically = true;
            this.txtEndIP.Size = new System.Drawing.Size(148, 25);
            this.txtEndIP.TabIndex = 1;
            this.txtEndIP.TextChanged += new System.EventHandler(this.txtEndIP_TextChanged);
            this.txtEndIP.Leave += new System.EventHandler(this.txtEndIP_Leave);
            // 
            // txtStartIP
            // 
            this.txtStartIP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtStartIP.Location = new System.Drawing.Point(86, 46);
            this.txtStartIP.Name = "txtStartIP";
            this.txtStartIP.RootElement.ControlBounds = new System.Drawing.Rectangle(86, 46, 100, 20);
            this.txtStartIP.RootElement.StretchVertically = true;
            this.txtStartIP.Size = new System.Drawing.Size(148, 25);
            this.txtStartIP.TabIndex = 0;
            this.txtStartIP.TextChanged += new System.EventHandler(this.txtStartIP_TextChanged);
            this.txtStartIP.Leave += new System.EventHandler(this.txtStartIP_Leave);
            // 
            // lblStartIP
            // 
            this.lblStartIP.AutoSize = true;
            this.lblStartIP.Location = new System.Drawing.Point(11, 51);
            this.lblStartIP.Name = "lblStartIP";
            this.lblStartIP.Size = new System.Drawing.Size(46, 13);
            this.lblStartIP.TabIndex = 8;
            this.lblStartIP.Text = "Start IP:";
            // 
            // lblEndIP
            // 
            this.lblEndIP.AutoSize = true;
            this.lblEndIP.Location = new System.Drawing.Point(12, 84);
            this.lblEndIP.Name = "lblEndIP";
            this.lblEndIP.Size = new System.Drawing.Size(42, 13);
            this.lblEndIP.TabIndex = 9;
            this.lblEndIP.Text = "End IP:";
            // 
            // radPanelStatus
            // 
            this.radPanelStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radPanelStatus.Controls.Add(this.lblStatus);
            this.radPanelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radPanelStatus.Location = new System.Drawing.Point(0, 700);
            this.radPanelStatus.Name = "radPanelStatus";
            this.radPanelStatus.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 700, 200, 100);
            this.radPanelStatus.Size = new System.Drawing.Size(1015, 33);
            this.radPanelStatus.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(7, 5);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 0;
            // 
            // radPanelRightTop
            // 
            this.radPanelRightTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radPanelRightTop.Controls.Add(this.btnPrint);
            this.radPanelRightTop.Controls.Add(this.btnSaveXls);
            this.radPanelRightTop.Controls.Add(this.btnInstallAgent);
            this.radPanelRightTop.Controls.Add(this.radPanelProgress);
            this.radPanelRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.radPanelRightTop.Location = new System.Drawing.Point(0, 0);
            this.radPanelRightTop.Name = "radPanelRightTop";
            this.radPanelRightTop.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            this.radPanelRightTop.Size = new System.Drawing.Size(1015, 49);
            this.radPanelRightTop.TabIndex = 0;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanelRightTop.GetChildAt(0).GetChildAt(1))).Width = 0F;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(321, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.RootElement.ControlBounds = new System.Drawing.Rectangle(321, 7, 110, 24);
            this.btnPrint.Size = new System.Drawing.Size(79, 30);
            this.btnPrint.TabIndex = 9;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSaveXls
            // 
            this.btnSaveXls.Location = new System.Drawing.Point(186, 7);
            this.btnSaveXls.Name = "btnSaveXls";
            this.btnSaveXls.RootElement.ControlBounds = new System.Drawing.Rectangle(186, 7, 110, 24);
            this.btnSaveXls.Size = new System.Drawing.Size(129, 30);
            this.btnSaveXls.TabIndex = 8;
            this.btnSaveXls.Text = "Save as .xls file";
            this.btnSaveXls.Click += new System.EventHandler(this.btnSaveXls_Click);
            // 
            // btnInstallAgent
            // 
            this.btnInstallAgent.Location = new System.Drawing.Point(6, 7);
            this.btnInstallAgent.Name = "btnInstallAgent";
            this.btnInstallAgent.RootElement.ControlBounds = new System.Drawing.Rectangle(6, 7, 110, 24);
            this.btnInstallAgent.Size = new System.Drawing.Size(174, 30);
            this.btnInstallAgent.TabIndex = 7;
            this.btnInstallAgent.Text = "Install/Update Agents";
            this.btnInstallAgent.Click += new System.EventHandler(this.btnInstallAgent_Click);
            // 
            // radPanelProgress
            // 
            this.radPanelProgress.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radPanelProgress.Controls.Add(this.PrgBarStatus);
            this.radPanelProgress.Dock = System.Windows.Forms.DockStyle.Right;
            this.radPanelProgress.Location = new System.Drawing.Point(676, 0);
            this.radPanelProgress.Name = "radPanelProgress";
            this.radPanelProgress.RootElement.ControlBounds = new System.Drawing.Rectangle(676, 0, 200, 100);
            this.radPanelProgress.Size = new System.Drawing.Size(339, 49);
            this.radPanelProgress.TabIndex = 0;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanelProgress.GetChildAt(0).GetChildAt(1))).Width = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radPanelProgress.GetChildAt(0).GetChildAt(1))).LeftWidth = 0F;
            // 
            // PrgBarStatus
            // 
            this.PrgBarStatus.Location = new System.Drawing.Point(46, 10);
            this.PrgBarStatus.Name = "PrgBarStatus";
            this.PrgBarStatus.RootElement.ControlBounds = new System.Drawing.Rectangle(46, 10, 130, 24);
            this.PrgBarStatus.Size = new System.Drawing.Size(276, 30);
            this.PrgBarStatus.TabIndex = 0;
            // 
            // object_e57bacd9_0008_4e77_8d4b_79d2bb17efc0
            // 
            this.object_e57bacd9_0008_4e77_8d4b_79d2bb17efc0.Name = "object_e57bacd9_0008_4e77_8d4b_79d2bb17efc0";
            this.object_e57bacd9_0008_4e77_8d4b_79d2bb17efc0.StretchHorizontally = true;
            this.object_e57bacd9_0008_4e77_8d4b_79d2bb17efc0.StretchVertically = true;
            this.object_e57bacd9_0008_4e77_8d4b_79d2bb17efc0.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // object_1b1de67d_e4ef_47e1_aace_95b8281160bd
            // 
            this.object_1b1de67d_e4ef_47e1_aace_95b8281160bd.Name = "object_1b1de67d_e4ef_47e1_aace_95b8281160bd";
            this.object_1b1de67d_e4ef_47e1_aace_95b8281160bd.ScaleTransform = new System.Drawing.SizeF(3F, 3F);
            this.object_1b1de67d_e4ef_47e1_aace_95b8281160bd.StretchHorizontally = true;
            this.object_1b1de67d_e4ef_47e1_aace_95b8281160bd.StretchVertically = true;
            this.object_1b1de67d_e4ef_47e1_aace_95b8281160bd.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // customShape1
            // 
            this.customShape1.AsString = "20,20,200,100:20,20,False,0,0,0,0,0:220,20,False,0,0,0,0,0:220,120,False,0,0,0,0,0:20,120,False,0,0,0,0,0:";
            // 
            // customShape2
            // 
            this.customShape2.Dimension = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // FrmIPScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1276, 733);
            this.ControlBox = false;
            this.Controls.Add(this.radPanelRight);
            this.Controls.Add(this.radPanelLeft);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmIPScan";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmIPScan_FormClosing);
            this.Load += new System.EventHandler(this.FrmIPScan_Load);
            this.Shown += new System.EventHandler(this.FrmIPScan_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.radPanelLeft)).EndInit();
            this.radPanelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanelSubnet)).EndInit();
            this.radPanelSubnet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanelBehindSubnet)).EndInit();
            this.radPanelBehindSubnet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSubnet)).EndInit();
            this.btnAddSubnet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSubNet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelSubnetFooter)).EndInit();
            this.radPanelSubnetFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnStartScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelRight)).EndInit();
            this.radPanelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPScanned.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPScanned)).EndInit();
            this.dgvIPScanned.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanelIP)).EndInit();
            this.radPanelIP.ResumeLayout(false);
            this.radPanelIP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAddCrd)).EndInit();
            this.pnlCrd.ResumeLayout(false);
            this.pnlCrd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picERR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelStatus)).EndInit();
            this.radPanelStatus.ResumeLayout(false);
            this.radPanelStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelRightTop)).EndInit();
            this.radPanelRightTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveXls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstallAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanelProgress)).EndInit();
            this.radPanelProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PrgBarStatus)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadPanel radPanelLeft;
        private Telerik.WinControls.UI.RadPanel radPanelSubnetFooter;
        private Telerik.WinControls.UI.RadPanel radPanelRight;
        private Telerik.WinControls.UI.RadPanel radPanelRightTop;
        private Telerik.WinControls.UI.RadPanel radPanelProgress;
        /// <summary>
        /// Value1 is the bar's value. Maximum is set for each job by btnStartScan_Click,
        /// UpdateIniForDeployment and btnInstallAgent_Click.
        /// </summary>
        private Telerik.WinControls.UI.RadProgressBar PrgBarStatus;
        private Telerik.WinControls.RootRadElement object_e57bacd9_0008_4e77_8d4b_79d2bb17efc0;
        private Telerik.WinControls.UI.RadButton btnInstallAgent;
        private Telerik.WinControls.UI.RadGridView dgvIPScanned;
        /// <summary>
        /// Starts inside the grid's controls and is moved into an expanded range entry by
        /// InitialNewIPRange or lb_Click.
        /// </summary>
        private Telerik.WinControls.UI.RadPanel radPanelIP;
        private System.Windows.Forms.LinkLabel lnkAddSchDet;
        private Telerik.WinControls.UI.RadTextBox txtPwd;
        private Telerik.WinControls.UI.RadTextBox txtUserName;
        private System.Windows.Forms.Label lbPwd;
        private System.Windows.Forms.Label lblUsername;
        private Telerik.WinControls.UI.RadTextBox txtEndIP;
        private Telerik.WinControls.UI.RadTextBox txtStartIP;
        private System.Windows.Forms.Label lblStartIP;
        private System.Windows.Forms.Label lblEndIP;
        /// <summary>
        /// The designer sets this box checked and disabled; CreateConfigFile writes its state as
        /// RRFLAG.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRRFlag;
        /// <summary>
        /// Holds only chkUseSameCrd. It is shown once a saved range exists and hidden when a saved
        /// range is clicked.
        /// </summary>
        private System.Windows.Forms.Panel pnlCrd;
        private System.Windows.Forms.CheckBox chkUseSameCrd;
        private Telerik.WinControls.UI.RadButton btnStartScan;
        private Telerik.WinControls.RootRadElement object_1b1de67d_e4ef_47e1_aace_95b8281160bd;
        private Telerik.WinControls.CustomShape customShape1;
        private Telerik.WinControls.OldShapeEditor.CustomShape customShape2;
        private System.Windows.Forms.PictureBox picERR;
        private Telerik.WinControls.UI.RadButton btnPrint;
        private Telerik.WinControls.UI.RadButton btnSaveXls;
        private Telerik.WinControls.Themes.Office2010SilverTheme office2010SilverTheme1;
        private Telerik.WinControls.UI.RadPanel radPanelSubnet;
        private Telerik.WinControls.UI.RadPanel radPanelBehindSubnet;
        private Telerik.WinControls.UI.RadButton btnAddSubnet;
        private System.Windows.Forms.PictureBox picSubNet;
        private Telerik.WinControls.UI.RadPanel radPanelStatus;
        private System.Windows.Forms.Label lblStatus;
        private Telerik.WinControls.UI.RadPanel radLine1;
        private Telerik.WinControls.UI.RadPanel radLine2;
        private System.Windows.Forms.LinkLabel lnkAddCrd;
        private System.Windows.Forms.PictureBox picAddCrd;
        #endregion
    }
}
