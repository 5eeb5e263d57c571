namespace bralaVel
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class EXEOpener
    {
        // The program opened in a form, and that form; kept for Konumla on a new EXEOpener.
        private static Process acilanProcess;
        private static Form acilanForm;

        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        /// <summary>
        /// Starts the program; with bekle, returns only once it has ended. With formIcineAl its main
        /// window is put inside the form and fitted to it.
        /// </summary>
        public void Open(Form form, string exePath, string arguments, bool bekle, bool formIcineAl)
        {
            acilanForm = form;
            acilanProcess = Baslat(form, exePath, arguments, bekle, formIcineAl);
            if (formIcineAl)
                Konumla(form);
        }

        /// <summary>
        /// Starts the browser as Open does and puts the overlay's close icon at the top right of
        /// the screen, scaled by Lib.browserR. The book stays what Konumla and the listener act on.
        /// </summary>
        public void OpenTarayici(Form form, string browserExe, string arguments, bool bekle, bool formIcineAl)
        {
            Process tarayici = Baslat(form, browserExe, arguments, bekle, formIcineAl);
            Lib.browserProcessId = tarayici.Id;
            Lib.kapatIkonX = Screen.PrimaryScreen.Bounds.Width - Convert.ToInt32(60 * Lib.browserR);
            Lib.kapatIkonY = Convert.ToInt32(40 * Lib.browserR);
        }

        private static Process Baslat(Form form, string exePath, string arguments, bool bekle, bool formIcineAl)
        {
            Process process = new Process();
            process.StartInfo.FileName = exePath;
            process.StartInfo.Arguments = arguments;
            process.EnableRaisingEvents = true;
            process.Start();
            if (bekle)
                process.WaitForExit();
            if (formIcineAl)
            {
                process.WaitForInputIdle();
                SetParent(process.MainWindowHandle, form.Handle);
            }
            return process;
        }

        /// <summary>
        /// Closes the form that the program was opened in, on the form's own thread, once the
        /// program has ended.
        /// </summary>
        public void StartExeCloseListener()
        {
            Form form = acilanForm;
            acilanProcess.Exited += delegate { form.BeginInvoke(new MethodInvoker(form.Close)); };
        }

        /// <summary>Fits the opened program's window to the form's client area.</summary>
        public void Konumla(Form form)
        {
            MoveWindow(acilanProcess.MainWindowHandle, 0, 0, form.ClientSize.Width, form.ClientSize.Height, true);
        }
    }
}
