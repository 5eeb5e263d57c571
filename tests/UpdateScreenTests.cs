/*
 * Tests for the update screen that Program.Main shows after the container closes. The screen
 * appears only while update.txt or publisherupdate.txt exists and noUpdate.dll does not. Each test
 * ends the book with update.txt and fileName.txt in place, answers the screen with keystrokes and
 * checks what is left behind: the exe rewritten as a zip, removed files, or noUpdate.dll.
 */
using System.IO;
using BralaVel;
using Xunit;

namespace ZBookContainer.Tests
{
    /// <summary>The update screen, which the program shows once the book has ended and left update.txt.</summary>
    public class UpdateScreenTests
    {
        /// <summary>
        /// The window title that Keys searches for before it sends keystrokes.
        /// </summary>
        private const string Title = "AKKILLI TAHTA UYGULAMASI";

        /// <summary>
        /// Ending the book closes the container, so Main goes on to the update screen. When
        /// exeOnDesktop is given, it becomes the Desktop file named in fileName.txt.
        /// </summary>
        private static ProgramRun EndTheBookWithAnUpdate(string exeOnDesktop)
        {
            ProgramRun run = new ProgramRun();
            File.WriteAllText(run.File("update.txt"), "");
            File.WriteAllText(run.File("fileName.txt"), "kitap.exe\n");
            if (exeOnDesktop != null)
                File.WriteAllText(Path.Combine(run.Home, "Desktop", "kitap.exe"), exeOnDesktop);
            run.Start();
            run.End("zKitap.exe");
            return run;
        }

        [Fact]
        public void EvetPacksTheBookIntoTheFoundExe()
        {
            using (ProgramRun run = EndTheBookWithAnUpdate("the old book"))
            {
                // keyTrue.dll gets an encrypted key, in the form that SetEncryptMetin produces,
                // before the screen is answered.
                File.WriteAllText(run.File("keyTrue.dll"), new MainCryptography().SetEncryptMetin("K3Y"));
                // A Desktop folder that the user can't read is skipped, and the search goes on.
                ProgramRun.Shell("mkdir -m 0 '" + Path.Combine(run.Home, "Desktop", "locked") + "'");
                // Tab and then space chooses Evet.
                run.Keys(Title, "Tab space");
                Assert.True(ProgramRun.WaitFor(() => run.Exited), "the program did not exit");

                string exe = Path.Combine(run.Home, "Desktop", "kitap.exe");
                // The found exe becomes a zip that holds the app folder. Its comment carries
                // ayarlar.txt and the book's folder as Path=.
                Assert.Contains("app/ZBookContainer.exe", ProgramRun.Shell("unzip -l '" + exe + "'"));
                string comment = ProgramRun.Shell("unzip -z '" + exe + "'");
                Assert.Contains(File.ReadAllText(run.File("ayarlar.txt")).Trim(), comment);
                Assert.Contains("Path=" + Path.Combine(run.Root, "book"), comment);
                Assert.False(File.Exists(run.File("update.txt")));
                // The program prints the folder where it found the exe.
                Assert.Contains(Path.Combine(run.Home, "Desktop"), run.Output);
            }
        }

        [Fact]
        public void EvetWithoutTheExeClosesTheProgram()
        {
            using (ProgramRun run = EndTheBookWithAnUpdate(null))
            {
                run.Keys(Title, "Tab space");
                Assert.True(ProgramRun.WaitFor(() => run.Exited), "the program did not exit");
                Assert.False(File.Exists(run.File("update.txt")));
                // When no exe is found, nothing is packed, no ayarlar.txt is written and no
                // Desktop path is printed.
                Assert.False(File.Exists(run.File("ayarlar.txt")));
                Assert.DoesNotContain("Desktop", run.Output);
            }
        }

        [Fact]
        public void HayirWithTheBoxTickedIsNotAskedAgain()
        {
            using (ProgramRun run = EndTheBookWithAnUpdate(null))
            {
                // Tab Tab space ticks the box, and Escape closes the screen without Evet.
                run.Keys(Title, "Tab Tab space Escape");
                Assert.True(ProgramRun.WaitFor(() => run.Exited), "the program did not exit");
                // Main only shows the screen while noUpdate.dll is absent, so this file stops
                // every later showing.
                Assert.Equal("true", File.ReadAllText(run.File("noUpdate.dll")).Trim());

                File.WriteAllText(run.File("update.txt"), "");
                run.Start();
                run.End("zKitap.exe");
                // An exit with no keys sent shows that the screen was skipped, and update.txt is
                // left in place.
                Assert.True(ProgramRun.WaitFor(() => run.Exited), "the update screen was shown again");
                Assert.True(File.Exists(run.File("update.txt")));
            }
        }
    }
}
