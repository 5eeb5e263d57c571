/*
 * A borderless, maximized form, kept off the taskbar, that runs the program at exePath inside
 * itself and closes when that program exits.
 */
namespace bralaVel
{
    using System;
    using System.Windows.Forms;

    /// <summary>Opens a program inside itself, full-screen, and closes when the program ends.</summary>
    public class ExeForm : Form
    {
        public Form anaForm;
        private string exePath;

        public ExeForm(string exePath_)
        {
            exePath = exePath_;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.ExeForm_Load);
        }

        private void ExeForm_Load(object sender, EventArgs e)
        {
            EXEOpener exeOpener = new EXEOpener();
            // With bekle false, Load returns without waiting for the program to end. With
            // formIcineAl true, the program's window is embedded in this form and sized to it.
            exeOpener.Open(this, exePath, null, false, true);
            // This must come after Open, because the listener hooks the static process and form
            // that Open has just set.
            exeOpener.StartExeCloseListener();
        }
    }
}
