using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using Talrenix.Communications;
using Talrenix.Database;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Reads an .lpadb log written by LpaDbLogger. Entries holds one list per wire (index 0 is
    /// wire 1) of the rows that carry measurements, oldest first. The file is opened on first use,
    /// so creating a reader for a log that does not exist yet is harmless.
    /// </summary>
    public class LpaDbLogReader : ILpaLogReader
    {
        private DbConnection _c;
        private readonly List<DbCommand> _updates = new List<DbCommand>();
        private GlobalSettingsResponse _global;

        public LpaDbLogReader(string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <summary>
        /// Null until Read is called.
        /// </summary>
        public List<List<ConvertedPackage>> Entries { get; private set; }

        private DbConnection Connection
        {
            get
            {
                if (_c == null)
                {
                    _c = new SQLiteConnection("FailIfMissing=True;Data Source=" + Path);
                    _c.Open();
                }
                return _c;
            }
        }

        /// <summary>
        /// Rows of wire 0 (settings, inputs, outputs, messages) and rows without measurements are
        /// not entries; the first global settings found are kept for GetResponses.
        /// </summary>
        public void Read()
        {
            var entries = new List<List<ConvertedPackage>>();
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM " + LpaDbLogger.TableName + " ORDER BY ID";
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Data is declared TEXT but holds the frames as a blob, so it is read as bytes.
                        byte[] data = new byte[r.GetBytes(4, 0, null, 0, 0)];
                        r.GetBytes(4, 0, data, 0, data.Length);
                        ConvertedPackage p = Parse(data);
                        if (_global == null)
                            _global = p.GlobalSettings;
                        int wire = Convert.ToInt32(r[3]);
                        if (wire < 1 || p.Measurements == null)
                            continue;
                        p.RecId = Convert.ToInt32(r[0]);
                        // The logger writes the time with the current culture's date separator.
                        p.DateTime = DateTime.ParseExact((string)r[1], "yyyy/MM/dd HH:mm:ss", null);
                        p.Comment = r[2] as string;
                        // -1 marks a row logged without part colours; the defaults stay.
                        if (Convert.ToInt32(r[5]) != -1)
                            p.ColoredParts = new PartColors { Seal = Color.FromArgb(Convert.ToInt32(r[5])),
                                Wire = Color.FromArgb(Convert.ToInt32(r[6])), Stripe = Color.FromArgb(Convert.ToInt32(r[7])) };
                        while (entries.Count < wire)
                            entries.Add(new List<ConvertedPackage>());
                        entries[wire - 1].Add(p);
                    }
                }
            }
            Entries = entries;
        }

        /// <summary>
        /// Splits the frames of one row the way they are split on receive.
        /// </summary>
        private static ConvertedPackage Parse(byte[] data)
        {
            ConvertedPackage p = new ConvertedPackage();
            IList<IResponse> responses = new List<IResponse>();
            bool isLearnInit;
            CommHandlers.FindResponsesEx(ref responses, new ByteBuilder(), new BufferEventArgs(data, 0, data.Length), out isLearnInit);
            foreach (IResponse r in responses)
            {
                WidthDataResponse w = r as WidthDataResponse;
                if (w != null && w.Command == "CS")
                    p.StartData = w;
                else if (w != null)
                    p.WidthData = w;
                else if (r is MeasurementsResponse)
                    p.Measurements = (MeasurementsResponse)r;
                else if (r is GlobalSettingsResponse)
                    p.GlobalSettings = (GlobalSettingsResponse)r;
            }
            return p;
        }

        /// <summary>
        /// Missing header values read as "Unknown"; softRev is the program version that wrote the
        /// log, or an empty string.
        /// </summary>
        public LpaDeviceID_Info ReadHeader(out string softRev)
        {
            Func<LpaDbLogger.ColIDHeader, string> col = i => DbProperties.GetStringFromProperties(Connection, LpaDbLogger.TableNameHeader, (int)i);
            softRev = col(LpaDbLogger.ColIDHeader.ColSoft_Rev);
            return new LpaDeviceID_Info(col(LpaDbLogger.ColIDHeader.ColProductID), col(LpaDbLogger.ColIDHeader.ColBoard_Rev),
                col(LpaDbLogger.ColIDHeader.ColFPGA_Rev), col(LpaDbLogger.ColIDHeader.ColFirmw_Rev),
                col(LpaDbLogger.ColIDHeader.ColBootloader_FPGA_Rev), col(LpaDbLogger.ColIDHeader.ColBootloader_Rev));
        }

        /// <summary>
        /// goback is the index of the entry in the wire's list.
        /// </summary>
        public void QueueUpdateComment(string comment, int wirenumber, int goback)
        {
            DbCommand c = Connection.CreateCommand();
            DbMethods.SetUpdate(c, LpaDbLogger.TableName, LpaDbLogger.CommentName.TrimStart('@'), comment,
                LpaDbLogger.IdName.TrimStart('@'), Entries[wirenumber - 1][goback].RecId.ToString());
            _updates.Add(c);
        }

        public void ExecuteCommentUpdate()
        {
            foreach (DbCommand c in _updates)
                using (c)
                    c.ExecuteNonQuery();
            _updates.Clear();
        }

        /// <summary>
        /// The global settings and the first measurements of wires 1 and 2 (msr2 is null for a
        /// one-wire log). Throws when the log has no entries.
        /// </summary>
        public static void GetResponses(string path, out GlobalSettingsResponse gsr, out MeasurementsResponse msr1, out MeasurementsResponse msr2)
        {
            using (LpaDbLogReader reader = new LpaDbLogReader(path))
            {
                reader.Read();
                gsr = reader._global;
                msr1 = reader.Entries[0][0].Measurements;
                msr2 = reader.Entries.Count > 1 ? reader.Entries[1][0].Measurements : null;
            }
        }

        public void Dispose()
        {
            if (_c != null)
                _c.Dispose();
            _c = null;
        }
    }
}
