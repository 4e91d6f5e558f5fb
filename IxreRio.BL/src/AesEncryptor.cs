/*
 * Encrypts strings to Base64 AES ciphertext and decrypts them back with one fixed key and IV, so
 * any output of EncryptString reads back through DecryptString. Text is UTF-8 both ways.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace IxreRio.BL
{
	public class AesEncryptor
	{
        /// <summary>
        /// Both strings are used as ASCII bytes, so the key's length must be a valid AES key size
        /// (16, 24 or 32 bytes) and the vector's exactly 16, or creating the transform fails.
        /// </summary>
        static string APP_SECRET = "PLACEHOLDER_KEY_0123456789ABCDEF";
        static string VECTOR = "PLACEHOLDER_IV__";
        public static string EncryptString(string clearText)
        {
            byte[] clearBytes = Encoding.UTF8.GetBytes(clearText);

            Aes encryptor = Aes.Create();

            MemoryStream ms = new MemoryStream();
            var ivBytes = Encoding.ASCII.GetBytes(VECTOR);
            var key = Encoding.ASCII.GetBytes(APP_SECRET);
            ICryptoTransform transform = encryptor.CreateEncryptor(key, ivBytes);
            CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);

            cs.Write(clearBytes, 0, clearBytes.Length);
            // Closing writes the final padded block, so ms must be read only after it. With the
            // default PKCS7 padding, 5 bytes of text become one 16-byte block, which is 24 Base64
            // characters.
            cs.Close();

            return Convert.ToBase64String(ms.ToArray());
        }


        public static string DecryptString(string encryptedText)
        {
            // Text that is not valid Base64 throws a FormatException here.
            byte[] cipheredBytes = Convert.FromBase64String(encryptedText);
            // Mono's CryptoStream throws on zero bytes where .NET gives an empty string.
            if (cipheredBytes.Length == 0) return string.Empty;

            MemoryStream ms = new MemoryStream();
            Aes decryptor = Aes.Create();

            var ivBytes = Encoding.ASCII.GetBytes(VECTOR);
            var key = Encoding.ASCII.GetBytes(APP_SECRET);
            ICryptoTransform transform = decryptor.CreateDecryptor(key, ivBytes);
            CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);

            cs.Write(cipheredBytes, 0, cipheredBytes.Length);
            // Closing checks and strips the padding, so a wrong key or damaged ciphertext usually
            // throws at this call.
            cs.Close();

            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
