/*
 * Wraps the Win32 private-profile (INI) functions for one file, whose path is given to the
 * constructor and used by every call. The write methods call WritePrivateProfileString, and one
 * overload can skip keys that already hold a value. IniReadValue reads one key into a
 * 255-character buffer. SectionNames and ReadSection copy a null-separated list out of unmanaged
 * memory and split it on null characters. Exceptions are swallowed: writes fail silently, and
 * reads return "" or null.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IPScanner
{
    public class IniManager
    {
        // Declare all the Win32 API used by the class
        #region "Win32 APIS Declarations"

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);


        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern UInt32 GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, UInt32 nSize, string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, uint nSize, string lpFileName);
		#endregion

		/// <summary>
		/// Public and read on every call, so changing it redirects all later reads and writes to
		/// another file.
		/// </summary>
		public string path;


        //Constructor: Set the INI filename to be used     
        public IniManager(string INIPath)
		{
			path = INIPath;
		}

        //write methods
        public void IniWriteValue(string Section, string Key, string Value)
        {
            try
            {
                WritePrivateProfileString(Section, Key, Value, this.path);
            }
            catch
            {
            }
        }

		public void IniWriteValue(string Section, string Key, string Value, bool ForceUpdt)
		{
            try
            {
			// When ForceUpdt is false, the value is written only if the existing one is empty or
			// whitespace, so current settings are kept and only blanks get this value.
			if (ForceUpdt)
			{
                    WritePrivateProfileString(Section, Key, Value, this.path);
			}
			else
			{
                    if (IniReadValue(Section, Key).Trim() == "")
                    {
                        WritePrivateProfileString(Section, Key, Value, this.path);
					}
				}
            }
            catch
            {
            }

        }
 
        //read methods
        public string IniReadValue(string Section, string Key)
        {
            try
            {
            // The size of 255 includes the terminator, so the API truncates values to 254
            // characters.
            StringBuilder temp = new StringBuilder(255);

                // A missing key or file yields the default "".
                int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);

            return temp.ToString();
            }
            catch
			{
                return "";
            }
        }

        public string[] SectionNames()
        {
            try
            {
                // 32767 bytes is the largest buffer handed to the API, and longer name lists are
                // truncated.
                uint MAX_BUFFER = 32767; //Max bufferentry
                IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER);
                uint bytesReturned = GetPrivateProfileSectionNames(pReturnedString, MAX_BUFFER, this.path);

                // Zero means no sections or no readable file. That case returns null rather than
                // an empty array.
                if (bytesReturned == 0)
                {
                    Marshal.FreeCoTaskMem(pReturnedString);
                    return null;
                }

                // The returned count leaves out the final list terminator, so sections A and B
                // arrive as "A\0B\0" and become ["A", "B"] after the trim and split.
                string local = Marshal.PtrToStringAnsi(pReturnedString, (int)bytesReturned).ToString();

                Marshal.FreeCoTaskMem(pReturnedString);

                //use of Substring below removes terminating null for split
                return local.Substring(0, local.Length - 1).Split('\0');
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Reads data from the [Section]
        /// </summary>
        public string[] ReadSection(string section)
        {
            // The buffer is 2048 bytes, and the API truncates sections longer than that.
            const int bufferSize = 2048;
            StringBuilder sb = new StringBuilder();

            IntPtr pBuffer = Marshal.AllocCoTaskMem(bufferSize);
            try
            {
            UInt32 bytesReturned = GetPrivateProfileSection(section, pBuffer, bufferSize, this.path);

            // Stops one byte before the count to drop the last null. Each byte is cast straight to
            // a char, so non-ASCII ANSI bytes map to the Latin-1 characters with the same codes.
            for (int i = 0; i < ((long)bytesReturned - 1); i++)
            {
                sb.Append((char)Marshal.ReadByte(IntPtr.Add(pBuffer, i)));
            }
            }
            catch
			{
                // Returns null on an exception, and the finally block still frees the buffer.
                return null;
            }
            finally
            {
                Marshal.FreeCoTaskMem(pBuffer);
            }

            // Each entry is a "key=value" line. An empty or missing section gives a one-element
            // array holding "".
            return sb.ToString().Split('\0');
        }
    }
}
