using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Talrenix.Communications;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Exports a collection of converted log entries to a minimalistic .csv file.
    /// This file is meant specifically for parsing by excel, and is what we
    /// should be using to export to .csv, because its format is easily 
    /// managable.
    /// </summary>
    public class LpaMinimalExporter : LogExporter
    {
        /// <summary>
        /// Cached on first use and shared by all instances. The lazy fill is not locked, but
        /// concurrent fills produce the same array.
        /// </summary>
        private static PropertyInfo[] _tolprops;

        private static PropertyInfo[] ToleranceProps
        {
            get
            {
                if (_tolprops == null)
                {
                    // Get all properties
                    PropertyInfo[] allProps = typeof(MeasurementsSettings).GetProperties();
                    // Prepare a string list
                    List<PropertyInfo> strs = new List<PropertyInfo>(allProps.Length);
                    // for each property:
                    foreach (PropertyInfo prop in allProps)
                    {
                        string pc = prop.Name;

                        // Selects properties whose name contains Lower, Upper, Actual or Target.
                        // The match is case-sensitive.
                        if (pc.IndexOf("Lower") > -1 || 
                            pc.IndexOf("Upper") > -1 || 
                            pc.IndexOf("Actual") > -1 || 
                            pc.IndexOf("Target") > -1)
                                strs.Add(prop);
                    }
                    _tolprops = strs.ToArray();
                }

                return _tolprops;
            }
        }

        /// <summary>
        /// Typed as a property so the list of counter names follows LpaCounters when members are
        /// added.
        /// </summary>
        private static readonly Type CountersType =
    typeof(LpaCounters);

        private static string[] _failnames;

        private static string[] FailNames
        {
            get
            {
                if (_failnames == null)
                {
                    // Get all properties
                    PropertyInfo[] allProps = CountersType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    // Prepare a string list
                    List<string> strs = new List<string>();
                    // for each property:
                    foreach (PropertyInfo prop in allProps)
                    {
                        // filter out the totals, which are not fail names
                        switch (prop.Name)
                        {
                            // Pass, Fail and Parts are totals and are excluded. Every other public
                            // instance property counts as a fail name.
                            case "Pass":
                            case "Fail":
                            case "Parts":
                                break;
                            default:
                                strs.Add(prop.Name);
                                break;
                        }
                    }
                    _failnames = strs.ToArray();
                }

                return _failnames;
            }
        }

        private List<ConvertedPackage> _entries;

        private string _softwareRev;

        private string _originalLogFile;

        private LpaDeviceID_Info _revisionInfo;

        /// <summary>
        /// Initializes a new instance of the LpaMinimalExporter class.
        /// </summary>
        /// <param name="path">Destination path</param>
        /// <param name="logentries">Log entries</param>
        /// <param name="c">main LPA window</param>
        public LpaMinimalExporter(string path, List<ConvertedPackage> logentries,
            LpaDeviceID_Info revisionInfo, string softwareRev, Control c)
            : base(path, c)
        {
            this._entries = logentries;
            this._softwareRev = softwareRev;
            // The header reports the destination path given to this exporter as its source.
            this._originalLogFile = path;
            this._revisionInfo = revisionInfo;
        }

        /// <summary>
        /// Cancels the export progress.
        /// </summary>
        public override void Cancel()
        {
            this.running = false;
        }

        /// <summary>
        /// Occurs if an exception is thrown before the log has completed
        /// reading.
        /// </summary>
        public event EventHandler ExceptionThrown;

        /// <summary>
        /// Starts the export process.
        /// </summary>
        public override void Start()
        {
            // All major functions of the log exporter run in a separate thread
            // so that the UI remains usable.
            new Thread(
                delegate()
                {
                    // The "running" boolean is used to indicate to the UI that
                    // the function is running, and to permit multi-threaded
                    // cancellation.
                    running = true;

                    // Generate the statistics of each log entry.       
                    LpaOps.GenerateLoggedCounters(_entries);

                    // Declared outside the try so that finally can close it even when opening the
                    // file throws.
                    StreamWriter writer = null;

                    try
                    {
                        // Open the .csv file for writing
                        writer = new StreamWriter(path);

                        // Did we write property headers in the file?
                        bool headings = true, firstline = true;

                        // for each log entry that we have loaded and converted:
                        current = 0;
                        while (current < _entries.Count)
                        {
                            // A cancelled export returns from inside the try, so finally still
                            // closes the writer and raises the finished event.
                            if (!running)
                            {
                                // abort the monitoring thread on cancel
                                writer.Close();
                                return;
                            }

                            // get the converted log entry
                            ConvertedPackage cpack = _entries[current];

                            // We need to add a filename header to the file.
                            // This needs to be added here since it will be
                            // added after the version test (which must start
                            // at the first character in the file)
                            if (firstline)
                            {
                                // The file and version header is written once, ahead of the column
                                // headings, and only when there is at least one entry. An empty
                                // list produces an empty file.
                                firstline = false;

                                StringBuilder header = new StringBuilder();

                                header.Append("Exported from log file: ");
                                header.Append(_originalLogFile);
                                header.Append(" on ");
                                // The hh format is a 12-hour clock followed by AM or PM. Month and
                                // AM/PM names follow the current culture.
                                header.Append(DateTime.Now.ToString("yyyy-MMM-dd hh:mm tt"));
                                header.Append(Environment.NewLine);

                                // write the version comment header
                                if(!String.IsNullOrEmpty(_revisionInfo.ProductID))
                                {
                                    header.Append(Environment.NewLine);
                                    header.Append("Version Information" + Environment.NewLine);
                                    header.Append("------------------------------------" + Environment.NewLine);
                                    header.Append("Product ID:   ");
                                    header.Append(_revisionInfo.ProductID + Environment.NewLine);
                                    header.Append("Board Version:   ");
                                    header.Append(_revisionInfo.Board_Rev + Environment.NewLine);
                                    header.Append("FPGA Firmware Version:   ");
                                    header.Append(_revisionInfo.FW_FPGA_Rev + Environment.NewLine);
                                    header.Append("Firmware Version:   ");
                                    header.Append(_revisionInfo.FW_Rev + Environment.NewLine);
                                    header.Append("Boot-loader FPGA Version:   ");
                                    header.Append(_revisionInfo.Bootloader_FPGA_Rev + Environment.NewLine);
                                    header.Append("Boot-loader Version:   ");
                                    header.Append(_revisionInfo.Bootloader_Rev + Environment.NewLine);
                                    // Since WS3 does not have the comm functionality to
                                    // detect this version, we cannot take the version from the device.
                                    header.Append("WireScan3 Software Version:   ");
                                    header.Append(_softwareRev);
                                }
                                writer.Write(header.ToString());

                                // We need an empty space after the header.
                                writer.WriteLine();
                                // Two line breaks leave one blank line between the header and the
                                // column headings.
                                writer.WriteLine();
                            }

                            // FIRST LINE : HEADING
                            if (headings)
                            {
                                // This heading list must match the order of the writes below,
                                // field for field: 6 leading fields, 8 fail counters, 2 totals,
                                // the wire angle, 7 groups of three, and raw data.
                                writer.Write("\"Date\",\"Time\",\"WireNumber\",\"Mode\",\"Comment\",\"Result\",");
                                writer.Write("\"SealPositionFail\",\"WirePositionFail\",\"StripLengthFail\",\"ConductorAreaFail\",");
                                writer.Write("\"SealPresenceOrientationFail\",\"AnalysisError\",\"PresentationFail\",\"SealMismatchFail\",");
                                writer.Write("\"TotalPass\",\"TotalFail\",\"WireAngle\",");
                                writer.Write("\"SealPositionLower\",\"SealPositionActual\",\"SealPositionUpper\",");
                                writer.Write("\"WirePositionLower\",\"WirePositionActual\",\"WirePositionUpper\",");
                                writer.Write("\"StripLengthLower\",\"StripLengthActual\",\"StripLengthUpper\",");
                                writer.Write("\"ConductorAreaLower\",\"ConductorAreaActual\",\"ConductorAreaUpper\",");
                                writer.Write("\"SealLengthLower\",\"SealLengthActual\",\"SealLengthUpper\",");
                                // Both seal width groups reuse SealWidthLower and SealWidthUpper,
                                // so the file contains duplicate column names.
                                writer.Write("\"SealWidthLower\",\"SealBackWidthActual\",\"SealWidthUpper\",");
                                writer.Write("\"SealWidthLower\",\"SealFrontWidthActual\",\"SealWidthUpper\",");
                                writer.Write("\"Raw Data\"");

                                // Once the headings are written, there is no
                                // more need to write them
                                writer.WriteLine();
                                headings = false;
                            }

                            // Grab the convenient setting object
                            MeasurementsSettings s = cpack.Measurements.Settings;

                            // Let's grab the measurement protocol version
                            Decimal ver = (int)s.Version;

                            // Calculate the scaling factor pix->mm
                            float scaler = 28f;
                            // Every run overwrites the 28 with 0.028 before use, so 0.028 is the
                            // factor in effect. For example, 100 pixels gives 2.800 mm.
                            Scaler = scaler = 0.028f;

                            // NEXT LINE : DATA
                            // In the exact same manner as the headings,
                            // write out the data for every measurement.
                            // The reason this is exact same as the headings
                            // is so that hopefully the user will ALWAYS have
                            // the columns ordered identically
                            writer.Write("\"" + cpack.DateTime.ToShortDateString() + "\",");
                            writer.Write("\"" + cpack.DateTime.ToLongTimeString() + "\",");
                            writer.Write("\"" + s.WireNumber + "\",");

                            // Determine whether Run or Learning Mode
                            Boolean learning = s.ModeFlag == Modes.Learning;
                            // Any mode other than Learning is reported as Run.
                            String modestr = (learning) ? 
                                "Learning" : 
                                "Run";
                            // In learning mode every tolerance group below writes n/a for lower
                            // and upper and keeps only the actual value.
                            writer.Write("\"" + modestr + "\",");

                            // Prepare comment for output
                            writer.Write("\"" + (cpack.Comment ?? String.Empty).Replace("\"", "\"\"") + "\",");
                            
                            // Calculate overall PASS/FAIL
                            Boolean fail = s.MeasurementFail != MeasurementFail.None ||
                                s.OtherFail != OtherFail.None ||
                                s.DeviceStatus != DeviceStatus.None;
                            // An entry passes only if all three flag sets are None.
                            String passfail = (fail) ?
                                "Fail" :
                                "Pass";

                            // Account fail information
                            if (!fail)
                                writer.Write("\"" + passfail + "\",");
                            else
                            {
                                StringBuilder faill = new StringBuilder();
                                faill.Append(passfail);
                                faill.Append(": ");
                                if (s.MeasurementFail != MeasurementFail.None)
                                {
                                    // The combined flags are written by Enum.ToString as "A, B".
                                    // Replacing the comma keeps the list inside one CSV field,
                                    // giving "A -  B".
                                    String mfail = s.MeasurementFail.ToString().Replace(",", " - ");
                                    faill.Append(mfail);
                                }
                                if (s.OtherFail != OtherFail.None)
                                {
                                    // The separator is added even when no measurement fail came
                                    // first, giving "Fail:  - X".
                                    faill.Append(" - ");
                                    String ofail = s.OtherFail.ToString().Replace(",", " - ");
                                    faill.Append(ofail);
                                }
                                if (s.DeviceStatus != DeviceStatus.None)
                                {
                                    faill.Append(" - ");
                                    String dfail = s.DeviceStatus.ToString().Replace(",", " - ");
                                    faill.Append(dfail);
                                }
                                writer.Write("\"" + faill.ToString() + "\",");
                            }

                            // The counters are the per-entry statistics filled in by
                            // GenerateLoggedCounters before the loop.
                            writer.Write("\"" + s.Counters.SealPosition + "\",");
                            writer.Write("\"" + s.Counters.WirePosition + "\",");
                            writer.Write("\"" + s.Counters.StripLength + "\",");
                            writer.Write("\"" + s.Counters.ConductorArea + "\",");
                            writer.Write("\"" + s.Counters.SealPresenceOrientation + "\",");
                            writer.Write("\"" + s.Counters.AnalysisError + "\",");
                            writer.Write("\"" + s.Counters.Presentation + "\",");
                            writer.Write("\"" + s.Counters.SealMismatch + "\",");
                            writer.Write("\"" + s.Counters.TotalPass.ToString() + "\",");
                            writer.Write("\"" + s.Counters.TotalFail.ToString() + "\",");

                            // Wire angle does not have hi/lo conversions
                            writer.Write("\"" + String.Format("{0}", (sbyte)s.WireAngleActual) + "\",");

                            // Fill in the SealPosition
                            float actual = s.SealPositionActual;
                            float lower = s.SealPositionLower;
                            float upper = s.SealPositionUpper;
                            float target = s.SealPositionTarget;
                            String[] strs = ConvertToFiendly(actual, lower, upper, target, "SealPosition (mm)");
                            if (learning)
                            {
                                writer.Write("\"n/a\",");
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write("\"n/a\",");
                            }
                            else
                            {
                                writer.Write(strs[(Int32)Parm.lo]);
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write(strs[(Int32)Parm.hi]);
                            }

                            // Fill in the wirePosition
                            actual = s.WirePositionActual;
                            lower = s.WirePositionLower;
                            upper = s.WirePositionUpper;
                            target = s.WirePositionTarget;
                            strs = ConvertToFiendly(actual, lower, upper, target, "WirePosition (mm)");
                            if (learning)
                            {
                                writer.Write("\"n/a\",");
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write("\"n/a\",");
                            }
                            else
                            {
                                writer.Write(strs[(Int32)Parm.lo]);
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write(strs[(Int32)Parm.hi]);
                            }

                            // Fill in the stripLength
                            actual = s.StripLengthActual;
                            lower = s.StripLengthLower;
                            upper = s.StripLengthUpper;
                            target = s.StripLengthTarget;
                            strs = ConvertToFiendly(actual, lower, upper, target, "StripLength (mm)");
                            if (learning)
                            {
                                writer.Write("\"n/a\",");
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write("\"n/a\",");
                            }
                            else
                            {
                                writer.Write(strs[(Int32)Parm.lo]);
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write(strs[(Int32)Parm.hi]);
                            }

                            // Fill in the ConductorArea
                            actual = s.ConductorAreaActual;
                            lower = s.ConductorAreaLower;
                            upper = s.ConductorAreaUpper;
                            // Conductor area is a percentage relative to a fixed 100. An actual of
                            // 97 is written as -3.
                            target = 100f;
                            strs = ConvertToFiendly(actual, lower, upper, target, "ConductorArea (%)");
                            if (learning)
                            {
                                writer.Write("\"n/a\",");
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write("\"n/a\",");
                            }
                            else
                            {
                                writer.Write(strs[(Int32)Parm.lo]);
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write(strs[(Int32)Parm.hi]);
                            }

                            // Fill in the sealLength
                            actual = s.SealLengthActual;
                            lower = s.SealLengthLower;
                            upper = s.SealLengthUpper;
                            target = s.SealLengthTarget;
                            strs = ConvertToFiendly(actual, lower, upper, target, "SealLength (mm)");
                            if (learning)
                            {
                                writer.Write("\"n/a\",");
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write("\"n/a\",");
                            }
                            else
                            {
                                writer.Write(strs[(Int32)Parm.lo]);
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write(strs[(Int32)Parm.hi]);
                            }
                            // Fill in the sealBackWidth
                            actual = s.SealBackWidthActual;
                            // Both seal width groups share one pair of bounds but use their own
                            // actual and target.
                            lower = s.SealWidthLower;
                            upper = s.SealWidthUpper;
                            target = s.SealBackWidthTarget;
                            strs = ConvertToFiendly(actual, lower, upper, target, "SealBackWidth (mm)");
                            if (learning)
                            {
                                writer.Write("\"n/a\",");
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write("\"n/a\",");
                            }
                            else
                            {
                                writer.Write(strs[(Int32)Parm.lo]);
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write(strs[(Int32)Parm.hi]);
                            }
                            // Fill in the sealFrontWidth
                            actual = s.SealFrontWidthActual;
                            lower = s.SealWidthLower;
                            upper = s.SealWidthUpper;
                            target = s.SealFrontWidthTarget;
                            strs = ConvertToFiendly(actual, lower, upper, target, "SealFrontWidth (mm)");
                            if (learning)
                            {
                                writer.Write("\"n/a\",");
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write("\"n/a\",");
                            }
                            else
                            {
                                writer.Write(strs[(Int32)Parm.lo]);
                                writer.Write(strs[(Int32)Parm.act]);
                                writer.Write(strs[(Int32)Parm.hi]);
                            }

                            // The last column holds the settings' ToString text in quotes. Quotes
                            // inside that text are not escaped.
                            writer.WriteLine("\"" + s.ToString() + "\"");

                            // Fire the event
                            base.ThrowEntryParsedEvent();

                            current++;
                        }
                    }
                    catch (Exception exc)
                    {
                        // The exception object is passed as the sender and the event args are
                        // null, so handlers have to cast the sender.
                        if (ExceptionThrown != null)
                            ExceptionThrown(exc, null);
                    }
                    finally
                    {
                        if (writer != null)
                            writer.Close();

                        // We are no longer running, so stop monitoring & 
                        // fire the complete event
                        running = false;
                        base.ThrowFinishedEvent();
                    }
                })
            {
                // The thread has no UI access, so handlers that touch controls have to marshal
                // back to the UI thread.
                Priority = ThreadPriority.BelowNormal,
                IsBackground = true,
                Name = "LpaMinimalExporter.Start"
            }.Start();
        }

        /// <summary>
        /// Retrieves the scaling factor pixels to millimeters
        /// </summary>
        public float Scaler
        {
            // Holds the last scaling factor the export used. ConvertToFiendly reads it for each
            // entry.
            get;
            set;
        }

        private enum Parm
        {
            /// <summary>
            /// The order gives the indices into the result of ConvertToFiendly: 0 lower, 1 actual,
            /// 2 upper.
            /// </summary>
            lo, act, hi
        }

        /// <summary>
        /// Convert from the Hi-Lo-Actual returned from the LPA
        /// to Toleranced-Lo-Actual-Toleranced-Hi pixels which could then be converted to
        /// millimeters (for offset-style measurements) without
        /// losing information about the tolerance band.
        /// </summary>
        /// <param name="actual">True value</param>
        /// <param name="lower">Lower tolerance, usually calculated from hilo</param>
        /// <param name="upper">Upper tolerance, usually calculated from hilo</param>
        /// <param name="target">Target value</param>
        /// <param name="propName">Name of the measured property</param>
        /// <returns></returns>
        private string[] ConvertToFiendly(float actual, float lower, float upper, float target, string propName)
        {
            double loval, hival, actualorig;
            string val;
            double scaler = Scaler;
            string[] ret = new string[3];

            // Chosen by the property name text. Any name containing "conductor" takes the
            // percentage branch and is never scaled.
            if (propName.ToLower().Contains("conductor") == true)
            {
                // Lower is a band width below the target and comes out negated. For example, lower
                // 5, actual 97, upper 4 gives "-5", "-3", "4".
                loval = -lower;
                val = loval.ToString("0");
                ret[(Int32)Parm.lo] = "\"" + val + "\",";

                actualorig = (actual) - (target);
                val = actualorig.ToString("0");
                ret[(Int32)Parm.act] = "\"" + val + "\",";

                hival = upper;
                val = hival.ToString("0");
                ret[(Int32)Parm.hi] = "\"" + val + "\",";
            }
            else
            {
                // Lower and upper are offsets from the target, converted to absolute millimetres.
                // For example, target 1000, lower 50, upper 40 at 0.028 gives 26.600 and 29.120.
                loval = (target - lower) * scaler;
                val = loval.ToString("0.000");
                ret[(Int32)Parm.lo] = "\"" + val + "\",";

                // The actual value is scaled directly, not taken relative to the target.
                actualorig = (actual) * scaler;
                val = actualorig.ToString("0.000");
                ret[(Int32)Parm.act] = "\"" + val + "\",";

                hival = (target + upper) * scaler;
                val = hival.ToString("0.000");
                // Each string already ends with a comma, so the caller can write the three in a
                // row and the next column follows.
                ret[(Int32)Parm.hi] = "\"" + val + "\",";
            }

            return ret;
        }
    }
}
