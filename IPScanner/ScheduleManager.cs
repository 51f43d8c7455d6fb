/*
 * Creates, edits and deletes scheduled IP range scans stored as INI files, registers each one with
 * the agent's scheduler INI under the Configuration folder, and reports schedule details to a web
 * service. CreateSchedule builds the weekday list and an interval in minutes, then asks
 * CheckConflictSchedule to compare the new run times with every scan already registered for the
 * coming seven days. Only after that check passes does it write the per-schedule file and one
 * scheduler section per start time, and post an XML summary. The conflict path turns each schedule
 * into a map from date to run times through LoadSchedule, WeekdaysSorting and GetTimesForThatDay,
 * flags times under 120 minutes apart on the same date, and can list free slots.
 * UpdateSchCredentials fetches all schedules from the web service and rewrites the stored
 * credentials of every local schedule file from that reply.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using Telerik.WinControls;
using System.Linq;

namespace IPScanner
{
    /// <summary>
    /// Holds no fields; every method rebuilds its paths from Declarations and opens the INI files
    /// afresh, so the files on disk are the only state shared between calls.
    /// </summary>
    class ScheduleManager
    {
        //// For Adding Schedule ////
        public bool CreateSchedule(string strStartIP, string strEndIP, string strUser, string strPwd, DateTime StartDate, DateTime StartTime, string strFreq, bool blnRRFlag, bool blnRepeat, string strInterval, string custom_time1, string custom_time2, CheckedListBox clb_weekdays, bool isScheduleUpdate = false, string timestamp_for_update = "")
        {
            // Any exception lands in the catch and the method reports false, the same result the
            // caller gets for a conflict; this includes a missing folder and a weekday name
            // Enum.Parse cannot read.
            try
            {
                // One encryption object serves every password written below, so the main, Mac and
                // Linux passwords all use the same scheme.
                clsEncDecAE256 objEncDec = new clsEncDecAE256();
                string strSQLDate = string.Empty;
                string strSQLTime = string.Empty;
                string strWDays = string.Empty;
                string strRRFlag = string.Empty;
                string strIntvl = string.Empty;
                string strTimeStamp = string.Empty;
                string strMacUsername = string.Empty;
                string strMacPassword = string.Empty;
                string IPSchPath = string.Empty;
                string SYMELIASchPath = string.Empty;

                // A new schedule gets a 14-digit yyyyMMddHHmmss stamp from the current time. An
                // update reuses the caller's stamp, so the file path, and the scheduler sections
                // pointing at it, keep the same name.
                if (!isScheduleUpdate)
                {
                    strTimeStamp = string.Format("{0:yyyyMMddHHmmss}", System.DateTime.Now);
                }
                else
                {
                    strTimeStamp = timestamp_for_update;
                }                

                // This path is also the Parameter value each scheduler section stores.
                // DeleteSchedule, GetSectionName and CheckConflictSchedule find a schedule by
                // comparing against exactly this string.
                IPSchPath = Declarations.SchedulePath + "\\IPScanner_" + strTimeStamp + ".ini";
                SYMELIASchPath = Declarations.AgentInstallationPath + "\\Configuration\\SYMELIAScheduler.ini";

                IniManager IPsch = new IniManager(IPSchPath);
                IniManager SAAZsch = new IniManager(SYMELIASchPath);

                // Both folders are created before any INI write, so a first schedule on a fresh
                // install has somewhere to go.
                if (!Directory.Exists(Declarations.SchedulePath))
                {
                    Directory.CreateDirectory(Declarations.SchedulePath);
                }

                if (!Directory.Exists(Declarations.AgentInstallationPath + "\\Configuration"))
                {
                    Directory.CreateDirectory(Declarations.AgentInstallationPath + "\\Configuration");
                }

                DateTime datStartDate = StartDate;
                // Written as MM/dd/yyyy with zero-padded month and day. LoadSchedule parses this
                // exact pattern with the invariant culture when it reads StartDate back.
                strSQLDate = string.Format("{0:00}", datStartDate.Month) + @"/" + string.Format("{0:00}", datStartDate.Day) + @"/" + datStartDate.Year.ToString();

                // Formatted on a 24-hour clock, so 5:50 PM becomes "17:50".
                strSQLTime = string.Format("{0:HH:mm}", StartTime);

                if (blnRRFlag)
                    strRRFlag = "1";
                else
                    strRRFlag = "0";

                // DAILY in any letter case selects all seven days as 0 to 6; any other frequency
                // takes only the ticked weekdays.
                if (strFreq.ToUpper() == "DAILY")
                {
                    strWDays = "0,1,2,3,4,5,6";
                }
                else
                {
                    List<string> weekdays = new List<string>();

                    for (int i = 0; i < clb_weekdays.CheckedItems.Count; i++)
                    {
                        // Each checked item's text must be a DayOfWeek name such as Monday, which
                        // becomes "1", so Monday and Friday give "1,5". No ticked items leaves an
                        // empty string.
                        DayOfWeek day = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), clb_weekdays.CheckedItems[i].ToString());
                        weekdays.Add(((int)day).ToString());
                    }
                    strWDays = string.Join(",", weekdays.ToArray());
                }

                // The interval stays "0" for a non-repeating schedule and for Custom, where extra
                // start times replace a fixed step. Otherwise it holds minutes, so a three-hour
                // choice becomes "180".
                strIntvl = "0";
                if ((blnRepeat) && strInterval != "Custom")
                {
                    strIntvl = GetSchIntervals(strInterval);
                }

                // The conflict check runs before anything is written, so a clash leaves every file
                // untouched. In edit mode the schedule's own path is passed, so its current
                // entries are not compared with its new times.
                if (CheckConflictSchedule(StartDate, StartTime.ToString("HH:mm"), strWDays, strIntvl, custom_time1, custom_time2, isScheduleUpdate? IPSchPath : ""))
                {
                    return false;
                }
                else
                {
                    if (isScheduleUpdate)
                    {
                        // Delete the old schedule and its scan details if available before saving the new schedule.
                        DeleteSchedule(strTimeStamp, strStartIP, strEndIP);
                    }

                    // In edit mode this writes to the same path DeleteSchedule has just cleared.
                    // The thread count is fixed at 50, and the password is stored only in
                    // encrypted form.
                    IPsch.IniWriteValue("SETTING", "STARTIP", strStartIP);
                    IPsch.IniWriteValue("SETTING", "ENDIP", strEndIP);
                    IPsch.IniWriteValue("SETTING", "THREAD", "50");
                    IPsch.IniWriteValue("SETTING", "USERNAME", strUser);
                    IPsch.IniWriteValue("SETTING", "PASSWORD", objEncDec.EncryptString(strPwd));
                    // Each platform section pairs a storage value from Declarations with a fixed
                    // installer name. The matching folder under Setup is created if it is absent
                    // before the installer name is written.
                    IPsch.IniWriteValue("DPMA", "BINARYSTORAGE", Declarations.BINARYSTORAGEDPMA);

                    if (!Directory.Exists(Declarations.AppPath + @"\Setup\DPMA"))
                    {
                        Directory.CreateDirectory(Declarations.AppPath + @"\Setup\DPMA");
                    }

                    IPsch.IniWriteValue("DPMA", "EXETOINSTALL", "ITSPlatform.msi");
                    IPsch.IniWriteValue("DPMAPATCH", "BINARYSTORAGE", Declarations.BINARYSTORAGEDPMAPATCH);

                    if (!Directory.Exists(Declarations.AppPath + @"\Setup\DPMA\DPMAPATCH"))
                    {
                        Directory.CreateDirectory(Declarations.AppPath + @"\Setup\DPMA\DPMAPATCH");
                    }

                    IPsch.IniWriteValue("DPMAPATCH", "EXETOINSTALL", "DPMAPatch.exe");
                    IPsch.IniWriteValue("MSMA", "BINARYSTORAGE", Declarations.BINARYSTORAGEMSMA);

                    if (!Directory.Exists(Declarations.AppPath + @"\Setup\MSMA"))
                    {
                        Directory.CreateDirectory(Declarations.AppPath + @"\Setup\MSMA");

                    }
                    IPsch.IniWriteValue("MSMA", "EXETOINSTALL", "ITSPlatform.msi");

                    IPsch.IniWriteValue("MSMAPATCH", "BINARYSTORAGE", Declarations.BINARYSTORAGEMSMAPATCH);

                    if (!Directory.Exists(Declarations.AppPath + @"\Setup\MSMA\MSMAPATCH"))
                    {
                        Directory.CreateDirectory(Declarations.AppPath + @"\Setup\MSMA\MSMAPATCH");

                    }

                    IPsch.IniWriteValue("MSMAPATCH", "EXETOINSTALL", "MSMAPatch.exe");
                    IPsch.IniWriteValue("MAC", "BINARYSTORAGE", Declarations.BINARYSTORAGEMAC);

                    if (!Directory.Exists(Declarations.AppPath + @"\Setup\MAC"))
                    {
                        Directory.CreateDirectory(Declarations.AppPath + @"\Setup\MAC");

                    }

                    IPsch.IniWriteValue("MAC", "EXETOINSTALL", "QuataTo-MAC.exe");
                    IPsch.IniWriteValue("MACPATCH", "BINARYSTORAGE", Declarations.BINARYSTORAGEMACPATCH);

                    if (!Directory.Exists(Declarations.AppPath + @"\Setup\MAC\MACPATCH"))
                    {
                        Directory.CreateDirectory(Declarations.AppPath + @"\Setup\MAC\MACPATCH");

                    }

                    IPsch.IniWriteValue("MACPATCH", "EXETOINSTALL", "QuataTo-MAC.exe");
                    IPsch.IniWriteValue("LINUX", "BINARYSTORAGE", Declarations.BINARYSTORAGELINUX);

                    if (!Directory.Exists(Declarations.AppPath + @"\Setup\LINUX"))
                    {
                        Directory.CreateDirectory(Declarations.AppPath + @"\Setup\LINUX");

                    }

                    IPsch.IniWriteValue("LINUX", "EXETOINSTALL", "QuataTo-LINUX.exe");
                    IPsch.IniWriteValue("LINUXPATCH", "BINARYSTORAGE", Declarations.BINARYSTORAGELINUXPATCH);

                    if (!Directory.Exists(Declarations.AppPath + @"\Setup\LINUX\PATCHLINUX"))
                    {
                        Directory.CreateDirectory(Declarations.AppPath + @"\Setup\LINUX\PATCHLINUX");

                    }

                    IPsch.IniWriteValue("LINUXPATCH", "EXETOINSTALL", "QuataTo-LINUX.exe");
                    IPsch.IniWriteValue("SETTING", "REG32", @"software\ITSPlatform");
                    IPsch.IniWriteValue("SETTING", "REG64", @"software\wow6432node\ITSPlatform");
                    IPsch.IniWriteValue("SETTING", "INSTALLATIONPATH", "endpointid");
                    // RRFLAG holds "1" or "0" from blnRRFlag; StartDate and StartTime use the
                    // formats built above.
                    IPsch.IniWriteValue("SETTING", "RRFLAG", strRRFlag);
                    IPsch.IniWriteValue("SETTING", "Frequency", strFreq);
                    IPsch.IniWriteValue("SETTING", "StartDate", strSQLDate);
                    IPsch.IniWriteValue("SETTING", "StartTime", strSQLTime);
                    IPsch.IniWriteValue("SETTING", "CMDTYPE", "ENUM_SCHEDULE_DEPLOY"); //// FOR SCHEDULE COMMAND ////
                    IPsch.IniWriteValue("SETTING", "WDAYS", strWDays);

                    // INTERVAL keeps the caller's text, such as "Custom", not the minute count.
                    // CheckConflictSchedule tests this value against "Custom" to decide whether
                    // CUSTOM-TIMES applies.
                    if (blnRepeat)  ////// IF TASKREPEAT FALG IS TRUE /////
                    {
                        IPsch.IniWriteValue("SETTING", "REPEAT", "1");
                        IPsch.IniWriteValue("SETTING", "INTERVAL", strInterval);
                    }
                    else
                    {
                        IPsch.IniWriteValue("SETTING", "REPEAT", "0");
                        IPsch.IniWriteValue("SETTING", "INTERVAL", "");
                    }
                    
                    /////////////  For MAC Auto ////////
                    strMacUsername = Declarations.Mac_Username;
                    strMacPassword = Declarations.Mac_Password;

                    if (!isScheduleUpdate) // Since Mac and Linux password is dcrypted in FrmScheduler. In edit mode the passwords are saved decrypted.
                    {
                        strMacPassword = objEncDec.DecryptString(strMacPassword);
                    }

                    // Mac and Linux passwords are encrypted again before writing, so the file
                    // holds the same encrypted form in both create and edit mode.
                    IPsch.IniWriteValue("MAC", "USERNAME", strMacUsername);
                    IPsch.IniWriteValue("MAC", "PASSWORD", objEncDec.EncryptString(strMacPassword));

                    /////////////  For LINUX Auto ////////
                    string linuxUsername = Declarations.Linux_Username;
                    string linuxPassword = Declarations.Linux_Password;

                    if (!isScheduleUpdate) // Since Mac and Linux password is dcrypted in FrmScheduler. In edit mode the passwords are saved decrypted.
                    {
                        linuxPassword = objEncDec.DecryptString(linuxPassword);
                    }

                    IPsch.IniWriteValue("LINUX", "USERNAME", linuxUsername);
                    IPsch.IniWriteValue("LINUX", "PASSWORD", objEncDec.EncryptString(linuxPassword));

                    // To update the Schedular
                    string strCustomTimes = string.Empty;

                    // One scheduler section is added for the main start time and one more for each
                    // custom time, all with the same interval, weekdays and schedule path. A
                    // schedule with two custom times therefore owns three sections.
                    UpdateSymeliaSchedular(SAAZsch, SYMELIASchPath, strIntvl, IPSchPath, strSQLTime, strWDays);

                    if (custom_time1 != "")
                    {
                        UpdateSymeliaSchedular(SAAZsch, SYMELIASchPath, strIntvl, IPSchPath, custom_time1, strWDays);
                        strCustomTimes = custom_time1;
                    }

                    if (custom_time2 != "")
                    {
                        UpdateSymeliaSchedular(SAAZsch, SYMELIASchPath, strIntvl, IPSchPath, custom_time2, strWDays);
                        // CUSTOM-TIMES joins the extra times with commas, such as "09:00,15:00";
                        // CheckConflictSchedule appends this list to StartTime for Custom
                        // schedules.
                        strCustomTimes = strCustomTimes + "," + custom_time2;
                    }

                    IPsch.IniWriteValue("SETTING", "CUSTOM-TIMES", strCustomTimes);

                    // The web post gets the passwords as they were before encryption. Its failures
                    // are only logged, so true is returned once the files are written.
                    WebpostAddStatus(strStartIP, strEndIP, strUser, strPwd, strMacUsername, strMacPassword, linuxUsername, linuxPassword, strSQLTime, strFreq, strWDays, blnRepeat, strIntvl, strTimeStamp, custom_time1, custom_time2, isScheduleUpdate);
                    return true;
                }
            }
            catch (Exception objEx)
            {
                return false;
            }
        }

        /// <summary>
        /// Appends a numbered section that runs CommunicationChannel.exe with the schedule file
        /// path as its parameter. GetMaxSection reads the file again on each call, so consecutive
        /// calls get successive numbers: with sections 1 and 2 present, two calls write 3 and then
        /// 4.
        /// </summary>
        private void UpdateSymeliaSchedular(IniManager imsch, string SYMELIASchPath, string strIntvl, string IPSchPath, string strStartTime, string strWDays)
        {
            string strSectionName = GetMaxSection(SYMELIASchPath).ToString();
            imsch.IniWriteValue(strSectionName, "ExecutableName", Declarations.AppPath + @"\CommunicationChannel.exe");
            imsch.IniWriteValue(strSectionName, "Parameter", IPSchPath);
            imsch.IniWriteValue(strSectionName, "StartTime", strStartTime);
            // Every section runs until 23:59, and the interval is in minutes, with "0" when there
            // is no fixed step.
            imsch.IniWriteValue(strSectionName, "EndTime", "23:59");
            imsch.IniWriteValue(strSectionName, "Interval", strIntvl);
            imsch.IniWriteValue(strSectionName, "WeekDays", strWDays);
        }

        //// For Deleting Schedule ////
        public bool DeleteSchedule(string TimeStamp, string strStartIP, string strEndIP)
        {
            // Rebuilds the schedule file path from the stamp and handles every scheduler section
            // whose Parameter matches it, which covers the extra sections written for custom
            // times.
            try
            {
                string strTempAgentPath = string.Empty;
                string strTempIPScanPath = string.Empty;

                strTempIPScanPath = Declarations.SchedulePath + @"\IPScanner_" + TimeStamp + ".ini";
                strTempAgentPath = Declarations.AgentInstallationPath + @"\Configuration\SYMELIAScheduler.ini";


                IniManager imAgentSch = new IniManager(strTempAgentPath);


                string[] strAgentSchSecNames = imAgentSch.SectionNames();

                for (int i = 0; i < strAgentSchSecNames.Length; i++)
                {
                    // Parameter is trimmed, then compared exactly and case-sensitively with the
                    // rebuilt path.
                    if (imAgentSch.IniReadValue(strAgentSchSecNames[i], "Parameter").Trim() == strTempIPScanPath)
                    {
                        // The matching section is cleared by writing a null key and value through
                        // IniManager. The schedule file is deleted at the first match; later
                        // matches find it already gone.
                        imAgentSch.IniWriteValue(strAgentSchSecNames[i], null, null);

                        if (File.Exists(strTempIPScanPath))
                        {
                            File.Delete(strTempIPScanPath);
                        }
                    }
                }
                // True is returned even when no section matched; only an exception gives false.
                return true;
            }
            catch (Exception objEx)
            {
                return false;
            }
        }

        // For posting the schedule details.
        private void WebpostAddStatus(string strIPFrom, string strIPTo, string strUserName, string strPassword, string strMacUsername, string strMacPassword
            , string linuxUsername, string linuxPassword, string starttime, string strFreq, string sWeekDays, bool blnRepeat, string strInterval, string timestamp, string custom_time1, string custom_time2
            , bool isScheduleUpdate)
        {
            // The same routine posts both new and edited schedules; only the log label differs.
            string logInfo = isScheduleUpdate ? "WebpostUpdateStatus" : "WebpostAddStatus";

            try
            {
                string strMsg = string.Empty;
                string result = string.Empty;
                int interval = 0;
                String strXMLData = string.Empty;

                // strInterval arrives as minutes, so "180" gives 3 hours. Convert.ToInt16 throws
                // for a non-numeric value, and the catch logs it.
                if (blnRepeat)
                    interval = Convert.ToInt16(strInterval) / 60;
                else
                    interval = 0;

                string strCurInterval = "0";

                // A repeating schedule posts either the hour count with "(Hr)", such as "3(Hr)",
                // or its custom times in the local short time format. A non-repeating one posts
                // "0".
                if (blnRepeat)
                {
                    if (custom_time1 == "")
                    {
                        strCurInterval = interval.ToString() + "(Hr)";
                    }
                    else
                    {
                        strCurInterval = Convert.ToDateTime(custom_time1).ToShortTimeString();

                        if (custom_time2 != "")
                        {
                            strCurInterval = strCurInterval + "," + Convert.ToDateTime(custom_time2).ToShortTimeString();
                        }
                    }
                }

                // The query string carries the member, site and registration identifiers that the
                // XML body repeats.
                string url = Declarations.AddScheduleWebpostURL + "?mmid=" + Declarations.MemID + "&sid=" + Declarations.SiteID + "&rid=" + Declarations.RegID + "&rty=" + Declarations.RegType;

                // User names and passwords are wrapped in CDATA, while the IPs and other fields
                // are concatenated as they are. Type 1 is the main credential, 6 the Mac pair and
                // 7 the Linux pair; the last two are added only when their user name is not empty.
                // iscustom is 1 when a first custom time exists, and endtime is the start plus ten
                // minutes, so 23:55 gives 00:05.
                strXMLData = "<wppvipscanputdata>" +
                    "<memberid>" + Declarations.MemID + "</memberid>" +
                    "<siteid>" + Declarations.SiteID + "</siteid>" +
                    "<regid>" + Declarations.RegID + "</regid>" +
                    "<scandate>" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", System.DateTime.Now) + "</scandate>" +
                    "<ipfrom>" + strIPFrom + "</ipfrom>" +
                    "<ipto>" + strIPTo + "</ipto>" +
                    "<credential>" +
                        "  <restype type='1'>" +
                        "    <username><![CDATA[" + strUserName + "]]></username>" +
                        "    <password><![CDATA[" + strPassword + "]]></password>" +
                        "  </restype>" +
                        (strMacUsername == "" ? "" : "  <restype type='6'>" +
                        "    <username><![CDATA[" + strMacUsername + "]]></username>" +
                        "    <password><![CDATA[" + strMacPassword + "]]></password>" +
                        "  </restype>") +
                        (linuxUsername == "" ? "" : "  <restype type='7'>" +
                        "    <username><![CDATA[" + linuxUsername + "]]></username>" +
                        "    <password><![CDATA[" + linuxPassword + "]]></password>" +
                        "  </restype>") +

                    "</credential>" +
                    "<timestampid id='" + timestamp + "'>" +
                    "  <mode>" + strFreq + "</mode>" +
                    "  <iscustom>" + (custom_time1 != "" ? 1 : 0) + "</iscustom>" +
                    "  <interval>" + strCurInterval + "</interval>" +
                    "  <starttime>" + starttime + "</starttime>" +
                    "  <endtime>" + string.Format("{0:HH:mm}", Convert.ToDateTime(starttime).AddMinutes(10)) + "</endtime>" +
                    "  <weekdays>" + GetWDaysName(sWeekDays) + "</weekdays>" +
                    "</timestampid>" +
                    "</wppvipscanputdata>";

                // A failed post is logged as a message, not raised, so the calling method still
                // completes.
                if (WebpostManager.HttpWebpostData_ForDecryption(url, strXMLData, ref result, ref strMsg) != true)
                {
                    Declarations.lm.WriteToLog("ScheduleManager.cs", logInfo, LogManager.MessageType.MSG, "Failed to webpost data.");
                }
                else
                {
                    Declarations.lm.WriteToLog("ScheduleManager.cs", logInfo, LogManager.MessageType.MSG, "Data Webposted Successfully...");
                }
            }
            catch (Exception objEx)
            {
                Declarations.lm.WriteToLog("ScheduleManager.cs", logInfo, LogManager.MessageType.ERR, "Failed to webpost data with error -" + objEx.Message);
            }
        }

        // For deleting scan details(Webposting).
        public void WebpostDeleteStatus(string strIPFrom, string strIPTo)
        {
            // Posts the IP range of a removed schedule to the delete endpoint. Unlike the add and
            // fetch posts it goes through HttpWebpostData, and every outcome is only logged.
            try
            {
                string strMsg = string.Empty;
                string result = string.Empty;
                String strXMLData = string.Empty;

                string url = Declarations.DeleteScheduleWebpostURL + "?mmid=" + Declarations.MemID + "&sid=" + Declarations.SiteID + "&rid=" + Declarations.RegID + "&rty=" + Declarations.RegType;

                strXMLData = "<wppvipscandeldata>" +
                    "<memberid>" + Declarations.MemID + "</memberid>" +
                    "<siteid>" + Declarations.SiteID + "</siteid>" +
                    "<regid>" + Declarations.RegID + "</regid>" +
                    "<scandate>" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", System.DateTime.Now) + "</scandate>" +
                    "<ipfrom><![CDATA[" + strIPFrom + "]]></ipfrom>" +
                    "<ipto><![CDATA[" + strIPTo + "]]></ipto>" +
                    "</wppvipscandeldata>";

                if (WebpostManager.HttpWebpostData(url, strXMLData, ref result, ref strMsg) != true)
                {
                    Declarations.lm.WriteToLog("ScheduleManager.cs", "WebpostDeleteStatus", LogManager.MessageType.MSG, "Failed to webpost data.");
                }
                else
                {
                    Declarations.lm.WriteToLog("ScheduleManager.cs", "WebpostDeleteStatus", LogManager.MessageType.MSG, "Data Webposted Successfully...");
                }
            }
            catch (Exception objEx)
            {
                Declarations.lm.WriteToLog("ScheduleManager.cs", "WebpostDeleteStatus", LogManager.MessageType.ERR, "Failed to webpost data with error -" + objEx.Message);
            }
        }

        // For fetching all schedule details.
        private string WebpostGetAllSch(ref bool status)
        {
            // status is set from the post's own result inside the if test, and result is returned
            // either way, so the caller must check status. On an exception, status keeps the value
            // the caller passed in and the reply is empty.
            try
            {
                string strMsg = string.Empty;
                string result = string.Empty;
                String strXMLData = string.Empty;

                string url = Declarations.GetAllScheduleWebpostURL + "?mmid=" + Declarations.MemID + "&sid=" + Declarations.SiteID + "&rid=" + Declarations.RegID + "&rty=" + Declarations.RegType;

                strXMLData = "<wppvipscangetalldata> " +
                            "<memberid>" + Declarations.MemID + "</memberid> " +
                            "<siteid>" + Declarations.SiteID + "</siteid> " +
                            "<regid>" + Declarations.RegID + "</regid> " +
                            "</wppvipscangetalldata>";

                if ((status = WebpostManager.HttpWebpostData_ForDecryption(url, strXMLData, ref result, ref strMsg)) != true) 
                {
                    Declarations.lm.WriteToLog("ScheduleManager.cs", "WebpostGetAllSch", LogManager.MessageType.MSG, "Failed to webpost.");
                }
                else
                {
                    Declarations.lm.WriteToLog("ScheduleManager.cs", "WebpostGetAllSch", LogManager.MessageType.MSG, "Webposted Successfully...");
                }
                return result;
            }
            catch (Exception objEx)
            {
                Declarations.lm.WriteToLog("ScheduleManager.cs", "WebpostGetAllSch", LogManager.MessageType.ERR, "Failed to webpost with error -" + objEx.Message);
                return "";
            }
        }

        //// For Getting MaxSection ///
        public int GetMaxSection(string inipath)
        {
            // Returns one more than the largest numeric section name: sections 1, 2 and 5 give 6,
            // and a file with no sections gives 1. A section name that int.Parse cannot read
            // throws, and the catch then returns 0.
            try
            {
                IniManager imSYMELIA = new IniManager(inipath);

                int iMax = 0;
                string[] strSYMELIASchSecNames = imSYMELIA.SectionNames();

                for (int i = 0; i < strSYMELIASchSecNames.Length; i++)
                {
                    if (int.Parse(strSYMELIASchSecNames[i]) > iMax)
                    {
                        iMax = int.Parse(strSYMELIASchSecNames[i]);
                    }
                }
                return iMax + 1;
            }
            catch (Exception objEx)
            {
                return 0;
            }
        }

        //// For Checking Section Exists ///
        public bool SectionExists(string path, string section)
        {
            // Matches the section name exactly and case-sensitively; an exception gives false, as
            // an absent section does.
            bool result = false;
            try
            {
                IniManager imAdd = new IniManager(path);

                string[] strScanSectionList = imAdd.SectionNames();

                foreach (string strsection in strScanSectionList)
                {
                    if (strsection == section)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
            catch (Exception objEx)
            {
                return result;
            }
        }

        //// For Getting  SectionName ///
        public string GetSectionName(string SYMELIASchPath, string IPSchPath)
        {
            // Returns the first section whose trimmed Parameter equals the schedule path. It
            // returns an empty string if none matches or reading fails. A Custom schedule owns
            // several such sections, but only the first is returned.
            try
            {
                IniManager imSYMELIA = new IniManager(SYMELIASchPath);

                string strTemp = string.Empty;
                string strSectionName = string.Empty;

                string[] strSYMELIASchSecNames = imSYMELIA.SectionNames();

                for (int i = 0; i < strSYMELIASchSecNames.Length; i++)
                {
                    if (imSYMELIA.IniReadValue(strSYMELIASchSecNames[i], "Parameter").Trim() == IPSchPath)
                    {
                        strSectionName = strSYMELIASchSecNames[i];
                        break;
                    }
                }
                return strSectionName;
            }
            catch (Exception objEx)
            {
                return "";
            }
        }

        //// For Getting Weekday Name value from Value  ///
        private string GetWDaysName(string strWDays)
        {
            try
            {
                // Replaces each digit with a day abbreviation, so "1,3,5" becomes "Mon,Wed,Fri".
                // No abbreviation contains a digit, so later replacements cannot alter earlier
                // ones.
                return strWDays.Replace("0", "Sun").Replace("1", "Mon").Replace("2", "Tue").Replace("3", "Wed").Replace("4", "Thu").Replace("5", "Fri").Replace("6", "Sat");
            }
            catch (Exception objEx)
            {
                return "";
            }
        }

        //// For Getting Interval Values in mins ///
        private string GetSchIntervals(string strIntervals)
        {
            try
            {
                int iHours = 0;
                // Reads the second space-separated word. "hour" counts as one hour; anything else
                // must be a number of hours, so a label such as "Every 3 hours" gives "180". Fewer
                // than two words, or a non-number, falls into the catch and gives "0", meaning no
                // repeat.
                if (strIntervals.Trim().Split(' ')[1].Trim().ToLower() == "hour")
                    iHours = 1;
                else
                    iHours = Convert.ToInt16(strIntervals.Trim().Split(' ')[1]);

                int iMinutes = iHours * 60;

                return iMinutes.ToString();
            }
            catch (Exception objEx)
            {
                return "0";
            }
        }

        //// For Updating SchCredentials ///
        public void UpdateSchCredentials()
        {
            try
            {
                clsEncDecAE256 objEncDec = new clsEncDecAE256();
                string strHTMLData = string.Empty;
                string strStartIP = string.Empty;
                string strEndIP = string.Empty;
                string strUserName = string.Empty;
                string strPwd = string.Empty;
                string strMacUsername = string.Empty;
                string strMacPassword = string.Empty;
                string strLinuxUsername = string.Empty;
                string strLinuxPassword = string.Empty;

                // When the schedule folder does not exist, nothing is fetched and nothing changes.
                if (Directory.Exists(Declarations.SchedulePath))
                {
                    bool status = true;
                    strHTMLData = WebpostGetAllSch(ref status);

                    // A failed fetch shows an error dialog and leaves every file unchanged; an
                    // empty reply from a successful fetch also changes nothing.
                    if (!status)
                    {
                        RadMessageBox.Show("Unable to fetch the complete details, Please try again after some time." + Environment.NewLine, "Credentials", MessageBoxButtons.OK, RadMessageIcon.Error);
                        Declarations.lm.WriteToLog("ScheduleManager.cs", "UpdateSchCredentials", LogManager.MessageType.MSG, "GetAllScanData Webpost : failed");
                    }
                    else if (strHTMLData != "") // Only if webpost is successful we shall update all schedule's credential.
                    {
                        // Every file in the folder is opened as a schedule and matched to the
                        // reply by its STARTIP and ENDIP.
                        string[] strFilesList = Directory.GetFiles(Declarations.SchedulePath);

                        for (int j = 0; j <= strFilesList.Length - 1; j++)
                        {
                            IniManager imInner = new IniManager(strFilesList[j]);
                            strStartIP = imInner.IniReadValue("SETTING", "STARTIP");
                            strEndIP = imInner.IniReadValue("SETTING", "ENDIP");

                            // The credentials are reset before each lookup so values from the
                            // previous file do not carry over. A range not found in the reply is
                            // therefore written back with empty user names and passwords.
                            strUserName = string.Empty;
                            strPwd = string.Empty;
                            strMacUsername = string.Empty;
                            strMacPassword = string.Empty;
                            strLinuxUsername = string.Empty;
                            strLinuxPassword = string.Empty;

                            GetSchDetails(strHTMLData, strStartIP, strEndIP, ref strUserName, ref strPwd, ref strMacUsername, ref strMacPassword, ref strLinuxUsername, ref strLinuxPassword);

                            // Reply values are stored encrypted, under the same sections and keys
                            // CreateSchedule writes.
                            imInner.IniWriteValue("SETTING", "USERNAME", strUserName);
                            imInner.IniWriteValue("SETTING", "PASSWORD", objEncDec.EncryptString(strPwd));
                            imInner.IniWriteValue("MAC", "USERNAME", strMacUsername);
                            imInner.IniWriteValue("MAC", "PASSWORD", objEncDec.EncryptString(strMacPassword));
                            imInner.IniWriteValue("LINUX", "USERNAME", strLinuxUsername);
                            imInner.IniWriteValue("LINUX", "PASSWORD", objEncDec.EncryptString(strLinuxPassword));
                        }
                    }
                }
            }
            catch (Exception objEx)
            {
                Declarations.lm.WriteToLog("ScheduleManager.cs", "UpdateSchCredentials", LogManager.MessageType.ERR, objEx.Message);
            }
        }

        //// For Getting Schedule Details ///
        private void GetSchDetails(string strXml, string strStartIP, string strEndIP, ref string strUserName, ref string strPwd
            , ref string strMacUsername, ref string strMacPassword, ref string strLinuxUsername, ref string strLinuxPassword)
        {
            // Only the first dtl node whose ipfrom and ipto match exactly is used. Its credential
            // nodes are sorted by restype: 1 for the main pair, 6 for Mac and 7 for Linux, the
            // codes WebpostAddStatus sends. Other types, or no matching range, leave the ref
            // values as they were. The reply names the password element pwd.
            try
            {
                XmlDocument objXMLDoc = new XmlDocument();
                objXMLDoc.LoadXml(strXml);

                XmlNodeList objXMLNodeList = objXMLDoc.DocumentElement.SelectNodes("/wppvipscangetalldata/dtl");

                foreach (XmlNode objNode in objXMLNodeList)
                {
                    // SelectSingleNode returns null for a missing child, and reading InnerText on
                    // it then throws; the catch below logs and rethrows that.
                    if (objNode.SelectSingleNode("ipfrom").InnerText == strStartIP && objNode.SelectSingleNode("ipto").InnerText == strEndIP)
                    {
                        foreach (XmlNode objSubNode in objNode.SelectNodes("credential").Cast<XmlNode>().ToArray())
                        {
                            switch (objSubNode.SelectSingleNode("restype").InnerText)
                            {
                                case "1":
                                    strUserName = objSubNode.SelectSingleNode("username").InnerText;
                                    strPwd = objSubNode.SelectSingleNode("pwd").InnerText;
                                    break;
                                case "6":
                                    strMacUsername = objSubNode.SelectSingleNode("username").InnerText;
                                    strMacPassword = objSubNode.SelectSingleNode("pwd").InnerText;
                                    break;
                                case "7":
                                    strLinuxUsername = objSubNode.SelectSingleNode("username").InnerText;
                                    strLinuxPassword = objSubNode.SelectSingleNode("pwd").InnerText;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception objEx)
            {
                Declarations.lm.WriteToLog("ScheduleManager.cs", "GetSchDetails", LogManager.MessageType.ERR, objEx.Message);
                // A reply that cannot be read stops the caller before it overwrites the stored
                // credentials with empty values.
                throw;
            }
        }

        //// For Checking Schedule is presnt or not ///
        public bool IsSchPresent(string strStartIP, string strEndIP)
        {
            // Returns true at the first schedule file whose trimmed STARTIP and ENDIP equal the
            // given values. The arguments are not trimmed, so surrounding spaces in them prevent a
            // match. A missing folder or any error gives false.
            try
            {
                string strTempStartIP = string.Empty;
                string strTempEndIP = string.Empty;
                if (Directory.Exists(Declarations.SchedulePath))
                {
                    string[] strFilesList = Directory.GetFiles(Declarations.SchedulePath);

                    for (int j = 0; j <= strFilesList.Length - 1; j++)
                    {
                        IniManager imInner = new IniManager(strFilesList[j]);

                        strTempStartIP = imInner.IniReadValue("SETTING", "STARTIP").Trim();
                        strTempEndIP = imInner.IniReadValue("SETTING", "ENDIP").Trim();

                        if (strTempStartIP == strStartIP && strTempEndIP == strEndIP)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception objEx)
            {
                Declarations.lm.WriteToLog("ScheduleManager.cs", "IsSchPresent", LogManager.MessageType.ERR, objEx.Message);
                return false;
            }
        }

        ///////////////////////////////////// COMMON METHODS BEYOND HERE ON SCHEDULE CONFLICT //////////

        /*
         Since we cannot know at what time the computer will be scanned, we decided to let the users know about the schedules already scheduled 
         for next 7 days since a system will be up atleast for every 7 days.
         Day comparison is made at 00:00. The max interval of a schedule is 5 hrs, 
         hence taking the range of 2 hr from either --> comparison between 5:50 and 7:00 is 1 hr 10 mins. 
                                                         comparison between 5:50 and 8:00 is 2 hr 10 mins.
         */
        private bool CheckConflictSchedule(DateTime dtpDate, string start_time, string weekdays, string StrInterval, string custom_time1, string custom_time2, string schedule_to_update_path = "")
        {
            // Returns true for a conflict and also for any exception, so CreateSchedule refuses to
            // save when the check itself fails.
            try
            {
                #region declaration
                // Maps each date in the coming week to every run time of the existing schedules on
                // that date; times from different schedules on one date share one list.
                Dictionary<DateTime, List<TimeSpan>> all_schedules = new Dictionary<DateTime, List<TimeSpan>>(); // for all schedules, we add count
                IniManager imAgentSch = new IniManager(Declarations.AgentInstallationPath + @"\Configuration\SYMELIAScheduler.ini");

                string[] strAgentSchSecNames = imAgentSch.SectionNames();
                int interval = 0;
                string wk = string.Empty;
                String strAlreadyAddedStartDate = String.Empty;
                string strAlreadyAddedStartTime = String.Empty;
                string strAlreadyAddedTimes = String.Empty;
                List<string> schedules = new List<string>();
                #endregion

                #region .ini manager
                if (strAgentSchSecNames != null)
                {
                    foreach (string section in strAgentSchSecNames)
                    {
                        // we need to loop only the ips can file paths
                        if (imAgentSch.IniReadValue(section, "ExecutableName").Contains("CommunicationChannel.exe"))
                        {
                            // A Custom schedule owns several scheduler sections with the same
                            // Parameter, so the schedules list ensures each file is loaded only
                            // once. Files that no longer exist are skipped.
                            string strSchFilePath = imAgentSch.IniReadValue(section, "Parameter");

                            if (!schedules.Contains(strSchFilePath) && File.Exists(strSchFilePath))
                            {
                                // In edit mode the schedule being changed is left out, so its old
                                // times cannot clash with its new ones.
                                if (strSchFilePath != schedule_to_update_path)
                                {
                                    schedules.Add(strSchFilePath);
                                    IniManager imSubAgentSch = new IniManager(strSchFilePath);

                                    strAlreadyAddedStartDate = imSubAgentSch.IniReadValue("SETTING", "StartDate");
                                    // The scheduler section stores minutes, so 180 becomes a
                                    // 3-hour step. An interval of 0, used by Custom and
                                    // non-repeating schedules, makes GetTimesForThatDay use the
                                    // listed times instead.
                                    interval = Convert.ToInt32(imAgentSch.IniReadValue(section, "Interval")) / 60;
                                    wk = imAgentSch.IniReadValue(section, "WeekDays");
                                    strAlreadyAddedStartTime = imSubAgentSch.IniReadValue("SETTING", "StartTime");
                                    strAlreadyAddedTimes = imSubAgentSch.IniReadValue("SETTING", "StartTime");

                                    // For Custom schedules the extra times join the start time, so
                                    // "08:00" with "12:00,16:00" gives "08:00,12:00,16:00".
                                    if(imSubAgentSch.IniReadValue("SETTING", "INTERVAL") == "Custom")
                                    {
                                        strAlreadyAddedTimes = strAlreadyAddedTimes + "," + imSubAgentSch.IniReadValue("SETTING", "CUSTOM-TIMES");
                                    }

                                    // Existing schedules are expanded over the seven days that
                                    // start at the new schedule's date, or at today if that date
                                    // has passed.
                                    LoadSchedule(dtpDate, strAlreadyAddedStartDate, strAlreadyAddedStartTime, strAlreadyAddedTimes, interval, wk, ref all_schedules);
                                }
                            }
                        }
                    }
                }
                #endregion

                bool result = false;

                // With no existing runs in the window there is nothing to compare, and the result
                // stays false.
                if (all_schedules.Count > 0)
                {
                    // This holds the scheduling times of the new schedule that is being created
                    Dictionary<DateTime, List<TimeSpan>> new_schedule = new Dictionary<DateTime, List<TimeSpan>>();

                    interval = 0;
                    strAlreadyAddedTimes = start_time;

                    // Custom times form a list with interval 0. Otherwise the new schedule's
                    // minutes become hours, and a "0" interval for a one-off run still yields just
                    // the start time.
                    if (!string.IsNullOrEmpty(custom_time1))
                    {
                        strAlreadyAddedTimes = strAlreadyAddedTimes + "," + custom_time1;
                        if (!string.IsNullOrEmpty(custom_time2))
                        {
                            strAlreadyAddedTimes = strAlreadyAddedTimes + "," + custom_time2;
                        }
                    }
                    else
                    {
                        interval = Convert.ToInt32(StrInterval) / 60;
                    }

                    // A new schedule starts from its chosen date, passed as a full date-time
                    // string that LoadSchedule parses with Convert.ToDateTime. An edited one is
                    // expanded from today.
                    if (schedule_to_update_path == "")
                        LoadSchedule(dtpDate, dtpDate.ToString(), start_time, strAlreadyAddedTimes, interval, weekdays, ref new_schedule);
                    else
                        LoadSchedule(System.DateTime.Now, System.DateTime.Now.ToString(), start_time, strAlreadyAddedTimes, interval, weekdays, ref new_schedule);

                    // CheckFor conflict and also throw suggested times to schedule
                    string msg = CheckForScheduleConflict(all_schedules, new_schedule);

                    // Any conflict line makes the result true even if the user declines the
                    // suggestions. Suggestions cover the seven days from today and consider only
                    // existing schedules.
                    if (!string.IsNullOrEmpty(msg))
                    {
                        result = true;
                        Declarations.lm.WriteToLog("ScheduleManager.cs", "CheckConflictSchedule", LogManager.MessageType.MSG, "Schedule is conflicting : " + msg);
                        if (RadMessageBox.Show(msg + Environment.NewLine + Environment.NewLine + "Do you want to see the Suggested times to schedule the Scan?" + Environment.NewLine + Environment.NewLine + Environment.NewLine, "Schedule Conflict", MessageBoxButtons.OKCancel, RadMessageIcon.Question) == DialogResult.OK)
                        {
                            string t = SuggestedTimeToSchedule(System.DateTime.Now, all_schedules);

                            if (!string.IsNullOrEmpty(t))
                            {
                                Declarations.lm.WriteToLog("ScheduleManager.cs", "CheckConflictSchedule", LogManager.MessageType.MSG, "Available Schedule : " + t);
                                RadMessageBox.Show(t + Environment.NewLine + Environment.NewLine + "Hit Ctrl+C to copy the above text message on to your Clipboard...." + Environment.NewLine + Environment.NewLine + Environment.NewLine, "Available Schedule", MessageBoxButtons.OK, RadMessageIcon.Info);
                            }
                            else
                            {
                                RadMessageBox.Show("There are no available times to schedule");
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("ScheduleManager.cs", "CheckConflictSchedule", LogManager.MessageType.MSG, ex.ToString());
                return true;
            }
        }

        private string CheckForScheduleConflict(Dictionary<DateTime, List<TimeSpan>> all_schedules, Dictionary<DateTime, List<TimeSpan>> check_with_schedule)
        {
            // Compares only dates present in both maps and joins the per-date messages; an empty
            // string means no conflict.
            string con = string.Empty;
            foreach (var g in check_with_schedule)
            {
                List<TimeSpan> to_check_with = new List<TimeSpan>();
                bool exist = all_schedules.TryGetValue(g.Key, out to_check_with);
                if (exist)
                {
                    con += CheckForTimeConflictOnSameDate(g.Key, to_check_with, g.Value);
                }
            }
            return con;
        }

        private string CheckForTimeConflictOnSameDate(DateTime dt, List<TimeSpan> old_schedule_times, List<TimeSpan> new_schedule_times)
        {
            // Two times clash when they are strictly less than 120 minutes apart: 05:50 against
            // 07:00 (70 minutes) clashes, and 05:50 against 07:50 (120 minutes) does not. Only
            // times on the same date are compared, so 23:30 and 00:30 the next day never clash.
            string msg = string.Empty;
            foreach (TimeSpan a in new_schedule_times)
            {
                foreach (TimeSpan b in old_schedule_times)
                {
                    if (Math.Abs(b.TotalMinutes - a.TotalMinutes) < 120)
                    {
                        msg = msg + "Existing schedule on " + dt.ToString("ddd,yyyy-MM-dd") + " at " + string.Format("{0:00}", b.Hours) + ":" + string.Format("{0:00}", b.Minutes) + " is conflicting with new schedule time i.e. " + string.Format("{0:00}", a.Hours) + ":" + string.Format("{0:00}", a.Minutes) + " on same date." + Environment.NewLine;
                        // The inner loop stops at the first clashing existing time, so each new
                        // time adds at most one line.
                        break;
                    }
                }
            }
            return msg;
        }

        private string SuggestedTimeToSchedule(DateTime start_date, Dictionary<DateTime, List<TimeSpan>> old_schedule_times)
        {
            #region local variable.
            string suggestion = string.Empty;
            bool added = true;
            #endregion

            // Covers seven calendar days from start_date's date. run_date sits at midnight, so the
            // last day is included even though the bound keeps start_date's time of day.
            for (DateTime run_date = start_date.Date; run_date <= start_date.AddDays(6); run_date = run_date.AddDays(1))
            {
                List<TimeSpan> sch = new List<TimeSpan>();

                List<string> available_time = new List<string>();

                // A date with existing runs is scanned minute by minute; a date with none gets a
                // line saying so instead of a list.
                if (old_schedule_times.TryGetValue(run_date, out sch))
                {
                    for (DateTime t = run_date; t < run_date.AddDays(1); t = t.AddMinutes(1))
                    {
                        added = true;
                        foreach (TimeSpan ts in sch)
                        {
                            if (Math.Abs(ts.TotalMinutes - t.TimeOfDay.TotalMinutes) < 120)
                            {
                                added = false;
                                break;
                            }
                        }
                        // After a free minute is listed, t jumps 120 minutes plus the loop's own
                        // minute, so suggestions are at least 121 minutes apart. With one existing
                        // run at 10:00 the list reads 00:00, 02:01, 04:02, 06:03, then 12:00,
                        // 14:01 and so on. Nothing between 06:03 and 12:00 appears, because each
                        // candidate there is under 120 minutes from 10:00.
                        if (added)
                        {
                            available_time.Add(t.ToString("HH:mm"));
                            t = t.AddMinutes(120);
                        }
                    }

                    // A day whose minutes are all blocked adds no line at all.
                    if (available_time.Count > 0)
                    {
                        suggestion = suggestion + "Avaibale times to schedule scan on date " + run_date.ToString("ddd,yyyy-MM-dd") + " :: " + Environment.NewLine + string.Join(" , ", available_time.ToArray()) + Environment.NewLine;
                    }
                }
                else
                {
                    suggestion = suggestion + "No Schedule found on date " + run_date.ToString("ddd,yyyy-MM-dd") + Environment.NewLine;
                }
            }
            return suggestion;
        }

        private void LoadSchedule(DateTime start_date, string already_added_start_date, string start_time, string interval_times, int interval, string weekdays, ref Dictionary<DateTime, List<TimeSpan>> schedules)
        {
            // all weekdays are sorted for intervals
            List<DayOfWeek> dow = new List<DayOfWeek>();
            // Weekday digits become DayOfWeek values, so "1,5" gives Monday and Friday.
            foreach (string wk in weekdays.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                dow.Add((DayOfWeek)Convert.ToInt16(wk));
            }

            // start date should be the first day of the schedule
            DateTime dt;
            // A stored StartDate has slashes and no colon and is parsed with the exact MM/dd/yyyy
            // pattern. The new schedule's date arrives with a time part and goes through
            // Convert.ToDateTime under the current culture.
            if (already_added_start_date.Contains("/") && !already_added_start_date.Contains(":"))
                dt = DateTime.ParseExact(already_added_start_date, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).Date;
            else
                dt = Convert.ToDateTime(already_added_start_date).Date;

            // Orders the chosen days as they first occur from the start date: a Wednesday start
            // with Monday and Friday chosen gives Friday, Monday.
            dow = WeekdaysSorting(dow, dt);

            // The window begins at the later of the given date and today and spans seven days.
            start_date = start_date.Date < DateTime.Now.Date ? DateTime.Now.Date : start_date.Date;
            int start = 0;
            // Moves the start forward to the first chosen weekday. (target - current + 7) % 7 is
            // the number of days to go, so Wednesday to Friday is (5 - 3 + 7) % 7 = 2.
            dt = dt.AddDays(((int)dow[start] - (int)dt.DayOfWeek + 7) % 7);

            // we will save the schedule only for the next 7 days.
            for (DateTime i = dt; i <= start_date.AddDays(6); i = i.AddDays(((int)dow[start] - (int)i.DayOfWeek + 7) % 7))
            {
                List<TimeSpan> times = new List<TimeSpan>();
                // Only days inside the window and in the chosen set are recorded; days before the
                // window are stepped over.
                if (i >= start_date && dow.Contains(i.DayOfWeek))
                {
                    // Times for a date that already has an entry are appended to its list, so all
                    // schedules on one date sit together.
                    if (schedules.ContainsKey(i.Date))
                    {
                        times = schedules[i.Date];
                        GetTimesForThatDay(start_time, interval_times, interval, ref times);
                    }
                    else
                    {
                        GetTimesForThatDay(start_time, interval_times, interval, ref times);
                        schedules.Add(i.Date, times);
                    }
                }

                if (i.DayOfWeek == dow[start++]) // if we save the schedule for the last day of the week, the start should be zero or return to the first day of the week
                {
                    // The extra day keeps the next step from being zero when the next target is
                    // the current weekday, as happens with a single chosen day. For Monday and
                    // Wednesday: Monday is recorded, i becomes Tuesday and the step to Wednesday
                    // is 1; Wednesday is recorded, i becomes Thursday, start wraps to 0, and the
                    // step back to Monday is 4.
                    i = i.AddDays(1);
                }
                if (start >= dow.Count)
                {
                    start = 0;
                }
            }
        }

        private List<DayOfWeek> WeekdaysSorting(List<DayOfWeek> dow, DateTime start_date)
        {
            // Walks the seven days from the start date and keeps those in the chosen set, so the
            // result runs in calendar order from that day and holds no duplicates.
            List<DayOfWeek> days = new List<DayOfWeek>();
            for (var i = start_date; i <= start_date.AddDays(6); i = i.AddDays(1))
            {
                if (dow.Contains(i.DayOfWeek))
                    days.Add(i.DayOfWeek);
            }
            return days;
        }

        private void GetTimesForThatDay(string start_time, string interval_times, int interval, ref List<TimeSpan> times)
        {
            if (interval == 0) // Custom times will have interval 0
            {
                // add all the custom times.
                string[] stimes = interval_times.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < stimes.Length; j++)
                {
                    // Each item must parse as a TimeSpan such as "08:00"; the start time is
                    // already first in every list CheckConflictSchedule builds.
                    times.Add(TimeSpan.Parse(stimes[j]));
                }
            }
            else
            {
                // the interval start time could be conflicting so the calculation shouldn't start only with the new schedule time
                for (TimeSpan t = TimeSpan.Parse(start_time); t <= TimeSpan.Parse("23:59"); t = t.Add(new TimeSpan(interval, 0, 0)))
                {
                    // Steps from the start time by whole hours up to 23:59, so 05:50 every 3 hours
                    // gives 05:50, 08:50, 11:50, 14:50, 17:50, 20:50 and 23:50. Runs never carry
                    // past midnight.
                    times.Add(t);
                }
            }
        }
        ////////////////////////
    }
}
