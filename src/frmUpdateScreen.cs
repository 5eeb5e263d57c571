/*
 * Asks whether a found update should be packed back into the user's original executable, and exits
 * the application whatever the answer. Load starts a 40-second timer that exits unless a button
 * stops it first. On yes, an expected exe name is read from a file and exeDosyaBul searches user
 * folders and drives for a matching exe. A key file is then decrypted, and WinRAR packs the parent
 * of the startup folder into that exe as a self-extracting archive, after which its Exited handler
 * opens the exe's folder and exits. No, a timeout and closing the window all delete the update
 * text files and exit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using System.Security.Principal;
namespace bralaVel
{
    public partial class frmUpdateScreen : Form
    {
        /// <summary>
        /// Used only to decrypt the key file contents in btnEvet_Click.
        /// </summary>
        BralaVel.MainCryptography sifrele = new BralaVel.MainCryptography();
        /// <summary>
        /// Both button handlers stop this timer before their own work, so it cannot fire during the
        /// search or the packing.
        /// </summary>
        System.Windows.Forms.Timer tmrKapatma;
        public frmUpdateScreen()
        {
            InitializeComponent();
        }
        string acikKey = "";
        /// <summary>
        /// Path returned by exeDosyaBul. Null or empty means no exe was found, and the update is
        /// abandoned.
        /// </summary>
        string tahminiExeYol;
        /// <summary>
        /// Static, so a path found once stays for the life of the process and is returned by later
        /// searches, even from other instances; AddFilesExe also writes it.
        /// </summary>
        static string bulunanExe_;
        /// <summary>
        /// Folder opened in Explorer after packing. It stays "c:" until btnEvet_Click sets it to
        /// the found exe's folder.
        /// </summary>
        string secilenExeKlasor = "c:";
        private void frmUpdateScreen_Load(object sender, EventArgs e)
        {
            tmrKapatma = new System.Windows.Forms.Timer();
            tmrKapatma.Enabled = true;
            // 40000 ms means 40 seconds without an answer before Kapatiliyor exits the program.
            tmrKapatma.Interval = 40000;
            tmrKapatma.Tick += new EventHandler(TmrKapatma_Tick);
            tmrKapatma.Start();
        }
        private void TmrKapatma_Tick(object sender, EventArgs e)
        {
            Kapatiliyor("Program kapatılıyor...");
        }
        /// <summary>
        /// Searches for name + "*.exe", so "kitap" also matches "kitap (1).exe". Each stage runs
        /// only while the previous ones found nothing: Desktop and Downloads with subfolders, then
        /// Documents at top level only, then each ready removable drive with subfolders, then each
        /// other ready drive's root only.
        /// </summary>
        private string exeDosyaBul(string exeDosyaIsmiUzantisiz)
        {
            try
            {
                string[] files;
                string userProfilePath = Environment.GetEnvironmentVariable("USERPROFILE");
                string searchPath = Path.Combine(userProfilePath, "Desktop");
                files = AltKlasorlerdeAra(searchPath, exeDosyaIsmiUzantisiz + "*.exe");
                if (files.Length == 0 || files[0].Length < 3) //Bulunmadıysa bir çok kullanıcı indirilenler dosyasına kaydediyor.
                {
                    searchPath = Path.Combine(userProfilePath, "Downloads");
                    files = AltKlasorlerdeAra(searchPath, exeDosyaIsmiUzantisiz + "*.exe");
                }
                if (files.Length == 0 || files[0].Length < 3) //Bulunmadıysa belgelerimi arar.
                {
                    searchPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    files = Directory.GetFiles(searchPath, exeDosyaIsmiUzantisiz + "*.exe", SearchOption.TopDirectoryOnly);
                }

                DriveInfo[] drives = DriveInfo.GetDrives();
                if (files.Length == 0 || files[0].Length < 3)
                {
                    List<DriveInfo> driveListExernal = new List<DriveInfo>();
                    foreach (var drive in drives)
                    {
                        // IsReady leaves out drives without media, so their roots are never
                        // listed.
                        if (drive.DriveType == DriveType.Removable && drive.IsReady == true)
                        {
                            driveListExernal.Add(drive);
                        }
                    }
                    foreach (var exDrive in driveListExernal)
                    {
                        searchPath = exDrive.RootDirectory.ToString();
                        files = AltKlasorlerdeAra(searchPath, exeDosyaIsmiUzantisiz + "*.exe");
                        // The loop stops at the first removable drive with any match; later drives
                        // are not searched.
                        if (files.Length != 0)
                        {
                            searchPath = searchPath.Replace("\\", "");
                            break;
                        }
                    }
                }
                if (files.Length == 0 || files[0].Length < 3)
                {
                    List<DriveInfo> driveListNotExernal = new List<DriveInfo>();
                    foreach (var drive in drives)
                    {
                        if (drive.DriveType != DriveType.Removable && drive.IsReady == true)
                        {
                            driveListNotExernal.Add(drive);
                        }
                    }
                    foreach (var exDrive in driveListNotExernal)
                    {
                        searchPath = exDrive.RootDirectory.ToString();
                        files = Directory.GetFiles(searchPath, exeDosyaIsmiUzantisiz + "*.exe", SearchOption.TopDirectoryOnly);
                        if (files.Length != 0)
                        {
                            searchPath = searchPath.Replace("\\", "");
                            break;
                        }
                        // When bulunanExe_ already holds a path from an earlier call, only the
                        // first root is scanned before the loop ends.
                        if (bulunanExe_ != null)
                        {
                            searchPath = searchPath.Replace("\\", "");
                            break;
                        }
                    }
                }

                // An earlier result wins. files[0] is taken only while bulunanExe_ is still null,
                // so a later call with another name still returns the first path.
                if (bulunanExe_ == null)
                    if (files.Length != 0)
                        bulunanExe_ = files[0];
            }
            catch (Exception) { }
            return bulunanExe_;
        }
        /// <summary>
        /// Directory.GetFiles with subfolders, except that a folder that can't be read is skipped
        /// instead of ending the whole search.
        /// </summary>
        private static string[] AltKlasorlerdeAra(string klasor, string desen)
        {
            // Files already collected in a folder are kept when listing its subfolders is refused.
            // Exceptions other than UnauthorizedAccessException, such as PathTooLongException,
            // propagate to the caller.
            List<string> bulunanlar = new List<string>();
            try
            {
                bulunanlar.AddRange(Directory.GetFiles(klasor, desen));
                foreach (string altKlasor in Directory.GetDirectories(klasor))
                    bulunanlar.AddRange(AltKlasorlerdeAra(altKlasor, desen));
            }
            catch (UnauthorizedAccessException) { }
            return bulunanlar.ToArray();
        }
        public static void AddFilesExe(string path, string bulunanExe, string exeDosyaIsmiUzantisiz)
        {
            try
            {
                if ((path.ToLower().StartsWith("d:\\") && path.Length <= 4) || (path.ToLower().Contains("c:\\users") && path.ToLower().Contains("appdata"))
                    || path.ToLower().Contains("$") || path.ToLower().Contains("\\xampp") || path.ToLower().Contains("program files")
                    || path.ToLower().Contains("windows") || path.ToLower().Contains("programdata"))
                {
                }
                else
                {
                    string[] exes = Directory.GetFiles(path, exeDosyaIsmiUzantisiz + "*.exe");
                    foreach (string exe in exes)
                    {
                        // bulunanExe is passed by value, so assigning it never reaches the caller.
                        // Only bulunanExe_ carries the first match out, and only when null was
                        // passed in.
                        if (bulunanExe == null)
                        {
                            bulunanExe = exe;
                            bulunanExe_ = exe;
                            break;
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException) { }
        }
        private void PaketIcerikUpdateYapWinrar(string secilenExeninYolu)
        {
            // d is the startup folder. Its parent is both the extraction Path in the script and
            // the folder packed, e.g. startup C:\App\bin packs C:\App.
            DirectoryInfo d = new DirectoryInfo(Application.StartupPath);
            lblAnaDurum.Text = "ayarlar.txt oluşturuluyor...";
            // Script written to ayarlar.txt and handed to WinRAR with -z, which stores it as the
            // archive comment the self-extractor reads. Setup names the program run after
            // extraction.
            string msgSFX = "; The comment below contains SFX script commands" +
                "\nPath=" + d.Parent.FullName +
                "\nSetup=zKitap.exe" +
                "\nSilent=2" +
                "\nOverwrite=1" +
                "\nUpdate=U" +
                "\nTitle=Akilli Tahta Uygulamasi" +
                "\nText" +
                "\n{" +
                "\nAkilli Tahta Uygulaması" +
                "\n}";
            File.WriteAllText(Application.StartupPath + "\\ayarlar.txt", msgSFX);
            string parent = d.Parent.FullName;
            if (acikKey.Length > 0)
            {
                parent = parent + "-" + acikKey;
            }
            lblAnaDurum.Text = "Kitabınızın güncel hali exe dosyası olarak paketleniyor. \nLütfen bekleyiniz...";
            // DoEvents and a short sleep let the label repaint before the thread blocks in
            // WaitForExit.
            Application.DoEvents();
            Thread.Sleep(100);

            // "a" adds to an archive named by the found exe path. -ep1 drops the base folder from
            // stored names, -r recurses, -sfx makes the archive self-extracting with default.sfx,
            // -iimg and -iicon take the logo and icon from the parent folder, and -z attaches the
            // script.
            string winRarArguman = "a -ep1 -r -sfxdefault.sfx -iimg\"" + d.Parent.FullName + "\\ico.bmp\" -iicon\"" + d.Parent.FullName + "\\ico.ico\" \"" + secilenExeninYolu + "\" \"" + d.Parent.FullName + "//\" -z\"" + Application.StartupPath + "\\ayarlar.txt\"";
            Process process = new Process();
            ProcessStartInfo procWinRarStart = new ProcessStartInfo();
            procWinRarStart.WindowStyle = ProcessWindowStyle.Hidden;
            // winrar.exe must be in the startup folder; if it is missing, Start throws
            // Win32Exception.
            procWinRarStart.FileName = Application.StartupPath + "\\winrar.exe";
            procWinRarStart.Arguments = winRarArguman;
            process.EnableRaisingEvents = true;
            // Exited then runs on this form's thread, which owns the label and the message loop.
            process.SynchronizingObject = this;
            process.StartInfo = procWinRarStart;
            process.Exited += new EventHandler(ProcessWinrar_Exited);
                
            process.Start();
            // The form's thread waits here until WinRAR ends, so the window does not respond while
            // packing.
            process.WaitForExit();
        }
        private void ProcessWinrar_Exited(object sender, EventArgs e)
        {
             // Deletes both update text files and shows the result. Explorer opens only when a
             // path was found, and the application then exits.
             if (File.Exists(Lib.updateTxtPath)) File.Delete(Lib.updateTxtPath);
             if (File.Exists(Lib.publisherUpdateTxtPath)) File.Delete(Lib.publisherUpdateTxtPath);
             lblAnaDurum.Text = "Kaynak exe güncellendi. \nExe nin bulunduğu klasör açılıyor.Program kapatılıyor...";
              Application.DoEvents();
               Thread.Sleep(500);
               if (tahminiExeYol != null)
                   Process.Start("explorer.exe", secilenExeKlasor);
             
                    Application.Exit();
        }
        private void frmUpdateScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
          
            // Closing the window by any route, including Application.Exit from the other handlers,
            // deletes the same files again (guarded by File.Exists) and exits.
            if (File.Exists(Lib.updateTxtPath)) File.Delete(Lib.updateTxtPath);
            if (File.Exists(Lib.publisherUpdateTxtPath)) File.Delete(Lib.publisherUpdateTxtPath);
                Application.DoEvents();
                Thread.Sleep(500);
                Application.Exit();
        }
        private void Kapatiliyor(string mesaj)
        {
            // Hides every control except the main label, which then shows the message.
            lblDurum.Visible = lblDurumUst.Visible = btnEvet.Visible = btnHayir.Visible = chkGosterme.Visible = false;
            if (File.Exists(Lib.updateTxtPath)) File.Delete(Lib.updateTxtPath);
            if (File.Exists(Lib.publisherUpdateTxtPath)) File.Delete(Lib.publisherUpdateTxtPath);
            lblAnaDurum.Visible = true;
            lblAnaDurum.Text = mesaj;
            // The label repaints before the 2-second Sleep blocks the thread. Application.Exit
            // then ends the message loop and returns to the caller.
            Application.DoEvents();
            Thread.Sleep(2000);
            Application.Exit();
        }
        private void btnHayir_Click(object sender, EventArgs e)
        {
            chkGosterme.Visible = false;
            tmrKapatma.Stop();
            Kapatiliyor("Güncelleme kaynak dosyanıza aktarılmadı. \nSon güncelleme tekrar sorulmayacak. Program kapatılıyor...");
            // Runs after Kapatiliyor has returned, so a checked box still writes the marker.
            // StreamWriter in append mode creates noUpdate.dll with the line "true", and only when
            // the file is absent.
            if (chkGosterme.Checked)
                if (!File.Exists(Application.StartupPath + "\\noUpdate.dll"))
                {
                    using (StreamWriter outputFile = new StreamWriter(Path.Combine(Application.StartupPath, "noUpdate.dll"), true))
                    {
                        outputFile.WriteLine("true");
                    }
                }
        }
        private void btnEvet_Click(object sender, EventArgs e)
        {
            chkGosterme.Visible = false;
            if (chkGosterme.Checked)
                if (!File.Exists(Application.StartupPath + "\\noUpdate.dll"))
                {
                    using (StreamWriter outputFile = new StreamWriter(Path.Combine(Application.StartupPath, "noUpdate.dll"), true))
                    {
                        outputFile.WriteLine("true");
                    }
                }
            tmrKapatma.Stop();
            lblDurum.Visible = lblDurumUst.Visible = btnEvet.Visible = btnHayir.Visible = false;
            Application.DoEvents();
            Thread.Sleep(100);
            lblAnaDurum.Text = "Kaynak exe dosyanız aranıyor. Lütfen bekleyiniz...";
            Application.DoEvents();
            Thread.Sleep(300);
            string exeName = "";
            // The name read here becomes the prefix of the "*.exe" search pattern. If there is no
            // name file or the name is null, the search is skipped and tahminiExeYol stays null.
            if (File.Exists(Lib.fileNameTxtPath))
            {
                exeName = bralaVel.Container.ReadLogDosyaIsmi(Lib.fileNameTxtPath);                
                if (exeName != null)
                    tahminiExeYol = exeDosyaBul(exeName);
            }

            if (tahminiExeYol == null || tahminiExeYol == "")
            {
                Kapatiliyor("Güncelleme aktarılmadı.\n Exe dosyası aranan dizinlerde bulunamadı. Program kapatılıyor...");
                return;
            }
            lblAnaDurum.Text = "Güncellenecek kaynak exe dosyanız için hızlı taramada önerilen dosya bulundu.";
            Application.DoEvents();
            Thread.Sleep(100);

            string strTemp;

            // The key file is read and decrypted into acikKey before packing starts.
            strTemp = Lib.ReadKeyTrueDll(Lib.keyTrueFilePath);
            acikKey = sifrele.SetDecryptKeyTrueDll(strTemp);

            if (File.Exists(Lib.updateTxtPath)) File.Delete(Lib.updateTxtPath);
            if (File.Exists(Lib.publisherUpdateTxtPath)) File.Delete(Lib.publisherUpdateTxtPath);
            secilenExeKlasor = tahminiExeYol.Substring(0, tahminiExeYol.LastIndexOf(Path.DirectorySeparatorChar));
            lblAnaDurum.Text = "Kaynak dosyalar paketleniyor...";
            Application.DoEvents();
            Thread.Sleep(100);
            // Packing runs synchronously inside this click handler, and the exit follows from
            // WinRAR's Exited handler.
            PaketIcerikUpdateYapWinrar(tahminiExeYol);
        }
    }
}
