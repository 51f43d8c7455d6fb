using System;

namespace IPScanner
{
    class clsEncDecAE256
    {
        public string EncryptString(string strData)
        {
            try
            {
                zWPSupport.AES256 zWPSupportObj = new zWPSupport.AES256();
                return zWPSupportObj.CrypAES256(strData); 
            }
            catch(Exception ex)
            {
                Declarations.lm.WriteToLog("clsEncDecAE256", "EncryptString", LogManager.MessageType.ERR, ex.Message);
                return string.Empty;
            }


        }

        public string DecryptString(string strData)
        {
            try
            {
                zWPSupport.AES256 zWPSupportObj = new zWPSupport.AES256();
                return zWPSupportObj.DCrypAES256(strData);
            }
            catch(Exception ex)
            {
                Declarations.lm.WriteToLog("clsEncDecAE256", "DecryptString", LogManager.MessageType.ERR, ex.Message);
                return string.Empty;
            }

        }
    }
}
