using System;

namespace IPScanner
{
    class clsEncDecAE256
    {
        public string EncryptString(string strData)
        {
            try
            {
                zWPSupport.AES256 zWPSupportObj = (zWPSupport.AES256)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("88565CBB-406B-431F-BE79-66F8E3F67490")));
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
                zWPSupport.AES256 zWPSupportObj = (zWPSupport.AES256)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("88565CBB-406B-431F-BE79-66F8E3F67490")));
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
