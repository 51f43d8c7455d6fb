/*
 * Wraps the kernel32 private-profile functions to read and write one INI file, whose path is set
 * in the constructor. Every call goes straight to the file with no caching. Failures are
 * swallowed: a write is ignored, and a read returns an empty string or null.
 */
using System;
using System.Linq;
using System.Text;

namespace ReadLockFile
{
    using System.Runtime.InteropServices;

    public class IniManager
    {
        //ini 파일 경로
        public string path;

        #region DLLImport
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, uint nSize, string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, uint nSize, string lpFileName);
        #endregion

        //경로 입력
        public IniManager(string INIPath)
        {
            path = INIPath;
        }

        //Section(Category), Key, Input Value
        public void IniWriteValue(string Section, string Key, string Value)
        {
            try
            {
                WritePrivateProfileString(Section, Key, Value, this.path);
            }
            catch { }
        }

        //입력한 Section(Category), Key의 Value를 불러옴
        public string IniReadValue(string Section, string Key)
        {
            try
            {
                // Values longer than the 255-character buffer are cut short, and a missing key
                // yields the empty default.
                StringBuilder buffer = new StringBuilder(255);

                GetPrivateProfileString(Section, Key, "", buffer, 255, this.path);

                return buffer.ToString();
            }
            catch
            {
                return "";
            }
        }

        //해당 파일의 모든 Section을 불러옴
        public string[] SectionNames()
        {
            try
            {
                // 32767 bytes is the buffer size handed to GetPrivateProfileSectionNames.
                uint MAX_BUFFER = 32767;

                IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER);

                uint bytesReturned = GetPrivateProfileSectionNames(pReturnedString, MAX_BUFFER, path);
                // A zero count, meaning the file has no sections or could not be read, returns
                // null rather than an empty array.
                if (bytesReturned == 0)
                {
                    Marshal.FreeCoTaskMem(pReturnedString);
                    return null;
                }
                // Names come back separated by null characters, and the returned count leaves out
                // the final terminator; for sections A and B the buffer reads "A\0B\0" with a
                // count of 4.
                string bstr = Marshal.PtrToStringAnsi(pReturnedString, (int)bytesReturned);

                Marshal.FreeCoTaskMem(pReturnedString);

                // Dropping the last null before splitting gives ["A","B"] instead of a trailing
                // empty entry.
                return bstr.Substring(0, bstr.Length - 1).Split('\0');
            }
            catch
            {
                return null;
            }
        }

        //해당 Section의 모든 Value를 불러옴
        public string[] ReadSection(string section)
        {
            StringBuilder sb = new StringBuilder();

            IntPtr pReturnedString = Marshal.AllocCoTaskMem(2048);

            try
            {
                uint bytesReturned = GetPrivateProfileSection(section, pReturnedString, 2048, path);
                // Each byte becomes one char, and the last byte, the final entry's terminator, is
                // skipped. For "k=1\0j=2\0" with a count of 8, seven bytes are copied, giving
                // ["k=1","j=2"]. With a count of 0 the loop does not run and the result is one
                // empty string.
                for (int i = 0; i < (long)bytesReturned - 1; i++)
                    sb.Append((char)Marshal.ReadByte(IntPtr.Add(pReturnedString, i)));

                return sb.ToString().Split('\0');
            }
            catch
            {
                return null;
            }
            finally
            {
                // The unmanaged buffer is freed on every path, including after an exception.
                Marshal.FreeCoTaskMem(pReturnedString);
            }
        }

    }//end class IniManager
}//end namespace ReadLockFile
