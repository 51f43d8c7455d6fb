using System;
using System.Collections.Generic;
using System.IO;

namespace IPScanner
{
    /// <summary>
    /// Values shared by the whole application: paths under the application folder, the agent's
    /// registration, the portal's web addresses, the credentials of the range being edited and
    /// the IP lists of a deployment.
    /// </summary>
    static class Declarations
    {
        #region Paths
        /// <summary>
        /// Every path below is built from AppPath when the class is first used. Static fields
        /// initialise in the order they appear, so AppPath must stay above them. Otherwise they
        /// would read null and become relative paths such as "\AddSubNet.ini".
        /// </summary>
        public static string AppPath = Path.GetDirectoryName(typeof(Declarations).Assembly.Location);
        public static string AppLogPath = "";
        /// <summary>
        /// Paths are joined with a literal backslash, so they are Windows paths. Later changes to
        /// AppPath do not move these.
        /// </summary>
        public static string AddSubNetIniPath = AppPath + "\\AddSubNet.ini";
        public static string WatchFolderPath = AppPath + "\\ScanData";
        public static string SchedulePath = AppPath + "\\Schedules";
        public static string BINARYSTORAGEDPMA = AppPath + "\\Setup\\DPMA";
        /// <summary>
        /// Each patch folder sits inside its own setup folder, so deleting a setup folder also
        /// removes its patches.
        /// </summary>
        public static string BINARYSTORAGEDPMAPATCH = AppPath + "\\Setup\\DPMA\\DPMAPATCH";
        public static string BINARYSTORAGEMSMA = AppPath + "\\Setup\\MSMA";
        public static string BINARYSTORAGEMSMAPATCH = AppPath + "\\Setup\\MSMA\\MSMAPATCH";
        public static string BINARYSTORAGEMAC = AppPath + "\\Setup\\MAC";
        public static string BINARYSTORAGEMACPATCH = AppPath + "\\Setup\\MAC\\PATCHMAC";
        public static string BINARYSTORAGELINUX = AppPath + "\\Setup\\LINUX";
        public static string BINARYSTORAGELINUXPATCH = AppPath + "\\Setup\\LINUX\\PATCHLINUX";
        #endregion

        #region Log
        /// <summary>
        /// A single logger shared across the application; ExportToExcel writes its errors through
        /// it.
        /// </summary>
        public static LogManager lm = new LogManager();
        public static string strScanDateTime = "";
        #endregion

        #region Agent registration
        public static string AgentInstallationPath = "";
        public static string RegID = "";
        public static string SiteID = "";
        public static string MemID = "";
        public static string GUID = "";
        public static string RegType = "";
        public static string AgentVersion = "";
        #endregion

        #region Portal web addresses
        public static string LoginWebpostURL = "";
        public static string AddScheduleWebpostURL = "";
        public static string DeleteScheduleWebpostURL = "";
        public static string GetAllScheduleWebpostURL = "";
        public static string UpdateRequiredWebpostURL = "";
        public static string SetupUpdateCheckWebpostURL = "";
        #endregion

        #region Auto update
        public static int AutoUpdatePID = 0;
        public static string ToolVersion = "";
        #endregion

        #region Credentials of the range and the schedule being edited
        public static string Mac_Username = "";
        public static string Mac_Password = "";
        public static string Linux_Username = "";
        public static string Linux_Password = "";
        /// <summary>
        /// These Glb fields hold the range and schedule currently being edited. They start empty
        /// and keep the last values written until something overwrites them.
        /// </summary>
        public static string GlbStartIP = "";
        public static string GlbEndIP = "";
        public static string GlbUserName = "";
        public static string GlbPwd = "";
        public static bool GlbRRFlag = false;
        public static bool GlbRptFlag = false;
        public static string GlbDate = "";
        public static string GlbTime = "";
        public static string GlbFrequency = "";
        public static string GlbInterval = "";
        public static string GlbCustomTime1 = "";
        public static string GlbCustomTime2 = "";
        public static string GlbTimeStamp = "";
        public static string weekdays = "";
        #endregion

        #region Scan results
        public static string PortDetIP = "";
        public static List<string> lstDeployIP = new List<string>();
        public static List<string> lstUpdateIP = new List<string>();
        #endregion
    }
}
