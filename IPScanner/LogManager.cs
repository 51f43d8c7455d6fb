using System;
using System.IO;

namespace IPScanner
{
    /// <summary>
    /// Writes the application log: one tab-separated line an entry (time, form, function, type,
    /// message) appended to the file CreateLog names. Calls from several threads (the scan
    /// folder's watcher) are written one at a time.
    /// </summary>
    public class LogManager
    {
        public enum MessageType
        {
            MSG,
            ERR
        }

        private readonly object _lock = new object();
        private string _logPath = string.Empty;
        private long _maxSizeBytes;

        /// <summary>
        /// Sets the log file. When it has grown past maxSizeMB megabytes it is moved aside to
        /// "name.old" and a new file is started.
        /// </summary>
        public void CreateLog(string logPath, int maxSizeMB)
        {
            lock (_lock)
            {
                try
                {
                    _logPath = logPath;
                    _maxSizeBytes = maxSizeMB * 1024L * 1024L;
                    if (File.Exists(_logPath) && new FileInfo(_logPath).Length > _maxSizeBytes)
                    {
                        File.Copy(_logPath, _logPath + ".old", true);
                        File.Delete(_logPath);
                    }
                    if (!File.Exists(_logPath))
                    {
                        File.AppendAllText(_logPath, "DateTime\tFormName\tFunName\tType\tMsg" + Environment.NewLine);
                    }
                }
                catch (Exception)
                {
                    // A log that cannot be written must not stop the application.
                }
            }
        }

        public void WriteToLog(string formName, string funName, MessageType type, string msg)
        {
            lock (_lock)
            {
                try
                {
                    // Entries made before CreateLog has run have no file to go to.
                    if (_logPath == string.Empty) { return; }
                    File.AppendAllText(_logPath, string.Format("{0:MM/dd/yyyy HH:mm:ss}\t{1}\t{2}\t{3}\t{4}", DateTime.Now, formName, funName, type, msg) + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// ExcelOperate's error log, written into the application log.
    /// </summary>
    static class Log
    {
        public static void Write(string msg)
        {
            Declarations.lm.WriteToLog("ExcelOperate", "Write", LogManager.MessageType.ERR, msg);
        }
    }
}
