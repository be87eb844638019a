using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace WireScan.Tests
{
    public class StartupTests
    {
        internal static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "005_WireScan", "bin", "Debug"));

        static string Windows()
        {
            var p = Process.Start(new ProcessStartInfo("xwininfo", "-name WireScan.NET") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string s = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return s;
        }

        [Fact]
        public void WireScanStartsToItsMainWindow()
        {
            var psi = new ProcessStartInfo("mono", "WireScan3.exe") { WorkingDirectory = ExeDir, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                try
                {
                    DateTime end = DateTime.Now.AddSeconds(60);
                    string window;
                    while (!(window = Windows()).Contains("IsViewable") && DateTime.Now < end && !p.HasExited)
                        Thread.Sleep(500);
                    Assert.Contains("IsViewable", window);
                }
                finally
                {
                    if (!p.HasExited) p.Kill();
                }
            }
        }
    }
}
