/*
 * Encrypts and decrypts strings with AES using the key and IV fixed in this class, exchanging
 * ciphertext as Base64. ZaszyfrujHaslo writes the text through a CryptoStream into memory and
 * Base64-encodes the bytes; OdszyfrujHaslo reverses those steps. Empty input gives an empty string
 * in both directions.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace eldanix
{
    internal static class Syfer
    {
        private static readonly byte[] Klucz = Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_SECRET_KEY!"); // 32 znaki AES-256
        private static readonly byte[] IV = Encoding.UTF8.GetBytes("REPLACE_IV_16_B!");           // 16 znaków

        public static string ZaszyfrujHaslo(string prosteHaslo)
        {
            if (string.IsNullOrEmpty(prosteHaslo)) return "";

            using Aes aesAlg = Aes.Create();
            aesAlg.Key = Klucz;
            aesAlg.IV = IV;

            ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            using var msEncrypt = new MemoryStream();
            // Disposing this block flushes the writer and makes the CryptoStream write its final
            // padded block, so ToArray must come after it.
            using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
            using (var swEncrypt = new StreamWriter(csEncrypt))
            {
                swEncrypt.Write(prosteHaslo);
            }
            return Convert.ToBase64String(msEncrypt.ToArray());
        }
        public static string OdszyfrujHaslo(string zaszyfrowaneHaslo)
        {
            if (string.IsNullOrEmpty(zaszyfrowaneHaslo)) return "";

            try
            {
                using Aes aesAlg = Aes.Create();
                aesAlg.Key = Klucz;
                aesAlg.IV = IV;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using var msDecrypt = new MemoryStream(Convert.FromBase64String(zaszyfrowaneHaslo));
                using var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
                using var srDecrypt = new StreamReader(csDecrypt);
                return srDecrypt.ReadToEnd();
            }
            catch
            {
                // Bad Base64, a wrong key or broken padding all end here as an empty string,
                // indistinguishable from empty input.
                return "";
            }
        }
    }
}
