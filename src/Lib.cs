/*
 * Holds paths in the startup folder and the shared state of the browser overlay. Its two helpers
 * make MainCryptography output usable in a URL query and read a file, giving empty text when the
 * read fails.
 */
namespace bralaVel
{
    using BralaVel;
    using System;
    using System.IO;
    using System.Windows.Forms;

    public static class Lib
    {
        public static string LOG_PATH = Application.StartupPath + "\\log.txt";
        public static string LOGZ_PATH = Application.StartupPath + "\\logz.txt";
        public static string ZKITAP_PATH = Application.StartupPath + "\\zKitap.exe";
        public static string updateTxtPath = Application.StartupPath + "\\update.txt";
        public static string publisherUpdateTxtPath = Application.StartupPath + "\\publisherupdate.txt";
        public static string fileNameTxtPath = Application.StartupPath + "\\fileName.txt";
        public static string keyTrueFilePath = Application.StartupPath + "\\keyTrue.dll";

        // Set by IEForm and EXEOpener.OpenTarayici for the browser overlay.
        public static float browserR;
        public static int kapatIkonX;
        public static int kapatIkonY;
        public static int browserProcessId;

        public static string Encrypt(string metin)
        {
            // Base64 can contain +, / and =. EscapeDataString turns these into %2B, %2F and %3D,
            // so the value passes through a query unchanged.
            return Uri.EscapeDataString(new MainCryptography().SetEncryptMetin(metin));
        }

        public static string ReadKeyTrueDll(string dosyaYolu)
        {
            try
            {
                return File.ReadAllText(dosyaYolu);
            }
            catch (Exception)
            {
                // Any failure, such as a missing file, gives "" instead of an exception.
                // SetDecryptKeyTrueDll turns "" back into "".
                return "";
            }
        }
    }
}
