using System;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Microsoft.Win32;
using System.ServiceProcess;

namespace IPScanner {
    class Common
    {
        LogManager lm = new LogManager(Declarations.AppPath + "\\" + System.AppDomain.CurrentDomain.FriendlyName.Split(new char[] { '.' })[0] + "_" + String.Format("{0:MMddyyyy}", DateTime.Now) + ".log", 5);

        #region COMMON

        public static void WriteDataFile(string strData)
        {
            try
            {
                StreamWriter objFile; ;

                if (!File.Exists(Declarations.AppDataPath))
                {
                    objFile = File.CreateText(Declarations.AppDataPath);
                }
                else
                {
                    objFile = File.AppendText(Declarations.AppDataPath);
                }
                objFile.WriteLine(strData);
                objFile.Close();
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("Common", "WriteDataFile", LogManager.MessageType.ERR, ex.Message);
            }
        }

        public static string FormatBytes(long LBytes)
        {
            try
            {
                long lValue = LBytes;

                string sVal = "Bytes";

                if (LBytes > 1024)
                {
                    lValue = (long)(LBytes / 1024.0);
                    sVal = "KB";
                }

                if (lValue > 1024)
                {
                    lValue = (long)(lValue / 1024.0);               // Make MB
                    sVal = "MB";
                }

                if (lValue > 1024)
                {
                    lValue = (long)(lValue / 1024.0);               // Make GB
                    sVal = "GB";

                }

                return lValue.ToString() + " " + sVal;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// This function will encode the sent input as character codes separated by "H"
        /// </summary>
        /// <param name="strRawData"></param>
        /// <returns></returns>
        public static string EncryptData(string strRawData)
        {
            string strCodedData = string.Empty;

            try
            {

                if (strRawData.Length == 0)
                {
                    return "";
                }

                foreach (char Value in strRawData)
                {
                    strCodedData += Convert.ToInt32(Value).ToString() + "H";
                }
                strCodedData = strCodedData.Substring(0, strCodedData.Length - 1);  // Remove the last Symbole from encrypted string
                return strCodedData;
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion
    }
}
