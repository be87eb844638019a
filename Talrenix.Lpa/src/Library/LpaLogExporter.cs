using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Talrenix.Communications;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Exports a collection of converted log entries to a .csv file.
    /// </summary>
    public class LpaLogExporter : LogExporter
    {
        private const string DateTimeLabel = "DateTime";

        private const string CommentLabel = "Comment";

        private List<ConvertedPackage> _entries;

        /// <summary>
        /// Initializes a new instance of the LpaLogExporter class.
        /// </summary>
        /// <param name="path">Destination path</param>
        /// <param name="logentries">Log entries</param>
        /// <param name="c">main LPA window</param>
        public LpaLogExporter(string path, List<ConvertedPackage> logentries, Control c)
            : base(path, c)
        {
            this._entries = logentries;
        }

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
                    // Keep a list of different measurement & other fail types,
                    // these are stored seperately according to wire number
                    var fails = new List<List<Enum>>();
                    
                    // The "running" boolean is used to indicate to the UI that
                    // the function is running, and to permit multi-threaded
                    // cancellation.
                    running = true;

                    // Open the .csv file for writing
                    try
                    {
                    using (StreamWriter writer = new StreamWriter(path))
                    {
                        // AutoFlush is off so that writes are buffered. Disposing the writer at
                        // the end flushes them.
                        writer.AutoFlush = false;

                        // Did we write headings in the file?
                        bool headings = true;
                        
                        // for each log entry that we have loaded and converted:
                        current = 0;
                        // current is a shared field, which lets the base class report progress
                        // while the loop runs.
                        while (current < _entries.Count)
                        {
                            // Cancel only clears running, so the loop stops at the next entry.
                            // This path returns before the finished event is raised.
                            if (!running)
                            {
                                // abort the monitoring thread on cancel
                                writer.Close();
                                return;
                            }

                            // get the converted log entry
                            ConvertedPackage cpack = _entries[current];

                            // Flatten the properties of the converted log entry
                            // into a property list
                            Dictionary<string, string> dict = LpaOps.GetDictionary(cpack.Measurements);
                            
                            // This counter is used later
                            int i = 0;

                            // FIRST LINE : HEADING
                            if (headings)
                            {
                                // Write out date-time and comment headings
                                // which are not part of the measurement log
                                writer.Write("\"" + DateTimeLabel + "\",");
                                // Column order is DateTime, Comment, then the dictionary keys. The
                                // header comes from the first entry's keys only, so later entries
                                // with other keys fall out of alignment.
                                writer.Write("\"" + CommentLabel + "\",");

                                // iterate over all available properties in the 
                                // log measurement's flattened dictionary, 
                                // writing out the key strings.
                                foreach (string s in dict.Keys)
                                {
                                    // Keys and values are wrapped in quotes but embedded quotes
                                    // are not escaped. A value containing a quote breaks the CSV
                                    // row.
                                    writer.Write("\"" + s + "\"");

                                    // if this is not the last heading, add a 
                                    // separator
                                    if (++i != dict.Count)
                                        writer.Write(',');
                                }

                                // Once the headings are written, there is no
                                // more need to write them
                                writer.WriteLine();
                                // Cleared after the first entry, so the heading row appears
                                // exactly once.
                                headings = false;
                            }

                            // NEXT LINE : DATA
                            // In the exact same manner as the headings,
                            // write out the data for every measurement.
                            // The reason this is exact same as the headings
                            // is so that hopefully the user will ALWAYS have
                            // the columns ordered identically
                            i = 0;
                            // DateTime uses the default ToString, so its format follows the
                            // current culture.
                            writer.Write("\"" + cpack.DateTime + "\",");
                            // A null or empty comment is written as an empty quoted field, which
                            // keeps the column count unchanged.
                            writer.Write(string.IsNullOrEmpty(cpack.Comment) ? "\"\"," : "\"" + cpack.Comment.Replace("\"", "\"\"") + "\",");
                            foreach (string k in dict.Keys)
                            {
                                writer.Write("\"" + dict[k] + "\"");
                                if (++i != dict.Count)
                                    writer.Write(',');
                            }
                            writer.WriteLine();

                            // At the end, calulate our "other fail" and 
                            // "measurement fail" metadata statistics for this 
                            // entry.
                            MeasurementsSettings s_setting = cpack.Measurements.Settings;

                            // Lists are created for this wire number as needed
                            while (fails.Count < s_setting.WireNumber)
                                fails.Add(new List<Enum>());

                            // Add "other fails" and "measurement fails" to the
                            // list for the appropriate wire.
                            fails[s_setting.WireNumber - 1].Add(s_setting.MeasurementFail);
                            // Each entry adds two values to its wire's list, MeasurementFail and
                            // OtherFail. WireNumber must be 1 or higher. A value of 0 indexes -1
                            // and throws.
                            fails[s_setting.WireNumber - 1].Add(s_setting.OtherFail);

                            // Fire the event
                            base.ThrowEntryParsedEvent();

                            // Advanced only after the entry is written, so progress counts
                            // completed rows.
                            current++;
                        }

                        // Once all of the log entries are written, calculate
                        // the summary statistics
                        CalculateFails(writer, fails);
                    }
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                    
                    // We are no longer running, so stop monitoring & 
                    // fire the complete event
                    running = false;
                    // An I/O or access failure while opening or writing the file is caught above,
                    // so this line is still reached in that case.
                    base.ThrowFinishedEvent();
                })
            {
                // Background priority and IsBackground mean the export does not keep the process
                // alive when the application closes.
                Name = "LpaLogExporter.Start",
                Priority = ThreadPriority.BelowNormal,
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// Cancels the export progress.
        /// </summary>
        public override void Cancel()
        {
            // This only sets a flag. The thread notices it before the next entry, never in the
            // middle of writing one.
            this.running = false;
        }

        /// <summary>
        /// Appends measurement / other failure metadata to a .csv stream
        /// </summary>
        /// <param name="writer">An open stream classed as <see cref="StreamWriter"/></param>
        /// <param name="fails">A list of lists of <see cref="Enum"/> contains all the metadata for each measurement. 
        /// There is a subsidiary list for each wire number. So, for every wire number, all failure types are tallied.</param>
        private static void CalculateFails(StreamWriter writer, List<List<Enum>> fails)
        {
            // Use reflection to identify the names of every fault type
            FieldInfo[] fiMeasures =
                typeof(MeasurementFail).GetFields(BindingFlags.Public | 
                BindingFlags.Static);
            // Every public static field of an enum is one of its named values. The order of these
            // arrays sets the order of the summary rows.
            FieldInfo[] fiOthers =
                typeof(OtherFail).GetFields(BindingFlags.Public |
                BindingFlags.Static);
            FieldInfo[] fiStatus =
                typeof(DeviceStatus).GetFields(BindingFlags.Public |
                BindingFlags.Static);

            // Make a 2d array indexed by wire number, and another index for
            // each fault type:
            int[,] failsM = new int[fails.Count, fiMeasures.Length];
            // One row per wire, including wires that had no entries, which get all zeros. Wire 3
            // alone still produces rows for wires 1 and 2.
            int[,] failsO = new int[fails.Count, fiOthers.Length];
            // DeviceStatus is tallied, but the lists only ever receive MeasurementFail and
            // OtherFail values, so these counts depend on how Contains treats values of another
            // enum type.
            int[,] failsS = new int[fails.Count, fiStatus.Length];

            // For every wire number, for every measurement
            for (int i = 0; i < fails.Count; i++)
            {
                // For every measurement (fail or not fail)
                foreach (Enum e in fails[i])
                {
                    // Iterate over {every measurement fail indicator associated with wire i}
                    for (int j = 0; j < fiMeasures.Length; j++)
                        if (((MeasurementFail)fiMeasures[j].
                            GetValue(null)).Contains(e))
                            failsM[i, j]++;

                    // Iterate over {every other fail indicator associated with wire i}
                    for (int j = 0; j < fiOthers.Length; j++)
                        if (((OtherFail)fiOthers[j].
                            GetValue(null)).Contains(e))
                            failsO[i, j]++;
                        
                    // Each stored value is tested against every named flag. A combined failure
                    // therefore adds to several counters, and None may match as well, depending on
                    // Contains.
                    for (int j = 0; j < fiStatus.Length; j++)
                        if (((DeviceStatus)fiStatus[j].
                            GetValue(null)).Contains(e))
                            failsS[i, j]++;
                }
            }

            // Write the counters into the .csv file
            writer.WriteLine();
            // Each wire gets a blank line, then "Wire n" numbered from 1, then one "Name,count"
            // line for each enum value.
            for (int i = 0; i < fails.Count; i++)
            {
                writer.WriteLine();
                writer.WriteLine("Wire " + (i + 1));

                for (int j = 0; j < fiMeasures.Length; j++)
                {
                    writer.Write(fiMeasures[j].Name);
                    writer.Write(',');
                    writer.WriteLine(failsM[i, j]);
                }

                for (int j = 0; j < fiOthers.Length; j++)
                {
                    writer.Write(fiOthers[j].Name);
                    writer.Write(',');
                    writer.WriteLine(failsO[i, j]);
                }


                for (int j = 0; j < fiStatus.Length; j++)
                {
                    writer.Write(fiStatus[j].Name);
                    writer.Write(',');
                    writer.WriteLine(failsS[i, j]);
                }
            }
        }
    }
}
