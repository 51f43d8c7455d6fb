/*
 * Appends one tab-separated entry per call to a log file in an ApplicationLog folder, creating the
 * folder and the file on first use. A new file first gets a header with the application name, the
 * executing assembly's product version, the column titles and a separator line. Each call opens,
 * writes and closes the file on its own, so nothing but the two static strings is shared between
 * calls.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace ReadLockFile
{
    class CLog
    {
        public static string LogFileName = "ReadLockFile.log";
        public static string Separator = "=================================================================================";
        /// <summary>
        /// Log 파일 저장
        /// </summary>
        public void WriteToLog(string Fun, string Type, string Msg)
        {
            FileStream _FileStream = null;
            StreamWriter _StreamWriter = null;

            string Path = string.Empty;

            try
            {

                // The folder is resolved from the process's current working directory, so the log
                // moves if that directory changes.
                Path = Environment.CurrentDirectory + @"\ApplicationLog";

                if (Directory.Exists(Path) == false)
                {
                    Directory.CreateDirectory(Path);
                }

                Path = Path + @"\" + LogFileName;

                if (File.Exists(Path))
                {
                    // FileShare.ReadWrite lets other handles read or write the log while this
                    // entry is appended.
                    _FileStream = new FileStream(Path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    _StreamWriter = new StreamWriter(_FileStream);
                }
                else
                {
                    // CreateNew throws if the file appears between the existence check and this
                    // call, and that exception goes to the catch below.
                    _FileStream = new FileStream(Path, FileMode.CreateNew, FileAccess.ReadWrite);

                    _StreamWriter = new StreamWriter(_FileStream);

                    _StreamWriter.WriteLine("Application Name : ReadLockFile");
                    _StreamWriter.WriteLine("Version : " + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion);
                    _StreamWriter.WriteLine(Environment.NewLine);

                    _StreamWriter.WriteLine("DateTime" + "\t" + "FunName" + "\t" + "Type" + "\t" + "Msg");
                    _StreamWriter.WriteLine(Separator + Environment.NewLine);
                }

                // DateTime.Now is turned into text with the current culture's format.
                _StreamWriter.WriteLine(DateTime.Now + "\t" + Fun + "\t" + Type + "\t" + Msg);

                // Closing the writer flushes its buffered text to the file.
                _StreamWriter.Close();
                _StreamWriter.Dispose();
                _FileStream.Close();
                _FileStream.Dispose();

            }
            catch (Exception ex)
            {
                // Any failure, including a missing folder permission or a locked file, is reported
                // in a message box instead of being rethrown.
                MessageBox.Show("Error : " + ex.ToString());
            }
            finally
            {
                // A stream opened before a failure is closed, so the next entry can open the log.
                if (_FileStream != null) { _FileStream.Dispose(); }
            }
        }

    }
}
