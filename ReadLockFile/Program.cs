/*
 * Reads a network scan's output line by line, splits each scanned host into its own XML file under
 * a temp folder, and picks an OS family for the host from the scan's OS guesses. For each host a
 * worker starts asynchronously. The worker asks the native library whether the agent setup is
 * installed, or reads the local registry when the host is this machine. It then adds an Agent
 * element to the host's file, moves that file out of temp and adds one line to a shared status
 * file. Main waits until the completion callback has counted as many workers as it dispatched,
 * then closes the status file and moves it into place. Separate modes merge OS details from a
 * second scan into existing host files, or only remove a schedule.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Security;
using System.Linq;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;

namespace ReadLockFile
{
    class Program
    {
        /// <summary>
        /// Number of workers Main has dispatched; only Main's thread raises it, and Main waits
        /// after the scan loop until CompleteThread catches up.
        /// </summary>
        public static int TotalThread;
        /// <summary>
        /// Number of finished workers, raised by CallBack under _completeThreadLock because
        /// callbacks run on pool threads and may overlap.
        /// </summary>
        public static int CompleteThread;
        public delegate void CheckStatus(object s);
        /// <summary>
        /// Reassigned for every host and started with BeginInvoke, which runs WriteToFile on a pool
        /// thread and calls CallBack when it returns.
        /// </summary>
        static CheckStatus cs;
        /// <summary>
        /// First IPv4 address of this machine, set before any worker starts; WriteToFile compares
        /// it with each host's IP to read the local registry instead of calling the native check.
        /// </summary>
        public static string LocalIP;

        static object _completeThreadLock = new object();
        /// <summary>
        /// Serializes the workers' writes to StatusWriter so each status line is written whole.
        /// </summary>
        static object _statusWriterLock = new Object();
        public static FileStream StatusWrite = null;
        /// <summary>
        /// Shared status writer opened by Main with AutoFlush on; each worker appends one Agent
        /// line while holding _statusWriterLock, and Main writes the closing tag only after every
        /// worker has completed.
        /// </summary>
        public static StreamWriter StatusWriter = null;
        /// <summary>
        /// Setup versions, reloaded by each worker through GetSetupVersions before its version
        /// comparison.
        /// </summary>
        public static SetupVersion version;
        /// <summary>
        /// Command-line settings plus the fields parsed for the current host. Main reuses one
        /// instance across hosts and resets the host fields at each new host. A worker receives it
        /// boxed, which copies the struct, so Main's later reassignments don't reach a running
        /// worker, though the StringBuilder objects themselves are shared.
        /// </summary>
        public struct Params
        {
            public StringBuilder strIP;
            public StringBuilder strUserName;
            public StringBuilder strPwd;
            public StringBuilder strLinuxUserName;
            public StringBuilder strLinuxPwd;
            public StringBuilder strMACUserName;
            public StringBuilder strMACPwd;
            public StringBuilder strHostname;
            public StringBuilder strReg32Path;
            public StringBuilder strReg64Path;
            public StringBuilder strRegKey;
            /// <summary>
            /// Passed unchanged to the native check; false when the thirteenth argument is exactly
            /// "0", true otherwise.
            /// </summary>
            public bool bRRFlag;
            public StringBuilder strXMLPath;
            /// <summary>
            /// "Windows", "Linux" or "MAC" when the family value contains that word in any case,
            /// otherwise the raw family value; empty until an osclass line is parsed.
            /// </summary>
            public string OSName;
            /// <summary>
            /// Compared with "1": a host with no OS family is then checked as Windows, and a
            /// credential failure still reports the type Windows.
            /// </summary>
            public string AllowQuickScan;
            /// <summary>
            /// True once any osclass line has been seen for the current host; a worker in the
            /// unrecognised-family branch reports "Unable to detect OS" when it is false.
            /// </summary>
            public bool OsTagFound;
            /// <summary>
            /// Vendor attribute from the host's MAC address line, or empty; it decides which OS
            /// guesses are eligible when the host block ends.
            /// </summary>
            public string AddressVendor;
            /// <summary>
            /// Name from the latest osmatch line, reported as the OS name when the agent check
            /// leaves that name empty.
            /// </summary>
            public string OSMatchName;
            /// <summary>
            /// Type of the chosen OS guess, set only in the branch that weighs every candidate;
            /// workers turn it into the reported type for hosts without a known family.
            /// </summary>
            public string OSClassType;
        }

        /// <summary>
        /// Versions read from version.ini; a null or empty member makes CompareVersion report any
        /// found agent version as old.
        /// </summary>
        public struct SetupVersion
        {
            public string WndSetupVersion;
            public string LinuxSetupVersion;
            public string MACSetupVersion;
        }
        /// <summary>
        /// One parsed osclass line: the family resolved at that line, its accuracy, its type and
        /// the osmatch name seen before it.
        /// </summary>
        private struct HostInfo
        {
            public string osfamily;
            public int accuracy;
            public string OSMatchName;
            public string OSClassType;
        }
        /// <summary>
        /// Native agent check. Each StringBuilder is marshaled as an ANSI string buffer; the native
        /// side writes its results into the output buffers, bounded by the capacity each has when
        /// passed, and the error code comes back through ErrCode.
        /// </summary>
        [DllImport("RemoteAgent.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "CheckSetupInstalled")]
        public static extern bool CheckSetupInstalled([MarshalAs(UnmanagedType.LPStr)]StringBuilder IP, [MarshalAs(UnmanagedType.LPStr)]StringBuilder UserName, [MarshalAs(UnmanagedType.LPStr)]StringBuilder Pwd,
                                                       [MarshalAs(UnmanagedType.LPStr)]StringBuilder HostName, [MarshalAs(UnmanagedType.LPStr)]StringBuilder Reg32Path, [MarshalAs(UnmanagedType.LPStr)]StringBuilder Reg64Path, [MarshalAs(UnmanagedType.LPStr)]StringBuilder RegKey, bool RRFlag,
                                                        [MarshalAs(UnmanagedType.LPStr)]StringBuilder InstallStatus, [MarshalAs(UnmanagedType.LPStr)]StringBuilder OSType, [MarshalAs(UnmanagedType.LPStr)]StringBuilder OSName, [MarshalAs(UnmanagedType.LPStr)]StringBuilder RegID, [MarshalAs(UnmanagedType.LPStr)]StringBuilder RMMVersion, [MarshalAs(UnmanagedType.LPStr)]StringBuilder ErrMsg, ref ushort ErrCode);

        /// <summary>
        /// Any mode other than the three handled below only logs completion. A missing argument
        /// throws IndexOutOfRangeException, which the outer catch logs, so the run ends with
        /// nothing written.
        /// </summary>
        static void Main(string[] args)
        {
            Params p = new Params();
            CLog cLog = new CLog();
            cLog.WriteToLog("Main", "MSG", "Started");

            // Another running process with the same name makes this one exit at once; the count
            // includes the current process, hence the test for more than one.
            if ((Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName)).Length > 1)
            {
                return;
            }

            // Default capacities; most of these buffers are replaced from the command line below,
            // which sizes them to their argument instead.
            p.strHostname = new StringBuilder(255);
            p.strUserName = new StringBuilder(255);
            p.strPwd = new StringBuilder(100);
            p.strLinuxUserName = new StringBuilder(255);
            p.strLinuxPwd = new StringBuilder(100);
            p.strMACUserName = new StringBuilder(255);
            p.strMACPwd = new StringBuilder(100);
            p.strReg32Path = new StringBuilder(255);
            p.strReg64Path = new StringBuilder(255);
            p.strRegKey = new StringBuilder(255);
            p.strXMLPath = new StringBuilder(255);
            StringBuilder strNmapLogPath = new StringBuilder(255);
            StringBuilder strXMLFile = new StringBuilder(255);
            FileStream FileRead = null;
            StreamReader XMLReader = null;
            StreamWriter XMLWriter = null;
            FileStream fileStreamWriter = null;
            string StrLine = string.Empty;
            string strIP = string.Empty;
            string strReadFrom = string.Empty;
            string subhost = string.Empty;
            string strStatusWriterPath = string.Empty;
            string strStatusFilePath = string.Empty;
            string param = string.Empty;
            p.AddressVendor = "";
            p.OSMatchName = "";
            p.OSClassType = "";
            try
            {
                // args[0] selects the mode; "rmsch" is matched after trimming and in any case, and
                // it needs no further arguments.
                param = args[0];
                if (param.Trim().ToLower()=="rmsch")
                {
                    ScheduleManager m = new ScheduleManager();
                    
                    m.DeleteSchedule();
                    return;
                }
                // Arguments 1 to 13 are positional: Windows, Linux and MAC credential pairs, the
                // two registry paths and key, the output folder, the scan output path, the flag
                // argument and the quick-scan switch.
                p.strUserName = new StringBuilder(args[1]);
                p.strPwd = new StringBuilder(args[2]);
                p.strLinuxUserName = new StringBuilder(args[3]);
                p.strLinuxPwd = new StringBuilder(args[4]);
                p.strMACUserName = new StringBuilder(args[5]);
                p.strMACPwd = new StringBuilder(args[6]);
                p.strReg32Path = new StringBuilder(args[7]);
                p.strReg64Path = new StringBuilder(args[8]);
                p.strRegKey = new StringBuilder(args[9]);
                p.strXMLPath = new StringBuilder(args[10]);
                strNmapLogPath = new StringBuilder(args[11]);
                strXMLFile = new StringBuilder(args[12]);
                p.AllowQuickScan = args[13];
                p.OSName = string.Empty;

                // SCAN_PINGOS merges OS details into files written by an earlier run and starts no
                // workers.
                if (param.ToUpper() == "SCAN_PINGOS")
                {
                    UpdateXML(p.strXMLPath, strNmapLogPath);
                }
                else if (param.ToUpper() == "SCAN_PING" || param.ToUpper() == "SCAN_OS")
                {
                    p.bRRFlag = true;
                    if (strXMLFile.ToString() == "0")
                    {
                        p.bRRFlag = false;
                    }
                    // Takes the first IPv4 address in the order DNS returns them; if there is
                    // none, LocalIP stays null and no host is treated as local.
                    IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());
                    foreach (IPAddress addr in localIPs)
                    {
                        if (addr.AddressFamily == AddressFamily.InterNetwork)
                        {
                            LocalIP = addr.ToString();
                            break;
                        }
                    }
                    cLog.WriteToLog("Main", "MSG", "Probe IP : " + LocalIP);

                    // Host files and the status file are built under temp and moved into the
                    // output folder once complete.
                    strStatusWriterPath = p.strXMLPath + @"\temp";
                    if (!Directory.Exists(strStatusWriterPath)) { Directory.CreateDirectory(strStatusWriterPath);  }
                    strStatusWriterPath = strStatusWriterPath + @"\AgentStatus.xml";

                    // Append mode keeps anything already in the file ahead of the new opening tag;
                    // ReadWrite sharing lets the file be opened elsewhere while it is written.
                    StatusWrite = new FileStream(strStatusWriterPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite, 4096);
                    StatusWriter = new StreamWriter(StatusWrite);
                    StatusWriter.AutoFlush = true;
                    StatusWriter.WriteLine("<AgentStatus>");

                    // Opened with ReadWrite sharing so the scan output can be read while another
                    // process still has it open for writing.
                    FileRead = new FileStream(strNmapLogPath.ToString(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 4096);
                    XMLReader = new StreamReader(FileRead);

                    // Drops one trailing backslash so the paths built below and in the workers get
                    // a single separator.
                    if (p.strXMLPath[p.strXMLPath.Length - 1] == '\\')
                    {
                        p.strXMLPath.Remove(p.strXMLPath.Length - 1, 1);
                    }

                    // This first line is only tested by the loop condition; the loop reads the
                    // next line before examining any, so the first line is never checked for a
                    // host.
                    StrLine = XMLReader.ReadLine();
                    // The scan output is read line by line, not as a document. This relies on each
                    // element sitting on its own line and on the exact line "</nmaprun>" ending
                    // the run; a file cut short ends at its last line.
                    while (StrLine != null && StrLine != "</nmaprun>")
                    {
                        StrLine = XMLReader.ReadLine();
                        if (StrLine != null)
                        {
                            // A line containing "<host " starts a host block; the host fields are
                            // cleared so nothing carries over from the previous host.
                            if (StrLine.Contains("<host "))
                            {
                                p.AddressVendor = "";
                                p.OSMatchName = "";
                                p.OSClassType = "";
                                // The host line is kept because the host's file can't be named
                                // until its ipv4 address line appears.
                                subhost = StrLine;
                                var osProperties = new List<HostInfo>();
                                p.OsTagFound = false;
                                // Reads the host's lines up to the exact line "</host>";
                                // "</runstats>" or the end of the file also stops it.
                                while (StrLine != null && StrLine != "</host>" && StrLine != "</runstats>")
                                {
                                    StrLine = XMLReader.ReadLine();

                                    if (StrLine != null)
                                    {
                                        // The first double-quoted value on the address line is
                                        // taken as the IP and names the host's temp file, which
                                        // FileMode.Create empties if it exists. The saved host
                                        // line is written first, and the else branch further down
                                        // copies the address line itself.
                                        if (StrLine.Contains("ipv4"))
                                        {
                                            strIP = StrLine.Split('"')[1];
                                            strReadFrom = p.strXMLPath + @"\temp\" + strIP + ".xml";
                                            fileStreamWriter = new FileStream(strReadFrom, FileMode.Create, FileAccess.Write, FileShare.ReadWrite, 4096);
                                            XMLWriter = new StreamWriter(fileStreamWriter);
                                            XMLWriter.WriteLine(subhost);
                                        }
                                        if (StrLine.Contains("addrtype=\"mac\""))
                                        {
                                            // The MAC address line is parsed on its own as a
                                            // one-element document; when there is no vendor
                                            // attribute, AddressVendor stays empty.
                                            XmlDocument xdoc = new XmlDocument();
                                            // With XmlResolver null, no external resources are
                                            // fetched while the line is loaded.
                                            xdoc.XmlResolver = null;
                                            xdoc.LoadXml(StrLine);
                                            XmlElement root = xdoc.DocumentElement;

                                            p.AddressVendor = (root.Attributes["vendor"] != null) ? root.Attributes["vendor"].InnerText : "";
                                        }
                                        if (StrLine.Contains("<hostname "))
                                        {
                                            p.strHostname = new StringBuilder(StrLine.Split('"')[1]);
                                        }

                                        // The osmatch element's children follow on other lines, so
                                        // the text from "<osmatch" on is closed with "</osmatch>"
                                        // to make it loadable; the Substring drops the leading
                                        // indentation.
                                        if (StrLine.Contains("<osmatch"))
                                        {
                                            XmlDocument xdoc = new XmlDocument();
                                            xdoc.XmlResolver = null;
                                            string testStr = StrLine;
                                            int ix = testStr.IndexOf("<osmatch");
                                            testStr = testStr.Substring(ix, testStr.Length - ix);
                                            xdoc.LoadXml(testStr + "</osmatch>");
                                            XmlElement root = xdoc.DocumentElement;

                                            p.OSMatchName = (root.Attributes["name"] != null) ? root.Attributes["name"].InnerText : "";
                                        }
                                        string osValue = string.Empty;
                                        // Each osclass line sets OsTagFound, resolves a family
                                        // and, when it has a type attribute, adds a candidate for
                                        // the choice made at "</host>". Any exception skips the
                                        // rest of this line's handling.
                                        if (StrLine.Contains("<osclass"))
                                        {

                                            try
                                            {
                                                p.OsTagFound = true;
                                                p.OSName = "";
                                                XmlDocument xdoc = new XmlDocument();
                                                xdoc.XmlResolver = null;
                                                xdoc.LoadXml(StrLine);
                                                XmlElement root = xdoc.DocumentElement;
                                                // Index 5 of the split is the third double-quoted
                                                // value on the line, which is the value tested for a
                                                // family; a line with fewer quotes throws and is
                                                // skipped.
                                                osValue = StrLine.Split('"')[5];
                                                // The tests are upper-case substring matches made in
                                                // order: a value "linux" becomes "Linux", and a
                                                // value matching none of the three is kept as
                                                // written.
                                                if (osValue.ToUpper().Contains("WINDOWS"))
                                                {
                                                    p.OSName = "Windows";
                                                }
                                                else if (osValue.ToUpper().Contains("LINUX"))
                                                {
                                                    p.OSName = "Linux";
                                                }
                                                else if (osValue.ToUpper().Contains("MAC"))
                                                {
                                                    p.OSName = "MAC";
                                                }
                                                else if (p.OSName.Equals(""))
                                                {
                                                    p.OSName = osValue;
                                                }

                                                if (root.Attributes["type"] != null)
                                                {
                                                    // A type attribute without an accuracy attribute
                                                    // throws here and the candidate is dropped; an
                                                    // accuracy outside the Int16 range throws as well.
                                                    int accuracy = Convert.ToInt16(root.Attributes["accuracy"].Value);

                                                        // The candidate keeps the family just resolved and
                                                        // the latest osmatch name, so later osmatch lines
                                                        // don't change it.
                                                        osProperties.Add(new HostInfo
                                                        {
                                                            osfamily = p.OSName,
                                                            accuracy = accuracy,
                                                            OSClassType = root.Attributes["type"].InnerText,
                                                            OSMatchName = p.OSMatchName
                                                        });
                                                }


                                            }
                                            catch (Exception ) { }
                                        }
                                        // Lines other than "</runstats>" go to the host's file;
                                        // "</host>" also closes the file and dispatches the
                                        // worker.
                                        if (StrLine != "</runstats>")
                                        {
                                            if (StrLine == "</host>")
                                            {
                                                try
                                                {
                                                    // Chooses the first candidate with the highest
                                                    // accuracy: accuracies 90, 96, 96 select the first
                                                    // 96 entry. When the vendor contains the literal
                                                    // tested below, only "general purpose" candidates
                                                    // count and OSClassType stays empty. If no candidate
                                                    // has that type, Max throws on the empty sequence,
                                                    // and the catch keeps the values from the last
                                                    // parsed line.
                                                    if (osProperties.Count > 0)
                                                    {
                                                        if (p.AddressVendor.Contains("Apple"))
                                                        {
                                                            int tmpMaxAccuracy = osProperties.Where(c => c.OSClassType == "general purpose").Select(c => c.accuracy).Max();
                                                            var bestMatches = osProperties.Where(h => h.accuracy == tmpMaxAccuracy && h.OSClassType == "general purpose");
                                                            foreach (var item in bestMatches)
                                                            {
                                                                p.OSName = item.osfamily;
                                                                p.OSMatchName = item.OSMatchName;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            int tmpMaxAccuracy = osProperties.Select(c => c.accuracy).Max();
                                                            var bestMatches = osProperties.Where(h => h.accuracy == tmpMaxAccuracy);
                                                            foreach (var item in bestMatches)
                                                            {
                                                                p.OSName = item.osfamily;
                                                                p.OSClassType = item.OSClassType;
                                                                p.OSMatchName = item.OSMatchName;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                catch(Exception) { }
                                                // Closing flushes the whole block, including the
                                                // closing tag, before the worker that reads this
                                                // file is started.
                                                XMLWriter.WriteLine(StrLine);
                                                XMLWriter.Close();
                                                XMLWriter.Dispose();
                                                fileStreamWriter.Close();
                                                fileStreamWriter.Dispose();

                                                // Counted before dispatch, so the wait after the
                                                // loop can't find the totals equal while this worker
                                                // is still pending.
                                                TotalThread++;
                                                p.strIP = new StringBuilder(strIP);
                                                cs = new CheckStatus(WriteToFile);
                                                // Boxing p copies the struct for the worker, so
                                                // resetting the hostname and OSName below only
                                                // affects the next host.
                                                cs.BeginInvoke(p, CallBack, null);
                                                
                                                p.strHostname = new StringBuilder("");
                                                p.OSName = string.Empty;
                                            }
                                            else
                                            {
                                                XMLWriter.WriteLine(StrLine);
                                            }
                                        }
                                    }
                                }
                            }
                            // Closing again is harmless for a writer that was already closed at
                            // "</host>".
                            if (XMLWriter != null) { XMLWriter.Close(); }
                        }

                        // Each outer iteration waits 100 ms, and a whole host block counts as one
                        // iteration; 600 iterations add a minute.
                        Thread.Sleep(100);
                    }
                    // Waits in 10 ms steps until every dispatched worker's callback has run; only
                    // then is the status file complete.
                    while (TotalThread != CompleteThread) { Thread.Sleep(10); }

                    StatusWriter.WriteLine("</AgentStatus>");
                    if (StatusWriter != null) { StatusWriter.Close(); }
                    if (StatusWrite != null) { StatusWrite.Close(); }

                    // File.Move throws IOException when the destination already exists; the outer
                    // catch then logs it and the status file stays in temp.
                    strStatusFilePath = p.strXMLPath + @"\AgentStatus.xml";

                    if (File.Exists(strStatusWriterPath)) { File.Move(strStatusWriterPath, strStatusFilePath); }

                    if (XMLReader != null) { XMLReader.Close(); }
                    if (FileRead != null) { FileRead.Close(); }
                }
                cLog.WriteToLog("Main", "MSG", "Readlock Finsihed");
            }
            catch (Exception ex)
            {
                cLog.WriteToLog("Main", "ERR", ex.Message);
            }
        }

        /// <summary>
        /// Merges OS details from a second scan into host files already in XMLPath. For each host
        /// whose file exists, the lines from one containing "&lt;os&gt;" up to one containing
        /// "&lt;tcptssequence" are appended before a new "&lt;/host&gt;". Errors are only logged,
        /// and the result is always true.
        /// </summary>
        static bool UpdateXML(StringBuilder XMLPath, StringBuilder nmapXMLPath)
        {
            CLog cLog = new CLog();
            FileStream FileRead = null;
            StreamReader XMLReader = null;
            StreamWriter XMLWriter = null;
            FileStream SourceXML = null;
            FileStream f = null;
            StreamReader txtReader = null;

            string strIP = string.Empty;
            string strPath = string.Empty;
            string StrLine = string.Empty;

            string strTemp = string.Empty;
            bool updateFlag = false;
            try
            {
                FileRead = new FileStream(nmapXMLPath.ToString(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 4096);
                XMLReader = new StreamReader(FileRead);

                if (XMLPath[XMLPath.Length - 1] == '\\')
                {
                    XMLPath.Remove(XMLPath.Length - 1, 1);
                }

                StrLine = XMLReader.ReadLine();
                // A file cut short ends at its last line.
                while (StrLine != null && StrLine != "</nmaprun>")
                {
                    StrLine = XMLReader.ReadLine();
                    if (StrLine != null)
                    {
                        if (StrLine.Contains("<host"))
                        {
                            // This inner loop ends only on a line exactly equal to
                            // "<tcptssequence>" or "</runstats>", or at the end of the file, so it
                            // can run across several host blocks; each ipv4 line inside it
                            // switches strPath and strTemp to that host's file.
                            while (StrLine != null && StrLine != "<tcptssequence>" && StrLine != "</runstats>")
                            {
                                StrLine = XMLReader.ReadLine();
                                if (StrLine != null)
                                {
                                    if (StrLine.Contains("ipv4"))
                                    {
                                        strIP = StrLine.Split('"')[1];
                                        strPath = XMLPath + @"\" + strIP + ".xml";

                                        if (File.Exists(strPath))
                                        {
                                            f = new FileStream(strPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 4096);
                                            txtReader = new StreamReader(f);

                                            strTemp = txtReader.ReadToEnd();
                                            // The text ends with "</host>" and CRLF, so Length - 9
                                            // is where "</host>" starts, and removing 8 characters
                                            // drops it and the CR, leaving only the final LF.
                                            strTemp = strTemp.Remove(strTemp.Length - 9, 8);

                                            txtReader.Close();
                                            f.Close();
                                        }
                                    }
                                    if (StrLine != "</runstats>")
                                    {
                                        if (File.Exists(strPath))
                                        {
                                            // The tcptssequence line is appended with a new
                                            // closing tag, and the text is written from the start
                                            // of the file. It is longer than what was read, so no
                                            // old text remains past its end. strTemp and
                                            // updateFlag are then cleared.
                                            if (StrLine.Contains("<tcptssequence"))
                                            {
                                                strTemp = strTemp + Environment.NewLine + StrLine + Environment.NewLine + "</host>";

                                                SourceXML = new FileStream(strPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 4096);
                                                XMLWriter = new StreamWriter(SourceXML);

                                                XMLWriter.WriteLine(strTemp);

                                                XMLWriter.Close();
                                                SourceXML.Close();

                                                strTemp = string.Empty;
                                                updateFlag = false;
                                            }
                                            else if (StrLine.Contains("<os>"))
                                            {
                                                strTemp = strTemp + Environment.NewLine + StrLine;
                                                updateFlag = true;
                                            }
                                            else if (updateFlag)
                                            {
                                                strTemp = strTemp + Environment.NewLine + StrLine;
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        if (XMLWriter != null) { XMLWriter.Close(); }
                    }

                    // Same 100 ms wait per outer iteration as in Main.
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                cLog.WriteToLog("UpdateXML", "ERR", ex.Message);
            }
            finally
            {
                if (XMLReader != null) { XMLReader.Close(); }
                if (FileRead != null) { FileRead.Close(); }
            }
            return true;
        }

        /// <summary>
        /// Worker for one host: it asks for agent details by the host's OS family, rewrites the
        /// temp file with an Agent element before the closing tag, adds a status line and moves the
        /// file to the output folder. The argument must be a boxed Params with strIP and strXMLPath
        /// set.
        /// </summary>
        static void WriteToFile(object str)
        {
            CLog cLog = new CLog();
            // An instance is needed only because CallDeployTool and CompareVersion are instance
            // methods.
            Program pr = new Program();
            Params p = (Params)str;
            StringBuilder strInstallStatus, strOSType, strOSName, strRegID, strErrMsg, strVersion;
            string strContent = string.Empty;
            FileStream FileWrite = null;
            StreamWriter XMLWriter = null;
            FileStream SourceXML = null;
            StreamReader txtReader = null;

            string tempXmlFile = p.strXMLPath + @"\temp\" + p.strIP + ".xml";
            string sourceFile = p.strXMLPath + @"\" + p.strIP + ".xml";
            try
            {

                // The temp file is opened twice, one stream reading the old text and one writing
                // from position 0; ReadWrite sharing on both lets the second open succeed.
                FileWrite = new FileStream(tempXmlFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 4096);
                XMLWriter = new StreamWriter(FileWrite);

                SourceXML = new FileStream(tempXmlFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 4096);
                txtReader = new StreamReader(SourceXML);

                // New output buffers for the native check; their capacities bound what it can
                // return, and strOSName gets 512.
                strInstallStatus = new StringBuilder(255);
                strOSType = new StringBuilder(255);
                strOSName = new StringBuilder(512);
                strRegID = new StringBuilder(255);
                strErrMsg = new StringBuilder(255);
                strVersion = new StringBuilder(255);

                // Reloaded for each worker, so a change to version.ini during a run applies to
                // hosts handled afterwards.
                GetSetupVersions();

                // With quick scan on, a host with no parsed family is checked as Windows.
                if (p.AllowQuickScan == "1" && p.OSName == "")
                {
                    p.OSName = "Windows";          
                }
                if (p.OSName == "Windows" || p.OSName == "Linux" || p.OSName == "MAC")
                {

                    cLog.WriteToLog("Main", "READ_INSTALLED", p.strIP.ToString()+ "[OS = "+p.OSName+"] Started Reading installed information");

                    // The probe machine itself is read from the local registry; the test compares
                    // the exact IP text.
                    if (LocalIP == p.strIP.ToString())
                    {
                        cLog.WriteToLog("Main", "MSG", "Calling GetLocalMachineDetails to retrieve Probe IP Agent data");
                        GetLocalMachineDetails(p.strReg32Path, p.strReg64Path, strInstallStatus, strOSType, strOSName, strRegID, strErrMsg);
                    }
                    else
                    {
                        // The family is preset as the type so the native call can overwrite it;
                        // for Linux and MAC it remains the family name if the call writes nothing
                        // there.
                        strOSType = new StringBuilder(p.OSName);
                        if (p.OSName == "Windows")
                        {
                            // Each family uses its own credential pair; the results come back
                            // through the StringBuilders passed in.
                            pr.CallDeployTool(p.strIP, p.strUserName, p.strPwd, p.strHostname, p.strReg32Path, p.strReg64Path, p.strRegKey, p.bRRFlag, strInstallStatus, strOSType, strOSName, strRegID, strVersion, strErrMsg);
                            if (p.AllowQuickScan == "1")
                            {
                                // Sets the type to Windows when the error text reports a wrong
                                // user name or password, so the blanking below leaves it in place.
                                if (strErrMsg.ToString().Contains("The user name or password is incorrect"))
                                {
                                      strOSType = new StringBuilder("Windows");
                                }
                            }                           
                        }
                        if (p.OSName == "Linux")
                        {
                            pr.CallDeployTool(p.strIP, p.strLinuxUserName, p.strLinuxPwd, p.strHostname, p.strReg32Path, p.strReg64Path, p.strRegKey, p.bRRFlag, strInstallStatus, strOSType, strOSName, strRegID, strVersion, strErrMsg);
                        }
                        if (p.OSName == "MAC")
                        {
                            pr.CallDeployTool(p.strIP, p.strMACUserName, p.strMACPwd, p.strHostname, p.strReg32Path, p.strReg64Path, p.strRegKey, p.bRRFlag, strInstallStatus, strOSType, strOSName, strRegID, strVersion, strErrMsg);
                        }
                        // A Windows guess that the agent check failed on is blanked, except for
                        // the credential failure marked above.
                        if (strOSType.ToString()=="Windows" && strErrMsg.ToString() != "" && !strErrMsg.ToString().Contains("The user name or password is incorrect"))
                        {
                            strOSType = new StringBuilder("");
                        }
                    }

                    // Loads the whole temp file and removes "</host>" together with the CR after
                    // it, as UpdateXML does.
                    strContent = txtReader.ReadToEnd();
                    strContent = strContent.Remove(strContent.Length - 9, 8);
                    // The osmatch name is escaped so quotes, ampersands and angle brackets can't
                    // break the attribute it goes into; it is used only when the check left OSName
                    // empty.
                    string tmpOSName = SecurityElement.Escape(p.OSMatchName);
                    strOSName = string.IsNullOrEmpty(strOSName.ToString()) ? new StringBuilder(tmpOSName) : strOSName;
                    
                    // The setup version is chosen by the family named in the OS name text. When
                    // the configured version is greater, or none is configured, the error text
                    // becomes "Agent old version found".
                    if (strVersion.ToString().Trim() != "")
                    {
                        if (strOSName.ToString().ToUpper().Contains("WINDOWS"))
                        {
                            if (pr.CompareVersion(version.WndSetupVersion, strVersion.ToString()) == true)
                            {
                                strErrMsg = new StringBuilder("Agent old version found");
                            }                           
                        }
                        else if (strOSName.ToString().ToUpper().Contains("LINUX"))
                        {
                            if(pr.CompareVersion(version.LinuxSetupVersion, strVersion.ToString())==true)
                            {
                                strErrMsg = new StringBuilder("Agent old version found");
                            }
                        }
                        else if (strOSName.ToString().ToUpper().Contains("MAC"))
                        {
                            if (pr.CompareVersion(version.MACSetupVersion, strVersion.ToString()) == true)
                            {
                                strErrMsg = new StringBuilder("Agent old version found");
                            }
                        }
                    }

                    // Written from position 0 over the old text, which is shorter, so the file
                    // ends with the new Agent element and "</host>".
                    XMLWriter.WriteLine(strContent + "<Agent InstallStatus=" + '"' + strInstallStatus + '"' + " OSType=" + '"' + strOSType + '"' + " OSName=" + '"' + strOSName + '"' + " Version=" + '"' + strVersion + '"' + " RegID=" + '"' + strRegID + '"' + " ErrMsg=" + '"' + strErrMsg + '"' + "></Agent>" + Environment.NewLine + "</host>");
                    cLog.WriteToLog("Main", "READ_INSTALLED", p.strIP.ToString() + "Finished Reading installed information");
                }
                else
                {
                    // For hosts without a recognised family, the type is the chosen guess's type,
                    // "SNMP" when there is none, and "specialized" is renamed. Title casing turns
                    // "general purpose" into "General Purpose" and "SNMP" into "Snmp".
                    strOSType = p.OSClassType == "" ? new StringBuilder("SNMP") : new StringBuilder(p.OSClassType);
                    strOSType = strOSType.ToString() == "specialized" ? new StringBuilder("Other Device") : strOSType;

                    strOSType = new StringBuilder(CultureInfo.CurrentCulture.TextInfo.ToTitleCase(strOSType.ToString().ToLower()));

                    strContent = txtReader.ReadToEnd();
                    strContent = strContent.Remove(strContent.Length - 9, 8);

                    // An empty family blanks the type again, and a host with no osclass line gets
                    // the error text; the install fields stay empty because no check ran.
                    if (p.OSName.Equals(""))
                    {
                        strOSType = new StringBuilder("");
                    }
                    if (!p.OsTagFound)
                    {
                        strErrMsg = new StringBuilder("Unable to detect OS");
                    }
                    string OSName = SecurityElement.Escape(p.OSMatchName);
                    strOSName = string.IsNullOrEmpty(strOSName.ToString()) ? new StringBuilder(OSName) : strOSName;

                    XMLWriter.WriteLine(strContent + "<Agent InstallStatus=" + '"' + strInstallStatus + '"' + " OSType=" + '"' + strOSType + '"' + " OSName=" + '"' + strOSName + '"' + " Version=" + '"' + strVersion + '"' + " RegID=" + '"' + strRegID + '"' + " ErrMsg=" + '"' + strErrMsg + '"' + "></Agent>" + Environment.NewLine + "</host>");
                    cLog.WriteToLog("Main", "READ_INSTALLED", p.strIP.ToString() + "Finished : Found SNMP");
                }

                lock (_statusWriterLock)
                {
                    StatusWriter.WriteLine("<Agent IP=" + '"' + p.strIP + '"' + " HostName=" + '"' + p.strHostname + '"' + " InstallStatus=" + '"' + strInstallStatus + '"' + " OSType=" + '"' + strOSType + '"' + " OSName=" + '"' + strOSName + '"' + " Version=" + '"' + strVersion + '"' + " RegID=" + '"' + strRegID + '"' + " ErrMsg=" + '"' + strErrMsg + '"' + "></Agent>");
                }

                // The temp file's streams must be closed before File.Move, because the file can't
                // be moved while it is open. File.Move also throws if the destination exists, and
                // the catch logs that.
                if (txtReader != null) { txtReader.Close(); }
                txtReader.Dispose();
                if (SourceXML != null) { SourceXML.Close(); }
                SourceXML.Dispose();
                if (XMLWriter != null) { XMLWriter.Close(); }
                XMLWriter.Dispose();
                if (FileWrite != null) { FileWrite.Close(); }
                FileWrite.Dispose();
                File.Move(tempXmlFile, sourceFile);
            }
            catch (Exception ex)
            {
                // strIP is read inside its own try so a failure there can't stop the error being
                // logged.
                string strIP = "";
                try { strIP = p.strIP.ToString(); }
                catch (Exception) { }
                cLog.WriteToLog("WriteToFile", "ERR", "IP : " + strIP + " " + ex.Message);
            }
            finally
            {
                // After a failure the temp file's streams are closed here.
                if (txtReader != null) { txtReader.Dispose(); }
                if (FileWrite != null) { FileWrite.Dispose(); }
            }
        }


        /// <summary>
        /// Runs when each BeginInvoke completes; the lock keeps concurrent increments from being
        /// lost.
        /// </summary>
        static void CallBack(IAsyncResult ar)
        {
            lock (_completeThreadLock)
            {
                CompleteThread++;
            }
        }

        /// <summary>
        /// Wraps the native check and returns false only when the call itself throws, for example
        /// when the library can't be loaded; ErrCode is discarded, and the results come back in the
        /// buffers passed in.
        /// </summary>
        bool CallDeployTool(StringBuilder strIP, StringBuilder strUserName, StringBuilder strPwd, StringBuilder strHostName,
                                            StringBuilder strReg32Path, StringBuilder strReg64Path, StringBuilder strRegKey, bool bRRFlag,
                                            StringBuilder strInstallStatus, StringBuilder strOSType, StringBuilder strOSName
                                            , StringBuilder strRegID, StringBuilder strVersion, StringBuilder strErrMsg)
        {
            CLog cLog = new CLog();
            try
            {
                ushort ErrCode = 0;
                CheckSetupInstalled(strIP, strUserName, strPwd, strHostName, strReg32Path, strReg64Path, strRegKey, bRRFlag, strInstallStatus, strOSType, strOSName, strRegID, strVersion, strErrMsg, ref ErrCode);
            }
            catch (Exception ex)
            {
                cLog.WriteToLog("CallDeployTool", "ERR", "IP : " + strIP + " : " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the output buffers for this machine from the local registry; the buffers must
        /// start empty, since values are appended.
        /// </summary>
        static bool GetLocalMachineDetails(StringBuilder strReg32Path, StringBuilder strReg64Path, StringBuilder InstallStatus, StringBuilder OSType, StringBuilder OSName, StringBuilder RegID, StringBuilder ErrMsg)
        {
            string regPath = string.Empty;
            string strInstallType = string.Empty;
            string strTemp = string.Empty;
            string strRegValue = string.Empty;
            CLog cLog = new CLog();
            try
            {
                // A non-empty "ProgramFilesDir (x86)" value selects the 64-bit registry path
                // argument, otherwise the 32-bit one.
                GetRegValue(@"Software\Microsoft\Windows\CurrentVersion\", "ProgramFilesDir (x86)", ref strTemp);
                if (strTemp.Length > 0)
                {
                    regPath = strReg64Path.ToString();
                }
                else
                {
                    regPath = strReg32Path.ToString();
                }
                GetRegValue("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ProductName", ref strRegValue);
                OSName.Append(strRegValue);
                // A product name containing SERVER or SVR, compared in upper case, counts as a
                // server; any other name, including an empty one, is Desktop.
                if (strRegValue.ToUpper().Contains("SERVER") || strRegValue.ToUpper().Contains("SVR"))
                {
                    OSType.Append("Server");
                }
                else
                {
                    OSType.Append("Desktop");
                }
                // Cleared because GetRegValue leaves its ref argument unchanged when the value is
                // missing, which would otherwise report the product name as RegID.
                strRegValue = string.Empty;
                GetRegValue(regPath, "RegID", ref strRegValue);
                RegID.Append(strRegValue);
                // A present RegID means installed, reported as "Installed-" followed by the Type
                // value, which may be empty.
                if (RegID.ToString().Length > 0)
                {
                    GetRegValue(regPath, "Type", ref strInstallType);
                    InstallStatus.Append("Installed-" + strInstallType);
                }
                else
                {
                    InstallStatus.Append("Not Installed");
                }
            }
            catch (Exception ex)
            {
                cLog.WriteToLog("GetLocalMachineDetails", "ERR", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads one value under HKEY_LOCAL_MACHINE from a key opened read-only; it returns true
        /// and sets RegVal only when both key and value exist, and otherwise leaves RegVal as it
        /// was.
        /// </summary>
        static bool GetRegValue(string RegPath, string RegKey, ref string RegVal)
        {
            object objTemp = null;
            CLog cLog = new CLog();
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(RegPath);
                if (regKey != null)
                {
                    objTemp = regKey.GetValue(RegKey);
                    regKey.Close();

                    if (objTemp != null)
                    {
                        RegVal = objTemp.ToString();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                cLog.WriteToLog("GetRegValue", "ERR", ex.Message);
                return false;
            }

            return false;
        }

        static void GetSetupVersions()
        {
            // The versions are read into a copy and stored whole, so another worker never reads
            // the shared field half reloaded.
            SetupVersion setup = new SetupVersion();
            // version.ini is looked up next to the executable; without it, every field stays null.
            string basePath = Path.GetDirectoryName(Application.ExecutablePath);
            string filename = basePath + "\\version.ini";

            if (!File.Exists(filename))
            {
                version = setup;
                return;
            }
            IniManager objIni = new IniManager(filename);

            // Keys from section AgentSetup: DPMA for Windows, LinuxAgent32 for Linux and MACAgent
            // for MAC.
            setup.WndSetupVersion = objIni.IniReadValue("AgentSetup", "DPMA");
            setup.LinuxSetupVersion = objIni.IniReadValue("AgentSetup", "LinuxAgent32");
            setup.MACSetupVersion = objIni.IniReadValue("AgentSetup", "MACAgent");
            version = setup;
        }

        bool CompareVersion(string SrcVersion, string DestVersion)
        {
            if (string.IsNullOrEmpty(SrcVersion)) { return true; }

            if (DestVersion.Contains("."))
            {
                DestVersion = DestVersion.Replace(".", "");
            }
            
            int sVersion = Convert.ToInt32(SrcVersion);
            int dVersion = Convert.ToInt32(DestVersion);
            
            if (sVersion > dVersion)
            {
                return true;
            }
            return false;
        }
    }
}
