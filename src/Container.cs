/*
 * Runs a borderless, maximized WinForms shell around an external program. On load it swaps the
 * application.xml descriptor files, refreshes the dotnet.dll, internet.dll and serial.txt files,
 * and launches Lib.ZKITAP_PATH through EXEOpener. It then polls Lib.LOG_PATH every 500 ms for
 * one-line commands: minimize, toggle the window size, delete dotnet.dll, start a process or open
 * a link. On close the descriptor swap is undone and dotnet.dll is removed. A second path finds a
 * key embedded in an "<name>-<key>.exe" file name, checks it with a web service using the C:
 * volume serial, and can write it into an encrypted ImWin32 file.
 */
namespace bralaVel
{
    using BralaVel;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;

    public class Container : Form
    {
        // Fields
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Win32 SetWindowPos flag values and the zero HWND_TOP handle, kept as named constants.
        /// </summary>
        private const uint SWP_FRAMECHANGED = 0x20;
        private const uint SWP_NOSIZE = 1;
        private const uint SWP_SHOWWINDOW = 0x40;
        private static readonly IntPtr HWND_TOP = new IntPtr(0);
        private Timer timer;
        private string kitapId;
        /// <summary>
        /// Passed by DosyaBulKeyOku as the starting value of AddFiles' parameter of the same name;
        /// inside AddFiles that parameter hides this field.
        /// </summary>
        private static string bulunanDosya;
        /// <summary>
        /// AddFiles hands its match back through this static field. Because it is static, a value
        /// persists between searches, and in DosyaBulKeyOku a non-null value takes precedence over
        /// files found by the earlier folder and removable-drive passes.
        /// </summary>
        private static string bulunanDosya_;
        private Label lblKeyKonrolleri;
        private ProgressBar pb1;
        private Panel pnlKey;
        private Button btnAramayiGec;
        private Label lblBekle;

        public Container()
        {
            this.InitializeComponent();
            // Leaves an empty log file, so the first TimerTick reads a null line, does nothing and
            // deletes the file; a command is seen only after the file is written again.
            ClearText(Lib.LOG_PATH);
        }

        /// <summary>
        /// Applies a pending ImWin32 update. The first imwin32_update.dll found anywhere under
        /// assets overwrites classlibraries\ImWin32.dll and is then deleted, so each delivered
        /// update is copied once. Without an assets folder the method returns at once.
        /// </summary>
        private void GuncellemedeYeniImwin32VarsaYerineAt()
        {
            if (!Directory.Exists(Application.StartupPath + "\\assets"))
                return;

            string[] files = new string[] { "" };
            files = System.IO.Directory.GetFiles(Application.StartupPath + "\\assets", "imwin32_update.dll", System.IO.SearchOption.AllDirectories);
            Application.DoEvents();

            if (files.Length > 0)
            {
                File.Copy(files[0], Application.StartupPath + "\\classlibraries\\ImWin32.dll", true);
                File.Delete(files[0]);
            }
        }

        /// <summary>
        /// Replaces each of the first ilkkacByte bytes b with (byte)(256 - b) and keeps the rest.
        /// Running it twice with the same count restores the file, because 256 - (256 - b) is b
        /// again modulo 256.
        /// </summary>
        public static void DosyaSifrele(int ilkkacByte, string dosyaYolu)
        {
            byte[] icerik = File.ReadAllBytes(dosyaYolu);
            int icerikLength = icerik.Length;
            // A count of zero means the whole file. With a count of zero, the first branch below
            // is taken and its per-byte delay applies to every byte.
            if (ilkkacByte == 0)
                ilkkacByte = icerikLength;

            byte[] encryptedIcerik = new byte[icerikLength];
            if (icerikLength >= ilkkacByte)
            {
                for (int i = 0; i < ilkkacByte; i++)
                {
                    // Worked values: 1 becomes 255, 200 becomes 56, and 0 becomes 256, which the
                    // byte cast wraps back to 0.
                    encryptedIcerik[i] = (byte)(256 - icerik[i]);
                    Application.DoEvents();
                    // Each transformed byte pumps messages and sleeps 5 ms, so a 20-byte file
                    // takes about 100 ms.
                    System.Threading.Thread.Sleep(5);
                }

                // Copies the untouched tail. For a 10-byte file and count 4, bytes 0–3 are
                // inverted and bytes 4–9 are copied as they are.
                Array.Copy(icerik, ilkkacByte, encryptedIcerik, ilkkacByte, encryptedIcerik.Length - ilkkacByte);
            }
            else
            {
                // A count larger than the file inverts every byte, without the delay.
                for (int i = 0; i < icerikLength; i++)
                    encryptedIcerik[i] = (byte)(256 - icerik[i]);
            }

            File.WriteAllBytes(dosyaYolu, encryptedIcerik);
        }

