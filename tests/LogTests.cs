/*
 * Covers logging. ProgramCopy runs WireScan3.exe under mono from a fresh temp copy of the build
 * folder, with settings files written into its configuration folder. LoggedRun, shared by every
 * LogTests test as a class fixture, logs scans from a StandIn into a temp .lpadb once and adds one
 * comment. The reader and exporter tests read that file; the shift test copies it as yesterday's
 * log for a started program; the last test checks that start-up clears out only the older
 * background logs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>WireScan3 run from a copy of its build folder, so a test can lay out its files.</summary>
    public sealed class ProgramCopy : IDisposable
    {
        /// <summary>
        /// A new GUID folder per instance, so every copy starts empty; Dispose removes it.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ws-" + Guid.NewGuid().ToString("N"));
        Process _process;

        public ProgramCopy()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "configuration"));
            // Only the top-level files of the build folder are copied, not its subfolders.
            foreach (string f in Directory.GetFiles(StartupTests.ExeDir))
                File.Copy(f, Path.Combine(Dir, Path.GetFileName(f)));
        }

        public string this[string relative] { get { return Path.Combine(Dir, relative); } }

        /// <summary>Writes a settings file with only the given elements; the rest keep their defaults.</summary>
        public void Settings(string file, string root, string elements)
        {
            // Settings("app.config", "WireScanSettings", "<A>1</A>") writes
            // <WireScanSettings><A>1</A></WireScanSettings>; nothing is escaped, so elements must
            // already be valid XML.
            File.WriteAllText(this["configuration/" + file], "<" + root + ">" + elements + "</" + root + ">");
        }

        public void Start(string args = "")
        {
            // The copy is the working directory, so relative paths used by the program resolve
            // inside it.
            var psi = new ProcessStartInfo("mono", "WireScan3.exe " + args) { WorkingDirectory = Dir, UseShellExecute = false };
            // MONO_IOMAP=all makes mono ignore case and slash direction when looking up paths.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            _process = Process.Start(psi);
        }

        public static bool Until(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
                Thread.Sleep(250);
            // A final check, so a condition met at the deadline still counts.
            return done();
        }

        public void Dispose()
        {
            // A running process is killed first; an IOException during the delete, such as a file
            // still held open, leaves the folder behind.
            if (_process != null && !_process.HasExited) _process.Kill();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>A logging run against the stand-in, started as the device view starts it: the
    /// background log on connect, then a new log, and a comment typed for the last logged scan.</summary>
    public sealed class LoggedRun : IDisposable
    {
        /// <summary>
        /// The background log goes to the same path with .bg appended.
        /// </summary>
        public readonly string Log = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid() + ".lpadb");
        public int Commented;

        public LoggedRun()
        {
            using (var device = new StandIn(100))
            using (LpaModel model = device.Connect(203))
            {
                int left;
                bool low, critical;
                // The out values are ignored here, and only LogStart's result is asserted.
                model.BackgroundLogStart(new LpaDbLogger(Log + ".bg", model) { IsBackgroundLogger = true }, out left, out low, out critical);
                Assert.True(model.LogStart(new LpaDbLogger(Log, model), out left, out low, out critical));
                LpaSet set = model.Sets[0];
                // Waits up to 20 seconds for a logged row with an id above 8; the readers then
                // assert more than 8 entries.
                Assert.True(ProgramCopy.Until(() => set.PreviousLogEntry != null && set.PreviousLogEntry.RowID > 8, 20));
                LpaDbRow row = set.PreviousLogEntry;
                row.Comment = "burr on strip";
                model.LogWriteComment(row);
                // The row id is kept so the read-back can find this row.
                Commented = row.RowID;
                // Logging runs one more second before both logs stop; the reader test then checks
                // that only this row has a comment.
                Thread.Sleep(1000);
                model.LogStop(true);
                model.BackgroundLogStop();
                model.ConnectionArgs = null;
            }
        }

        public void Dispose()
        {
            // Both log files are removed; the model was already disconnected in the constructor.
            File.Delete(Log);
            File.Delete(Log + ".bg");
        }
    }

    [Collection("device")]
    public class LogTests : IClassFixture<LoggedRun>
    {
        readonly LoggedRun _run;

        public LogTests(LoggedRun run)
        {
            _run = run;
        }

        [Fact]
        public void LoggedScansReadBackWithTheirComment()
        {
            using (var reader = new LpaDbLogReader(_run.Log))
            {
                // Read fills Entries; index 0 is the list these tests check.
                reader.Read();
                List<ConvertedPackage> wire = reader.Entries[0];
                Assert.True(wire.Count > 8);
                Assert.Equal("burr on strip", wire.Single(p => p.RecId == _run.Commented).Comment);
                // Exactly one package has a non-empty comment.
                Assert.Single(wire, p => p.Comment != "");
                Assert.Contains(wire, p => p.WidthData != null && !p.WidthData.IsBlank);
            }
        }

        [Fact]
        public void ExporterWritesOneCsvRowPerLoggedScan()
        {
            string csv = _run.Log + ".csv";
            List<ConvertedPackage> entries;
            LpaDeviceID_Info header;
            string soft;
            using (var reader = new LpaDbLogReader(_run.Log))
            {
                reader.Read();
                entries = reader.Entries[0];
                header = reader.ReadHeader(out soft);
            }
            var exporter = new LpaMinimalExporter(csv, entries, header, soft, null);
            var done = new ManualResetEvent(false);
            // Finished releases the wait, which allows up to 30 seconds for the export.
            exporter.Finished += (s, e) => done.Set();
            exporter.Start();
            Assert.True(done.WaitOne(30000));
            string[] lines = File.ReadAllLines(csv);
            File.Delete(csv);
            // Rows follow the heading that starts with "Date"; a heading at index 5 in 20 lines
            // leaves 14 rows, which must equal the entry count.
            int heading = Array.FindIndex(lines, l => l.StartsWith("\"Date\""));
            Assert.Equal(entries.Count, lines.Length - heading - 1);
            Assert.Single(lines, l => l.Contains("\"burr on strip\""));
        }

        [Fact]
        public void ShiftBoundaryClosesYesterdaysLogAndStartsTodaysFile()
        {
            using (var device = new StandIn(200))
            using (var program = new ProgramCopy())
            {
                string folder = program["shiftlogs"];
                Directory.CreateDirectory(folder);
                // The old file is named from machine M9, side B and yesterday's date, in the same
                // pattern as today's file checked below.
                string old = Path.Combine(folder, "M9_B_" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + ".lpadb");
                File.Copy(_run.Log, old);
                File.WriteAllText(program["UPG45292-H.ini"], "");
                // At 10:00 the shift runs from 08:00 to 12:00, so the program starts inside it.
                program.Settings("app.config", "WireScanSettings", "<ShiftStartTime>" + DateTime.Now.AddHours(-2).ToString("HH:mm") +
                    "</ShiftStartTime><ShiftEndTime>" + DateTime.Now.AddHours(2).ToString("HH:mm") + "</ShiftEndTime>");
                // The saved device's log is still yesterday's shift log, that shift over since yesterday.
                program.Settings("1.config", "LpaSettings", "<AC><Enabled>true</Enabled><IPAddress>127.0.0.1</IPAddress><TcpPort>" + device.Port +
                    "</TcpPort></AC><MachineName>M9</MachineName><MachineSideID>B</MachineSideID><DefaultPath>" + folder +
                    "</DefaultPath><AutoLogEnabled>true</AutoLogEnabled><LogPath>" + old + "</LogPath><LogEndDate>" +
                    DateTime.Now.AddDays(-1).ToString("s") + "</LogEndDate>");
                // The old file's size is taken now, to show later that the program wrote to it.
                long before = new FileInfo(old).Length;
                program.Start();
                string today = Path.Combine(folder, "M9_B_" + DateTime.Now.ToString("yyyyMMdd") + ".lpadb");
                // Up to 90 seconds for the program to connect and create today's file.
                Assert.True(ProgramCopy.Until(() => File.Exists(today), 90));
                // The old log has grown, so the program wrote to it as well as starting the new
                // file.
                Assert.True(new FileInfo(old).Length > before);
            }
        }

        [Fact]
        public void StartUpRemovesOnlyBackgroundLogsOlderThanTheHistory()
        {
            using (var program = new ProgramCopy())
            {
                string dir = program["DataLogs/BackgroundLogFiles/LPA7"], old = Path.Combine(dir, "old.lpadb"), recent = Path.Combine(dir, "recent.lpadb");
                Directory.CreateDirectory(dir);
                File.WriteAllText(old, "");
                File.WriteAllText(recent, "");
                // One file is 15 days old and the other 13, so the test fixes the age limit only
                // to somewhere between the two.
                File.SetLastWriteTime(old, DateTime.Now.AddDays(-15));
                File.SetLastWriteTime(recent, DateTime.Now.AddDays(-13));
                program.Start();
                Assert.True(ProgramCopy.Until(() => !File.Exists(old), 60));
                // The recent file is checked only after the old one is gone, so the clean-up has
                // already run.
                Assert.True(File.Exists(recent));
            }
        }
    }
}
