/*
 * Encrypts UTF-8 text with AES under a fixed key and vector, and returns Base64. The reverse path
 * decodes the Base64 and decrypts it. SetDecrypt first reads the Base64 from a file.
 */
namespace BralaVel
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public class MainCryptography
    {
        // The program's own key for the texts that it keeps encrypted (ImWin32.dll, keyTrue.dll, query values).
        private static readonly byte[] anahtar = Encoding.ASCII.GetBytes("bralaVel-ZBookContainer-anahtar!");
        /// <summary>
        /// The key has 32 bytes, which selects AES-256. The vector has 16 bytes, one AES block.
        /// </summary>
        private static readonly byte[] vektor = Encoding.ASCII.GetBytes("bralaVel-vektor!");

        public string SetEncryptMetin(string metin)
        {
            byte[] veri = Encoding.UTF8.GetBytes(metin);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform sifreleyici = aes.CreateEncryptor(anahtar, vektor))
            {
                // The default padding rounds up to whole 16-byte blocks. For example, 7 bytes of
                // "1|2|3|4" become 16 bytes, which give 24 Base64 characters.
                return Convert.ToBase64String(sifreleyici.TransformFinalBlock(veri, 0, veri.Length));
            }
        }

        public string SetDecryptKeyTrueDll(string sifreliMetin)
        {
            // Empty text is returned as it is, without decoding or decrypting.
            if (sifreliMetin == "")
                return "";
            byte[] veri = Convert.FromBase64String(sifreliMetin);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform cozucu = aes.CreateDecryptor(anahtar, vektor))
            {
                return Encoding.UTF8.GetString(cozucu.TransformFinalBlock(veri, 0, veri.Length));
            }
        }

        public string SetDecrypt(string dosyaYolu)
        {
            return SetDecryptKeyTrueDll(File.ReadAllText(dosyaYolu));
        }
    }
}
