/*
 * Removes scheduler entries that launch communicationchannel.exe from an agent's scheduler ini
 * file. ScheduleManager reads the agent install path from HKLM, picking the registry subkey by
 * process pointer size, and appends the ini's relative path. It then walks every section and calls
 * IniWriteValue with null key and value for each section whose ExecutableName contains that
 * executable name. RegManager wraps registry reads, writes, deletes and counts, turning any
 * exception into null, false, 0 or an empty string instead of letting it propagate.
 */
namespace ReadLockFile
{
    using System;
    using System.Windows.Forms;

    internal class RegManager
    {
        /// <summary>
        /// Opens the subkey read-only and uppercases the value name before lookup. It returns null
        /// when the subkey is missing, when the value is missing (GetValue gives null and the cast
        /// keeps it null), or when the value is not a string, since the failed cast is caught.
        /// </summary>
        public static string ReadReg(Microsoft.Win32.RegistryKey baseRegistryKey, string subKey, string KeyName)
        {
            Microsoft.Win32.RegistryKey regKey = baseRegistryKey.OpenSubKey(subKey);
            if (regKey == null)
            {
                return null;
            }

            try
            {
                return (string)regKey.GetValue(KeyName.ToUpper());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Runs on both the return and catch paths, so the opened key is closed whatever
                // GetValue does.
                regKey.Close();
            }
        }

