using System;
using System.Linq;
using System.Diagnostics;

using Microsoft.Win32;
using System.IO;
using ReadLockFile;


namespace IPScanner
{
    class clsAutoUpdate
    {
        /// <summary>
        /// The resource type posted with a setup check (restype): 1 for the Windows agents and
        /// patches, 6 for the Mac agent, 7 for the Linux agents.
        /// </summary>
        public enum UpdateType
        {
            All = 1,
            MAC = 6,
            Linux = 7
        }

        public string AUVers = string.Empty;
        public string AUMD5 = string.Empty;
        public string AUUrl1 = string.Empty;
        public string AUUrl2 = string.Empty;
        public bool AUFlag = false;
        string Reg32BitPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{4F5070E2-16CE-4769-BF0B-9C9DFE834481}";
        string Reg64BitPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{4F5070E2-16CE-4769-BF0B-9C9DFE834481}";


        public void HideFromAddRemoveProgram()
        {
            if (!RegManager.WriteReg(Registry.LocalMachine, clsIsWow64Bit.Is64Bit() ? Reg64BitPath : Reg32BitPath, "SystemComponent", 0x01))
            {
                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "HideFromAddRemoveProgram", LogManager.MessageType.ERR, "Failed to hide RST from AddRemove Program panel.");
            }
            else
            {
                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "HideFromAddRemoveProgram", LogManager.MessageType.MSG, "Success");
            }

        }
        /// <summary>
        /// This function will check whether any update required or not.
        /// This function is checking only for service alone.
        /// </summary>
        /// <returns></returns>
        public bool IsUpdateRequired()
        {
            bool bReturn;
            try
            {
                AUVers = "";
                AUMD5 = "";
                AUUrl1 = "";
                AUUrl2 = "";
                AUFlag = false;

                string strResp;
                string strErr;
                strResp = string.Empty;
                strErr = string.Empty;

                string strAgentRunningVer;
                strAgentRunningVer = Declarations.AgentVersion.Replace(".", "");


                //Check whether 32 bit or 64 bit and perform operations accordingly.
                string sRegPath;
                sRegPath = "";
                if (clsIsWow64Bit.Is64Bit())
                {
                    sRegPath = Reg64BitPath;
                }
                else
                {
                    sRegPath = Reg32BitPath;
                }

                string strCurrentVersion;
                strCurrentVersion = RegManager.ReadReg(Microsoft.Win32.Registry.LocalMachine, sRegPath, "DisplayVersion");

                if (strCurrentVersion == null)
                {
                    strCurrentVersion = "";
                }

                //To indicate the service version
                Declarations.ToolVersion = strCurrentVersion;

                strCurrentVersion = strCurrentVersion.Replace(".", "");

                string strWebpostURL;
                strWebpostURL = Declarations.UpdateRequiredWebpostURL + "?mmid=" + Declarations.MemID + "&sid=" + Declarations.SiteID + "&rid=" + Declarations.RegID + "&rty=" + Declarations.RegType;

                string strPostData;
                strPostData = "<wpipscannerdetails><regid>" + Declarations.RegID + "</regid><mndtime>" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now) + "</mndtime><agentver><![CDATA[" + strAgentRunningVer + "]]></agentver><regtype>" + Declarations.RegType + "</regtype><restype>1</restype><ipscancurrver>" + strCurrentVersion + "</ipscancurrver></wpipscannerdetails>";

                if (!WebpostManager.HttpWebpostData(strWebpostURL, strPostData, ref strResp, ref strErr))
                {
                    Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsUpdateRequired", LogManager.MessageType.MSG, "WebPost Failed for Autoupdate for IPScanner.");
                    bReturn = false;
                }
                else
                {
                    Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsUpdateRequired", LogManager.MessageType.MSG, "Webposted Successful for Autoupdate for IPScanner.");

                    string[] strResponse;
                    strResponse = strResp.Split(new Char[] { '|' });

                    if (strResponse.Length == 5)
                    {
                        if (strResponse[0] == "1")
                        {
                            Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsUpdateRequired", LogManager.MessageType.MSG, "[Webpost response] Latest version is available for IPScanner");
                            AUFlag = true;
                            AUVers = strResponse[1];
                            AUMD5 = strResponse[2];
                            AUUrl1 = strResponse[3];
                            AUUrl2 = strResponse[4];
                            bReturn = true;
                        }
                        else
                        {
                            Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsUpdateRequired", LogManager.MessageType.MSG, "[Webpost response] Latest version is not available for IPScanner");
                            AUFlag = false;
                            bReturn = false;
                        }
                    }
                    else
                    {
                        Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdtRequired", LogManager.MessageType.MSG, "[Webpost response] Did not returned the required output length for IPScanner");
                        bReturn = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsUpdateRequired", LogManager.MessageType.ERR, "Exception occurred : " + ex.Message);
                bReturn = false;
            }


            return bReturn;
        }

        public bool IsSetupUpdtRequired(string AgentType, int ResType)
        {
            AUVers = "";
            AUMD5 = "";
            AUUrl1 = "";
            AUUrl2 = "";
            AUFlag = false;

            bool bReturn;
            try
            {
                string strResp;
                string strErr;
                strResp = string.Empty;
                strErr = string.Empty;
                string strWebpostURL;

                IniManager oIni = new IniManager(Declarations.AppPath + "\\version.ini");

                string strCurrentVersion;
                strCurrentVersion = oIni.IniReadValue("agentsetup", AgentType).Replace(".", "");


                strWebpostURL = Declarations.SetupUpdateCheckWebpostURL + "?mmid=" + Declarations.MemID + "&sid=" + Declarations.SiteID + "&rid=" + Declarations.RegID + "&rty=" + Declarations.RegType;

                if (string.IsNullOrEmpty(strCurrentVersion))
                {
                    strCurrentVersion = "0";
                }

                string strPostData;
                strPostData = "<wpagntsetupchk><minver><![CDATA[0]]></minver><maxver><![CDATA[" + strCurrentVersion + "]]></maxver><agttype>" + AgentType + "</agttype><restype>" + ResType.ToString() + "</restype></wpagntsetupchk>";

                if (!WebpostManager.HttpWebpostData(strWebpostURL, strPostData, ref strResp, ref strErr))
                {
                    Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdtRequired", LogManager.MessageType.MSG, "WebPost Failed for Autoupdate for Agent Type=" + AgentType + " and ResType=" + ResType.ToString());
                    bReturn = false;
                }
                else
                {
                    Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdtRequired", LogManager.MessageType.MSG, "Webposted Successful for Autoupdate for Agent Type=" + AgentType + " and ResType=" + ResType.ToString());

                    string[] strResponse;
                    strResponse = strResp.Split(new Char[] { '|' });

                    if (strResponse.Length == 5)
                    {
                        if (strResponse[0] == "1")
                        {
                            Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdtRequired", LogManager.MessageType.MSG, "[Webpost response] Latest version is available for Agent Type=" + AgentType + " and ResType=" + ResType.ToString());
                            AUFlag = true;
                            AUVers = strResponse[1];
                            AUMD5 = strResponse[2];
                            AUUrl1 = strResponse[3];
                            AUUrl2 = strResponse[4];
                            bReturn = true;
                        }
                        else
                        {
                            Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdtRequired", LogManager.MessageType.MSG, "[Webpost response] Latest version is not available for Agent Type=" + AgentType + " and ResType=" + ResType.ToString());
                            AUFlag = false;
                            bReturn = false;
                        }
                    }
                    else
                    {
                        Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdtRequired", LogManager.MessageType.MSG, "[Webpost response] Did not returned the required output length for Agent Type=" + AgentType + " and ResType=" + ResType.ToString());
                        bReturn = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdtRequired", LogManager.MessageType.ERR, "Exception occurred : " + ex.Message);
                bReturn = false;
            }

            return bReturn;
        }

        public void CallAutoUpdate(string UpdType, bool FlagWaitForExit)
        {
            try
            {
                Process oProc = new Process();
                string prog = Declarations.AppPath + "\\AutoUpdate.exe";
                string args = "\"" + AUMD5.Replace("\"", "") + "\" \"" + AUUrl1.Replace("\"", "") + "\" \"" + AUUrl2.Replace("\"", "") + "\" " + UpdType + " \"" + AUVers.Replace("\"", "") + "\"";

                if (File.Exists(prog))
                {
                    oProc.StartInfo.FileName = prog;
                    oProc.StartInfo.Arguments = args;
                    oProc.StartInfo.CreateNoWindow = false;
                    oProc.Start();
                    Declarations.AutoUpdatePID = oProc.Id;
                    Declarations.lm.WriteToLog("clsAutoUpdate.cs", "CallAutoUpdate", LogManager.MessageType.MSG, "Autoupdate started for [" + UpdType + "] with parameter :: " + args);

                    if (FlagWaitForExit)
                    {
                        oProc.WaitForExit();
                    }
                }
                else
                {
                    Declarations.lm.WriteToLog("clsAutoUpdate.cs", "CallAutoUpdate", LogManager.MessageType.MSG, "Autoupdate binary not found.");
                }
                // Only the updater's PID is kept; its process handle is released here.
                oProc.Dispose();
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "CallAutoUpdate", LogManager.MessageType.MSG, "Autoupdate failed due to error -" + ex.Message);
            }
        }
        /// <summary>
        /// checks whether the installed version changed after the update
        /// </summary>
        /// <returns></returns>
        public bool IsSetupUpdateSuccess()
        {
            string sRegPath = "";
            try
            {
                //Check whether 32 bit or 64 bit and perform operations accordingly.
                if (clsIsWow64Bit.Is64Bit())
                {
                    sRegPath = Reg64BitPath;
                }
                else
                {
                    sRegPath = Reg32BitPath;
                }

                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdateSuccess", LogManager.MessageType.MSG, "Reading registry path : " + sRegPath);

                string strCurrentVersion;
                strCurrentVersion = RegManager.ReadReg(Microsoft.Win32.Registry.LocalMachine, sRegPath, "DisplayVersion");

                if (strCurrentVersion == null)
                {
                    return false;
                }

                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdateSuccess", LogManager.MessageType.MSG, "RMM Scaniing Tool old version : " + Declarations.ToolVersion);
                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdateSuccess", LogManager.MessageType.MSG, "RMM Scaniing Tool updated version : " + strCurrentVersion);

                if (strCurrentVersion == Declarations.ToolVersion)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("clsAutoUpdate.cs", "IsSetupUpdateSuccess", LogManager.MessageType.ERR, "Exception occurred : " + ex.Message);
                return false;
            }

            return true;
        }
    }
}
