// Stand-in for AutoUpdate.exe, the updater IPScanner starts with the update's md5, two download
// URLs, the update type and the version. Plain: it downloads and installs nothing; it records
// what it was asked to do in ApplicationLog/AutoUpdate.log beside itself and ends after a short
// while, as an update would.
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace AutoUpdate
{
    static class Program
    {
        static void Main(string[] args)
        {
            string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.Replace('\\', '/')), "ApplicationLog");
            Directory.CreateDirectory(folder);
            string[] names = { "md5", "url1", "url2", "type", "version" };
            string line = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            for (int i = 0; i < args.Length; i++)
            {
                line += "\t" + (i < names.Length ? names[i] : "arg" + i) + "=" + args[i];
            }
            File.AppendAllText(Path.Combine(folder, "AutoUpdate.log"), line + Environment.NewLine);
            Thread.Sleep(5000);
        }
    }
}
