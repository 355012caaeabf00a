/*
 * Encrypts text to Base64 and back with DES, using a key and IV fixed in the class. Encrypt turns
 * the text into UTF-8 bytes, runs Transform and Base64-encodes the result; Decrypt reverses each
 * step, so text round-trips only between these two methods.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Velnetia.Suit.Utilities.Security
{
    /// <summary>
    /// DES加密解密，密文为Base64文本
    /// </summary>
    public static class DESProvider
    {
        /// <summary>
        /// Eight ASCII bytes each, the length DES requires for both its key and its IV.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("VelSuit8");

        private static readonly byte[] IV = Encoding.ASCII.GetBytes("GJCache8");

        /// <summary>
        /// 加密
        /// </summary>
        public static string Encrypt(string text)
        {
            // A null text throws here, before any encryption.
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Transform(data, true));
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string Decrypt(string text)
        {
            // Input that is not valid Base64 throws FormatException before decryption starts.
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(Transform(data, false));
        }

        private static byte[] Transform(byte[] data, bool encrypt)
        {
            using (DES des = DES.Create())
            using (ICryptoTransform transform = encrypt ? des.CreateEncryptor(Key, IV) : des.CreateDecryptor(Key, IV))
            using (MemoryStream stream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                {
                    // Disposing cryptoStream at the end of this block writes the final padded
                    // block into stream, so ToArray has to come after the block or the last block
                    // would be missing.
                    cryptoStream.Write(data, 0, data.Length);
                }
                return stream.ToArray();
            }
        }
    }
}
