// Stand-in for zWPSupport.AES256, the RMM agent's COM class that encrypts the stored
// passwords. COM activation does not exist under Mono, so the interface names a plain managed
// class as its CoClass and `new zWPSupport.AES256()` makes one. It does real AES-256 (CBC, a
// random IV in front of the cipher text) with a key of its own; the text is Base64.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace zWPSupport
{
    [ComImport]
    [Guid("3B1C8F2E-6A4D-4E55-9C1B-2F7D0A6E9B41")]
    [CoClass(typeof(AES256Class))]
    public interface AES256
    {
        string CrypAES256(string data);
        string DCrypAES256(string data);
    }

    [Guid("88565CBB-406B-431F-BE79-66F8E3F67490")]
    public class AES256Class : AES256
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("zWPSupport stand-in key for the RMM Scanning Tool port"));

        public string CrypAES256(string data)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(data ?? string.Empty);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>An empty text, such as a password never set, decrypts to an empty text.</summary>
        public string DCrypAES256(string data)
        {
            if (string.IsNullOrEmpty(data)) { return string.Empty; }
            byte[] cipher = Convert.FromBase64String(data);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(cipher, iv, iv.Length);
                aes.IV = iv;
                using (var plain = new MemoryStream())
                {
                    using (var crypto = new CryptoStream(plain, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        crypto.Write(cipher, iv.Length, cipher.Length - iv.Length);
                    }
                    return Encoding.UTF8.GetString(plain.ToArray());
                }
            }
        }
    }
}
