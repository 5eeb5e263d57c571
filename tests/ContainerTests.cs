/*
 * End-to-end tests that run the built program through ProgramRun and drive it as the book does.
 * They write commands into log.txt, kill the stub programs and then check screen pixels, files and
 * printed output. Each test has its own copy in a temporary folder, and Dispose removes that
 * folder and kills anything still running from it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BralaVel;
using Xunit;

namespace ZBookContainer.Tests
{
    public class ContainerTests
    {
        [Fact]
        public void StartsTheBookAndClosesWithIt()
        {
            using (ProgramRun run = new ProgramRun())
            {
                // The book's application.xml must move to applicationN.xml while the book runs and
                // come back when the container closes. Its text is read first so both moves can be
                // compared.
                string xml = run.File("META-INF/AIR/application.xml");
                string original = File.ReadAllText(xml);
                run.Start();

                // A white far corner on the 1600x900 screen shows that the container covers the
                // whole screen.
                Assert.True(ProgramRun.White(1599, 899), "the container is not full-screen");
                Assert.True(File.Exists(run.File("dotnet.dll")));
                Assert.False(File.Exists(xml));
                Assert.Equal(original, File.ReadAllText(run.File("META-INF/AIR/applicationN.xml")));
                // serial.txt holds the volume serial, each byte encrypted by DosyaSifrele as 256 - b.
                string serial = new string(File.ReadAllBytes(run.File("serial.txt")).Select(b => (char)(256 - b)).ToArray());
                // Eight upper-case hex digits, as the volume serial is reported, followed by a
                // line end.
                Assert.Matches("^[0-9A-F]{8}\r?\n$", serial);

                // Killing the book should make the container close and undo every file change that
                // it made at start.
                run.End("zKitap.exe");
                Assert.True(ProgramRun.WaitFor(() => run.Exited), "the container did not close with the book");
                Assert.Equal(original, File.ReadAllText(xml));
                Assert.False(File.Exists(run.File("META-INF/AIR/applicationN.xml")));
                Assert.False(File.Exists(run.File("dotnet.dll")));
            }
        }

        [Fact]
        public void ResizedTogglesTheWindowAndMinimizedHidesIt()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                // The container acknowledges each command by deleting log.txt.
                run.Command("resized");
                Assert.True(run.CommandRead());
                // When neither corner is white, the window has shrunk away from both edges.
                Assert.True(ProgramRun.WaitFor(() => !ProgramRun.White(1599, 899) && !ProgramRun.White(0, 0)), "not the smaller window");

                run.Command("resized");
                Assert.True(run.CommandRead());
                // A second resized goes back to the full-screen window.
                Assert.True(ProgramRun.WaitFor(() => ProgramRun.White(0, 0)), "not back at the top left");

                run.Command("minimized");
                Assert.True(run.CommandRead());
                Assert.True(ProgramRun.WaitFor(() => !ProgramRun.White(0, 0)), "not minimized");
            }
        }

        [Fact]
        public void AnAddressOpensTheBrowserUnderTheOverlayUntilTheBrowserEnds()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Command("html|http://portal.example/sayfa");
                // The browser stub prints its arguments. html| starts it with -k before the
                // address.
                Assert.True(ProgramRun.WaitFor(() => run.Output.Contains("-k http://portal.example/sayfa")));

                // The overlay is modal: log.txt is read again only once the browser has ended.
                System.Threading.Thread.Sleep(1500);
                Assert.True(File.Exists(run.File("log.txt")));
                run.End("stubs/iexplore.exe");
                // Ending the browser releases the overlay, and only then is the waiting log.txt
                // read.
                Assert.True(run.CommandRead());
                run.Command("app|iexplore");
                // app| starts the named program, which is found in the stubs folder on PATH.
                Assert.True(ProgramRun.WaitFor(() => run.Running("stubs/iexplore")), "app| did not start the program");

                // An address with no prefix also opens the browser with -k.
                run.Command("http://portal.example/yalin");
                Assert.True(ProgramRun.WaitFor(() => run.Output.Contains("-k http://portal.example/yalin")));
            }
        }

        [Fact]
        public void ALinkOpensTheBrowserWithoutTheOverlay()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Command("link|http://portal.example/link");
                Assert.True(run.CommandRead());
                Assert.True(ProgramRun.WaitFor(() => run.Output.Contains("http://portal.example/link")));
                // link| passes the address without -k and does not block: the command is read
                // while the browser still runs.
                Assert.DoesNotContain("-k", run.Output);
                Assert.True(run.Running("stubs/iexplore"));
            }
        }

        [Fact]
        public void TheCloseIconWritesLogzAndClosesTheOverlay()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Command("html|http://portal.example/sayfa");
                Assert.True(ProgramRun.WaitFor(() => run.Output.Contains("-k http://portal.example/sayfa")));
                System.Threading.Thread.Sleep(1000);

                // The icon sits at the top right: 1600 - 60 * r, 40 * r - 20 for r = 1600 / 1920.
                ProgramRun.Shell("xdotool mousemove 1565 28 click 1");
                Assert.True(ProgramRun.WaitFor(() => File.Exists(run.File("logz.txt"))));
                // Clicking the icon writes exactly this text with no line end, and the overlay
                // then goes on to read log.txt.
                Assert.Equal("zenginlestir=\"false\"", File.ReadAllText(run.File("logz.txt")));
                Assert.True(run.CommandRead(), "the overlay did not close");
            }
        }

        [Fact]
        public void AnOkulartiAddressCarriesTheEncryptedValues()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Command("okularti|http://portal.example/test?a=1&b=2&c=3&d=4");
                // okularti| replaces the address's query string with a single query parameter.
                Assert.True(ProgramRun.WaitFor(() => run.Output.Contains("?query=")));

                Match address = Regex.Match(run.Output, @"-k http://portal\.example/test\?query=(\S+)");
                Assert.True(address.Success, run.Output);
                // The values a to d, joined by | and encrypted through Lib.Encrypt, come back
                // after unescaping and decrypting.
                Assert.Equal("1|2|3|4", new MainCryptography().SetDecryptKeyTrueDll(Uri.UnescapeDataString(address.Groups[1].Value)));
            }
        }
    }
}
