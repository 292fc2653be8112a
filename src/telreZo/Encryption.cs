/*
 * Encrypts and decrypts strings with DES through a lazily created shared instance. The key is the
 * UTF-8 encoding of the first eight key characters, one static IV serves every call, and
 * ciphertext is carried as Base64. On any exception each method returns its input unchanged, so
 * the result alone doesn't show whether the operation ran.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace telreZo
{
    public class Encryption
    {
        private static object lockobj = new object();
        private static Encryption instance;
        public static Encryption Instance
        {
            get
            {
                // The outer test skips the lock once the instance exists; the inner one stops two
                // threads that both passed it from each making an instance.
                if (instance == null)
                {
                    lock (lockobj)
                    {
                        if (instance == null)
                        {
                            instance = new Encryption();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 加密向量
        /// </summary>
        private static byte[] IV = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="encryptString"></param>
        /// <param name="encryptKey"></param>
        /// <returns></returns>
        public string EncryptDES(string encryptString, string encryptKey)
        {
            try
            {
                // Fewer than eight characters make Substring throw, and non-ASCII ones give more
                // than eight bytes, which DES rejects; both land in the catch.
                byte[] byKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));

                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, dcsp.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // PKCS7 padding always adds 1 to 8 bytes: 5-byte "hello" becomes 8 cipher bytes,
                // which is 12 Base64 characters.
                cs.FlushFinalBlock();
                return System.Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return encryptString;
            }
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="decryptString"></param>
        /// <param name="decryptKey"></param>
        /// <returns></returns>
        public string DecryptDES(string decryptString, string decryptKey)
        {
            try
            {
                byte[] byKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
                // Non-Base64 text throws here; a wrong key usually fails at FlushFinalBlock's
                // padding check.
                byte[] inputByteArray = Convert.FromBase64String(decryptString);


                DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream();

                CryptoStream cs = new CryptoStream(ms, dcsp.CreateDecryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                return decryptString;
            }
        }
    }
}
