/*
 * Starts the built WireScan3.exe under mono and passes once a new top-level window titled
 * WireScan.NET becomes viewable on the X display, within 60 s. Window ids are read from the
 * xwininfo tree, and windows already present before the start are ignored. The started process is
 * killed at the end whether or not the test passes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace WireScan.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Climbs three directories from the test output to the program's Debug build.
        /// SecuredProgram also copies language.db from here.
        /// </summary>
        internal static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "WireScan", "bin", "Debug"));

        static string XWinInfo(string args)
        {
            var p = Process.Start(new ProcessStartInfo("xwininfo", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Standard output is read to the end before WaitForExit, so a full pipe cannot stall
            // the child process.
            string s = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return s;
        }

        /// <summary>The ids of the main windows on the display; programs the tests ran in their own process may have left some.</summary>
        static string[] MainWindows()
        {
            // Keeps only the tree lines that name the quoted "WireScan.NET" window, and takes the
            // first token of each line as the window id.
            return XWinInfo("-root -tree").Split('\n').Where(l => l.Contains("\"WireScan.NET\"")).Select(l => l.Trim().Split(' ')[0]).ToArray();
        }

        [Fact]
        public void WireScanStartsToItsMainWindow()
        {
            string[] before = MainWindows();
            var psi = new ProcessStartInfo("mono", "WireScan3.exe") { WorkingDirectory = ExeDir, UseShellExecute = false };
            // Sets MONO_IOMAP to all for mono's case-insensitive path mapping.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                try
                {
                    DateTime end = DateTime.Now.AddSeconds(60);
                    Func<bool> shown = () => MainWindows().Except(before).Any(id => XWinInfo("-id " + id).Contains("IsViewable"));
                    // Polls every 500 ms. It stops early if the program exits, and shown is
                    // checked once more in the assertion.
                    while (!shown() && DateTime.Now < end && !p.HasExited)
                        Thread.Sleep(500);
                    Assert.True(shown());
                }
                finally
                {
                    if (!p.HasExited) p.Kill();
                }
            }
        }
    }
}