        private void Container_Load(object sender, EventArgs e)
        {
            // dotnet.dll holds "true" while this form is open; FormClosed and the "delete
            // dotnet.dll" log command remove it.
            File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\dotnet.dll", "true");
            // Net effect, traced from the resting state {application.xml, applicationC.xml}:
            // application.xml is moved to applicationN.xml, then applicationC.xml becomes
            // application.xml. From {application.xml, applicationN.xml} alone, the steps end in
            // the same two files they started with. File.Move throws if the target exists, so each
            // move is preceded by a check or a delete.
            if (!File.Exists(Application.StartupPath + @"\META-INF\AIR\applicationC.xml"))
            {
                if (File.Exists(Application.StartupPath + @"\META-INF\AIR\applicationN.xml"))
                {
                    if (File.Exists(Application.StartupPath + @"\META-INF\AIR\application.xml"))
                    {
                        File.Move(Application.StartupPath + @"\META-INF\AIR\application.xml", Application.StartupPath + @"\META-INF\AIR\applicationC.xml");
                        File.Move(Application.StartupPath + @"\META-INF\AIR\applicationN.xml", Application.StartupPath + @"\META-INF\AIR\application.xml");
                    }
                }
            }
            if (File.Exists(Application.StartupPath + @"\META-INF\AIR\application.xml"))
            {
                if (File.Exists(Application.StartupPath + @"\META-INF\AIR\applicationN.xml"))
                    File.Delete(Application.StartupPath + @"\META-INF\AIR\applicationN.xml");
                File.Move(Application.StartupPath + @"\META-INF\AIR\application.xml", Application.StartupPath + @"\META-INF\AIR\applicationN.xml");
            }
            // Makes sure the following move into application.xml has a free target.
            if (File.Exists(Application.StartupPath + @"\META-INF\AIR\application.xml"))
                File.Delete(Application.StartupPath + @"\META-INF\AIR\application.xml");
            if (File.Exists(Application.StartupPath + @"\META-INF\AIR\applicationC.xml"))
                File.Move(Application.StartupPath + @"\META-INF\AIR\applicationC.xml", Application.StartupPath + @"\META-INF\AIR\application.xml");
            lblBekle.Visible = true;
            // Centers the wait label. For the 1600×900 designer size and the 371×20 label, Left is
            // 614 and Top is 440.
            lblBekle.Left = (this.Width - lblBekle.Width) / 2;
            lblBekle.Top = (this.Height - lblBekle.Height) / 2;
            Application.DoEvents();

            GuncellemedeYeniImwin32VarsaYerineAt();

            pnlKey.Visible = false;
            // The form stays hidden while the serial, network and launch steps run, and is shown
            // again at the end.
            this.Visible = false;

            this.SerialOlustur();
            // Deleting first keeps a marker from an earlier run from surviving when there is no
            // connection now; the file is recreated only when CheckNet reports one.
            if (File.Exists(Path.Combine(Application.StartupPath, "internet.dll")))
                File.Delete(Path.Combine(Application.StartupPath, "internet.dll"));
            if (CheckNet())
            {
                using (StreamWriter writer = new StreamWriter(Path.Combine(Application.StartupPath, "internet.dll"), true))
                {
                    writer.WriteLine("true");
                }
                Application.DoEvents();
            }

            EXEOpener exeOpener = new EXEOpener();
            // Launches the external program with this form passed as the host; the timer starts
            // only after the launch call returns.
            exeOpener.Open(this, Lib.ZKITAP_PATH, null, false, true);
            exeOpener.StartExeCloseListener();
            //Main Timer
            this.timer = new Timer();
            this.timer.Interval = 500;
            this.timer.Tick += new EventHandler(this.TimerTick);
            this.timer.Start();

            lblBekle.Visible = false;
            this.Visible = true;
        }


