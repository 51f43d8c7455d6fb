using System;

namespace IPScanner
{
    class clsIsWow64Bit
    {
        public static bool Is64Bit()
        {
            try
            {
                if (IntPtr.Size == 8)
                    return true; // 64-bit programs run only on Win64
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
