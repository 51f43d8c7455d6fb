/*
 * Hosts the application's MDI main window and its entry point. Main shows a login form first, and
 * returns before the main window runs if that form has been disposed. The main window opens a scan
 * child on load and swaps child windows from its menu, clearing the shared credential fields in
 * Declarations before it switches away. The Help items read URLs from an INI file in the
 * application folder, and the update items hand work to clsAutoUpdate. While the application
 * updates itself, a background thread watches the updater process and a modal progress window
 * blocks the UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls;


namespace IPScanner
{
    /// <summary>
    /// Menu-driven MDI container: each child it shows is maximized, has no icon or
    /// minimize/maximize boxes, and is parented to this form.
    /// </summary>
    public class FrmMain : System.Windows.Forms.Form

    {
        #region "Services Startup Configuration"
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem scanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem credentialsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fAQsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoUpdateToolStripMenuItem;

        #endregion

        #region "Object Declarations"

        /// <summary>
        /// Supplies the font and fore colour that Load applies to the menu strip.
        /// </summary>
        clsTheme objTheme = new clsTheme();

        
        #endregion

        #region "Startup Code"

        public FrmMain()
        {
            // Builds the menu and wires every handler, so it must run before Load touches mnuMain.
            InitializeComponent();

        }
        #endregion

        #region "Properties"

        /// <summary>
        /// Toggles the View-Update Menu
        /// </summary>
        public bool CheckForAutoUpdate_Enabled
        {
            set
            {
                // Changes only the enabled state; the designer also marks this item hidden, and
                // this setter leaves that unchanged.
                checkForUpdateToolStripMenuItem.Enabled = value;
            }
        }
        #endregion

        #region "Events"
        private void FrmMain_Load(object sender, EventArgs e)
        {
            mnuMain.Font = objTheme.TwelveRegular;
            mnuMain.ForeColor = objTheme.ApplicationForeColor;
            // No MDI child is active yet at startup, so OpenChildWindow takes its else branch and
            // shows the scan form without a prompt.
            FrmIPScan frm = new FrmIPScan();
            OpenChildWindow(frm);
        }

        /// <summary>
        /// Returns the start ip and end ip value from child window, if present.
        /// </summary>
        /// <returns></returns>
        private string GetStartIpEndIp()
        {
            // An empty result means no scan window is active, which is exactly what
            // PromptUserToSaveDetails tests for.
            string iparange = "";
            // Any exception while enumerating open forms leaves the result empty, so callers treat
            // it as if no scan window were open.
            try
            {
                foreach (System.Windows.Forms.Form f in Application.OpenForms)
                {
                    // Both the name and active-child checks must pass, so an open but inactive
                    // scan form still yields an empty range; the loop stops at the first match.
                    if (f.Name == "FrmIPScan" && ActiveMdiChild == f)
                    {
                        iparange = ((IPScanner.FrmIPScan)f).StartIP_EndIP;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                //Do not log, this is just to get the value of startip and endip
            }


            return iparange;
        }

        /// <summary>
        /// Stores the entered credentials for the active subnet if it has already been saved
        /// </summary>
        /// <returns>True if no scan window is active or the subnet has been saved</returns>
        private bool PromptUserToSaveDetails()
        {
                bool flag = false;
                // The range string doubles as the INI section name under which a subnet's
                // credentials are kept.
                string strIpRange = GetStartIpEndIp();

                if (strIpRange == "")
                {
                    //No Child Window opened
                    flag = true;
                }

                else if (strIpRange != "")
                {
                    //Check for existence of reading from file
                    ScheduleManager si = new ScheduleManager();

                    // Credentials are written only into a section that already exists; an active
                    // scan window whose range was never added returns false and triggers the
                    // warning in the caller.
                    if (si.SectionExists(Declarations.AddSubNetIniPath, strIpRange))
                    {
                        IniManager iniMgr = new IniManager(Declarations.AddSubNetIniPath);
                        iniMgr.IniWriteValue(strIpRange, "MAC-USERNAME", Declarations.Mac_Username);
                        iniMgr.IniWriteValue(strIpRange, "MAC-PASSWORD", Declarations.Mac_Password);
                        iniMgr.IniWriteValue(strIpRange, "LINUX-USERNAME", Declarations.Linux_Username);
                        iniMgr.IniWriteValue(strIpRange, "LINUX-PASSWORD", Declarations.Linux_Password);

                        flag = true;
                    }
                }

            return flag;
        }

        private void credentialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // False means a scan window is active but its range has no saved section; OK continues
            // to the credential form, and Cancel keeps the user where they are.
            if (PromptUserToSaveDetails() == false)
            {
                //Details not saved yet, let the user stay on the same page
                if (RadMessageBox.Show("Please save the details by clicking on Add Subnet to prevent any data loss. Click Ok to proceed and Cancel to be on the same page." +
                               Environment.NewLine + Environment.NewLine, "SaveDetails", MessageBoxButtons.OKCancel, RadMessageIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }

            }
            
            //Reset credentials before switching the child window
            Declarations.Mac_Username = String.Empty;
            Declarations.Mac_Password = String.Empty;
            Declarations.Linux_Username = String.Empty;
            Declarations.Linux_Password = String.Empty;




            // This instance is also used just to read its Name; if a credential form is already
            // active nothing is shown, and otherwise the current child is not hidden but covered
            // by the new maximized form.
            FrmCredential frm = new FrmCredential();
            if (ActiveMdiChild == null || ActiveMdiChild.Name != frm.Name)
            {
                frm.MdiParent = this;
                frm.WindowState = FormWindowState.Maximized;
                frm.ShowIcon = false;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
                frm.Show();
            }
        }

        /// <summary>
        /// Opens an MDI Child Window after asking confirmation from the user
        /// </summary>
        /// <param name="frm">Form to be opened</param>
        private void OpenChildWindow(Form frm)
        {
            try
            {
                // When no child is active, the form is shown directly without asking the user.
                if (ActiveMdiChild != null)
                {
                    // If a form with the same name is already active, nothing happens and frm is
                    // never shown.
                    if (ActiveMdiChild.Name != frm.Name)
                    {
                        // Answering No leaves the current child in place and frm unshown.
                        if (RadMessageBox.Show("Closing this window may cause data loss. Do you want to continue?", ActiveMdiChild.Text, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
                        {
                            // Hide rather than Close keeps the previous child alive in memory, so
                            // its entered data is not disposed.
                            ActiveMdiChild.Hide();

                            frm.MdiParent = this;
                            frm.WindowState = FormWindowState.Maximized;
                            frm.ShowIcon = false;
                            frm.MaximizeBox = false;
                            frm.MinimizeBox = false;
                            frm.Show();
                        }
                    }
                }
                else
                {
                    frm.MdiParent = this;
                    frm.WindowState = FormWindowState.Maximized;
                    frm.ShowIcon = false;
                    frm.MaximizeBox = false;
                    frm.MinimizeBox = false;
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                // Failures are reported to the user in a message box, not logged.
                RadMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }


        /// <summary>
        /// Handles the Click Event for the Scan Menu Item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmIPScan frm = new FrmIPScan();

            // Credentials are cleared and the active child hidden only when it is not already a
            // scan window; with no active child, the method does nothing.
            if (ActiveMdiChild != null && ActiveMdiChild.Name != frm.Name)
            {
                //Reset credentials before switching the child window
                Declarations.Mac_Username = String.Empty;
                Declarations.Mac_Password = String.Empty;
                Declarations.Linux_Username = String.Empty;
                Declarations.Linux_Password = String.Empty;

                ActiveMdiChild.Hide();
            }
        }

        #endregion

        private void fAQsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reads the URL key of the FAQ section from urlconfig.ini beside the application; an
            // empty value falls back to the built-in default.
            IniManager ur = new IniManager(Declarations.AppPath +"\\urlconfig.ini");
            string faqurl = ur.IniReadValue("FAQ", "URL");
            if(faqurl == "")
            {
                faqurl = "http://faq.helpdesk.example";
            }
            // The URL is passed as the command-line argument of the browser executable named in
            // the call.
            System.Diagnostics.Process.Start("iexplore.exe", faqurl);   
        }

        private void onlineSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IniManager ur = new IniManager(Declarations.AppPath + "\\urlconfig.ini");
            // Same lookup as the FAQ item, but from the ONLINESUPPORT section with its own
            // default.
            string onlinesupporturl = ur.IniReadValue("ONLINESUPPORT", "URL");
            if (onlinesupporturl == "")
            {
                onlinesupporturl = "www.logmein123.com";
            }
            System.Diagnostics.Process.Start("iexplore.exe", onlinesupporturl);
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an explicit No cancels the close; Yes lets shutdown proceed.
            if (RadMessageBox.Show("Are you sure you want to exit?", "Application Close", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosed fires only when closing was not cancelled, so this log line marks an
            // actual shutdown.
            Declarations.lm.WriteToLog("FrmMain", "FrmMain_FormClosed", LogManager.MessageType.MSG, "***************************Application Stopped*******************************");
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void autoUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string AutoupdatecurrentFlag = string.Empty;
            string questionMsg = string.Empty;
            // Example: when the item is checked, the prompt offers to turn updates off and the
            // flag starts as "1"; Yes flips it to "0", while No keeps "1". Either way, the value
            // written matches the chosen or unchanged state.
            if(autoUpdateToolStripMenuItem.Checked == true)
                {
                    questionMsg = "Do you want to turn OFF AutoUpdate?";
                    AutoupdatecurrentFlag = "1";
                }
                else
                {
                    questionMsg = "Do you want to turn ON AutoUpdate?";
                    AutoupdatecurrentFlag = "0";
                }
                if (RadMessageBox.Show(questionMsg, "AutoUpdate",  MessageBoxButtons.YesNo,RadMessageIcon.Question) == DialogResult.Yes)
                {
                    if(autoUpdateToolStripMenuItem.Checked == true)
                    {
                        AutoupdatecurrentFlag = "0";
                    }
                    else
                    {
                        AutoupdatecurrentFlag = "1";
                    }
                }
            IniManager ini = new IniManager(Declarations.AppPath + "\\AutoUpdateConfig.ini");
            // The write happens on both answers; the Checked mark is not changed here and is
            // refreshed from this file when Settings is next opened.
            ini.IniWriteValue("SETTING", "AutoUpdate", AutoupdatecurrentFlag);
        }

        private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clsAutoUpdate au_RMMScanning = new clsAutoUpdate();
            bool FlagUpdatingIP = false;
            
            // Only the application's own update is offered to the user; the agent setups below are
            // checked without any prompt.
            if (au_RMMScanning.IsUpdateRequired())
            {
                if (RadMessageBox.Show("A new version of the RMM Scanning Tool is available. Do you want to update now?\nPlease note: This will restart the application.", ActiveMdiChild.Text, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
                {
                    FlagUpdatingIP = true;
                }
                else
                {
                    FlagUpdatingIP = false; 
                }
            }
            else
            {
                FlagUpdatingIP = false;
                RadMessageBox.Show("The RMM Scanning Tool is upto date.", ActiveMdiChild.Text, MessageBoxButtons.OK, RadMessageIcon.Info);
            }
            

             // A separate instance is used for the agent setup checks.
             clsAutoUpdate su_RMMScanning = new clsAutoUpdate();
            // Agent setups are checked only when the application itself is not being updated, so
            // in this branch every call below receives false.
            if (FlagUpdatingIP)
            {
                CallAutoUpdate(au_RMMScanning);
            }
            else
            {
                //Update DPMA setup
                UpdateSetupForAgent(su_RMMScanning, (int)clsAutoUpdate.UpdateType.All, "DPMA", "DPMAAgent",FlagUpdatingIP);

                //Update MSMA setup
                UpdateSetupForAgent(su_RMMScanning, (int)clsAutoUpdate.UpdateType.All, "MSMA", "MSMAAgent",FlagUpdatingIP);

                //Update DPMAPatch setup
                UpdateSetupForAgent(su_RMMScanning, (int)clsAutoUpdate.UpdateType.All, "DPMAPATCH", "DPMAPATCHAgent",FlagUpdatingIP);

                //Update MSMAPatch setup
                UpdateSetupForAgent(su_RMMScanning, (int)clsAutoUpdate.UpdateType.All, "MSMAPATCH", "MSMAPATCHAgent",FlagUpdatingIP);

                //Update MAC setup
                UpdateSetupForAgent(su_RMMScanning, (int)clsAutoUpdate.UpdateType.MAC, "MACAgent", "MACAgent",FlagUpdatingIP);

                //Update Linux setup
                UpdateSetupForAgent(su_RMMScanning, (int)clsAutoUpdate.UpdateType.Linux, "LinuxAgent32", "LinuxAgent32",FlagUpdatingIP);
                // The 32-bit and 64-bit Linux setups are checked as separate entries under the
                // same Linux update type.
                UpdateSetupForAgent(su_RMMScanning, (int)clsAutoUpdate.UpdateType.Linux, "LinuxAgent64", "LinuxAgent64",FlagUpdatingIP);
                UpdateSetupForAgent(su_RMMScanning, (int)clsAutoUpdate.UpdateType.Linux, "LINUXPATCH", "LinuxPatchAgent", FlagUpdatingIP);

            }
        }

        private void CallAutoUpdate(clsAutoUpdate au_RMMScanning)
        {
            try
            {
                Declarations.lm.WriteToLog("FrmMain", "CallAutoUpdate", LogManager.MessageType.MSG, "Send request to AutoUpdate for updating IPScanner.......");

                // Asks the updater to update this application; the second argument matches the one
                // UpdateSetupForAgent passes as its flag.
                au_RMMScanning.CallAutoUpdate("IPScanner", false);
                // The progress window is shown only when Declarations.AutoUpdatePID holds a
                // positive process id.
                if (Declarations.AutoUpdatePID > 0)
                {
                    FrmProgressBar progressBar = new FrmProgressBar();
                    // The watcher must start before ShowDialog, because ShowDialog blocks this
                    // thread until the watcher closes the window.
                    Thread progressbarOut = new Thread(() => AutoUpdateClosed(progressBar));
                    progressbarOut.Start();
                    progressBar.ShowDialog();
                }
                // This runs once the progress window has closed, or straight away when no updater
                // process id was set.
                au_RMMScanning.IsSetupUpdateSuccess();
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message from this method.
                Declarations.lm.WriteToLog("FrmMain", "CallAutoUpdate", LogManager.MessageType.ERR, "Exception occurred : " + ex.Message);
            }
        }
        private void AutoUpdateClosed(FrmProgressBar progressBar)
        {
            Declarations.lm.WriteToLog("FrmMain", "AutoUpdateClosed", LogManager.MessageType.MSG, "PID : "+ Declarations.AutoUpdatePID.ToString());
            int i = 0;
            // If the updater process has already exited, the timed loop is skipped entirely.
            bool waitingVal = Process.GetProcesses().Any(x => x.Id == Declarations.AutoUpdatePID);
            // Polling every 2 s for at most 2700 rounds gives 5400 s, which is 90 minutes.
            while (waitingVal && i < 2700) // up to 90 minutes wait time
            {
                Thread.Sleep(2000);
                waitingVal = Process.GetProcesses().Any(x => x.Id == Declarations.AutoUpdatePID);
                i++;
            }
            // After the progress window closes, the thread keeps waiting, with no time limit,
            // while any process name contains the updater text, compared in upper case.
            progressBar.Close();
            // Wait while any IPScannerUpdate process is still running
            while (Process.GetProcesses().Any(x => x.ProcessName.ToUpper().Contains("IPSCANNERUPDATE")))
            {
                Thread.Sleep(2000);
            }


        }
        private void UpdateSetupForAgent(clsAutoUpdate su, int restype, string agentName, string agentName_ForAutoUpdate,bool FlagIPUpdt)
        {
            // agentName and restype decide whether a setup is needed, while
            // agentName_ForAutoUpdate is the name handed to the updater.
            if (su.IsSetupUpdtRequired(agentName, restype))
            {
                //call autoupdate to install agentname
                Declarations.lm.WriteToLog("FrmMain", "checkForUpdateToolStripMenuItem_Click", LogManager.MessageType.MSG, "Updating " + agentName + " Agent Setup...");
                
                // The branch only forwards FlagIPUpdt as CallAutoUpdate's second argument.
                if (FlagIPUpdt)
                {                    
                    su.CallAutoUpdate(agentName_ForAutoUpdate, true);
                }
                else
                {
                    su.CallAutoUpdate(agentName_ForAutoUpdate, false);
                }

            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Re-reads the flag each time Settings is clicked, so the check mark reflects the last
            // value written by the toggle handler.
            IniManager ini = new IniManager(Declarations.AppPath + "\\AutoUpdateConfig.ini");
            string AutoupdatecurrentFlag = (ini.IniReadValue("SETTING", "AutoUpdate"));
            // Any value other than "1", including an empty one, shows the item unchecked.
            if (AutoupdatecurrentFlag == "1")
            {
                autoUpdateToolStripMenuItem.Checked = true;
            }
            else
            {
                autoUpdateToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer adds no container-managed components, hence
            // the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.scanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.credentialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fAQsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanToolStripMenuItem,
            this.credentialsToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(756, 24);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // scanToolStripMenuItem
            // 
            this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
            this.scanToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.scanToolStripMenuItem.Text = "Scan";
            this.scanToolStripMenuItem.Click += new System.EventHandler(this.scanToolStripMenuItem_Click);
            // 
            // credentialsToolStripMenuItem
            // 
            this.credentialsToolStripMenuItem.Name = "credentialsToolStripMenuItem";
            this.credentialsToolStripMenuItem.Size = new System.Drawing.Size(88, 20);
            this.credentialsToolStripMenuItem.Text = "Credentials";
            this.credentialsToolStripMenuItem.Click += new System.EventHandler(this.credentialsToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoUpdateToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Visible = false;
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // autoUpdateToolStripMenuItem
            // 
            this.autoUpdateToolStripMenuItem.Name = "autoUpdateToolStripMenuItem";
            this.autoUpdateToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.autoUpdateToolStripMenuItem.Text = "Turn AutoUpdate On/Off";
            this.autoUpdateToolStripMenuItem.Click += new System.EventHandler(this.autoUpdateToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fAQsToolStripMenuItem,
            this.onlineSupportToolStripMenuItem,
            this.checkForUpdateToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // fAQsToolStripMenuItem
            // 
            this.fAQsToolStripMenuItem.Name = "fAQsToolStripMenuItem";
            this.fAQsToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.fAQsToolStripMenuItem.Text = "FAQs";
            this.fAQsToolStripMenuItem.Click += new System.EventHandler(this.fAQsToolStripMenuItem_Click);
            // 
            // onlineSupportToolStripMenuItem
            // 
            this.onlineSupportToolStripMenuItem.Name = "onlineSupportToolStripMenuItem";
            this.onlineSupportToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.onlineSupportToolStripMenuItem.Text = "Online Support";
            this.onlineSupportToolStripMenuItem.Click += new System.EventHandler(this.onlineSupportToolStripMenuItem_Click);
            // 
            // checkForUpdateToolStripMenuItem
            // 
            this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
            this.checkForUpdateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.checkForUpdateToolStripMenuItem.Text = "Check for update";
            this.checkForUpdateToolStripMenuItem.Visible = false;
            this.checkForUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 535);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FrmMain";
            this.Text = "RMM Scanning Tool";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    static class Program
    {
        /// <summary>
        /// FrmLogin's Load makes the log and checks the agent's registration; when the check
        /// fails it has ended the application and closed itself, and no main window opens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Show runs the login form's Load on its first display, so its startup checks finish
            // before the disposed test below.
            FrmLogin frmLogin = new FrmLogin();
            frmLogin.Show();
            // A disposed login form means startup was abandoned, so Main returns without ever
            // starting a message loop.
            if (frmLogin.IsDisposed) { return; }
            frmLogin.Close();
            // The login form is closed before Run, so FrmMain becomes the main form and closing it
            // ends the message loop.
            Application.Run(new FrmMain());
        }
    }
}
