/*
 * Unit tests that call the cipher, Lib's file helpers and Container's static helpers directly,
 * without starting the program.
 */
using System;
using System.IO;
using BralaVel;
using bralaVel;
using Xunit;

namespace ZBookContainer.Tests
{
    /// <summary>The rules that the jobs rest on, called directly.</summary>
    public class RuleTests
    {
        private readonly MainCryptography cryptography = new MainCryptography();

        [Fact]
        public void TheCipherGivesBackWhatItEncrypted()
        {
            string file = Path.GetTempFileName();
            // Quotes, an empty attribute and non-ASCII letters check that UTF-8 text survives the
            // round trip through a file.
            File.WriteAllText(file, cryptography.SetEncryptMetin("<lisans key=\"\" ürün=\"ğ\"/>"));
            Assert.Equal("<lisans key=\"\" ürün=\"ğ\"/>", cryptography.SetDecrypt(file));
            File.Delete(file);
            Assert.Equal("", cryptography.SetDecryptKeyTrueDll(""));
            // The Base64 ciphertext must differ from the plain text.
            Assert.NotEqual("1|2|3|4", cryptography.SetEncryptMetin("1|2|3|4"));
        }

        [Fact]
        public void EncryptStandsInAQueryAsItIs()
        {
            // The Base64 text of one cipher block always ends in "==".
            string query = Lib.Encrypt("1|2|3|4");
            // Only unreserved characters and % escapes appear, so the value can go into a URL as
            // it is.
            Assert.Matches("^[A-Za-z0-9%._~-]+$", query);
            Assert.Equal("1|2|3|4", cryptography.SetDecryptKeyTrueDll(Uri.UnescapeDataString(query)));
        }

        [Fact]
        public void AFileThatCannotBeReadGivesEmptyText()
        {
            Assert.Equal("", Lib.ReadKeyTrueDll(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
            // A missing file makes both readers return empty text instead of throwing.
            Assert.Equal("", Container.ReadLogDosyaIsmi(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
        }

        [Fact]
        public void ReadLogDosyaIsmiDropsTheExeEnding()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "kitap.exe\nikinci.exe\n");
            // Only the first line is used, and its .exe ending is dropped.
            Assert.Equal("kitap", Container.ReadLogDosyaIsmi(file));
            File.Delete(file);
        }

        /// <summary>
        /// Each of the first ilkkacByte bytes b becomes 256 - b, so 1 becomes 255 and 10 becomes
        /// 246. A count of 0, or a count larger than the file's four bytes, turns every byte.
        /// </summary>
        [Theory]
        [InlineData(2, new byte[] { 255, 246, 3, 4 })]
        [InlineData(0, new byte[] { 255, 246, 253, 252 })]
        [InlineData(9, new byte[] { 255, 246, 253, 252 })]
        public void DosyaSifreleTurnsTheFirstBytes(int ilkkacByte, byte[] expected)
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 10, 3, 4 });
            Container.DosyaSifrele(ilkkacByte, file);
            Assert.Equal(expected, File.ReadAllBytes(file));
            File.Delete(file);
        }
    }
}
