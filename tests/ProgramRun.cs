using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZBookContainer.Tests
{
    /// <summary>
    /// The built program, copied into a startup folder of its own (book/app, with a home folder
    /// beside it) and started under mono as the README starts it.
    /// </summary>
    sealed class ProgramRun : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "zbook-" + Guid.NewGuid().ToString("N"));
        public readonly string App;
        public readonly string Home;
        private readonly StringBuilder output = new StringBuilder();
        private Process process;

        public ProgramRun()
        {
            App = Path.Combine(Root, "book", "app");
            Home = Path.Combine(Root, "home");
            Directory.CreateDirectory(Path.Combine(Home, "Desktop"));
            Directory.CreateDirectory(Path.Combine(Home, "Downloads"));
            Directory.CreateDirectory(Path.GetDirectoryName(App));
            Shell("cp -r '" + AppDomain.CurrentDomain.BaseDirectory + "' '" + App + "'");
        }

        public string File(string name)
        {
            return Path.Combine(App, name);
        }

        /// <summary>What the program and the programs that it started printed.</summary>
        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        public bool Exited
        {
            get { return process.HasExited; }
        }

        /// <summary>Starts the program and waits until the container has started the book.</summary>
        public void Start()
        {
            // Root reads every folder; without these two rights the program reads folders as a user does.
            ProcessStartInfo info = Environment.UserName == "root"
                ? new ProcessStartInfo("setpriv", "--bounding-set -dac_override,-dac_read_search mono \"" + File("ZBookContainer.exe") + "\"")
                : new ProcessStartInfo("mono", "\"" + File("ZBookContainer.exe") + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["USERPROFILE"] = Home;
            info.EnvironmentVariables["PATH"] = File("stubs") + ":" + Environment.GetEnvironmentVariable("PATH");
            process = Process.Start(info);
            process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            Assert.True(WaitFor(() => Running("zKitap.exe")), "the book did not start");
            Thread.Sleep(500);
        }

        /// <summary>Writes one command into log.txt, as the book does.</summary>
        public void Command(string line)
        {
            System.IO.File.WriteAllText(File("log.txt"), line + "\n");
        }

        /// <summary>True once the container has read and removed log.txt.</summary>
        public bool CommandRead()
        {
            return WaitFor(() => !System.IO.File.Exists(File("log.txt")));
        }

        public bool Running(string program)
        {
            return Shell("exec pgrep -f '" + App + "/" + program + "'") != "";
        }

        public void End(string program)
        {
            Shell("exec pkill -f '" + App + "/" + program + "'");
        }

        /// <summary>Presses keys in the window with this title.</summary>
        public void Keys(string title, string keys)
        {
            Shell("timeout 20 xdotool search --sync --name '" + title + "' windowactivate --sync && sleep 0.5 && xdotool key " + keys);
        }

        /// <summary>True when the screen is white (the container's colour) at that point.</summary>
        public static bool White(int x, int y)
        {
            return Shell("import -window root -crop 1x1+" + x + "+" + y + " txt:-").Contains("#FFFFFF");
        }

        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 150; i++, Thread.Sleep(100))
                if (condition())
                    return true;
            return false;
        }

        /// <summary>Runs a shell command; with exec, pgrep and pkill do not see the shell itself.</summary>
        public static string Shell(string command)
        {
            ProcessStartInfo info = new ProcessStartInfo("sh", "-c \"" + command.Replace("\"", "\\\"") + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process shell = Process.Start(info))
            {
                string text = shell.StandardOutput.ReadToEnd();
                shell.WaitForExit();
                return text.Trim();
            }
        }

        public void Dispose()
        {
            Shell("exec pkill -f '" + Root + "'");
            Directory.Delete(Root, true);
        }
    }
}
