/*
 * Two controllers bind a parent form to a device Connection, send it scope-mode or realtime
 * control instructions, and undo their setup when the form closes by sending Exit, unsubscribing
 * and resetting the serial threshold to 1. RealtimeController runs a capture: Start sends the
 * trigger settings and then Begin. Single points arriving afterwards are shown live in batches.
 * Block responses then fill _samples, both views and the progress bar until the last block
 * arrives, which switches to view mode, where dragging in the preview loads that range into the
 * main view. RealtimeFileData writes _samples and a comment to XML and reads them back.
 */
namespace Talrenix.Lpa.Realtime
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    using Talrenix.Communications;

    using Talrenix.Lpa.Library;
    using Talrenix.Lpa.Protocol;

    using Talrenix.Utilities;

    public class HardwareStatusController : ITranslatable
    {
        public event EventHandler ConnectionClosed;
        public event EventHandler CollectionStateChanged;
        public event EventHandler ThresholdApplied;

        private Form _parent;

        private Connection _c;

        private HardwareStatusControl _hdw;

        public HardwareStatusController(Form parent)
        {
            ReflectionCache.SetFields(this, parent);

            _parent = parent;

            if (_c != null)
            {
                SerialConnection sc = _c as SerialConnection;
                // SerialPort raises DataReceived only once at least this many bytes are buffered,
                // so 2 holds events back until two bytes are waiting.
                if (sc != null) sc.BasePort.ReceivedBytesThreshold = 2;
                _c.ConnectionClosed += OnConnectionClosed;
            }

            // Closing sends Exit before unsubscribing and restores the threshold to 1, the
            // SerialPort default.
            _parent.FormClosing += delegate
            {
                if (_c != null)
                {
                    Send(ScopeMode.Exit);
                    _c.ConnectionClosed -= OnConnectionClosed;
                }

                SerialConnection sc = _c as SerialConnection;
                if (sc != null) sc.BasePort.ReceivedBytesThreshold = 1;
            };
        }

        /// <summary>
        /// Each Send overload does nothing when there is no connection; the ScopeMode form sends an
        /// empty data string unless one is given.
        /// </summary>
        private void Send(ScopeMode control, string data = "")
        {
            if (_c != null) _c.BeginProcess(null, InstructionGenerator.CreateWriteScopeModeControl(control, data));
        }

        private void Send(RTControl control)
        {
            if (_c != null) _c.BeginProcess(null, InstructionGenerator.CreateWriteRealtimeControl(control));
        }

        private void Send(RTType type)
        {
            // Sends the trigger type with zero for duration and both ranges.
            if (_c != null) _c.BeginProcess(null, InstructionGenerator.CreateWriteRealtimeTrigger(type, 0, 0, 0));
        }

        private void OnCollect(object sender, EventArgs e)
        {
            // The event is raised with null EventArgs, so handlers must not dereference e.
            if (CollectionStateChanged != null) CollectionStateChanged(this, null);
        }

        private void OnConnectionClosed(object sender, EventArgs e)
        {
        }

        #region ITranslatable implementation

        /// <summary>
        /// Only the form title is translated, from the SCM_Title resource for the given culture.
        /// </summary>
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _parent.Text = resources.GetString("SCM_Title", culture);
        }

        #endregion
    }

    public class RealtimeController
    {
        private ComboBox _cmbTrigger;
        private NumericUpDown _numDuration;
        private Button _btnStart;
        private Button _btnStop;
        private ProgressBar _progress;

        private TextBox _txtFiringPulse;
        private TextBox _txtLearnInput;
        private TextBox _txtWire12;
        private TextBox _txtComment;

        private RealtimeViewControl _view;
        private RealtimeViewControl _preview;

        /// <summary>
        /// Live points waiting to be flushed into _view in a batch.
        /// </summary>
        private Queue<RealtimeSample> _points = new Queue<RealtimeSample>();
        /// <summary>
        /// Every block response of the current capture or loaded file, in arrival order; OnSaveData
        /// writes it, and its emptiness decides when the retrieving text is added.
        /// </summary>
        private List<RealtimeSamplesResponse> _samples = new List<RealtimeSamplesResponse>();

        private Form _parent;

        private Connection _c;

        private ContextMenuStrip _cms;

        /// <summary>
        /// Flattens the blocks in order into one sample list; an empty collection yields an empty
        /// list.
        /// </summary>
        private static List<RealtimeSample> GenerateSamples(ICollection<RealtimeSamplesResponse> samples)
        {
            List<RealtimeSample> list = new List<RealtimeSample>();
            foreach (RealtimeSamplesResponse rsr in samples)
            {
                list.AddRange(rsr.Samples);
            }
            return list;
        }

        public event EventHandler ConnectionClosed;

        public RealtimeController(Form parent, Connection connection)
        {
            ReflectionCache.SetFields(this, parent);

            _parent = parent;

            _btnStart.Enabled = true;
            _btnStop.Enabled = false;

            // Lists every RTType value, then removes Retrigger so it cannot be chosen, leaving
            // Input1 selected.
            foreach (System.Reflection.FieldInfo fi in ReflectionCache.GetEnumFields(typeof(RTType)))
                _cmbTrigger.Items.Add(fi.GetValue(null));
            _cmbTrigger.Items.Remove(RTType.Retrigger);
            _cmbTrigger.SelectedItem = RTType.Input1; // default

            SerialConnection sc = connection as SerialConnection;
            // A null connection casts to null here, so the threshold is only changed for serial
            // connections.
            if (sc != null) sc.BasePort.ReceivedBytesThreshold = 2;

            _c = connection;
            if (_c != null)
            {
                _c.ConnectionClosed += OnConnectionClosed;
                _c.ObjectParsed += OnObjectParsed;

                // Enter is sent once here and matched by Exit when the form closes; without a
                // connection Start stays disabled.
                SendRealtimeControl(RTControl.Enter);
            }
            else
                _btnStart.Enabled = false;
            _btnStart.Click += OnStart;
            _btnStop.Click += OnStop;

            // Decorators is a multicast delegate: += adds a drawing step and -= removes one, and
            // removing a step that is not present has no effect.
            _view.Decorators += RealtimeViewDecorators.DrawFiringPulseText;
            _view.Decorators += RealtimeViewDecorators.DrawLearnPulseText;
            _view.Decorators += RealtimeViewDecorators.DrawMaskText;

            // Dragging in the main view highlights the same range in the preview, and dragging in
            // the preview loads that range into the main view.
            _view.Dragged += OnViewDragged;
            _preview.Dragged += OnPreviewDragged;
            _preview.LockPosition = true;

            _cms = new ContextMenuStrip();
            _cms.Items.Add(LpaOps.RM.GetString("RT_ShowAll") + " ...");
            // The single shared menu item loads all data into the main view and highlights
            // everything in the preview.
            _cms.Items[0].Click += delegate
            {
                _view.LoadAll();
                _preview.HighlightAll();
            };
            _view.ContextMenuStrip = _cms;
            _preview.ContextMenuStrip = _cms;

            _parent.FormClosing += delegate
            {
                if (_c != null)
                {
                    SendRealtimeControl(RTControl.Exit);
                    _c.ObjectParsed -= OnObjectParsed;
                    _c.ConnectionClosed -= OnConnectionClosed;
                }

                SerialConnection sconn = _c as SerialConnection;
                if (sconn != null) sconn.BasePort.ReceivedBytesThreshold = 1;
            };
        }

        private void OnConnectionClosed(object sender, EventArgs e)
        {
            MessageBox.Show(LpaOps.RM.GetString("msg_DialogAutoCloseConnection"), "WireScan.NET", MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            // The event is forwarded with the connection's own sender and arguments after the user
            // closes the message.
            if (ConnectionClosed != null) ConnectionClosed(sender, e);
        }

        private void OnViewDragged(object sender, RealtimeDraggedEventArgs e)
        {
            _preview.SetHighlight(e);
        }

        private void OnPreviewDragged(object sender, RealtimeDraggedEventArgs e)
        {
            _view.LoadComplete(e.Samples, e.Index, e.Count);
        }

        private delegate void RefreshViewLines();

        private delegate void RefreshPreviewLines(RealtimeSamplesResponse rtsr);

        private void OnObjectParsed(object sender, object obj)
        {
            RealtimePointResponse rtpr = obj as RealtimePointResponse;
            if (rtpr != null)
            {
                // The first triggered sample removes the waiting-for-trigger text.
                if (rtpr.Sample.RealtimeTrigger)
                {
                    // on trigger, remove trigger text
                    _view.Decorators -= RealtimeViewDecorators.DrawWaitingForTriggerText;
                }

                _points.Enqueue(rtpr.Sample);

                // Batch size scales with view height, for example a height of 650 gives
                // 1000*650/6500 = 100 points. Views under 7 pixels tall use a batch size of 1.
                int npts = Math.Max(1, 1000 * _view.Height / 6500);

                // Because the queue is emptied at each flush, this normally fires when the count
                // reaches npts. Because npts is recomputed per point, a view that shrinks while
                // points are queued waits for the next multiple: with 80 queued and npts dropping
                // to 50, the flush comes at 100.
                if (_points.Count % npts == 0)
                {
                    while (_points.Count > 0)
                    {
                        _view.AddSamplePreview(_points.Dequeue());
                    }

                    UpdateViewLines();
                }
            }

            // A block response refreshes the main view and passes the block on to be stored and
            // drawn.
            RealtimeSamplesResponse rtsr = obj as RealtimeSamplesResponse;
            if (rtsr != null)
            {
                UpdateViewLines();
                UpdatePreviewLines(rtsr);
            }
        }

        private void UpdateViewLines()
        {
            // Off the control's thread, the method re-runs itself through BeginInvoke and blocks
            // in EndInvoke until that call has finished.
            if (_view.InvokeRequired)
            {
                IAsyncResult result = _view.BeginInvoke(new RefreshViewLines(UpdateViewLines));
                _preview.EndInvoke(result);
                return;
            }

            _view.RefreshLines();
        }

        private void UpdatePreviewLines(RealtimeSamplesResponse rtsr)
        {
            // Marshals to the preview's thread and waits, so blocks are stored and drawn in the
            // order they arrive.
            if (_preview.InvokeRequired)
            {
                IAsyncResult result = _preview.BeginInvoke(new RefreshPreviewLines(UpdatePreviewLines), new object[] { rtsr });
                _preview.EndInvoke(result);
                return;
            }

            // on retrieving data, show retrieving text
            if (_samples.Count == 0) _view.Decorators += RealtimeViewDecorators.DrawRetrievingText;

            _samples.Add(rtsr);

            // A block at position 0 starts a transfer, so both views are cleared, which discards
            // the live points drawn so far.
            if (rtsr.SamplePosition == 0)
            {
                _view.ClearSamples();
                _preview.ClearSamples();
            }

            foreach (RealtimeSample sample in rtsr.Samples)
            {
                _view.AddSample(sample);
                _preview.AddSample(sample);
            }

            // Multiplying before dividing keeps integer precision: position 200, count 100, max
            // 1000 gives 100*300/1000 = 30.
            _progress.Value = 100 * (rtsr.SamplePosition + rtsr.SampleCount) / rtsr.SampleMaxCount;

            // Only a block ending exactly at SampleMaxCount completes the capture, resetting
            // progress and buttons and entering view mode.
            if (rtsr.SamplePosition + rtsr.SampleCount == rtsr.SampleMaxCount)
            {
                _progress.Value = 0;

                _btnStart.Enabled = true;
                _btnStop.Enabled = false;

                SetViewMode();
            }

            _preview.RefreshLines();
        }

        private void SendRealtimeControl(RTControl control)
        {
            if (_c != null) _c.BeginProcess(null, InstructionGenerator.CreateWriteRealtimeControl(control));
        }

        /// <summary>
        /// Unlike the other senders, this builds the instruction and writes its Command directly
        /// with SendPacket.
        /// </summary>
        private void SendRealtimeTrigger(RTType type, int maxDuration, int ccdlowrange, int ccdhighrange)
        {
            Instruction inst = InstructionGenerator.CreateWriteRealtimeTrigger(type, maxDuration,
                ccdlowrange, ccdhighrange);
            _c.SendPacket(inst.Command);
        }

        /// <summary>
        /// Stopping keeps _samples, so data already received can still be saved.
        /// </summary>
        private void OnStop(object sender, EventArgs e)
        {
            _view.Decorators -= RealtimeViewDecorators.DrawRetrievingText;
            _view.Decorators -= RealtimeViewDecorators.DrawWaitingForTriggerText;

            _progress.Value = 0;
            _btnStart.Enabled = true;
            _btnStop.Enabled = false;

            SendRealtimeControl(RTControl.Halt);
        }

        /// <summary>
        /// Dragging is disabled and all earlier data cleared before the trigger goes out with the
        /// selected type, the duration from the numeric box, and ranges 1 and 100.
        /// </summary>
        private void OnStart(object sender, EventArgs e)
        {
            _view.CanDrag = false;
            _preview.CanDrag = false;
            _view.Decorators -= RealtimeViewDecorators.DrawSampleCount;

            _btnStart.Enabled = false;
            _btnStop.Enabled = true;

            _samples.Clear();
            _view.ClearSamples();
            _preview.ClearSamples();

            SendRealtimeTrigger((RTType)_cmbTrigger.SelectedItem, (int)_numDuration.Value, 1, 100);

            // Blocks the UI thread for 250 ms so Begin follows the trigger packet after a gap.
            System.Threading.Thread.Sleep(250);

            SendRealtimeControl(RTControl.Begin);

            _view.Decorators += RealtimeViewDecorators.DrawWaitingForTriggerText;
        }

        /// <summary>
        /// Saving with no samples only shows a warning. Only the comment is stored; the other
        /// description fields are written empty.
        /// </summary>
        public void OnSaveData(object sender, EventArgs e)
        {
            if (_samples.Count == 0)
            {
                MessageBox.Show(LpaOps.RM.GetString("RT_MsgNoDataToSave"), "WireScan.NET", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = RealtimeFileData.FileFilter;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    RealtimeFileData.Description desc =
                        new RealtimeFileData.Description("", "", "", _txtComment.Text);
                    RealtimeFileData.SaveData(sfd.FileName, desc, _samples);
                }
            }
        }

        /// <summary>
        /// Cancelling the dialog returns with nothing changed. A null result means LoadData failed,
        /// and existing data is replaced only after the user confirms with OK.
        /// </summary>
        public void OnLoadData(object sender, EventArgs e)
        {
            IList<IResponse> data = null;
            RealtimeFileData.Description desc = new RealtimeFileData.Description("", "", "", "");

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = RealtimeFileData.FileFilter;
                if (ofd.ShowDialog() == DialogResult.OK) RealtimeFileData.LoadData(ofd.FileName, out data, out desc);
                else return;
            }

            if (data == null)
            {
                MessageBox.Show(LpaOps.RM.GetString("RT_MsgInvalidData"), "WireScan.NET", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (MessageBox.Show(LpaOps.RM.GetString("RT_MsgLoseChangesOnLoad"), "WireScan.NET", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                return;

            _samples.Clear();
            // Only block responses are kept, and both views get the same flattened list.
            foreach (IResponse sample in data)
            {
                RealtimeSamplesResponse resp = sample as RealtimeSamplesResponse;
                if (resp != null) _samples.Add(resp);
            }

            List<RealtimeSample> list = GenerateSamples(_samples);
            _view.LoadComplete(list);
            _view.RefreshLines();
            _view.CanDrag = true;

            _preview.LoadComplete(list);
            _preview.RefreshLines();

            _txtComment.Text = desc.Generic;

            SetViewMode();
        }

        private void SetViewMode()
        {
            // Removing before adding keeps a single DrawSampleCount step however often this runs.
            _view.Decorators -= RealtimeViewDecorators.DrawSampleCount;
            _view.Decorators += RealtimeViewDecorators.DrawSampleCount;
            _view.Decorators -= RealtimeViewDecorators.DrawRetrievingText;

            _preview.HighlightAll();
            _preview.CanDrag = true;

            _view.CanDrag = true;
        }
    }

    /// <summary>
    /// File layout: a RealtimeData root holding SignalDescriptions (Learn, FiringPulse, Wire), then
    /// Comment, then Samples, whose text is every block's ToString joined together.
    /// </summary>
    public static class RealtimeFileData
    {
        public const string FileFilter =
            "LPA Realtime Data|*.rdata";

        private const string RealtimeData = "RealtimeData";
        private const string SignalDescriptions = "SignalDescriptions";
        private const string Learn = "Learn";
        private const string FiringPulse = "FiringPulse";
        private const string Wire = "Wire";
        private const string Samples = "Samples";
        private const string Comment = "Comment";

        public struct Description
        {
            public string Learn;
            public string FiringPulse;
            public string Wire;
            public string Generic;

            public Description(string l, string fp, string w, string g)
            {
                this.Learn = l;
                this.FiringPulse = fp;
                this.Wire = w;
                this.Generic = g;
            }

            /// <summary>
            /// Values of any other type compare unequal; otherwise all four strings must match.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj.GetType() != typeof (Description)) return false;
                Description desc = (Description)obj;

                return Learn.Equals(desc.Learn) && FiringPulse.Equals(desc.FiringPulse) && Wire.Equals(desc.Wire) &&
                       Generic.Equals(desc.Generic);
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Writes the file as indented UTF-8 XML, replacing any existing file at the path.
        /// </summary>
        public static void SaveData(string path, Description d, ICollection<RealtimeSamplesResponse> samples)
        {
            using (XmlTextWriter xtw = new XmlTextWriter(path, System.Text.Encoding.UTF8))
            {
                xtw.Formatting = Formatting.Indented;

                xtw.WriteStartDocument();

                xtw.WriteStartElement(RealtimeData);
                xtw.WriteStartElement(SignalDescriptions);
                xtw.WriteStartElement(Learn); xtw.WriteValue(d.Learn); xtw.WriteEndElement();
                xtw.WriteStartElement(FiringPulse); xtw.WriteValue(d.FiringPulse); xtw.WriteEndElement();
                xtw.WriteStartElement(Wire); xtw.WriteValue(d.Wire); xtw.WriteEndElement();
                xtw.WriteEndElement();

                xtw.WriteStartElement(Comment);
                xtw.WriteValue(d.Generic);
                xtw.WriteEndElement();

                xtw.WriteStartElement(Samples);
                foreach (RealtimeSamplesResponse rtsr in samples)
                {
                    // Blocks are written back to back as text with no separator; LoadData hands
                    // the whole text to CommHandlers.FindResponses.
                    xtw.WriteString(rtsr.ToString());
                }
                xtw.WriteEndElement();

                xtw.WriteEndElement();

                xtw.WriteEndDocument();
            }
        }

        /// <summary>
        /// Each ReadToFollowing scans forward, so elements must come in the saved order; a missing
        /// one leaves the reader at the end and later reads find nothing. Description fields not
        /// found stay null. Any exception sets q to null, which OnLoadData reports as invalid data.
        /// </summary>
        public static void LoadData(string path, out IList<IResponse> q, out Description desc)
        {
            q = new List<IResponse>();
            desc = default(Description);
            
            try
            {
                using (XmlTextReader xtr = new XmlTextReader(path))
                {
                    // DTDs are refused and no resolver is set, so no external entities are fetched
                    // while reading.
                    xtr.DtdProcessing = DtdProcessing.Prohibit;
                    xtr.XmlResolver = null;

                    if (xtr.ReadToFollowing(Learn)) desc.Learn = xtr.ReadElementContentAsString();
                    if (xtr.ReadToFollowing(FiringPulse)) desc.FiringPulse = xtr.ReadElementContentAsString();
                    if (xtr.ReadToFollowing(Wire)) desc.Wire = xtr.ReadElementContentAsString();
                    if (xtr.ReadToFollowing(Comment)) desc.Generic = xtr.ReadElementContentAsString();

                    if (xtr.ReadToFollowing(Samples))
                        CommHandlers.FindResponses(ref q, new StringBuilder(), xtr.ReadElementContentAsString());
                }
            }
            catch { q = null; }
        }
    }
}
