using System;
using System.Diagnostics;
using System.IO;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// Runs the built programs of the application folder (app/) the way their callers do:
    /// as `mono Name.exe args` with MONO_IOMAP=all, in a working folder of the test's own.
    /// </summary>
    static class AppRunner
    {
        public static readonly string AppFolder = FindAppFolder();

        static string FindAppFolder()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "RMMScanningTool.slnx")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return Path.Combine(dir, "app");
        }

        public static string NewWorkFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rmm-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static int Run(string exe, string workFolder, params string[] args)
        {
            // Mono splits Arguments like a shell: each argument goes in double quotes.
            string line = Quote(Path.Combine(AppFolder, exe));
            foreach (string arg in args)
            {
                line += " " + Quote(arg);
            }
            var info = new ProcessStartInfo("mono", line)
            {
                WorkingDirectory = workFolder,
                UseShellExecute = false,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(info))
            {
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException(exe + " did not end");
                }
                return process.ExitCode;
            }
        }

        static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
