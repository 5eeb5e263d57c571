/*
 * Launches a browser for a prefixed address and shows a borderless, maximized form whose Lime
 * background equals its TransparencyKey, so that only the close icon shows over the browser. The
 * constructor stores the address. Load rewrites it by prefix and then either starts a plain
 * browser window or has EXEOpener open the browser in kiosk mode, places the icon and starts a
 * one-second poll. The poll closes the form once the tracked browser process is gone. Clicking the
 * icon rewrites a settings file, closes the form and re-enables anaForm.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;
using ZBookContainer;
namespace bralaVel
{
    public partial class IEForm : Form
    {
        EXEOpener exeOpener;
        public Form anaForm;
        /// <summary>
        /// Name passed to Process.GetProcessesByName, which takes no extension; tarayiciExe is what
        /// gets launched.
        /// </summary>
        public string tarayici = "iexplore"; //process isim
        public string tarayiciExe = "iexplore.exe"; //process exe
        string path = "portal.example"; //başlangıç parametreleri

        string tarayiciExeYol = "";
        Process[] procs;
        System.Windows.Forms.Timer tmr;
        public IEForm(string path_)
        {
            path = path_; 
            InitializeComponent();         
            Location = new Point(160, 100);
        }
        void IEForm_Load(object sender, EventArgs e)
        {
            bool isLink = false;
            // Screen width as a fraction of 1920 pixels, e.g. 1366 / 1920f ≈ 0.711, stored in Lib
            // rather than used here.
            Lib.browserR = Screen.PrimaryScreen.Bounds.Width / 1920f;
            if (path.Contains("okularti|"))
            {
                path = path.Replace("okularti|", "");
                string[] mirzaURL = path.Split(new char[] { '?' });
                string[] parametreler = mirzaURL[1].Split(new char[] { '&' });
                string value1 = parametreler[0].Split(new char[] { '=' })[1];
                string value2 = parametreler[1].Split(new char[] { '=' })[1];
                string value3 = parametreler[2].Split(new char[] { '=' })[1];
                string value4 = parametreler[3].Split(new char[] { '=' })[1];
                string sifreliStrV = value1 + "|" + value2 + "|" + value3 + "|" + value4;
                sifreliStrV = Lib.Encrypt(sifreliStrV);
                 path = mirzaURL[0] + "?query=" + sifreliStrV;
            }
            else if (path.Contains("link|"))
            {
                 path = path.Replace("link|", "");
                isLink = true;               
            }
            else if (path.Contains("html|"))
            {
                path = path.Replace("html|", "");                 
            }
                    tarayiciExeYol = tarayiciExe;
            exeOpener = new EXEOpener();
            if (isLink)
            {
                // Close does not end this handler. The plain browser window is still started
                // afterwards, and no poll timer is created on this path.
                this.Close();
                Process linkProc = new Process();
                linkProc.StartInfo.FileName = "iexplore";
                linkProc.StartInfo.Arguments = "  " + path;
                linkProc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                linkProc.Start();
            }
            else
            {
                // " -k " asks Internet Explorer for kiosk mode, which covers the screen without
                // toolbars, so this form supplies the only close control.
                exeOpener.OpenTarayici(this, tarayiciExeYol, " -k " + path, false,false);
                // The icon's top edge sits 20 pixels above Lib.kapatIkonY, because its 30-pixel
                // height minus 10 is subtracted.
                pictureBox1.Location = new Point(Lib.kapatIkonX, Lib.kapatIkonY - (pictureBox1.Height-10));
                pictureBox1.Visible = true;
                tmr = new System.Windows.Forms.Timer();
                tmr.Interval = 1000;
                tmr.Enabled = true;
                tmr.Tick += new EventHandler(Tmr_Tick);

            }
        }
        void TmrOneGetir_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The form stays open only while some process with the tarayici name has the id held in
        /// Lib.browserProcessId. When none does, the timer is disabled and the form closes.
        /// </summary>
        void Tmr_Tick(object sender, EventArgs e)
        {
            procs = Process.GetProcessesByName(tarayici);
            
            bool isTarayiciCalisiyor = false;
            foreach (Process item in procs)
            {
                if (item.Id == Lib.browserProcessId)
                {
                    isTarayiciCalisiyor = true;
                }
            }

            if (isTarayiciCalisiyor==false)
            {
                tmr.Enabled = false;                 
                this.Close();
            }
        }

        void IEForm_FormClosed(object sender, FormClosedEventArgs e)
        {                      
            // The close icon can close the overlay while the browser still runs; the poll ends here.
            if (tmr != null) tmr.Dispose();
        }

        void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Deleting and rewriting leaves the file holding only this one setting, so any other
            // content in it is lost.
            if (File.Exists(Lib.LOGZ_PATH)) File.Delete(Lib.LOGZ_PATH);
            File.WriteAllText(Lib.LOGZ_PATH, "zenginlestir=\"false\"");
            this.Close();
            // This runs after Close. A null anaForm throws NullReferenceException here, so it must
            // be assigned before the icon can be clicked.
            anaForm.Enabled = true;
        }

        private void IEForm_MouseMove(object sender, MouseEventArgs e)
        {
        }
    }
}