        /// <summary>
        /// CreateSubKey opens the path or creates every missing level. The value name is stored
        /// uppercased, matching ReadReg's lookup, and any failure, such as denied write access,
        /// yields false.
        /// </summary>
        public static bool WriteReg(Microsoft.Win32.RegistryKey baseRegistryKey, string subKey, string KeyName, object Value)
        {
            try
            {
                Microsoft.Win32.RegistryKey regKey = baseRegistryKey.CreateSubKey(subKey);
                regKey.SetValue(KeyName.ToUpper(), Value);
                regKey.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes a single named value, not a key, and does not uppercase the name. Because
        /// CreateSubKey is used, a missing subkey is created rather than reported, and a missing
        /// value makes DeleteValue throw, which returns false.
        /// </summary>
        public static bool DeleteRegKey(Microsoft.Win32.RegistryKey baseRegistryKey, string subKey, string KeyName)
        {
            try
            {
                Microsoft.Win32.RegistryKey regKey = baseRegistryKey.CreateSubKey(subKey);
                if (regKey == null)
                {
                    return true;
                }

                regKey.DeleteValue(KeyName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true both when the tree was deleted and when the subkey was already absent;
        /// false means only that an exception occurred.
        /// </summary>
        public static bool DeleteRegSubKeyTree(Microsoft.Win32.RegistryKey baseRegistryKey, string subKey)
        {
            try
            {
                Microsoft.Win32.RegistryKey regKey = baseRegistryKey.OpenSubKey(subKey);
                if (regKey != null)
                {
                    baseRegistryKey.DeleteSubKeyTree(subKey);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A missing subkey and an error both give 0, the same as a key with no children.
        /// </summary>
        public static int RegSubKeyCount(Microsoft.Win32.RegistryKey baseRegistryKey, string subKey)
        {
            try
            {
                Microsoft.Win32.RegistryKey regKey = baseRegistryKey.OpenSubKey(subKey);
                if (regKey != null)
                {
                    return regKey.SubKeyCount;
                }

                return 0;
            }

            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// As with RegSubKeyCount, 0 covers a missing key, an error and a key with no values.
        /// </summary>
        public static int ValueCount(Microsoft.Win32.RegistryKey baseRegistryKey, string subKey)
        {
            try
            {
                Microsoft.Win32.RegistryKey regKey = baseRegistryKey.OpenSubKey(subKey);
                if (regKey != null)
                {
                    return regKey.ValueCount;
                }

                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Scans the direct children of subKey and, for each child whose CmpKeyName value equals
        /// CmpValue ignoring case, reads GetKeyValue. Later matches overwrite earlier ones, so with
        /// children A and B both matching, B's value is returned. A missing subKey makes regKey
        /// null, and the resulting exception returns an empty string.
        /// </summary>
        public static string EnumRegKeys(Microsoft.Win32.RegistryKey baseRegistryKey, string subKey, string CmpKeyName, string CmpValue, string GetKeyValue)
        {
            string GetKeyData = string.Empty;
            try
            {
                Microsoft.Win32.RegistryKey regKey = baseRegistryKey.OpenSubKey(subKey);
                foreach (string subkey in regKey.GetSubKeyNames())
                {
                    Microsoft.Win32.RegistryKey skey = regKey.OpenSubKey(subkey);
                    if (skey != null)
                    {
                        // Convert.ToString of a missing (null) value gives an empty string, so an
                        // empty CmpValue matches children that lack CmpKeyName.
                        string sRegValue = Convert.ToString(skey.GetValue(CmpKeyName));
                        if (sRegValue.Equals(CmpValue, StringComparison.OrdinalIgnoreCase))
                        {
                            GetKeyData = Convert.ToString(skey.GetValue(GetKeyValue));
                        }
                        skey.Close();
                    }
                }
                regKey.Close();

                return GetKeyData;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static bool IsRegExists(Microsoft.Win32.RegistryKey baseRegistryKey, string subKey)
        {
            try
            {
                Microsoft.Win32.RegistryKey regKey = baseRegistryKey.OpenSubKey(subKey);

                if (regKey == null)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    internal class ScheduleManager
    {
        /// <summary>
        /// Returns null when the key or the InstallationPath value is absent, because ReadReg
        /// returns null in those cases.
        /// </summary>
        private string GetAgtInstallPath()
        {
            string strAgtInstallPath = System.String.Empty;

            try
            {
                string strx86SubKey = "Software\\SAAZOD";

                string strx64SubKey = "Software\\wow6432node\\SAAZOD";
                string strSubKey = "";

                if (Is64Bit())
                {
                    strSubKey = strx64SubKey;
                }
                else
                {
                    strSubKey = strx86SubKey;
                }

                strAgtInstallPath = RegManager.ReadReg(Microsoft.Win32.Registry.LocalMachine, strSubKey, "InstallationPath");
                return strAgtInstallPath;
            }
            catch (Exception)
            {
                return strAgtInstallPath;
            }
        }

        /// <summary>
        /// IntPtr.Size reports the bitness of the running process, not of the operating system.
        /// </summary>
        public static bool Is64Bit()
        {
            try
            {
                if (IntPtr.Size == 8)
                {
                    return true; // 64-bit programs run only on Win64
                }
                else
                {
                    return false; // 32-bit programs run on both 32-bit and 64-bit Windows
                }
            }
            catch
            {
                return false; // Error
            }
        }

        public bool DeleteSchedule()
        {
            try
            {
                string strExecName = string.Empty;
                // If no install path is found, null concatenates as empty, so this becomes the
                // relative path "\Configuration\SYMELIAScheduler.ini".
                string strFileName = GetAgtInstallPath() + @"\Configuration\SYMELIAScheduler.ini";
                IniManager iniObj = new IniManager(strFileName);
                string[] SchdNames = iniObj.SectionNames();

                for (int i = 0; i < SchdNames.Length; i++)
                {
                    strExecName = iniObj.IniReadValue(SchdNames[i], "ExecutableName").Trim();

                    // Case-insensitive substring test, so a value such as
                    // "C:\Agent\CommunicationChannel.exe" matches.
                    if (strExecName.Trim().ToLower().IndexOf("communicationchannel.exe") != -1)
                    {
                        iniObj.IniWriteValue(SchdNames[i], null, null);
                    }
                }

                // Returns true even when no section matched; false only when reading the file or
                // writing a section throws.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
