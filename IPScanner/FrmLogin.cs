/*
 * Starts the application: on load it sets up the log file, then uses registry values to check that
 * the agent is installed and registered. It fills shared Declarations fields with the agent's
 * installation path, IDs, type and version, and builds the web post URLs from the agent's INI
 * file. If the agent checks fail or the deployment tool's uninstall entry has an empty version, a
 * message is shown and Application.Exit is called. The form also declares a native web post
 * function and has close handlers that exit the application.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using ReadLockFile;

namespace IPScanner
{
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// Native entry point using StdCall and ANSI string marshaling; every argument is passed as
        /// object, and the status, error code and description come back through the three out
        /// parameters.
        /// </summary>
        [DllImport("ZWebPost.dll", CharSet = CharSet.Ansi, ExactSpelling = false, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WebPostData(
                      object Url,
                      object Data,
                      object Compress,
                      object ProxyIP,
                      object ProxyPort,
                      object ProxyUsrName,
                      object ProxyPwd,
                      out object RetStatus,
                      out object ErrCode,
                      out object Desc
        );

        #region Local Variables
        clsTheme objTheme = new clsTheme();

        Uri _targetUri;
        private string _cookieUrl;
        private string _redirectUrl;
        private string _cookiesName;
        string surl;
        #endregion

        public FrmLogin()
        {
            InitializeComponent();
        }

        #region User defined functions

        /// <summary>
        /// Runs the agent checks first and reads the deployment tool's uninstall version only when
        /// they pass; any exception from either step ends the application without a message.
        /// </summary>
        private void RSTUserValidate()
        {
            try
            {
                if (!AgentRegRead())
                {
                    Declarations.lm.WriteToLog(this.Name, "RSTUserValidate", LogManager.MessageType.MSG, "Agent Validation Failed.");
                    RadMessageBox.Show("RMM Agent not found.", "Login Failed", MessageBoxButtons.OK, RadMessageIcon.Error);
                    Application.Exit();
                }
                else
                {
                    string displayVersion = RegManager.ReadReg(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Agent Deployment Tool", "Displayversion");

                    if (displayVersion == "")
                    {
                        RadMessageBox.Show("Cannot proceed. Agent deployment entries are missing. Contact support", "Login Failed", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                        Declarations.lm.WriteToLog(this.Name, "RSTUserValidate", LogManager.MessageType.MSG, "***************************Application Stopped*******************************");
                        Application.Exit();
                    }
                }
            }
            catch (Exception)
            {
                Application.Exit();
            }
        }

        // Initialization steps
        private async void FrmLogin_Load(object sender, EventArgs e)
        {
            // The log file is named after the executable's first dot-separated part, so a
            // FriendlyName of IPScanner.exe gives IPScanner.log under AppPath\ApplicationLog.
            string tempAppLogPath = AppDomain.CurrentDomain.FriendlyName.Split('.')[0] + ".log";
            // In this custom format the '/' is replaced by the current culture's date separator.
            Declarations.strScanDateTime = string.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now);
            Declarations.AppLogPath = Declarations.AppPath + @"\ApplicationLog\" + tempAppLogPath;

            // The folder must exist before CreateLog is called, because the log file is placed
            // inside it; the logging in RSTUserValidate and AgentRegRead relies on this setup
            // having run first.
            if (!Directory.Exists(Declarations.AppPath + @"\ApplicationLog")) Directory.CreateDirectory(Declarations.AppPath + @"\ApplicationLog");
            Declarations.lm.CreateLog(Declarations.AppLogPath, 5);
            Declarations.lm.WriteToLog(this.Name, "FrmLogin_Load", LogManager.MessageType.MSG, "***************************Application Started*******************************");
            // Application.Exit inside the validation returns to this method, so the remaining
            // steps and log lines still run before the application shuts down.
            RSTUserValidate();

            InitializeControls();
			
			Declarations.lm.WriteToLog(this.Name, "FrmLogin_Load", LogManager.MessageType.MSG, Convert.ToString(_targetUri));
            Declarations.lm.WriteToLog(this.Name, "FrmLogin_Load", LogManager.MessageType.MSG, "Info: after initializing CoreWebView2");
        }

        private void InitializeControls()
        {
        }

        #region Events

        // Validate agent by reading registry entries
        public static bool AgentRegRead()
        {
            try
            {
                // The 64-bit path goes through the Wow6432Node view, where 32-bit software keeps
                // its HKLM\Software keys on 64-bit Windows.
                string w32RegKey = @"Software\SOLRERA";
                string w64RegKey = @"Software\wow6432node\SOLRERA";
                string w3264SubKey = "";

                if (clsIsWow64Bit.Is64Bit()) w3264SubKey = w64RegKey;
                else w3264SubKey = w32RegKey;

                // Checks run in order and stop at the first failure, so fields read later are left
                // untouched; the installation path is checked first because the INI file below is
                // read from it.
                Declarations.AgentInstallationPath = RegManager.ReadReg(Registry.LocalMachine, w3264SubKey, "InstallationPath");
                Declarations.lm.WriteToLog("FrmLogin", "AgentRegRead", LogManager.MessageType.MSG, "Agent Installation Path :: " + Declarations.AgentInstallationPath);
                if ((Declarations.AgentInstallationPath == null) || (!Directory.Exists(Declarations.AgentInstallationPath))) return false;

                Declarations.RegID = RegManager.ReadReg(Registry.LocalMachine, w3264SubKey, "RegID");
                Declarations.lm.WriteToLog("FrmLogin", "AgentRegRead", LogManager.MessageType.MSG, "Agent RegID :: " + Declarations.RegID);
                // int.Parse throws on a non-numeric value, which the catch turns into a logged
                // false; for example a RegID of "0" returns false directly and "abc" returns false
                // through the catch.
                if ((Declarations.RegID == null) || (int.Parse(Declarations.RegID) == 0)) return false;

                Declarations.SiteID = RegManager.ReadReg(Registry.LocalMachine, w3264SubKey, "SiteID");
                Declarations.lm.WriteToLog("FrmLogin", "AgentRegRead", LogManager.MessageType.MSG, "Agent SiteID :: " + Declarations.SiteID);
                if ((Declarations.SiteID == null) || (int.Parse(Declarations.SiteID) == 0)) return false;

                Declarations.MemID = RegManager.ReadReg(Registry.LocalMachine, w3264SubKey, "MemberID");
                Declarations.lm.WriteToLog("FrmLogin", "AgentRegRead", LogManager.MessageType.MSG, "Agent MemberID :: " + Declarations.MemID);
                if ((Declarations.MemID == null) || (int.Parse(Declarations.MemID) == 0)) return false;

                Declarations.GUID = RegManager.ReadReg(Registry.LocalMachine, w3264SubKey, "GUID");
                Declarations.lm.WriteToLog("FrmLogin", "AgentRegRead", LogManager.MessageType.MSG, "Agent GUID :: " + Declarations.GUID);
                if ((Declarations.GUID == null) || (Declarations.GUID == "")) return false;

                Declarations.RegType = RegManager.ReadReg(Registry.LocalMachine, w3264SubKey, "Type");
                Declarations.lm.WriteToLog("FrmLogin", "AgentRegRead", LogManager.MessageType.MSG, "Agent Type :: " + Declarations.RegType);
                if ((Declarations.RegType == null) || (Declarations.RegType == "")) return false;

                // The version is only logged and stored; an empty or missing value does not fail
                // the check.
                Declarations.AgentVersion = RegManager.ReadReg(Registry.LocalMachine, w3264SubKey, "DisplayVersion");
                Declarations.lm.WriteToLog("FrmLogin", "AgentRegRead", LogManager.MessageType.MSG, "Agent version :: " + Declarations.AgentVersion);
                
                IniManager ipRMMconfig = new IniManager(Declarations.AgentInstallationPath + @"\Configuration\zScriptDNS.ini");
                string UrlRMM = ipRMMconfig.IniReadValue("wpRMMIPScannerTool", "URL"); 
                // Each URL is the INI base value plus a fixed page name, so a base of U gives U +
                // "/tfr_wpipsvalidate_SiteAdmin_SSO.asp" for login; with an empty base, the URL
                // fields are not set here.
                if (UrlRMM != "")
                {
                    Declarations.LoginWebpostURL = UrlRMM + @"/tfr_wpipsvalidate_SiteAdmin_SSO.asp";
					Declarations.AddScheduleWebpostURL = UrlRMM + @"/tfr_wppvipscanputdata.asp";
                    Declarations.DeleteScheduleWebpostURL = UrlRMM + @"/tfr_wppvipscandeldata.asp";
                    Declarations.GetAllScheduleWebpostURL = UrlRMM + @"/tfr_wppvipscangetalldata.asp";
                    Declarations.UpdateRequiredWebpostURL = UrlRMM + @"/tfr_wpipscannerdetails.asp";
                    Declarations.SetupUpdateCheckWebpostURL = UrlRMM + @"/tfr_wpagntsetupchk.asp";
				}

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed parse or INI read, is logged as an error and
                // reported as a failed validation.
                Declarations.lm.WriteToLog("FrmLogin", "AgentRegRead", LogManager.MessageType.ERR, "Error :: " + ex.Message);
                return false;
            }
        }

        // Cancel button event
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Declarations.lm.WriteToLog(this.Name, "btnCancel_Click", LogManager.MessageType.MSG, "***************************Application Stopped*******************************");
            Application.Exit();
        }

        private void radButton1_Click(object sender, EventArgs e)
        {
            // Logs under the name btnCancel_Click, so its stop entry looks identical to the Cancel
            // handler's.
            Declarations.lm.WriteToLog(this.Name, "btnCancel_Click", LogManager.MessageType.MSG, "***************************Application Stopped*******************************");
            Application.Exit();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Exits without writing the stop marker that the other close handlers log.
            Application.Exit();
        }
        #endregion
        #endregion

    }
}
