/*
 * Checks two main-window behaviours: Global Options saved through WireScanSettings come back after
 * a fresh Reload, and the learn script triggers learning only when its first line changes. Each
 * test restores or deletes the file it writes in a finally block. ReadLearnScript runs in the
 * fixture's own application domain.
 */
using System;
using System.IO;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>Main-window jobs: Global Options kept in configuration\app.config, and the learn script.</summary>
    [Collection("device")]
    public class MainWindowTests : IClassFixture<SecuredProgram>
    {
        readonly SecuredProgram _program;

        public MainWindowTests(SecuredProgram program)
        {
            _program = program;
        }

        [Fact]
        public void GlobalOptionsAreThereAfterARestart()
        {
            string file = Path.Combine(LpaSettings.DirPath, "app.config");
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                new WireScanSettings { BackgroundLogHistoryDays = 30, ShowFailMessage = true, PopupOpacity = 60, DirectoryPathProfiles = "/tmp/p",
                    DirectoryPathLogs = "/tmp/l", DirectoryPathBakgndLogs = "/tmp/b", MinimizeToSystemTray = true, StartInSystemTray = true, DisableBGLogger = true }.Save();
                var s = new WireScanSettings();
                s.Reload();
                // PopupOpacity is expected as 60m because the arrays are compared item by item
                // with Equals, and a boxed int 60 does not equal a boxed decimal 60.
                Assert.Equal(new object[] { 30, true, 60m, "/tmp/p", "/tmp/l", "/tmp/b", true, true, true }, new object[] { s.BackgroundLogHistoryDays, s.ShowFailMessage,
                    s.PopupOpacity, s.DirectoryPathProfiles, s.DirectoryPathLogs, s.DirectoryPathBakgndLogs, s.MinimizeToSystemTray, s.StartInSystemTray, s.DisableBGLogger });
            }
            finally
            {
                // Writes back the bytes read before the test, or deletes the file if there was
                // none, so the Save above leaves no change behind.
                if (before == null) File.Delete(file); else File.WriteAllBytes(file, before);
            }
        }

        [Fact]
        public void OnlyAChangedFirstLineOfTheLearnScriptLearns()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LearnTime.txt");
            string[] shown;
            Func<string, bool> learns = text =>
            {
                File.WriteAllText(file, text);
                return (bool)_program.In.Call("Program", "ReadLearnScript", out shown, new object[] { null });
            };
            try
            {
                // Changing only the second line (A to B) must not learn. Changing the first line
                // from 06:00 to 14:00 must learn. Reading 14:00 again unchanged must not learn a
                // second time.
                Assert.Equal(new[] { false, false, true, false },
                    new[] { learns("06:00\nA"), learns("06:00\nB"), learns("14:00\nB"), learns("14:00\nB") });
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
