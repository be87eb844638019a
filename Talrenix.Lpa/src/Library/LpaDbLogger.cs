/*
 * Stores the device model's settings, measurements and system messages as rows in a SQLite log
 * file, using a queue that a background thread drains. Model events and direct calls enter through
 * AddNewRow, which numbers each row and puts it in _queue. The queue lock also guards
 * _queueComment, the pending comment updates. Every five seconds WriteThread calls DumpToDatabase,
 * which writes the header once per session and then, in one transaction, inserts the queued rows
 * and runs the comment updates. Opening the log creates the file, the tables and the reusable
 * insert commands, and resumes row numbering from the existing row count. Closing or disposing
 * stops the thread, flushes what is left and releases the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Database;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Library
{
    /***********************************************************************************/
    /***********************************************************************************/
    #region LpaDbLogger

    /*********************************************************/

    public class LpaDbLogger : Logging, IDisposable
    {
        /// <summary>
        /// Milliseconds the write thread sleeps between passes, so queued rows reach the file in
        /// batches roughly this far apart.
        /// </summary>
        private const int TimerTimeout = 5000;

        internal const string TableNameHeader = "lpa_log_header";
        /// <summary>
        /// Matches the seven entries of ColNamesHead and ColTypesHead.
        /// </summary>
        internal const int ColumnCountHeader = 7;

        internal const string TableName = "lpa_log";
        /// <summary>
        /// These names carry a leading '@' because they serve as command parameter names; where a
        /// bare column name is needed (the COUNT query, SetUpdate), the code trims the '@'.
        /// </summary>
        internal const string DateTimeName = "@DateTime";
        internal const string CommentName = "@Comment";
        internal const string DataName = "@Data";
        internal const string WireNumberName = "@WireNumber";
        internal const string IdName = "@ID";
        internal const string ColSeal_Clr = "@Seal_Colr";
        internal const string ColWire_Clr = "@Wire_Colr";
        internal const string ColStripe_Clr = "@Stripe_Colr";
        /// <summary>
        /// Matches the eight parameters bound in InsertRow and the eight columns declared for
        /// TableName on Open.
        /// </summary>
        internal const int ColumnCount = 8;

        /// <summary>
        /// Created when the log state goes to Open and set back to null by CleanUp; DumpToDatabase
        /// skips writing while it is null or not open.
        /// </summary>
        private DbConnection _c;
        /// <summary>
        /// Prepared once on Open and reused for every row, with only its parameter values changed
        /// per insert.
        /// </summary>
        private DbCommand _cmdInsert;
        private DbCommand _cmdinsertHeader;
        /// <summary>
        /// Loop flag for WriteThread, set when the thread starts and cleared by CleanUp.
        /// </summary>
        private bool _running = false;
        /// <summary>
        /// Ensures FileNotFound is reported once per stretch in which the log file is missing,
        /// rather than on every pass.
        /// </summary>
        private bool _pathMissingAck = false;
        /// <summary>
        /// Last row ID handed out; AddNewRow pre-increments it and Open seeds it from the table's
        /// row count.
        /// </summary>
        private int _count = 0;
        private DatabaseType _type = 0;
        private readonly Queue<LpaDbRow> _queue = new Queue<LpaDbRow>();
        /// <summary>
        /// Pending UPDATE commands for row comments; guarded by the _queue lock, not by its own.
        /// </summary>
        private readonly Queue<DbCommand> _queueComment = new Queue<DbCommand>();
        private LpaModel _model = null;
        private bool _isPathLost = false;
        /// <summary>
        /// Set when a missing file has been reported, so PathError fires once; when the file
        /// returns it triggers a reconnect.
        /// </summary>
        private bool _isPathLostAlert = false;
        /// <summary>
        /// Once true, WriteThread leaves its loop and DumpToDatabase stops inserting and updating.
        /// </summary>
        private bool _diskFull = false;
        /// <summary>
        /// Matched as a substring of an exception message to detect disk-full errors that are not
        /// SQLiteException.
        /// </summary>
        private const string HR_DiskFull = "80070070"; // insufficient disk space ERROR_DISK_FULL
        /// <summary>
        /// The header row is written once per open session; CleanUp resets this so the next Open
        /// writes a new one.
        /// </summary>
        private bool _isHeaderWritten = false;

        /// <summary>
        /// The values 0 to 6 line up with the positions in ColNamesHead and with the parameter
        /// indexes InsertHeaderRow assigns.
        /// </summary>
        public enum ColIDHeader
        {
            ColProductID = 0,
            ColBoard_Rev,
            ColBootloader_FPGA_Rev,
            ColBootloader_Rev,
            ColFirmw_Rev,
            ColFPGA_Rev,
            ColSoft_Rev
        }

        /// <summary>
        /// Parallel arrays whose order must match the positional parameters set in InsertHeaderRow.
        /// </summary>
        private static readonly string[] ColNamesHead = { "@ProductID", "@Board_Rev", "@Bootloader_FPGA_Rev", "@Bootloader_Rev", "@Firmw_Rev", "@FPGA_Rev", "@Soft_Rev" };
        private static readonly string[] ColTypesHead = { "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT" };

        public LpaModel LpaModel
        {
            get { return _model; }
        }

        /// <summary>
        /// occurs when a disk full instance happens
        /// </summary>
        public event TypedEventHandler<object> DiskFull;

        /// <summary>
        /// In the shown code this flag only decides whether Open starts the write thread;
        /// DumpToDatabase always uses a transaction.
        /// </summary>
        private bool _usetrans = true;
        /// <summary>
        /// use a transaction for logging (may be faster, but may lose some data points if interrupted)
        /// </summary>
        public bool UseTransaction
        {
            get { return _usetrans; }
            set { _usetrans = value; }
        }

        /// <summary>
        /// create background thread logger
        /// </summary>
        public bool IsBackgroundLogger { get; set; }

        /// <summary>
        /// Create a database logger by creating a thread-based queue
        /// </summary>
        /// <param name="path"></param>
        public LpaDbLogger(string path)
            : base(path)
        {
            // No model events are hooked here, so rows reach the queue only through direct
            // AddNewRow calls.
            StateChanged += OnStateChanged;
        }

        /// <summary>
        /// Create a database logger by creating a thread-based queue
        /// </summary>
        /// <param name="path"></param>
        public LpaDbLogger(string path, LpaModel model)
            : base(path, model.Connection)
        {
            // Hooks the model events that feed the queue; Dispose unhooks the same handlers.
            _model = model;

            _model.GlobalSettingsWritten += OnGlobalSettingsWritten;
            _model.OutputSettingsWritten += OnOutputSettingsWritten;
            _model.InputSettingsWritten += OnInputSettingsWritten;
            _model.SystemMessageReceived += OnSystemMessageReceived;
            // Only sets present in the model at construction are subscribed.
            foreach (LpaSet set in _model.Sets)
            {
                set.MeasurementsWritten += OnMeasurementsWritten;
            }

            StateChanged += OnStateChanged;
        }

        /// <summary>
        /// Objects parsed by the base class are ignored; rows come only from the model events and
        /// AddNewRow.
        /// </summary>
        protected override void OnObjectParsed(object sender, object obj)
        {
        }

        #region Queue Grids

        /// <summary>
        /// add a new row to queue
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="wirenumber"></param>
        /// <param name="data"></param>
        /// <param name="seal_colr"></param>
        /// <param name="wire_colr"></param>
        /// <param name="stripe_colr"></param>
        /// <returns></returns>
        public LpaDbRow AddNewRow(string comment, int wirenumber, byte[] data,
            int seal_colr = -1,
            int wire_colr = -1,
            int stripe_colr = -1)
        {
            if (comment == null)
            {//null will not work for database
                comment = "";
            }

            // The lock makes the ID increment and the enqueue atomic with respect to the write
            // thread and other callers, so IDs rise in queue order.
            lock (_queue)
            {
                // Pre-increment: with _count at 42 after Open, the next row gets ID 43. The row is
                // returned so its ID can be used later with QueueUpdateComment.
                LpaDbRow cmd = new LpaDbRow(++_count, comment, wirenumber, data,
                    seal_colr, wire_colr, stripe_colr);
                _queue.Enqueue(cmd);

                return cmd;
            }
        }

        /// <summary>
        /// The sender must be the LpaSet, because the wire number and colours come from it; Open
        /// passes the set directly for the same reason.
        /// </summary>
        private void OnMeasurementsWritten(object sender, EventArgs e)
        {
            LpaSet set = sender as LpaSet;
            // A row is written only when the set has measurements. Without coloured parts, the
            // three colour columns keep their -1 defaults.
            if(set.MemoryPeek.Measurements !=null)
            if (set.ColoredParts == null)
            {
                AddNewRow("", set.WireNumber, set.MemoryPeek.Measurements.ToBytes());
            }
            else
            {
                // Colours are stored as ARGB integers in the seal, wire and stripe columns.
                AddNewRow("", set.WireNumber, set.MemoryPeek.Measurements.ToBytes(),
                set.ColoredParts.Seal.ToArgb(), set.ColoredParts.Wire.ToArgb(), set.ColoredParts.Stripe.ToArgb());
            }
        }

        /// <summary>
        /// Settings rows use wire number 0. The sender and args are unused, which is why Open can
        /// call this with nulls to log a snapshot.
        /// </summary>
        private void OnGlobalSettingsWritten(object sender, EventArgs e)
        {
            if (_model.MemoryPeek.GlobalSettings != null)
            {
                AddNewRow("", 0, _model.MemoryPeek.GlobalSettings.ToBytes());
            }
        }

        private void OnInputSettingsWritten(object sender, EventArgs e)
        {
            // One row per non-null input slot; empty slots are skipped.
            for (int i = 0; i < _model.MemoryPeek.Inputs.Length; i++)
            {
                if (_model.MemoryPeek.Inputs[i] != null)
                {
                    AddNewRow("", 0, _model.MemoryPeek.Inputs[i].ToBytes());
                }
            }
        }

        private void OnOutputSettingsWritten(object sender, EventArgs e)
        {
            // One row per non-null output slot, tagged with wire number 0 like the other settings
            // rows.
            for (int i = 0; i < _model.MemoryPeek.Outputs.Length; i++)
            {
                if (_model.MemoryPeek.Outputs[i] != null)
                {
                    AddNewRow("", 0, _model.MemoryPeek.Outputs[i].ToBytes());
                }
            }
        }

        private void OnSystemMessageReceived(object sender, ResponseParsedEventArgs e)
        {
            // Each parsed system response is stored as raw bytes with an empty comment and wire
            // number 0.
            AddNewRow("", 0, e.Response.ToBytes());
        }

        #endregion Queue Grids

        #region Output

        /// <summary>
        /// check if drive space is low
        /// </summary>
        /// <param name="path"></param>
        /// <param name="percentRemaining"></param>
        /// <param name="freeSpace"></param>
        /// <param name="totalSize"></param>
        /// <returns></returns>
        public bool IsLowDiskSpace(string path, out int percentRemaining, out long freeSpace, out long totalSize)
        {
            // The decision depends only on free bytes; percentRemaining is passed back for the
            // caller to report.
            percentRemaining = Util.DriveSpaceLeftPercent(path, out freeSpace, out totalSize);
            // The threshold is 200,000,000 bytes, so 150 MB free returns true even on a nearly
            // empty large drive.
            return (freeSpace < 200000000);
        }

        private void WriteThread()
        {
            // Ends when CleanUp clears _running or a disk-full condition is detected; the check
            // happens after each sleep.
            while (_running && !_diskFull)
            {
                if (File.Exists(LogPath))
                {
                    _pathMissingAck = false;
                    // After a pass that set _diskFull, DiskFull is raised with the log path and
                    // the loop then stops at its next check.
                    DumpToDatabase();
                    if (_diskFull && DiskFull != null)
                    {
                        DiskFull(this, LogPath);
                    }
                }
                else if (!_pathMissingAck)
                {
                    // Reported once, then suppressed until the file exists again.
                    LpaMessages.FileNotFound(LogPath);
                    _pathMissingAck = true;
                }
                Thread.Sleep(TimerTimeout);
            }
        }

        /// <summary>
        /// Called both from the write thread and synchronously from CleanUp; the _queue lock keeps
        /// the two from writing at the same time.
        /// </summary>
        private void DumpToDatabase()
        {
            _isPathLost = !File.Exists(LogPath);
            if (_isPathLost == false)
            {
                // The file vanished earlier and has now reappeared, so the connection is closed
                // and reopened before writing again.
                if (_isPathLostAlert)
                {
                    _isPathLostAlert = false;
                    _c.Close();
                    _c.Open();
                }

                // Held for the whole write pass, so AddNewRow and QueueUpdateComment calls block
                // until the pass commits or rolls back.
                lock (_queue)
                {
                    if (!_diskFull && _c != null && _c.State == System.Data.ConnectionState.Open)
                    {
                        if (_queue.Count > 0 || _queueComment.Count > 0)
                        {
                            DbTransaction tr = null;
                            try
                            {
                                // All rows and updates in one pass share this transaction and are
                                // committed together.
                                tr = _c.BeginTransaction();
                                if (_model != null)
                                    _model.State.IsPathValid = true;
                                // Returns immediately once the header is written or while the
                                // device ProductID is unknown, so it is retried on each pass until
                                // it succeeds.
                                WriteHeader();

                                while (_queue.Count > 0 && !_diskFull)
                                {
                                    // A row that fails to insert without a disk-full error is
                                    // dropped and the loop moves on to the next one.
                                    InsertRow(_queue.Dequeue(), tr);
                                }

                                // Comment updates run after the row inserts, so an update for a
                                // row queued in the same pass finds that row already inserted.
                                while (_queueComment.Count > 0 && !_diskFull)
                                {
                                    // Each update has its own catch, so one failed update does not
                                    // abandon the rest; only disk full stops the loop.
                                    try
                                    {
                                        DbCommand id = _queueComment.Dequeue();
                                        id.Transaction = tr;
                                        id.ExecuteNonQuery();
                                    }
                                    catch (SQLiteException se)
                                    {
                                        _diskFull = (se.ErrorCode == (int)SQLiteErrorCode.Full);
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.Message.Contains(HR_DiskFull))
                                        {
                                            _diskFull = true;
                                        }
                                    }
                                }

                                tr.Commit();
                            }
                            catch (SQLiteException se)
                            {
                                // The |= keeps a disk-full flag already set by an earlier step in
                                // this pass.
                                _diskFull |= (se.ErrorCode == (int)SQLiteErrorCode.Full);
                                // A failure during rollback is swallowed so the pass ends quietly;
                                // the next pass continues with whatever is still queued.
                                try
                                {
                                    if (tr != null)
                                        tr.Rollback();
                                }
                                catch (Exception)
                                {
                                }
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message.Contains(HR_DiskFull))
                                {
                                    _diskFull = true;
                                }
                                try
                                {
                                    if (tr != null)
                                        tr.Rollback();
                                }
                                catch (Exception)
                                {
                                }
                            }
                            finally
                            {
                                if (tr != null)
                                    tr.Dispose();
                            }
                        }
                    }
                }
            }
            else if (!_isPathLostAlert)
            {
                // First pass with the file missing: the model is told once through PathError, and
                // IsPathValid is cleared until a later pass writes.
                _isPathLostAlert = true;
                if (_model != null)
                {
                    _model.State.PathError(_model._logger.LogPath);
                    _model.State.IsPathValid = false;
                }
            }
        }

        /// <summary>
        /// write header
        /// </summary>
        public void WriteHeader()
        {
            // Inserted at most once per session; the flag is set only after a successful insert.
            if (_isHeaderWritten)
                return;
            if (_model == null || _model.LpaDeviceInfo.ProductID == null)
                return;
            DbTransaction tr = null;
            // The software revision is the host application's ProductVersion; the other fields
            // come from the device info.
            LpaDbRowHeader header = new LpaDbRowHeader(
                _model.LpaDeviceInfo.ProductID,
                _model.LpaDeviceInfo.Board_Rev,
                _model.LpaDeviceInfo.Bootloader_FPGA_Rev,
                _model.LpaDeviceInfo.Bootloader_Rev,
                _model.LpaDeviceInfo.FW_Rev,
                _model.LpaDeviceInfo.FW_FPGA_Rev,
                Application.ProductVersion);
            // No transaction is assigned here, so the command's Transaction is set to null.
            if (InsertHeaderRow(header, tr))
            {
                _isHeaderWritten = true;
            }
        }

        private bool InsertHeaderRow(LpaDbRowHeader header, DbTransaction trans)
        {
            try
            {
                // Returns false before Open has prepared the command, which leaves the header
                // pending for a later pass.
                if (_cmdinsertHeader == null || _cmdinsertHeader.Connection == null)
                    return false;
                if (header == null)
                    return false;
                _cmdinsertHeader.Transaction = trans;
                // Parameters are set by position, so this order must stay the same as
                // ColNamesHead, from which SetInsertInto built the command.
                _cmdinsertHeader.Parameters[0].Value = header.ProductID;
                _cmdinsertHeader.Parameters[1].Value = header.Board_Rev;
                _cmdinsertHeader.Parameters[2].Value = header.Bootloader_FPGA_Rev;
                _cmdinsertHeader.Parameters[3].Value = header.Bootloader_Rev;
                _cmdinsertHeader.Parameters[4].Value = header.Firmw_Rev;
                _cmdinsertHeader.Parameters[5].Value = header.FW_FPGA_Rev;
                _cmdinsertHeader.Parameters[6].Value = header.Software_Rev;
                _cmdinsertHeader.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                // Disk full is detected either from SQLite's Full error code or from the HRESULT
                // text in the message; any other error just returns false.
                if (e is SQLiteException)
                { _diskFull = ((SQLiteException)e).ErrorCode == (int)SQLiteErrorCode.Full; }
                else if (e.Message.Contains(HR_DiskFull))
                { _diskFull = true; }
            }
            return false;
        }

        /// <summary>
        /// The return value tells whether the row was written; DumpToDatabase does not check it.
        /// </summary>
        private bool InsertRow(LpaDbRow cmd, DbTransaction trans)
        {
            try
            {
                if (_cmdInsert == null || _cmdInsert.Connection == null)
                    return false;
                _cmdInsert.Transaction = trans;
                _cmdInsert.Parameters[IdName].Value = cmd.RowID;
                // Timestamps are stored as text at one-second resolution in 24-hour form, year
                // first.
                _cmdInsert.Parameters[DateTimeName].Value = cmd.DateTime.ToString("yyyy/MM/dd HH:mm:ss");
                _cmdInsert.Parameters[CommentName].Value = cmd.Comment;
                _cmdInsert.Parameters[WireNumberName].Value = cmd.WireNumber;
                _cmdInsert.Parameters[DataName].Value = cmd.Data;
                _cmdInsert.Parameters[ColSeal_Clr].Value = cmd.SealRGB;
                _cmdInsert.Parameters[ColWire_Clr].Value = cmd.WireRGB;
                _cmdInsert.Parameters[ColStripe_Clr].Value = cmd.StripeRGB;
                _cmdInsert.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                if (e is SQLiteException)
                { _diskFull = ((SQLiteException)e).ErrorCode == (int)SQLiteErrorCode.Full; }
                else if (e.Message.Contains(HR_DiskFull))
                { _diskFull = true; }
            }
            return false;
        }

        #endregion Output

        #region Events

        /// <summary>
        /// for setup and cleanup of database connections
        /// </summary>
        /// <param name="s"></param>
        protected void OnStateChanged(object sender, LogState s)
        {
            try
            {
                // Open builds the whole write path in order: connection, tables, prepared inserts,
                // ID seed, initial snapshot, then the thread. Closed flushes and tears it down.
                switch (s)
                {
                    case LogState.Open:
                        // create database file
                        if (_type == DatabaseType.Sqlite)
                        {
                            // CreateFile runs only for a missing file, so an existing log is
                            // reopened and appended to.
                            if (!File.Exists(LogPath))
                                SQLiteConnection.CreateFile(LogPath);
                            _c = new SQLiteConnection("Synchronous=OFF;Data Source=" + LogPath);//Synchronous=OFF could cause curruption, mathc actual looggin UseTransfer
                        }
                        else
                        {
                            throw new NotSupportedException("Invalid database type.");
                        }
                        _c.Open();
                        // create table
                        using (DbCommand cmd = _c.CreateCommand())
                        {
                            // Created with the Sqlite type and the parallel name and type arrays
                            // for the seven header columns.
                            cmd.CommandText = DbMethods.GetTableCreator(DatabaseType.Sqlite,
                                TableNameHeader,
                                ColNamesHead,
                                ColTypesHead);
                            cmd.ExecuteNonQuery();
                        }
                        // prepare header command
                        _cmdinsertHeader = _c.CreateCommand();
                        DbMethods.SetInsertInto(_cmdinsertHeader, TableNameHeader,
                            ColNamesHead);

                        // create table
                        using (DbCommand cmd = _c.CreateCommand())
                        {
                            // ID is the INTEGER PRIMARY KEY, and InsertRow supplies it explicitly
                            // from _count rather than letting SQLite choose it.
                            cmd.CommandText = DbMethods.GetTableCreator(_type,
                                TableName,
                                new String[] {
                            IdName,
                            DateTimeName,
                            CommentName,
                            WireNumberName,
                            DataName,
                            ColSeal_Clr,
                            ColWire_Clr,
                            ColStripe_Clr},
                                new String[] {
                            "INTEGER PRIMARY KEY",
                            "TEXT",
                            "TEXT",
                            "INTEGER",
                            "TEXT",
                            "INTEGER",
                            "INTEGER",
                            "INTEGER"});
                            cmd.ExecuteNonQuery();
                        }

                        // Prepare for repeatedly inserting data


                        _cmdInsert = _c.CreateCommand();
                        // The parameter names given here are the ones InsertRow later looks up by
                        // name.
                        DbMethods.SetInsertInto(_cmdInsert, TableName,
                            new String[] {
                            IdName,
                            DateTimeName,
                            CommentName,
                            WireNumberName,
                            DataName,
                            ColSeal_Clr,
                            ColWire_Clr,
                            ColStripe_Clr});

                        // Get back pack data from database (after a restart)
                        using (DbCommand c = _c.CreateCommand())
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("SELECT COUNT(");
                            sb.Append(IdName.TrimStart('@'));
                            sb.Append(") FROM ");
                            sb.Append(TableName);
                            c.CommandText = sb.ToString();

                            // Seeds row numbering from the existing row count: a file reopened
                            // with 42 rows makes the first new row ID 43.
                            _count = Convert.ToInt32(c.ExecuteScalar());
                        }

                        //write out initial settings
                        if (_model != null)
                        {
                            // Queues a snapshot of the current model state so each session's rows
                            // begin with the settings and the latest measurements.
                            OnGlobalSettingsWritten(null, null);
                            OnOutputSettingsWritten(null, null);
                            OnInputSettingsWritten(null, null);
                            foreach (LpaSet set in _model.Sets)
                            {
                                OnMeasurementsWritten(set, null);
                            }
                        }

                        //start thread
                        if (_usetrans && !_running)
                        {
                            _running = true;
                            // Runs as a background thread so it does not keep the process alive at
                            // exit.
                            Thread t = new Thread(new ThreadStart(WriteThread))
                            {
                                Name = "LpaDbLogger.WriteThread: " + _c.DataSource,//Thread-writing for LPA on-board
                                IsBackground = true
                            };
                            t.Start();
                        }
                        break;

                    case LogState.Closed:
                        // remove pending and complete
                        CleanUp();
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Events

        private void CleanUp()
        {
            // Clearing _running first makes the write thread exit after its current sleep; the
            // dump below then flushes whatever is still queued.
            _running = false;
            DumpToDatabase();
            // Lets the next Open write a fresh header row.
            _isHeaderWritten = false;
            if (_cmdInsert != null)
            {
                _cmdInsert.Dispose();
            }
            if (_cmdinsertHeader != null)
            {
                _cmdinsertHeader.Dispose();
            }
            if (_c != null)
            {
                _c.Close();
                _c.Dispose();
                // Nulling _c makes later DumpToDatabase calls skip writing, and lets a later Open
                // create a new connection.
                _c = null;
            }
        }

        #region Dispose

        /// <summary>
        /// Perform clean up of unwritten database entries and destroy the logger
        /// </summary>
        public override void Dispose()
        {
            // Handlers are removed before CleanUp so no new rows are queued during the final
            // flush.
            StateChanged -= OnStateChanged;
            if (_model != null)
            {
                _model.GlobalSettingsWritten -= OnGlobalSettingsWritten;
                _model.OutputSettingsWritten -= OnOutputSettingsWritten;
                _model.InputSettingsWritten -= OnInputSettingsWritten;
                _model.SystemMessageReceived -= OnSystemMessageReceived;
                foreach (LpaSet set in _model.Sets)
                {
                    set.MeasurementsWritten -= OnMeasurementsWritten;
                }
            }
            CleanUp();
            System.GC.SuppressFinalize(this);
        }

        #endregion Dispose

        public void QueueUpdateComment(string comment, int rowId)
        {
            // The command is created from _c, so this must be called while the logger is open.
            DbCommand c = _c.CreateCommand();
            // Builds an UPDATE that sets the comment column for the given ID, using the column
            // names without '@'.
            DbMethods.SetUpdate(c,
                LpaDbLogger.TableName,
                LpaDbLogger.CommentName.TrimStart('@'),
                comment,
                LpaDbLogger.IdName.TrimStart('@'),
                rowId.ToString());
            // Queued under the _queue lock and run by the next dump, after that pass's row
            // inserts.
            lock (_queue)
            {
                _queueComment.Enqueue(c);
            }
        }

        /// <summary>
        /// Takes the comment and ID from a row such as one returned by AddNewRow, then queues the
        /// update in the same way as the other overload.
        /// </summary>
        public void QueueUpdateComment(LpaDbRow row)
        {
            DbCommand c = _c.CreateCommand();
            DbMethods.SetUpdate(c,
                LpaDbLogger.TableName,
                LpaDbLogger.CommentName.TrimStart('@'),
                row.Comment,
                LpaDbLogger.IdName.TrimStart('@'),
                row.RowID.ToString());
            lock (_queue)
            {
                _queueComment.Enqueue(c);
            }
        }
    }

    #endregion LpaDbLogger

    /*********************************************************/
}
