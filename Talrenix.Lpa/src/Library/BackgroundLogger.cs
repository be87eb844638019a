/*
 * Logs measurement faults from connected devices as CSV rows and periodically rewrites them into a
 * file. OnObjectParsed receives each Block raised by a bound Connection. When the device status or
 * either fail field is set, it builds a row with GenerateEntry and adds it to the front of the
 * shared _entries list under a lock on that list. A timer armed by Start calls DumpLog every 15
 * seconds. DumpLog places the rows already in the file behind the new ones, rewrites the file with
 * the header and clears the list. A path must be set before anything is written, and Dispose
 * performs one last dump.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using Talrenix.Communications;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public class BackgroundLogger : IDisposable
    {
        public const string Extension = ".csv";
        /// <summary>
        /// DumpLog deletes any existing file whose first line does not contain this exact header
        /// and drops its rows before new rows are written.
        /// </summary>
        private const string Header = "\"Date\",\"Time\",\"Device\",\"WireNumber\",\"Faults\",\"Strip Length Enable\",\"Strip Length Lower\",\"Strip Length Target\",\"Strip Length Actual\",\"Strip Length Upper\",\"Seal Position Enable\",\"Seal Position Lower\",\"Seal Position Target\",\"Seal Position Actual\",\"Seal Position Upper\",\"Wire Angle Enable\",\"Wire Angle Lower\",\"Wire Angle Target\",\"Wire Angle Actual\",\"Wire Angle Upper\",\"Conductor Area Enable\",\"Conductor Area Lower\",\"Conductor Area Target\",\"Conductor Area Actual\",\"Conductor Area Upper\",\"Wire Position Enable\",\"Wire Position Lower\",\"Wire Position Target\",\"Wire Position Actual\",\"Wire Position Upper\",\"Part Number\"";
        /// <summary>
        /// Milliseconds between timed dumps: 15 seconds.
        /// </summary>
        private const int DumpInterval = 15 * 1000;

        public event EventHandler ExceptionThrown;
        /// <summary>
        /// ReadPartNumber reads this file for every parsed block, so editing it changes the part
        /// number of later rows without a restart.
        /// </summary>
        private string _partNumberPath = AppDomain.CurrentDomain.BaseDirectory + "\\Part-Number.txt";

        /// <summary>
        /// Row limit. In cycle mode it caps how many rows the file keeps. Otherwise, once the
        /// existing file holds at least this many rows, logging moves on to a new numbered file.
        /// </summary>
        public int Split { get { return _split; } set { _split = value; } }
        private int _split = 5000;
        /// <summary>
        /// Selects the rolling mode in DumpLog: true keeps one file trimmed to Split rows, and
        /// false starts new numbered files.
        /// </summary>
        public bool Cycle { get { return _cycle; } set { _cycle = value; } }
        private bool _cycle = false;

        private string _path;
        /// <summary>
        /// Pending rows, newest first. This list is also the object locked by both OnObjectParsed
        /// and DumpLog, so access from the timer thread and from event threads is serialized.
        /// </summary>
        private LinkedList<string> _entries = new LinkedList<string>();
        private Timer _dumptimer;

        public BackgroundLogger()
        {
            // The timer is created disarmed, so no dump happens until Start is called.
            _dumptimer = new Timer(DumpLog, null, Timeout.Infinite, Timeout.Infinite);
        }

        public BackgroundLogger(string path) : this()
        {
            _path = path;
        }

        public void SetPath(string path)
        {
            _path = path;
        }

        public void Start()
        {
            // The first dump comes after one interval, then one follows every interval on a
            // thread-pool thread.
            _dumptimer.Change(DumpInterval, DumpInterval);
        }

        public void Stop()
        {
            // Only disarms the timer. Rows keep accumulating while connections are bound and are
            // written on a later tick or by Dispose.
            _dumptimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Dispose()
        {
            // Flushes pending rows on the calling thread before the timer is released.
            DumpLog(null);

            if (_dumptimer != null)
                _dumptimer.Dispose();

            GC.SuppressFinalize(this);
        }

        private void DumpLog(object state)
        {
            // Both checks run before the lock is taken, so an unset path or an empty list returns
            // without touching the file or the monitor.
            if (string.IsNullOrEmpty(_path))
                return;
            if (_entries.Count == 0)
                return;

            try
            {
                // Entering inside try pairs with the Exit in finally.
                Monitor.Enter(_entries);

                if (File.Exists(_path))
                {
                    LinkedList<string> tmp = new LinkedList<string>();
                    bool bDeleteFile = false;
                    string[] files;
                    string line;

                    using (StreamReader sr = new StreamReader(_path))
                    {
                        // Only the first line is compared with the header. An empty file passes
                        // this test and contributes no rows.
                        if ((line = sr.ReadLine()) != null && !line.Contains(Header))
                            bDeleteFile = true;
                        else
                            while ((line = sr.ReadLine()) != null)
                                tmp.AddLast(line);
                    }

                    if (bDeleteFile)
                        File.Delete(_path);

                    // In cycle mode the old file rows go behind the new ones, then rows are
                    // removed from the end, which drops the oldest. For example, with Split 5000,
                    // 10 new rows and 4995 old rows give 5005, so the 5 oldest are removed.
                    if (_cycle)
                    {
                        foreach (string s in tmp)
                            _entries.AddLast(s);

                        while (_entries.Count > _split)
                            _entries.RemoveLast();
                    }
                    else if (tmp.Count >= _split)
                    {
                        string tempPath = string.Empty;
                        // Only backslash separators are handled. tempPath keeps the directory with
                        // a trailing backslash.
                        string[] paths = _path.Split('\\');

                        for (int i = 0; i < paths.Length - 1; i++)
                            tempPath += (paths[i] + "\\");

                        // Any parenthesized counter is stripped before splitting on dots, so
                        // "C:\logs\faults(2).csv" gives "faults" and "csv". If GetFiles finds 3
                        // files starting with "faults" in "C:\logs\", the new path is
                        // "C:\logs\faults(3).csv". The search prefix uses the part before the last
                        // dot, while the new name uses the part before the first dot.
                        string[] f = Regex.Replace(paths[paths.Length - 1], @"\(.*\)", "").Split('.');
                        files = Directory.GetFiles(tempPath, f[f.Length - 2] + "*");

                        _path = tempPath + f[0] + "(" + files.Length + ")" + ".csv";
                    }
                    else
                        foreach (string s in tmp)
                            _entries.AddLast(s);
                }

                // StreamWriter replaces the file contents, which is why the old rows were merged
                // into _entries first.
                using (StreamWriter sw = new StreamWriter(_path))
                {
                    sw.WriteLine(Header);

                    foreach (string s in _entries)
                        sw.WriteLine(s);
                }

                // The list is cleared only after the write finishes, so an exception leaves the
                // rows in memory.
                _entries.Clear();
            }
            catch (Exception e)
            {

                // The exception is passed as the sender with null event arguments, and the event
                // is raised on whichever thread ran DumpLog.
                if (ExceptionThrown != null)
                    ExceptionThrown(e, null);
            }

            finally
            {
                Monitor.Exit(_entries);
            }

        }

        public void Bind(Connection c)
        {
            if (c != null)
            {
                // Removing before adding means repeated Bind calls leave a single ObjectParsed
                // subscription.
                c.ObjectParsed -= OnObjectParsed;
                c.ObjectParsed += OnObjectParsed;

                c.ConnectionClosed += OnConnectionClosed;
            }
        }

        private void OnConnectionClosed(object sender, EventArgs e)
        {
            // Detaches only ObjectParsed; the ConnectionClosed subscription stays.
            Unbind(sender as Connection);
        }

        public void Unbind(Connection c)
        {
            if (c != null)
            {
                c.ObjectParsed -= OnObjectParsed;
            }
        }

        public string ReadPartNumber()
        {
            // Returns the first line of the part-number file, or an empty string when the file is
            // missing or empty.
            if (File.Exists(_partNumberPath))
            {
                using (StreamReader sr = new StreamReader(_partNumberPath))
                {
                    string partNumber = sr.ReadLine();
                    return partNumber == null ? "" : partNumber;
                }
            }
            else
                return "";
        }

        private void OnObjectParsed(object sender, object obj)
        {
            // Exact type comparison, so only Block values are logged.
            if (obj.GetType() == typeof(Block))
            {
                Block b = (Block)obj;

                Connection c = sender as Connection;

                // Rows need the connection text, so blocks raised by other senders are ignored.
                if (c == null)
                    return;

                // The part-number file is read for every block, including blocks that end up not
                // being logged.
                string PN = ReadPartNumber();

                MeasurementsResponse m = b.Measurements;

                // A row is added only when the device status is non-zero or either fail field is
                // not None, so passing wires are never logged.
                if (m != null)
                    if (m.Settings.DeviceStatus != 0 || m.Settings.OtherFail != OtherFail.None || m.Settings.MeasurementFail != MeasurementFail.None)
                        lock (_entries)
                            _entries.AddFirst(GenerateEntry(c, m.Settings, PN));
            }
        }

        /// <summary>
        /// Builds one row of quoted values separated by commas. Date and time come from the local
        /// clock, in the current culture's short date and long time formats.
        /// </summary>
        private static string GenerateEntry(Connection c, MeasurementsSettings ms, string partNumber)
        {
            StringBuilder sb = new StringBuilder();
            DateTime now = DateTime.Now;

            sb.Append('"');
            sb.Append(now.ToShortDateString());
            sb.Append("\",\"");
            sb.Append(now.ToLongTimeString());
            sb.Append("\",\"");
            sb.Append(c.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WireNumber);
            sb.Append("\",\"");

            if (ms.MeasurementFail != MeasurementFail.None)
            {
                // Any commas in the enum text are removed, leaving names separated by spaces, and
                // "WireWidth" is shown as "Conductor Diameter".
                string MeasurementFailMsg = ms.MeasurementFail.ToString().Replace(",", "");
                if (MeasurementFailMsg.Contains("WireWidth")) MeasurementFailMsg = MeasurementFailMsg.Replace("WireWidth", "Conductor Diameter");
                sb.Append(MeasurementFailMsg);
            }

            // Extra labels follow the flag names. For example, a SealLength flag yields its own
            // name plus " Seal Mismatch".
            if (LpaOps.Contains(MeasurementFail.SealLength, ms.MeasurementFail) || LpaOps.Contains(MeasurementFail.SealWidthFront, ms.MeasurementFail) || LpaOps.Contains(MeasurementFail.SealWidthBack, ms.MeasurementFail))
                sb.Append(" Seal Mismatch");

            if (LpaOps.Contains(DeviceStatus.OpticsFailed, ms.DeviceStatus))
                sb.Append(" Optics Failure");

            if (LpaOps.Contains(OtherFail.SealPresence, ms.OtherFail) || LpaOps.Contains(OtherFail.SealOrientation, ms.OtherFail))
                sb.Append(" SealPresenceOrientation");

            if (LpaOps.Contains(OtherFail.Error, ms.OtherFail))
                sb.Append(" Analysis Error");

            if (LpaOps.Contains(OtherFail.OverLength, ms.OtherFail))
                sb.Append(" Presentation");

            sb.Append("\",\"");
            sb.Append(ms.EnabledBits.StripLength.ToString());
            sb.Append("\",\"");
            sb.Append(ms.StripLengthLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.StripLengthTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.StripLengthActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.StripLengthUpper.ToString());
            sb.Append("\",\"");
            sb.Append(ms.EnabledBits.SealPosition.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealPositionLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealPositionTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealPositionActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealPositionUpper.ToString());
            sb.Append("\",\"");
            // The wire-angle enable field is always written as "True", and the actual value is the
            // only other wire-angle field written.
            sb.Append(true.ToString());
            sb.Append("\",\"");
            // The cast keeps the low eight bits as a signed value, so an integer 250 would be
            // written as -6.
            sb.Append(((sbyte)ms.WireAngleActual).ToString());
            sb.Append("\",\"");
            sb.Append(ms.EnabledBits.ConductorArea.ToString());
            sb.Append("\",\"");
            sb.Append(ms.ConductorAreaLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.ConductorAreaTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.ConductorAreaActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.ConductorAreaUpper.ToString());
            sb.Append("\",\"");
            sb.Append(ms.EnabledBits.WirePosition.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WirePositionLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WirePositionTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WirePositionActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WirePositionUpper.ToString());
            sb.Append("\",\"");
            sb.Append(partNumber);
            sb.Append("\",");
            // Appends a trailing empty quoted field after the part number.
            sb.Append("\"\"");
            return sb.ToString();
        }
    }
}