        /// <summary>
        /// Every 500 ms, processes the log file if it exists.
        /// </summary>
        public void TimerTick(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(Lib.LOG_PATH))
            {
                // ReadLog can open a modal dialog, which runs its own message loop. Disabling the
                // timer keeps further ticks from re-entering while that dialog is open.
                this.timer.Enabled = false;
                ReadLog(Lib.LOG_PATH);
                // ReadLog recreates the file as empty through ClearText, so deleting it here is
                // what stops the next tick from seeing the file again.
                System.IO.File.Delete(Lib.LOG_PATH);
                this.timer.Enabled = true;
            }
        }

        /// <summary>
        /// Executes the command in the first line of the file; later lines are ignored. An empty
        /// file gives a null line, which matches no branch. All exceptions are swallowed.
        /// </summary>
        public void ReadLog(string txtYol)
        {

            try
            {
                FileStream fs = new FileStream(txtYol, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);

                string line = sr.ReadLine();

                sr.Close();
                fs.Close();
                if (line == "delete dotnet.dll")
                {
                    if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\dotnet.dll"))
                        File.Delete(System.Windows.Forms.Application.StartupPath + @"\dotnet.dll");
                    ClearText(txtYol);
                }
                else if (line == "minimized")
                {
                    Minimize();
                    ClearText(txtYol);
                }
                else if (line == "resized")
                {
                    Resized();
                    ClearText(txtYol);
                }
                else if (line != "" && line != null)
                {
                    if (line.StartsWith("app|"))
                    {
                        // Replace removes every "app|", not only the prefix. For example,
                        // "app|notepad.exe" starts "notepad.exe".
                        string uygulama = line.Replace("app|", "");
                        Process.Start(uygulama);
                        ClearText(txtYol);
                    }
                    else
                    {
                        // Any other non-empty line is treated as a link and shown in a modal
                        // IEForm.
                        OpenIE(line);
                        ClearText(txtYol);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Creates the file or truncates it to zero length, and closes the handle at once.
        /// </summary>
        public void ClearText(string txtYol)

        {

            File.Create(txtYol).Close();
        }

        /// <summary>
        /// ShowDialog blocks until the IEForm closes, which also holds up ReadLog and TimerTick
        /// until then.
        /// </summary>
        public void OpenIE(string link)
        {
            IEForm ieForm = new IEForm(link);
            ieForm.anaForm = this;
            ieForm.ShowDialog(this);
        }

        public void OpenExeForm(string exeYol)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ExeForm exeForm = new ExeForm(exeYol);
            exeForm.anaForm = this;
            exeForm.ShowDialog(this);
        }

        public void Minimize()
        {
            this.WindowState = FormWindowState.Minimized;
        }

        bool resized = false;
        /// <summary>
        /// Toggles between a framed window at two thirds of the primary screen and borderless full
        /// screen. For a 1920×1080 screen, the window is placed at (144, 74) and sized 1296×756,
        /// with the extra 16 and 36 pixels added on top of the two-thirds size.
        /// </summary>
        public void Resized()
        {
            if (!resized)
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                float screenWidth = SystemInformation.PrimaryMonitorSize.Width;
                float screenheight = SystemInformation.PrimaryMonitorSize.Height;
                this.WindowState = FormWindowState.Normal;
                
                this.Location = new Point(System.Convert.ToInt16(screenWidth / 12 - 16f), System.Convert.ToInt16(screenheight / 12 - 16f));
                float width = screenWidth / 1.5f;
                width += 16;
                float height = screenheight / 1.5f;
                height += 36;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Width = System.Convert.ToInt16(width);
                this.Height = System.Convert.ToInt16(height);
                EXEOpener exe = new EXEOpener();
                // EXEOpener.Konumla receives the form after its bounds have changed, in both
                // branches.
                exe.Konumla(this);
                resized = true;
            }
            else
            {
                this.Location = new Point(0, 0);
                this.WindowState = FormWindowState.Maximized;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                EXEOpener exe = new EXEOpener();
                exe.Konumla(this);
                resized = false;
            }
        }

        private void Container_Paint(object sender, PaintEventArgs e)
        {

        }

        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// Asks wininet whether Windows reports an internet connection; the connection-type flags
        /// are discarded.
        /// </summary>
        public static bool CheckNet()
        {
            int Desc;
            return InternetGetConnectedState(out Desc, 0);
        }

        /// <summary>
        /// Reads the VolumeSerialNumber of the C: drive through WMI and writes it as one line to
        /// serial.txt. The file is deleted first, so the append-mode writer starts from an empty
        /// file.
        /// </summary>
        private void SerialOlustur()
        {
            string Drive = "C";
            ManagementObject disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + Drive + @":""");
            disk.Get();
            string Serial = disk["VolumeSerialNumber"].ToString();
            if (File.Exists(Path.Combine(Application.StartupPath, "serial.txt")))
                File.Delete(Path.Combine(Application.StartupPath, "serial.txt"));
            using (StreamWriter writer = new StreamWriter(Path.Combine(Application.StartupPath, "serial.txt"), true))
            {
                writer.WriteLine(disk["VolumeSerialNumber"].ToString());
            }
            // A count of 0 inverts the whole file, including the line break, at about 5 ms per
            // byte.
            DosyaSifrele(0, Path.Combine(Application.StartupPath, "serial.txt"));
        }

        /// <summary>
        /// Sends the key, the C: volume serial and the book id to the service, and returns true
        /// only for a status of 3. Any failure returns false, including a network error, a missing
        /// comma or a missing colon.
        /// </summary>
        private bool ServisKeyKontrolYap(string dosyaAdindanKey, string kitapId)
        {
            bool v = false;
            try
            {
                Application.DoEvents();
                //SERIAL ALIP KEY RETURNLE
                string Drive = "C";
                ManagementObject disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + Drive + @":""");
                disk.Get();
                string Serial = disk["VolumeSerialNumber"].ToString();
                Application.DoEvents();

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://www.quizservice.example/testlermobil/kullaniciKeySet?key=" + dosyaAdindanKey + "&makineId=" + Serial + "&kitapId=" + kitapId);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                string strResult = new StreamReader(response.GetResponseStream()).ReadToEnd();
                Application.DoEvents();
                // Parsing example: a response whose second comma-separated piece is "s":"3"
                // becomes s:3 once quotes and spaces are removed, so last_part[1] is "3".
                string[] first_part = strResult.Split(',');
                string[] last_part = first_part[1].Replace('\"', ' ').Replace(" ", "").Split(':');
                if (last_part[1] == "3")
                    v = true;
            }
            catch (Exception exception2)
            {
                exception2.Message.ToString();
            }
            return v;
        }

