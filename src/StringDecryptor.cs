/*
 * Decrypts a Base64 string with Triple DES, using the key and IV each instance sets on its
 * provider, and returns the text up to the first NUL character. If decryption throws a
 * CryptographicException, the result is an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;


namespace WSLanguages
{
    class StringDecryptor
    {
        private TripleDESCryptoServiceProvider _tdes;
        // placeholder key
        private byte[] _key = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
        private byte[] _iv = { 118, 158, 194, 26, 120, 17, 242, 237 };

        internal StringDecryptor()
        {
            _tdes = new TripleDESCryptoServiceProvider();
            _tdes.Key = _key;
            _tdes.IV = _iv;
        }


        internal string Decrypt(string sEncrypted)
        {
            string plainText = "";
            MemoryStream msDec = null;
            CryptoStream decrStream = null;
            try
            {
                byte[] inputBytes = System.Convert.FromBase64String(sEncrypted);
                msDec = new MemoryStream(inputBytes);
                decrStream = new CryptoStream(msDec, _tdes.CreateDecryptor(), CryptoStreamMode.Read);
                // Plaintext is never longer than its ciphertext, so a buffer the size of the input
                // holds it. Any bytes the read leaves unfilled stay zero.
                byte[] fromEncrypt = new byte[inputBytes.Length];
                decrStream.Read(fromEncrypt, 0, fromEncrypt.Length);
                char[] chars = System.Text.UTF8Encoding.UTF8.GetChars(fromEncrypt);
                for (int i = 0; i < chars.Length; i++)
                {
                    // Stops at the first zero char so that the unfilled tail of the buffer is not
                    // appended to the result.
                    if (chars[i] == '\x00')
                    {
                        break;
                    }
                    plainText = plainText + chars[i];
                }
            }
            catch (CryptographicException)
            {
            }
            finally
            {
                if (decrStream != null)
                {
                    // Close can throw while finishing the transform. Catching it lets Clear,
                    // Dispose and the memory stream cleanup still run.
                    try { decrStream.Close(); } catch (CryptographicException) { }
                    decrStream.Clear();
                    decrStream.Dispose();
                }
                if (msDec != null)
                {
                   msDec.Close();
                   msDec.Dispose();
                }
            }
            return plainText;
        }

    }
}
