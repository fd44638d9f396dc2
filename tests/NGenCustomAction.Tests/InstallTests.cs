/*
 * Runs the NGen custom action through InstallerHost.Program.Run in a new temporary folder holding
 * a copy of the action assembly and another managed library to compile. WebPages.Catch makes that
 * folder current, so pages the action opens are written to a log. TestDialogs closes each modal
 * box and returns its text. Tests run one at a time because they share the process's current
 * folder and the runtime's ngen.exe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using TestSupport;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NGenCustomAction.Tests
{
    /// <summary>The custom action run as the installer host example runs it, on a folder made for the try.</summary>
    public class InstallTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "ngen-try-" + Guid.NewGuid().ToString("N"));
        readonly string opened;

        public InstallTests()
        {
            Directory.CreateDirectory(folder);
            string action = typeof(global::NGenCustomAction.NGenCustomAction).Assembly.Location;
            File.Copy(action, Path.Combine(folder, "NGenCustomAction.dll"));
            // Any managed library will do as the add-in to compile.
            File.Copy(typeof(InstallerHost.Program).Assembly.Location, Path.Combine(folder, "MelneRia.dll"));
            // With no expected text, OpenedPages waits only until this log exists, at most 50
            // tries of 100 ms (about five seconds), and then reads it.
            opened = WebPages.Catch(folder, "http://www.product-site.example/fwlinkuninstall.aspx");
        }

        public void Dispose()
        {
            WebPages.Release();
            // Release comes first, because the current folder is the one being deleted.
            Directory.Delete(folder, true);
        }

        string ActionPath => Path.Combine(folder, "NGenCustomAction.dll");

        string OpenedPages() => WebPages.Opened(opened);

        [Fact]
        public void InstallWarnsWhilePowerPointRunsThenCompilesThenSaysAlmostFinished()
        {
            string fake = Path.Combine(folder, "POWERPNT");
            // The first box warns about a running process named POWERPNT; /bin/sleep with argument
            // 60 keeps it alive until Kill.
            File.Copy("/bin/sleep", fake);
            Process.Start("chmod", "+x '" + fake + "'").WaitForExit();
            using (Process powerPoint = Process.Start(fake, "60"))
            {
                bool compiledBeforeLastBox = false;
                bool ok = true;
                // The answer runs for each box, so the flag ends up saying whether MelneRia.dll.so
                // existed when the last box was answered.
                var boxes = TestDialogs.Run(() => ok = InstallerHost.Program.Run(ActionPath, false),
                    box => compiledBeforeLastBox = File.Exists(Path.Combine(folder, "MelneRia.dll.so")));
                powerPoint.Kill();

                Assert.True(ok);
                Assert.Equal(2, boxes.Count);
                Assert.StartsWith("Please close PowerPoint", boxes[0]);
                Assert.StartsWith("Setup is almost finished", boxes[1]);
                Assert.True(compiledBeforeLastBox);
            }
        }

        [Fact]
        public void InstallWithoutNgenRollsBackAndOpensTheUninstallPage()
        {
            string ngen = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "ngen.exe");
            string aside = ngen + ".aside";
            bool had = File.Exists(ngen);
            // With ngen.exe moved aside, the action is expected to fail without boxes and to open
            // the uninstall page; the finally block restores the file even when an assertion
            // fails.
            if (had) File.Move(ngen, aside);
            try
            {
                bool ok = true;
                var boxes = TestDialogs.Run(() => ok = InstallerHost.Program.Run(ActionPath, false));
                Assert.False(ok);
                Assert.Empty(boxes);
                Assert.Contains("fwlinkuninstall.aspx", OpenedPages());
            }
            finally
            {
                if (had) File.Move(aside, ngen);
            }
        }

        [Fact]
        public void UninstallOpensTheUninstallPage()
        {
            Assert.True(InstallerHost.Program.Run(ActionPath, true));
            Assert.Contains("http://www.product-site.example/fwlinkuninstall.aspx", OpenedPages());
        }
    }
}