        /// <summary>
        /// Returns the first line of the file with every ".exe" removed, so "Kitap.exe" gives
        /// "Kitap". The check is case-sensitive. An empty file gives "", and a null line makes
        /// Replace throw, which is caught and also returns "".
        /// </summary>
        public static string ReadLogDosyaIsmi(string txtYol)
        {
            string dosyaIsmi = "";
            try
            {
                FileStream fs = new FileStream(txtYol, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);

                string line2 = sr.ReadLine();

                sr.Close();
                fs.Close();
                if (line2 != "")
                {
                    dosyaIsmi = line2.Replace(".exe", "");
                    
                }
            }
            catch (Exception)
            {

            }
            return dosyaIsmi;
        }

        /// <summary>
        /// Looks for "&lt;name&gt;-*.exe" in stages, each tried only if the previous one found
        /// nothing. The order is Desktop (recursive), Downloads (recursive), Documents (top level),
        /// removable drives, then every other ready drive through AddFiles. The key is then cut out
        /// of the found file name.
        /// </summary>
        private string DosyaBulKeyOku(string exeDosyaIsmiUzantisiz)
        {
            string EXENINKeyIcinde_ = "";
            try
            {
                lblKeyKonrolleri.Text = "Key okumak için kaynak exe dosyanız aranıyor...";

                List<DriveInfo> runDrivers;
                string[] files = new string[] { "" };
                lblKeyKonrolleri.Text = "Key içeren Exe dosyanız aranıyor... [Masaüstü]";
                Application.DoEvents();
                string userKullanicilar = Environment.GetEnvironmentVariable("USERPROFILE");
                string userKullanici = Path.Combine(userKullanicilar, "Desktop");

                //Masaüstünde aranıyorrr...
                files = System.IO.Directory.GetFiles(userKullanici, exeDosyaIsmiUzantisiz + "-*.exe", System.IO.SearchOption.AllDirectories);
                lblKeyKonrolleri.Text = "Bulunamadı... [Masaüstü]";
                lblKeyKonrolleri.Text = "Key içeren Exe dosyanız aranıyor... [İndirilenler]";
                Application.DoEvents();
                // A stage counts as a miss when there are no results or the first path is shorter
                // than 3 characters.
                if (files.Length == 0 || files[0].Length < 3)
                {
                    //İndirilenlerde aranıyorrr...
                    userKullanici = Path.Combine(userKullanicilar, "Downloads");
                    files = System.IO.Directory.GetFiles(userKullanici, exeDosyaIsmiUzantisiz + "-*.exe", System.IO.SearchOption.AllDirectories);
                }
                lblKeyKonrolleri.Text = "Bulunamadı... [İndirilenler]";
                Application.DoEvents();
                lblKeyKonrolleri.Text = "Key içeren Exe dosyanız aranıyor... [Belgelerim]";
                if (files.Length == 0 || files[0].Length < 3)
                {
                    //Belgelerimde aranıyorrr...
                    userKullanici = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    // Documents is searched only at its top level; the earlier folders include
                    // subfolders.
                    files = System.IO.Directory.GetFiles(userKullanici, exeDosyaIsmiUzantisiz + "-*.exe", System.IO.SearchOption.TopDirectoryOnly);
                }
                lblKeyKonrolleri.Text = "Bulunamadı... [Belgelerim]";
                Application.DoEvents();
                System.Threading.Thread.Sleep(200);
                lblKeyKonrolleri.Text = "Key içeren Exe dosyanız aranıyor... [Flash Diskler]";
                if (files.Length == 0 || files[0].Length < 3)
                {
                    //Bilgisayarın sadece flash diskleri Exeleri aranıyorrr...
                    DriveInfo[] s = DriveInfo.GetDrives();
                    runDrivers = new List<DriveInfo>();
                    foreach (DriveInfo item0 in s)
                    {
                        Application.DoEvents();
                        if (item0.DriveType == DriveType.Removable && item0.IsReady == true)
                        {
                            runDrivers.Add(item0);
                            Application.DoEvents();
                        }
                    }
                    foreach (DriveInfo di in runDrivers)
                    {
                        Application.DoEvents();
                        userKullanici = di.RootDirectory.ToString();
                        lblKeyKonrolleri.Text = "Key içeren Exe dosyanız aranıyor... [" + userKullanici + "]";
                        files = System.IO.Directory.GetFiles(userKullanici, exeDosyaIsmiUzantisiz + "-*.exe", System.IO.SearchOption.AllDirectories);
                        // Stops at the first removable drive with a match and keeps that drive's
                        // results in files.
                        if (files.Length > 0)
                        {
                            userKullanici = userKullanici.Replace("\\", "");
                            break;
                        }
                    }
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(200);
                if (files.Length == 0 || files[0].Length < 3)
                {
                    //Bilgisayarın sabit diskleri Exeleri aranıyorrr...
                    DriveInfo[] s2 = DriveInfo.GetDrives();
                    runDrivers = new List<DriveInfo>();
                    foreach (DriveInfo item0 in s2)
                    {
                        Application.DoEvents();
                        if (item0.DriveType != DriveType.Removable && item0.IsReady == true)
                        {
                            Application.DoEvents();
                            runDrivers.Add(item0);
                        }
                    }
                    foreach (DriveInfo di in runDrivers)
                    {
                        Application.DoEvents();
                        userKullanici = di.RootDirectory.ToString();
                        lblKeyKonrolleri.Text = "Key içeren Exe dosyanız aranıyor... [" + userKullanici + "]";
                        // AddFiles reports through bulunanDosya_; the loop stops at the first
                        // drive after which that field is set.
                        AddFiles(userKullanici, bulunanDosya, exeDosyaIsmiUzantisiz);
                        if (bulunanDosya_ != null)
                        {
                            userKullanici = userKullanici.Replace("\\", "");
                            break;
                        }
                    }
                }

                // Extraction example: for D:\x\Kitap-AB12CD (1).exe, the text between the last
                // backslash and ".exe" is "Kitap-AB12CD (1)". Removing "Kitap-" gives "AB12CD
                // (1)", and cutting at the space gives "AB12CD". Likewise, "Kitap-AB12_copy.exe"
                // gives "AB12".
                if (!(files.Length == 0 || files[0].Length <= 3) || (bulunanDosya_ != null && bulunanDosya_.Length > 3))
                {
                    Application.DoEvents();
                    if(bulunanDosya_ == null)
                    {
                        bulunanDosya_ = files[0];
                    }
                    int ilk = bulunanDosya_.LastIndexOf(@"\");
                    // Uppercasing both sides makes the ".exe" lookup case-insensitive.
                    int son = bulunanDosya_.ToUpper().LastIndexOf(".exe".ToUpper());
                    EXENINKeyIcinde_ = bulunanDosya_.Substring(ilk + 1, son - ilk - 1);
                    EXENINKeyIcinde_ = EXENINKeyIcinde_.Replace(exeDosyaIsmiUzantisiz + "-", "");
                    int p = EXENINKeyIcinde_.IndexOf(" ");
                    if (p > -1)
                        EXENINKeyIcinde_ = EXENINKeyIcinde_.Substring(0, p);
                    p = EXENINKeyIcinde_.IndexOf("(");
                    if (p > -1)
                        EXENINKeyIcinde_ = EXENINKeyIcinde_.Substring(0, p);
                    p = EXENINKeyIcinde_.IndexOf("_");
                    if (p > -1)
                        EXENINKeyIcinde_ = EXENINKeyIcinde_.Substring(0, p);
                    EXENINKeyIcinde_ = EXENINKeyIcinde_.Replace(" ", "");
                }
                lblKeyKonrolleri.Text = "Key Kod içeren exe bulunamadı.";
                Application.DoEvents();
                System.Threading.Thread.Sleep(200);
            }
            catch (Exception ex)
            {
                // An exception, such as GetFiles reaching an inaccessible subfolder during a
                // recursive search, ends every remaining stage and returns the empty string.
                ex.Message.ToString();
            }
            return EXENINKeyIcinde_;
        }

        /// <summary>
        /// Depth-first search from path. Each directory that holds a match sets bulunanDosya_ to
        /// its first match and returns without visiting its own subfolders. An inaccessible
        /// directory is skipped without stopping the walk.
        /// </summary>
        private static void AddFiles(string path, string bulunanDosya, string exeDosyaIsmiUzantisiz)
        {
            Application.DoEvents();
            try
            {
                // Skips AppData folders under C:\Users, any path containing "$", and paths
                // containing \xampp, program files, windows or programdata. The test is on the
                // lowercased full path.
                if ((path.ToLower().Contains("c:\\users") && path.ToLower().Contains("appdata")) || (path.ToLower().Contains("$") || path.ToLower().Contains("\\xampp") || path.ToLower().Contains("program files") || path.ToLower().Contains("windows") || path.ToLower().Contains("programdata")))
                {

                }
                else
                {
                    string[] files = System.IO.Directory.GetFiles(path, exeDosyaIsmiUzantisiz + "-*.exe");
                    foreach (string file in files)
                    {
                        if (bulunanDosya == null)
                        {
                            // The parameter is a local copy, so this assignment does not affect
                            // the caller. After a child call returns, the parent loop goes on to
                            // its next subfolder, and a later match overwrites bulunanDosya_.
                            bulunanDosya = file;
                            bulunanDosya_ = file;
                            return;
                        }
                    }

                    string[] subdirs = System.IO.Directory.GetDirectories(path);
                    foreach (string subdir in subdirs)
                    {
                        AddFiles(subdir, bulunanDosya, exeDosyaIsmiUzantisiz);
                    }
                }

            }
            catch (System.UnauthorizedAccessException)
            {
            }
            catch (Exception)
            {

            }
        }
        
        
        /// <summary>
        /// Decrypts the file with MainCryptography, replaces the value of its key attribute, then
        /// re-encrypts and rewrites it. It also stores the encrypted key in Lib.keyTrueFilePath.
        /// </summary>
        private void Imwin32yeKeyBasKeyTrueTxtOlustur(string imWin32yolu, string key)
        {
            MainCryptography c = new MainCryptography();
            string metin = c.SetDecrypt(imWin32yolu);
            Application.DoEvents();
            int ilk = metin.IndexOf(" key=");
            // " key=" is 5 characters, so the search from ilk + 5 finds the opening quote at y,
            // and son is the closing quote. For example, <a key="old" b="1"> first becomes <a
            // key="" b="1">, and the Insert turns it into <a key="NEW" b="1">.
            int y = metin.IndexOf('"', ilk + 5);
            string gecici = metin.Substring(0, y + 1);
            int son = metin.IndexOf('"', y + 1);
            gecici += metin.Substring(son, (metin.Length) - son);
            metin = gecici;
            metin = metin.Insert(y + 1, key);
            Application.DoEvents();
            string yenibirData = c.SetEncryptMetin(metin);
            Application.DoEvents();

            // The old file is deleted before the re-encrypted text is written in its place.
            File.Delete(imWin32yolu);

            Application.DoEvents();
            File.WriteAllText(imWin32yolu, yenibirData);
            Application.DoEvents();
            string keytrue = c.SetEncryptMetin(key);
            File.WriteAllText(Lib.keyTrueFilePath, keytrue);
            Application.DoEvents();
        }
        
        /// <summary>
        /// Reverses the swap done in Container_Load. From {application.xml, applicationN.xml},
        /// application.xml goes back to applicationC.xml and applicationN.xml becomes
        /// application.xml again. This restores the state the form found at load.
        /// </summary>
        private void Container_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (File.Exists(Application.StartupPath + @"\META-INF\AIR\application.xml"))
            {
                if (File.Exists(Application.StartupPath + @"\META-INF\AIR\applicationC.xml"))
                    File.Delete(Application.StartupPath + @"\META-INF\AIR\applicationC.xml");
                File.Move(Application.StartupPath + @"\META-INF\AIR\application.xml", Application.StartupPath + @"\META-INF\AIR\applicationC.xml");
            }
            if (File.Exists(Application.StartupPath + @"\META-INF\AIR\application.xml"))
                File.Delete(Application.StartupPath + @"\META-INF\AIR\application.xml");
            if (File.Exists(Application.StartupPath + @"\META-INF\AIR\applicationN.xml"))
            {
                File.Move(Application.StartupPath + @"\META-INF\AIR\applicationN.xml", Application.StartupPath + @"\META-INF\AIR\application.xml");
            }
            // Removes the marker written at load, if the log command has not already removed it.
            if (File.Exists(System.Windows.Forms.Application.StartupPath + @"\dotnet.dll"))
                File.Delete(System.Windows.Forms.Application.StartupPath + @"\dotnet.dll");

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The key panel and the wait label start hidden; Load shows the wait
        /// label only while its setup steps run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Container));
            this.lblKeyKonrolleri = new Label();
            this.pb1 = new ProgressBar();
            this.pnlKey = new Panel();
            this.btnAramayiGec = new Button();
            this.lblBekle = new Label();
            this.pnlKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblKeyKonrolleri
            // 
            this.lblKeyKonrolleri.BackColor = Color.Transparent;
            this.lblKeyKonrolleri.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.lblKeyKonrolleri.ForeColor = Color.WhiteSmoke;
            this.lblKeyKonrolleri.Location = new Point(7, 12);
            this.lblKeyKonrolleri.Name = "lblKeyKonrolleri";
            this.lblKeyKonrolleri.Size = new Size(652, 41);
            this.lblKeyKonrolleri.TabIndex = 0;
            this.lblKeyKonrolleri.Text = "Key kontrolleri yapılıyor. Lütfen bekleyiniz...";
            this.lblKeyKonrolleri.TextAlign = ContentAlignment.TopCenter;
            // 
            // pb1
            // 
            this.pb1.Location = new Point(183, 59);
            this.pb1.MarqueeAnimationSpeed = 50;
            this.pb1.Maximum = 10;
            this.pb1.Minimum = 1;
            this.pb1.Name = "pb1";
            this.pb1.Size = new Size(307, 14);
            this.pb1.Style = ProgressBarStyle.Marquee;
            this.pb1.TabIndex = 1;
            this.pb1.Value = 1;
            // 
            // pnlKey
            // 
            this.pnlKey.BackColor = Color.DimGray;
            this.pnlKey.Controls.Add(this.btnAramayiGec);
            this.pnlKey.Controls.Add(this.lblKeyKonrolleri);
            this.pnlKey.Controls.Add(this.pb1);
            this.pnlKey.Location = new Point(458, 196);
            this.pnlKey.Name = "pnlKey";
            this.pnlKey.Size = new Size(666, 88);
            this.pnlKey.TabIndex = 2;
            this.pnlKey.Visible = false;
            // 
            // btnAramayiGec
            // 
            this.btnAramayiGec.BackColor = Color.DimGray;
            this.btnAramayiGec.ForeColor = Color.White;
            this.btnAramayiGec.Location = new Point(559, 59);
            this.btnAramayiGec.Name = "btnAramayiGec";
            this.btnAramayiGec.Size = new Size(88, 25);
            this.btnAramayiGec.TabIndex = 2;
            this.btnAramayiGec.Text = "Aramayı geç";
            this.btnAramayiGec.UseVisualStyleBackColor = false;
            this.btnAramayiGec.Visible = false;
            // 
            // lblBekle
            // 
            this.lblBekle.AutoSize = true;
            this.lblBekle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.lblBekle.Location = new Point(607, 160);
            this.lblBekle.Name = "lblBekle";
            this.lblBekle.Size = new Size(371, 20);
            this.lblBekle.TabIndex = 3;
            this.lblBekle.Text = "İçerikler kontrol ediliyor. Lütfen Bekleyiniz . . .";
            this.lblBekle.Visible = false;
            // 
            // Container
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1600, 900);
            this.Controls.Add(this.lblBekle);
            this.Controls.Add(this.pnlKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Container";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TransparencyKey = Color.FromArgb(192, 255, 192);
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.Container_FormClosed);
            this.Load += new EventHandler(this.Container_Load);
            this.Paint += new PaintEventHandler(this.Container_Paint);
            this.pnlKey.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
