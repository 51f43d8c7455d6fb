// Stand-in for CommunicationChannel.exe, the RMM agent's scan and deploy channel that IPScanner
// starts with its UIConfig.ini. Plain: it reads that INI and
//  - CMDTYPE ENUM_STARTSCAN: runs nmap (OS detection, XML output) over STARTIP..ENDIP, then
//    ReadLockFile SCAN_OS with the 14 arguments taken from the INI, and ends after ReadLockFile;
//  - CMDTYPE ENUM_DEPLOY: adds a DeployStatus element to TIMESTAMPPATH/<ip>.xml for each IP of
//    [DEPLOYIPRANGE] IP: Success where the setup file of the host's agent section
//    (BINARYSTORAGE/EXETOINSTALL) exists, else the failure as text. Nothing is installed.
// IPScanner finds this process and ReadLockFile's by name, and Mono names another process after
// its executable file: both run under the copies of the mono runtime in named/ of the same name.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml;
using ReadLockFile;

namespace CommunicationChannel
{
    static class Program
    {
        // Started as "app\CommunicationChannel.exe", the location holds that backslash.
        static readonly string AppDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.Replace('\\', '/'));

        static int Main(string[] args)
        {
            string iniPath = FindIni(args.Length > 0 ? args[0] : "");
            // Started by IPScanner, the process runs under mono itself: the channel runs again
            // under its own name and this one waits for it.
            if (Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName) != "CommunicationChannel")
            {
                return RunMono("CommunicationChannel.exe", iniPath);
            }
            return Execute(iniPath);
        }

        /// <summary>
        /// Apart from Main, so that ReadLockFile (its IniManager) is loaded only by the process
        /// that runs under its own name, from the application folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static int Execute(string iniPath)
        {
            IniManager ini = new IniManager(iniPath);
            string command = ini.IniReadValue("SETTING", "CMDTYPE");
            if (command == "ENUM_STARTSCAN") { return Scan(ini); }
            if (command == "ENUM_DEPLOY") { return Deploy(ini); }
            Console.Error.WriteLine("Unknown CMDTYPE: " + command);
            return 1;
        }

        /// <summary>
        /// Mono drops a backslash outside quotes from a started program's arguments, so
        /// "app\UIConfig.ini" arrives as "appUIConfig.ini": such a path is read as a file of the
        /// application folder.
        /// </summary>
        static string FindIni(string path)
        {
            path = path.Replace('\\', '/');
            if (!File.Exists(path) && path.StartsWith(AppDir))
            {
                path = Path.Combine(AppDir, path.Substring(AppDir.Length).TrimStart('/'));
            }
            return path;
        }

        static int Scan(IniManager ini)
        {
            string outFolder = ini.IniReadValue("SETTING", "TIMESTAMPPATH").Replace('\\', '/');
            Directory.CreateDirectory(outFolder);
            string targets = Path.GetTempFileName();
            string nmapFile = Path.GetTempFileName();
            File.WriteAllLines(targets, Range(ini.IniReadValue("SETTING", "STARTIP"), ini.IniReadValue("SETTING", "ENDIP")));
            int nmap = Run("nmap", "-O -oX " + Quote(nmapFile) + " -iL " + Quote(targets));
            File.Delete(targets);
            if (nmap != 0) { return nmap; }
            // UIConfig.ini has no quick-scan setting: the last argument is always "0".
            int code = RunMono("ReadLockFile.exe", "SCAN_OS",
                ini.IniReadValue("SETTING", "USERNAME"), ini.IniReadValue("SETTING", "PASSWORD"),
                ini.IniReadValue("LINUX", "USERNAME"), ini.IniReadValue("LINUX", "PASSWORD"),
                ini.IniReadValue("MAC", "USERNAME"), ini.IniReadValue("MAC", "PASSWORD"),
                ini.IniReadValue("SETTING", "REG32"), ini.IniReadValue("SETTING", "REG64"),
                ini.IniReadValue("SETTING", "INSTALLATIONPATH"), outFolder, nmapFile,
                ini.IniReadValue("SETTING", "RRFLAG"), "0");
            File.Delete(nmapFile);
            return code;
        }

        /// <summary>Every address from start to end, the ends included.</summary>
        static string[] Range(string start, string end)
        {
            uint first = ToNumber(start), last = ToNumber(end);
            return Enumerable.Range(0, (int)(last - first + 1)).Select(i => new IPAddress(BitConverter.GetBytes(first + (uint)i).Reverse().ToArray()).ToString()).ToArray();
        }

        static uint ToNumber(string ip)
        {
            return BitConverter.ToUInt32(IPAddress.Parse(ip.Trim()).GetAddressBytes().Reverse().ToArray(), 0);
        }

        /// <summary>
        /// IPScanner watches the scan folder for changed files, and under Linux reading a file
        /// counts as a change: the host files are only written, at their end, and the hosts' OS
        /// is read from AgentStatus.xml.
        /// </summary>
        static int Deploy(IniManager ini)
        {
            string folder = ini.IniReadValue("SETTING", "TIMESTAMPPATH").Replace('\\', '/');
            XmlDocument status = new XmlDocument();
            string statusFile = Path.Combine(folder, "AgentStatus.xml");
            if (File.Exists(statusFile)) { status.Load(statusFile); }
            foreach (string ip in ini.IniReadValue("DEPLOYIPRANGE", "IP").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string hostFile = Path.Combine(folder, ip.Trim() + ".xml");
                if (!File.Exists(hostFile)) { continue; }
                string section = AgentSection((XmlElement)status.SelectSingleNode("/AgentStatus/Agent[@IP='" + ip.Trim() + "']"));
                string setup = Path.Combine(ini.IniReadValue(section, "BINARYSTORAGE").Replace('\\', '/'), ini.IniReadValue(section, "EXETOINSTALL"));
                bool found = File.Exists(setup);
                string result = found ? "Success" : "Setup file not found: " + setup;
                string version = found ? SetupVersion(section) : "";
                // ReadLockFile ends each host file with "</host>" and a newline.
                byte[] tail = System.Text.Encoding.UTF8.GetBytes("<DeployStatus RegID=\"\" Status=\"" + System.Security.SecurityElement.Escape(result) + "\" Version=\"" + version + "\"></DeployStatus>" + Environment.NewLine + "</host>" + Environment.NewLine);
                using (var stream = new FileStream(hostFile, FileMode.Open, FileAccess.Write))
                {
                    stream.Seek(-("</host>" + Environment.NewLine).Length, SeekOrigin.End);
                    stream.Write(tail, 0, tail.Length);
                }
            }
            return 0;
        }

        /// <summary>The UIConfig.ini section of the agent for the host's OS.</summary>
        static string AgentSection(XmlElement agent)
        {
            string os = agent == null ? "" : (agent.GetAttribute("OSType") + " " + agent.GetAttribute("OSName")).ToUpper();
            if (os.Contains("LINUX")) { return "LINUX"; }
            if (os.Contains("MAC")) { return "MAC"; }
            return "DPMA";
        }

        /// <summary>The agent version version.ini gives the setup, as ReadLockFile reads it.</summary>
        static string SetupVersion(string section)
        {
            string key = section == "LINUX" ? "LinuxAgent32" : section == "MAC" ? "MACAgent" : "DPMA";
            return new IniManager(Path.Combine(AppDir, "version.ini")).IniReadValue("AgentSetup", key);
        }

        static int RunMono(string exe, params string[] args)
        {
            string runtime = Path.Combine(AppDir, "named", Path.GetFileNameWithoutExtension(exe));
            return Run(runtime, string.Join(" ", new[] { Path.Combine(AppDir, exe) }.Concat(args).Select(Quote)));
        }

        static int Run(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, WorkingDirectory = AppDir };
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>Mono splits arguments like a shell: each goes in double quotes.</summary>
        static string Quote(string arg)
        {
            return "\"" + (arg ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
