namespace bralaVel
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Container());
            // The book leaves an update record; noUpdate.dll is the "Bu ekranı birdaha gösterme" answer.
            if ((File.Exists(Lib.updateTxtPath) || File.Exists(Lib.publisherUpdateTxtPath)) && !File.Exists(Application.StartupPath + "\\noUpdate.dll"))
                Application.Run(new frmUpdateScreen());
        }
    }
}
