/*
 * Displays a recorded log file with one tab per log entry, each holding an image control tied to a
 * set in a shared LpaModel loaded from the reader. When there is more than one entry, an extra
 * combined tab is added. The form can bind to the connection of another open ImageForm whose model
 * is connected. While bound, it sets that model's PollInterval to 5000 and restores the saved
 * value on detach, disconnect or close. Bound sends push each channel's start and width data
 * through the connection, optionally advancing the log first, by button or by the step timer.
 * Transmit and receive indicators flash on raw traffic.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using Talrenix.Communications;
using Talrenix.PcControls;
using Talrenix.Lpa.Protocol;
using WireScan.Forms;

namespace WireScan
{
    /// <summary>
    /// Also implements ITranslatable through Translate, which relabels the form, the model and
    /// every image control.
    /// </summary>
    public class LogViewForm : Form, ITranslatable
    {
        /// <summary>
        /// Options for SendCurve. The log is advanced only when both IsRun and Increment are true,
        /// so learn sends never step the log.
        /// </summary>
        struct SendCurveParams
        {
            public bool IsRun;
            public bool Increment;
        }

        /// <summary>
        /// The form's own model, built over the log reader with one set per entry. SetConnection
        /// gives it a connection only while bound.
        /// </summary>
        LpaModel _model;
        /// <summary>
        /// The bound model's PollInterval, saved before it is overwritten with 5000. It is written
        /// back on detach, on close, and on disconnect when greater than zero.
        /// </summary>
        int _pollInterval;
        /// <summary>
        /// Id of the last bound model, or -1 before any binding. Detaching does not reset it, so
        /// OnClosing still restores that model's poll interval.
        /// </summary>
        int _modelID = -1;
        /// <summary>
        /// One control per entry. Index i goes with tab page i, set i and wire number i + 1.
        /// </summary>
        ILpaControl[] _lpas;
        string _path;
        ILpaLogReader _reader;

        /// <summary>
        /// True from OnAttachConnection until ResetToUnbound. It gates the step timer and the
        /// Start/Stop buttons.
        /// </summary>
        bool _binded;
        string _softwareRev;
        /// <summary>
        /// Header data from the log file. Translate fills the info labels only when its ProductID
        /// is non-empty.
        /// </summary>
        LpaDeviceID_Info _revisionInfo;
        DateTime _fileDatestamp;

        ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// One-shot timers that turn the matching indicator back to white 250 ms after it was lit.
        /// </summary>
        Timer _timerReceive = new Timer();
        Timer _timerTransmit = new Timer();

        ToolStripMenuItem _tsMenuItemDetach;

        /// <summary>
        /// Builds the tabs and controls, loads the log into the model, wires events, translates,
        /// and leaves the form unbound with every send button disabled.
        /// </summary>
        public LogViewForm(ILpaLogReader reader) : base()
        {
            this.InitializeComponent();

            WireScan.Program.SetIcon(this, Properties.Resources.book);

            // The Tools menu (mirror toggle and memory reader) is shown only to expert users.
            _tsTools.Visible = LpaUser.IsExpert(WireScan.Program.CurrentUser);
            // A checked mirror item means ScanImage.UseStartData is false, matching
            // OnMirrorImageToggle.
            _mMirrorImageToggle.Checked = !Program.Settings.UseStartData;
            _reader = reader;
            _model = new LpaModel(reader, false);
            // The array's runtime element type follows the touch-mode flag. Because C# arrays are
            // covariant, the loop below must store the same concrete type, or the assignment would
            // throw.
            if (Program.UseTouchMode)
            {
                _lpas = new LpaControlMini[reader.Entries.Count];
            }
            else
            {
                _lpas = new LpaControl[reader.Entries.Count];
            }

            string err, why;

            // The message appears only when the check returns true and also supplies a non-null
            // error text.
            if (Compatibility.Check(reader, out err))
            {
                if (err != null)
                {
                    MessageBox.Show(string.Format("There appears to be a firmware/software incompatibility. {0}.", err), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            var path = reader.Path;
            // The file's creation time becomes the File Date label.
            _fileDatestamp = System.IO.File.GetCreationTime(reader.Path);

            // A second reader is opened on the same path only to read the header. Its out text
            // becomes the software revision, and the reader is disposed right away.
            var dbReader = new LpaDbLogReader(path);
            _revisionInfo = dbReader.ReadHeader(out why);
            _softwareRev = why;
            dbReader.Dispose();

            // Each entry gets a tab captioned with its 1-based number. Its control's image and
            // trend graphs become model set i + 1, and the control is initialized with that set.
            for (int i = 0; i < reader.Entries.Count; i++)
            {
                var page = new TabPage("   " + Program.RM.GetString("image_").ToUpper() + " " + (i + 1) + "   ");
                page.Parent = _tabcontrol;

                _lpas[i] = Program.UseTouchMode ? (ILpaControl)new LpaControlMini() : new LpaControl();
                _lpas[i].Dock = DockStyle.Fill;
                _lpas[i].Parent = page;

                ScanImage image;
                TrendGraph[] trends;
                _lpas[i].GetControls(out image, out trends);
                LpaSet set = _model.AddSet(i + 1, image, trends);
                _lpas[i].Initialize(_model, set);
            }

            // Called after every set is added, so each entry has a set to load into.
            _model.LogLoad(reader);

            foreach (var set in _model.Sets)
            {
                // Each log value change only updates the sample-time label.
                set.LogValueChanged += new EventHandler<LogValueChangedEventArgs>(OnLogValueChanged);

                foreach (var trend in set.Trends)
                {
                    // Every trend graph draws the log position line after its normal drawing.
                    trend.PostDecorators += new EventHandler<DecoratorEventArgs>(TrendGraphDecorators.DrawLogLine);
                }
            }

            foreach (var set in _lpas)
            {
                // Scroll sync: any control's scroll change is copied to all controls.
                set.ScrollChanged += new EventHandler(OnLpaControlScrollChanged);
                set.LogOpen(reader);
            }

            // The combined tab is created only here, as the page after all image tabs, and only
            // then is the tab-change handler attached.
            if (reader.Entries.Count > 1)
            {
                MultiView dview = new MultiView();
                dview.Dock = DockStyle.Fill;
                TabPage page = new TabPage("   " + Program.RM.GetString("image_DualView").ToUpper() + "   ");
                page.Controls.Add(dview);
                page.Parent = _tabcontrol;
                _tabcontrol.SelectedIndexChanged += new EventHandler(OnTabIndexChanged);
            }

            Text = Program.RM.GetString("dialog_LogViewer") + " - " + reader.Path;
            _path = reader.Path;
            // Registered here and removed in Dispose.
            if (!Program.Paths.Contains(_path)) Program.Paths.Add(_path);

            Translate(Program.RM, ResourceManager.CultureInfo);
            for (int i = 0; i < reader.Entries.Count; i++)
            {
                _lpas[i].Translate(Program.RM, ResourceManager.CultureInfo);
            }

            // Both timers are started by the raw-data handlers and stop themselves after one tick.
            _timerReceive.Interval = 250;
            _timerReceive.Tick += delegate(object s, EventArgs e)
            {
                _timerReceive.Enabled = false;
                _tsReceive.Image = Properties.Resources.bullet_white;
            };

            _timerTransmit.Interval = 250;
            _timerTransmit.Tick += delegate(object s, EventArgs e)
            {
                _timerTransmit.Enabled = false;
                _tsTransmit.Image = Properties.Resources.bullet_white;
            };

            // No sends are possible until a device is bound. ResetToUnbound also fills the bind
            // menu.
            _tsSendLearn.Enabled = false;
            _tsSendRun.Enabled = false;
            _tsStart.Enabled = false;
            _tsStop.Enabled = false;

            ResetToUnbound();
        }

        /// <summary>
        /// Shows the changed package's time stamp as the sample time.
        /// </summary>
        void OnLogValueChanged(object sender, LogValueChangedEventArgs e)
        {
            var lines = e.Package.Measurements.Settings.EnabledBits;
            UpdateSampleTime(e.Package.DateTime);
        }

        /// <summary>
        /// Selecting a single image tab calls RestoreParents on its control. Selecting index 2
        /// passes both controls' image, actuals and counter parts to the MultiView on page 2.
        /// </summary>
        void OnTabIndexChanged(object sender, EventArgs e)
        {
            ILpaControl[] lpa = GetCurrentLpa();
            if (lpa.Length == 1)
            {
                lpa[0].RestoreParents();
            }
            else if (lpa.Length == 2)
            {
                (_tabcontrol.TabPages[2].Controls[0] as MultiView).SetControls(
                    lpa[0].ImageControl, lpa[0].ActualsParent, lpa[0].CounterParent,
                    lpa[1].ImageControl, lpa[1].ActualsParent, lpa[1].CounterParent);
            }
        }

        /// <summary>
        /// Maps the selected tab to controls: index 0 or 1 gives that page's control, index 2 gives
        /// pages 0 and 1. Any other index returns null.
        /// </summary>
        ILpaControl[] GetCurrentLpa()
        {
            switch (_tabcontrol.SelectedIndex)
            {
                case 0: return new ILpaControl[] { _tabcontrol.TabPages[0].Controls[0] as ILpaControl };
                case 1: return new ILpaControl[] { _tabcontrol.TabPages[1].Controls[0] as ILpaControl };
                case 2: return new ILpaControl[] { _tabcontrol.TabPages[0].Controls[0] as ILpaControl, _tabcontrol.TabPages[1].Controls[0] as ILpaControl };
            }
            return null;
        }

        /// <summary>
        /// Copies the sender's ScrollValue to every control, the sender included, so all entries
        /// show the same position.
        /// </summary>
        void OnLpaControlScrollChanged(object sender, EventArgs e)
        {
            ILpaControl lpa = sender as ILpaControl;

            foreach (var set in _lpas)
            {
                set.ScrollValue = lpa.ScrollValue;
            }
        }

        /// <summary>
        /// Hands all of the model's controls to the zoomer.
        /// </summary>
        void OnZoom(object sender, EventArgs e)
        {
            Zoomer.OnMouseDown(this, _model.GetAllControls());
        }

        void OnExportLog(object sender, EventArgs e)
        {
            using (LogExporterForm exporter = new LogExporterForm(_path))
            {
                exporter.StartPosition = FormStartPosition.CenterParent;
                exporter.ShowDialog();
            }
        }

        /// <summary>
        /// Arrow keys are consumed here, so child controls never see them. Right/Up adds 1 and
        /// Left/Down subtracts 1 to the first control of the current selection only.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Right || keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Down)
            {
                ILpaControl[] lpas = GetCurrentLpa();

                if (keyData == Keys.Right || keyData == Keys.Up)
                {
                    lpas[0].ScrollValue = lpas[0].ScrollValue + 1;
                }
                else if (keyData == Keys.Left || keyData == Keys.Down)
                {
                    lpas[0].ScrollValue = lpas[0].ScrollValue - 1;
                }

                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        void memReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.GenerateMemoryReader(_model).Show();
        }

        /// <summary>
        /// Shows the header read in the constructor.
        /// </summary>
        void OnVersionInfo(object sender, EventArgs e)
        {
            using (var dialog = new FormRevisionInfo(_revisionInfo))
            {
                dialog.ShowDialog();
                dialog.Close();
            }
        }

        /// <summary>
        /// Rebuilds the bind drop-down with one item per open image form whose model is connected,
        /// each tagged with its form. Returns whether any item was added.
        /// </summary>
        bool RefreshAvailableDevicesToBind()
        {
            bool enabled = false;

            _tsComm.DropDownItems.Clear();

            foreach (ImageForm form in Program.GetAllImageForms())
            {
                if (form.LpaModel.Connected)
                {
                    ToolStripMenuItem menuitem = new ToolStripMenuItem();
                    menuitem.Text = form.ToString();
                    menuitem.Tag = form;

                    // Removing before adding leaves exactly one subscription per model, however
                    // often the list is rebuilt.
                    form.LpaModel.ConnectionChanged -= OnModel_ConnectionChanged;
                    form.LpaModel.ConnectionChanged += OnModel_ConnectionChanged;
                    menuitem.Click += new EventHandler(OnAttachConnection);

                    _tsComm.DropDownItems.Add(menuitem);
                    enabled = true;
                }
            }

            return enabled;
        }

        /// <summary>
        /// May arrive off the UI thread, so it re-posts itself through BeginInvoke. Only
        /// disconnections matter here.
        /// </summary>
        void OnModel_ConnectionChanged(object sender, Connection value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnModel_ConnectionChanged(sender, value)));
            }
            else
            {
                LpaModel model = sender as LpaModel;
                if (model != null)
                {
                    if (!model.Connected)
                    {
                        // If the lost model is the bound one, restore its saved polling and
                        // unbind. If nothing is bound, just refresh the list of choices.
                        if (_binded && model.Id == _modelID)
                        {
                            if (_pollInterval > 0)
                            {
                                model.PollInterval = _pollInterval;
                            }

                            ResetToUnbound();
                        }
                        else if (!_binded)
                        {
                            RefreshAvailableDevicesToBind();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the controls to the unbound state and rebuilds the bind menu. Poll intervals and
        /// listeners are left to the callers.
        /// </summary>
        void ResetToUnbound()
        {
            _binded = false;
            _timerStep.Enabled = false;
            _tsComm.Text = WireScan.Program.RM.GetString("LV_BindDevice");
            _tsSendLearn.Enabled = false;
            _tsSendRun.Enabled = false;
            _tsStart.Enabled = false;
            _tsStop.Enabled = false;
            
            RefreshAvailableDevicesToBind();
        }

        /// <summary>
        /// Binds to the model of the clicked form: saves and replaces its PollInterval, enables
        /// sending, and swaps the menu for a single detach item.
        /// </summary>
        void OnAttachConnection(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            LpaModel model = (item.Tag as ImageForm).LpaModel;
            
            _modelID = model.Id;
                        
            _pollInterval = model.PollInterval;
            model.PollInterval = 5000;
            
            if (model.MemoryPeek.IdRequest != null)
            {                
                // Without an id request, the button keeps its bind caption.
                _tsComm.Text = model.MemoryPeek.IdRequest.ProductID;
            }

            _tsSendLearn.Enabled = true;
            _tsSendRun.Enabled = true;
            _tsStart.Enabled = true;

            _binded = true;

            // SetConnection must run first, because the listeners are attached to
            // _model.Connection.
            _model.SetConnection(model);
            InitializeListeners(_model.Connection);
            // Removed again in OnClosing.
            model.ConnectionStateChanged += new TypedEventHandler<ConnectionStateEventArgs>(OnConnectionStateChanged);

            _tsComm.DropDownItems.Clear();
            ToolStripMenuItem detach = new ToolStripMenuItem();
            detach.Text = Program.RM.GetString("LV_UnbindDevice");
            // The detach item carries the source model, so OnDetachConnection can restore its
            // polling.
            detach.Tag = model;
            detach.Click += new EventHandler(OnDetachConnection);
            _tsComm.DropDownItems.Add(detach);

            // The title uses the shared open-file dialog's FileName, not _path.
            Text = Program.RM.GetString("dialog_LogViewer") + " - " + Program.OpenFileDialog.FileName + " - " + _model.Connection.ToString();
        }

        /// <summary>
        /// Reacts only to Disconnected, refreshing the bind list on the UI thread.
        /// </summary>
        void OnConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            var model = sender as LpaModel;

            if (model != null)
            {
                if (e.ConnectionState == ConnectionState.Disconnected)
                {
                    if (InvokeRequired)
                    {
                        BeginInvoke(new MethodInvoker(() => OnConnectionStateChanged(sender, e)));
                    }
                    else
                    {
                        RefreshAvailableDevicesToBind();
                    }
                }
            }
        }

        /// <summary>
        /// Unbinds first, then detaches the traffic listeners from the source model's connection
        /// and restores its PollInterval.
        /// </summary>
        void OnDetachConnection(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                ResetToUnbound();

                LpaModel model = item.Tag as LpaModel;
                if (model != null)
                {
                    ClearListeners(model.Connection);
                    model.PollInterval = _pollInterval;
                }
            }
        }

        /// <summary>
        /// Unsubscribes from every open image form and restores the saved poll interval on the
        /// model whose Id matches _modelID. Then it drops the traffic listeners.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            foreach (ImageForm form in WireScan.Program.GetAllImageForms())
            {
                form.LpaModel.ConnectionChanged -= OnModel_ConnectionChanged;
                form.LpaModel.ConnectionStateChanged -= OnConnectionStateChanged;
                if (form.LpaModel.Id == _modelID)
                {
                    form.LpaModel.PollInterval = _pollInterval;
                }
            }
            ClearListeners(_model.Connection);
            base.OnClosing(e);
        }

        /// <summary>
        /// Clearing inside the lock before adding keeps one handler of each kind on the connection.
        /// </summary>
        public void InitializeListeners(Connection c)
        {
            if (c != null)
            {
                lock (c)
                {
                    ClearListeners(c);
                    c.RawDataReceived += new TypedEventHandler<BufferEventArgs>(OnRawDataReceived);
                    c.RawDataSent += new TypedEventHandler<BufferEventArgs>(OnRawDataSent);
                }
            }
        }

        /// <summary>
        /// A new delegate for the same target and method compares equal, so these removals detach
        /// the handlers added in InitializeListeners.
        /// </summary>
        public void ClearListeners(Connection c)
        {
            if (c != null)
            {
                c.RawDataReceived -= new TypedEventHandler<BufferEventArgs>(OnRawDataReceived);
                c.RawDataSent -= new TypedEventHandler<BufferEventArgs>(OnRawDataSent);
            }
        }

        /// <summary>
        /// Marshals to the UI thread. While the timer runs, later packets are ignored, so the light
        /// stays red 250 ms from the first packet, not from the last.
        /// </summary>
        void OnRawDataReceived(object sender, BufferEventArgs e)
        {
            BeginInvoke(new EventHandler((object s, EventArgs ev) =>
            {
                if (_timerReceive.Enabled) return;
                _timerReceive.Enabled = true;
                _tsReceive.Image = Properties.Resources.bullet_red;
            }));
        }

        /// <summary>
        /// Same scheme as the receive indicator, lighting green for sent data.
        /// </summary>
        void OnRawDataSent(object sender, BufferEventArgs e)
        {
            BeginInvoke(new EventHandler((object s, EventArgs ev) =>
            {
                if (_timerTransmit.Enabled) return;
                _timerTransmit.Enabled = true;
                _tsTransmit.Image = Properties.Resources.bullet_green;
            }));
        }

        /// <summary>
        /// Each step-timer tick performs one run send.
        /// </summary>
        void OnTimerTickSend(object sender, EventArgs e)
        {
            OnSendRun(null, null);
        }

        /// <summary>
        /// The log advances when either Auto Step or Loop is checked.
        /// </summary>
        void OnSendRun(object sender, EventArgs e)
        {
            bool increment = _chkAutoStep.Checked || _chkLoop.Checked;
            SendRunCurves(_rdoAllChannels.Checked, increment);
        }

        /// <summary>
        /// All channels sends for each model set through the control at WireNumber - 1. Otherwise
        /// it uses the controls of the selected tab.
        /// </summary>
        void SendRunCurves(bool allchannels, bool increment)
        {
            if (allchannels)
            {                
                foreach (var set in _model.Sets)
                {
                    SendCurve(_lpas[set.WireNumber - 1], new SendCurveParams() { IsRun = true, Increment = increment });
                }
            }
            else
            {                
                foreach (ILpaControl lpa in GetCurrentLpa())
                {
                    SendCurve(lpa, new SendCurveParams() { IsRun = true, Increment = increment });
                }
            }
        }

        /// <summary>
        /// When asked, advances the log first, then sends the start data with 0 and the width data
        /// with the line-scan count to the wire of the given control. Nothing is sent without a
        /// connection, when the control is not one of this form's channels, or when either data
        /// block is missing.
        /// </summary>
        void SendCurve(ILpaControl log, SendCurveParams param)
        {
            // Unbound forms send nothing.
            if (_model.Connection == null) return;

            bool success = true;
            if (param.IsRun && param.Increment)
            {
                // The Loop check is passed to IncrementLog. Its result is used only by the
                // auto-step stop below.
                success = log.IncrementLog(_chkLoop.Checked);
            }

            // The control's slot gives the set and wire. For example, slot 1 reads Sets[1] and
            // sends to wire 2.
            int index = Array.IndexOf(_lpas, log);

            if (index == -1)
                return;

            WidthDataResponse leftData = log.Model.Sets[index].MemoryPeek.StartData;
            WidthDataResponse widthData = log.Model.Sets[index].MemoryPeek.WidthData;

            // Missing data returns here, before the failure check, so the timer keeps running.
            if (leftData == null || widthData == null) return;

            var lineScans = log.Model.Sets[index].MemoryPeek.Measurements.Settings.LineScans;

            // With Auto Step on, a failed advance stops the timer and skips this send.
            if (_chkAutoStep.Checked && !success)
            {
                OnAutoSendStop(null, null);
                return;
            }

            // Start data goes first with 0, then width data with the set's line-scan count.
            _model.Send(leftData, (WireNumber)(index + 1), 0);

            _model.Send(widthData, (WireNumber)(index + 1), lineScans);
        }

        /// <summary>
        /// The interval comes from the numeric box (500 to 10000 ms, default 1000). The timer and
        /// Stop are enabled only when bound.
        /// </summary>
        void OnAutoSendStart(object sender, EventArgs e)
        {
            _timerStep.Interval = (int)_numTimer.Value;
            _timerStep.Enabled = _binded;
            _tsStart.Enabled = false;
            _tsStop.Enabled = _binded;
        }

        /// <summary>
        /// Start is re-enabled only while still bound.
        /// </summary>
        void OnAutoSendStop(object sender, EventArgs e)
        {
            _timerStep.Enabled = false;
            _tsStart.Enabled = _binded;
            _tsStop.Enabled = false;
        }

        /// <summary>
        /// Loop follows Auto Step. Auto mode shows Start/Stop and the interval box, manual mode
        /// shows the send buttons, and leaving auto mode stops the timer.
        /// </summary>
        void OnAutoStepCheckedChanged(object sender, EventArgs e)
        {
            CheckBox auto = sender as CheckBox;
            if (auto != null)
            {
                _chkLoop.Checked = auto.Checked;
                _tsStop.Visible = auto.Checked;
                _tsStart.Visible = auto.Checked;
                _tsSendLearn.Visible = !auto.Checked;
                _tsSendRun.Visible = !auto.Checked;
                _numTimer.Enabled = auto.Checked;

                if (!auto.Checked)
                {
                    OnAutoSendStop(null, null);
                }
            }
        }

        /// <summary>
        /// The sample-time label gets only its caption here; UpdateSampleTime adds the time later.
        /// </summary>
        public void Translate(Talrenix.Utilities.ResourceManager resources, CultureInfo culture)
        {
            _chkAutoStep.Text = resources.GetString("LV_AutoStep", culture);
            _chkLoop.Text = resources.GetString("LV_Loop");
            _rdoAllChannels.Text = resources.GetString("LV_AllChannels");
            _rdoSelectedChannel.Text = resources.GetString("LV_SelectedChannel");
            _tsConfig.Text = resources.GetString("LV_Config");
            _tsExportLog.Text = resources.GetString("EX_Title") + "...";
            _tsComm.Text = resources.GetString("LV_BindDevice");
            _tsVersionInfo.Text = resources.GetString("command_LpaVersion") + "...";
            _tsReceive.Text = resources.GetString("LV_Receive");
            _tsSendLearn.Text = resources.GetString("LV_SendLearn");
            _tsSendRun.Text = resources.GetString("LV_SendRun");
            _tsStart.Text = resources.GetString("ATC_Start");
            _tsStop.Text = resources.GetString("ATC_Stop");
            _tsTransmit.Text = resources.GetString("LV_Transmit");

            // Header labels are filled only when the header gave a product ID. Otherwise they keep
            // their designer text.
            if (string.IsNullOrEmpty(_revisionInfo.ProductID) == false)
            {
                _lblFileDate.Text = resources.GetString("LV_FileDate") + ": " + _fileDatestamp.ToString("MMM-dd-yyyy h:mm tt");
                _lblFirmware.Text = resources.GetString("LC_Firmware") + ": " + _revisionInfo.FW_Rev;
                _lblProtocol.Text = resources.GetString("LV_SampleTime") + ": ";
                _lblSoftware.Text = resources.GetString("LV_Software") + ": " + _softwareRev;
                _lblProdID.Text = resources.GetString("LV_ProdID") + ": " + _revisionInfo.ProductID;
            }

            _model.Translate(resources, culture);
            for (int i = 0; i < _lpas.Length; i++)
            {
                _lpas[i].Translate(resources, culture);
            }
        }

        /// <summary>
        /// Replaces the whole label text using a 12-hour, zero-padded time with no year.
        /// </summary>
        public void UpdateSampleTime(DateTime sampleTime)
        {
            _lblProtocol.Text = string.Format("{0} : {1}", LpaOps.RM.GetString("LV_SampleTime"), sampleTime.ToString("MMM-dd hh:mm:ss tt"));
        }

        void OnMemReader(object sender, EventArgs e)
        {
            WireScan.Program.GenerateMemoryReader(_model).Show();
        }

        /// <summary>
        /// Same channel choice as run sends, but IsRun is false, so the log is never advanced.
        /// </summary>
        void OnSendLearn(object sender, EventArgs e)
        {
            bool increment = _chkAutoStep.Checked || _chkLoop.Checked;
            if (_rdoAllChannels.Checked)
            {                
                foreach (var set in _model.Sets)
                {
                    SendCurve(_lpas[set.WireNumber - 1], new SendCurveParams() { IsRun = false, Increment = increment });
                }
            }
            else
            {                
                foreach (ILpaControl lpa in GetCurrentLpa())
                {
                    SendCurve(lpa, new SendCurveParams() { IsRun = false, Increment = increment });
                }
            }
        }

        /// <summary>
        /// Opens the analysis dialog at the selected tab index plus one, so the first tab gives 1.
        /// </summary>
        void OnConfig(object sender, EventArgs e)
        {
            if (_tabcontrol.SelectedIndex != -1)
            {
                using (var dialog = new AnalysisForm(null, _model))
                {
                    dialog.ShowDialog(_tabcontrol.SelectedIndex + 1);
                }
            }
        }

        /// <summary>
        /// The item is not check-on-click, so the check is flipped here. Each current set gets
        /// UseStartData equal to the opposite of the check and is redrawn.
        /// </summary>
        void OnMirrorImageToggle(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                foreach (ILpaControl lpa in GetCurrentLpa())
                {
                    LpaSet set = lpa.GetLPASet();
                    if (set != null)
                    {
                        set.ScanImage.UseStartData = !item.Checked;
                        set.ScanImage.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// The model, reader and path removal are released whatever the disposing flag is. Only the
        /// designer components depend on it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_model != null)
            {
                _model.Dispose();
            }

            if (_reader != null)
            {
                _reader.Dispose();
            }

            Program.Paths.Remove(_path);

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Forms Designer generated code

        /// <summary>
        /// Designer layout. Auto Step and Loop start checked, the send buttons start hidden, and
        /// the step timer's tick is wired to OnTimerTickSend.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel;
            System.Windows.Forms.GroupBox group2;
            System.Windows.Forms.GroupBox group1;
            System.Windows.Forms.Label lblms;
            System.Windows.Forms.ToolStrip toolStrip2;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ImageList imageList;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._lblProtocol = new System.Windows.Forms.Label();
            this._lblSoftware = new System.Windows.Forms.Label();
            this._lblProdID = new System.Windows.Forms.Label();
            this._lblFileDate = new System.Windows.Forms.Label();
            this._lblFirmware = new System.Windows.Forms.Label();
            this._rdoAllChannels = new System.Windows.Forms.RadioButton();
            this._rdoSelectedChannel = new System.Windows.Forms.RadioButton();
            this._numTimer = new System.Windows.Forms.NumericUpDown();
            this._chkAutoStep = new System.Windows.Forms.CheckBox();
            this._chkLoop = new System.Windows.Forms.CheckBox();
            this._tsTransmit = new System.Windows.Forms.ToolStripLabel();
            this._tsReceive = new System.Windows.Forms.ToolStripLabel();
            this._tabcontrol = new System.Windows.Forms.TabControl();
            this._timerStep = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._tsSendLearn = new System.Windows.Forms.ToolStripButton();
            this._tsSendRun = new System.Windows.Forms.ToolStripButton();
            this._tsStart = new System.Windows.Forms.ToolStripButton();
            this._tsStop = new System.Windows.Forms.ToolStripButton();
            this._tsComm = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsTools = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsToolsMemReader = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._tsConfig = new System.Windows.Forms.ToolStripButton();
            this._tsExportLog = new System.Windows.Forms.ToolStripButton();
            this._tsVersionInfo = new System.Windows.Forms.ToolStripButton();
            this._mMirrorImageToggle = new System.Windows.Forms.ToolStripMenuItem();
            panel = new System.Windows.Forms.Panel();
            group2 = new System.Windows.Forms.GroupBox();
            group1 = new System.Windows.Forms.GroupBox();
            lblms = new System.Windows.Forms.Label();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            imageList = new System.Windows.Forms.ImageList(this.components);
            panel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            group2.SuspendLayout();
            group1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numTimer)).BeginInit();
            toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            panel.Controls.Add(this.groupBox1);
            panel.Controls.Add(group2);
            panel.Controls.Add(group1);
            panel.Location = new System.Drawing.Point(0, 31);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(976, 64);
            panel.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._lblProtocol);
            this.groupBox1.Controls.Add(this._lblSoftware);
            this.groupBox1.Controls.Add(this._lblProdID);
            this.groupBox1.Controls.Add(this._lblFileDate);
            this.groupBox1.Controls.Add(this._lblFirmware);
            this.groupBox1.Location = new System.Drawing.Point(381, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(587, 57);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // _lblProtocol
            // 
            this._lblProtocol.AutoSize = true;
            this._lblProtocol.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProtocol.Location = new System.Drawing.Point(319, 34);
            this._lblProtocol.Name = "_lblProtocol";
            this._lblProtocol.Size = new System.Drawing.Size(53, 16);
            this._lblProtocol.TabIndex = 10;
            this._lblProtocol.Text = "Protocol:";
            // 
            // _lblSoftware
            // 
            this._lblSoftware.AutoSize = true;
            this._lblSoftware.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSoftware.Location = new System.Drawing.Point(6, 34);
            this._lblSoftware.Name = "_lblSoftware";
            this._lblSoftware.Size = new System.Drawing.Size(57, 16);
            this._lblSoftware.TabIndex = 10;
            this._lblSoftware.Text = "Software:";
            // 
            // _lblProdID
            // 
            this._lblProdID.AutoSize = true;
            this._lblProdID.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProdID.Location = new System.Drawing.Point(319, 11);
            this._lblProdID.Name = "_lblProdID";
            this._lblProdID.Size = new System.Drawing.Size(65, 16);
            this._lblProdID.TabIndex = 10;
            this._lblProdID.Text = "Product ID:";
            // 
            // _lblFileDate
            // 
            this._lblFileDate.AutoSize = true;
            this._lblFileDate.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFileDate.Location = new System.Drawing.Point(6, 12);
            this._lblFileDate.Name = "_lblFileDate";
            this._lblFileDate.Size = new System.Drawing.Size(56, 16);
            this._lblFileDate.TabIndex = 10;
            this._lblFileDate.Text = "File Date:";
            // 
            // _lblFirmware
            // 
            this._lblFirmware.AutoSize = true;
            this._lblFirmware.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFirmware.Location = new System.Drawing.Point(169, 34);
            this._lblFirmware.Name = "_lblFirmware";
            this._lblFirmware.Size = new System.Drawing.Size(59, 16);
            this._lblFirmware.TabIndex = 10;
            this._lblFirmware.Text = "Firmware:";
            // 
            // group2
            // 
            group2.Controls.Add(this._rdoAllChannels);
            group2.Controls.Add(this._rdoSelectedChannel);
            group2.Location = new System.Drawing.Point(231, 3);
            group2.Name = "group2";
            group2.Size = new System.Drawing.Size(144, 58);
            group2.TabIndex = 1;
            group2.TabStop = false;
            // 
            // _rdoAllChannels
            // 
            this._rdoAllChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._rdoAllChannels.AutoSize = true;
            this._rdoAllChannels.Location = new System.Drawing.Point(6, 34);
            this._rdoAllChannels.Name = "_rdoAllChannels";
            this._rdoAllChannels.Size = new System.Drawing.Size(83, 17);
            this._rdoAllChannels.TabIndex = 1;
            this._rdoAllChannels.Text = "All Channels";
            this._rdoAllChannels.UseVisualStyleBackColor = true;
            // 
            // _rdoSelectedChannel
            // 
            this._rdoSelectedChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._rdoSelectedChannel.AutoSize = true;
            this._rdoSelectedChannel.Checked = true;
            this._rdoSelectedChannel.Location = new System.Drawing.Point(6, 12);
            this._rdoSelectedChannel.Name = "_rdoSelectedChannel";
            this._rdoSelectedChannel.Size = new System.Drawing.Size(109, 17);
            this._rdoSelectedChannel.TabIndex = 0;
            this._rdoSelectedChannel.TabStop = true;
            this._rdoSelectedChannel.Text = "Selected Channel";
            this._rdoSelectedChannel.UseVisualStyleBackColor = true;
            // 
            // group1
            // 
            group1.Controls.Add(this._numTimer);
            group1.Controls.Add(lblms);
            group1.Controls.Add(this._chkAutoStep);
            group1.Controls.Add(this._chkLoop);
            group1.Location = new System.Drawing.Point(3, 3);
            group1.Name = "group1";
            group1.Size = new System.Drawing.Size(222, 58);
            group1.TabIndex = 2;
            group1.TabStop = false;
            // 
            // _numTimer
            // 
            this._numTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._numTimer.Location = new System.Drawing.Point(88, 11);
            this._numTimer.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._numTimer.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this._numTimer.Name = "_numTimer";
            this._numTimer.Size = new System.Drawing.Size(55, 20);
            this._numTimer.TabIndex = 1;
            this._numTimer.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblms
            // 
            lblms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblms.AutoSize = true;
            lblms.Location = new System.Drawing.Point(149, 13);
            lblms.Name = "lblms";
            lblms.Size = new System.Drawing.Size(20, 13);
            lblms.TabIndex = 0;
            lblms.Text = "ms";
            // 
            // _chkAutoStep
            // 
            this._chkAutoStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkAutoStep.AutoSize = true;
            this._chkAutoStep.Checked = true;
            this._chkAutoStep.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoStep.Location = new System.Drawing.Point(9, 12);
            this._chkAutoStep.Name = "_chkAutoStep";
            this._chkAutoStep.Size = new System.Drawing.Size(73, 17);
            this._chkAutoStep.TabIndex = 2;
            this._chkAutoStep.Text = "Auto Step";
            this._chkAutoStep.UseVisualStyleBackColor = true;
            this._chkAutoStep.CheckedChanged += new System.EventHandler(this.OnAutoStepCheckedChanged);
            // 
            // _chkLoop
            // 
            this._chkLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkLoop.AutoSize = true;
            this._chkLoop.Checked = true;
            this._chkLoop.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkLoop.Location = new System.Drawing.Point(9, 35);
            this._chkLoop.Name = "_chkLoop";
            this._chkLoop.Size = new System.Drawing.Size(50, 17);
            this._chkLoop.TabIndex = 3;
            this._chkLoop.Text = "Loop";
            this._chkLoop.UseVisualStyleBackColor = true;
            // 
            // toolStrip2
            // 
            toolStrip2.Dock = System.Windows.Forms.DockStyle.Bottom;
            toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsTransmit,
            this._tsReceive,
            toolStripSeparator1});
            toolStrip2.Location = new System.Drawing.Point(0, 537);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(984, 25);
            toolStrip2.Stretch = true;
            toolStrip2.TabIndex = 7;
            // 
            // _tsTransmit
            // 
            this._tsTransmit.Image = global::WireScan.Properties.Resources.bullet_white;
            this._tsTransmit.Name = "_tsTransmit";
            this._tsTransmit.Size = new System.Drawing.Size(69, 22);
            this._tsTransmit.Text = "Transmit";
            // 
            // _tsReceive
            // 
            this._tsReceive.Image = global::WireScan.Properties.Resources.bullet_white;
            this._tsReceive.Name = "_tsReceive";
            this._tsReceive.Size = new System.Drawing.Size(63, 22);
            this._tsReceive.Text = "Receive";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            toolStripSeparator1.Visible = false;
            // 
            // imageList
            // 
            imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "drive.png");
            // 
            // _tabcontrol
            // 
            this._tabcontrol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tabcontrol.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tabcontrol.Location = new System.Drawing.Point(4, 92);
            this._tabcontrol.Name = "_tabcontrol";
            this._tabcontrol.SelectedIndex = 0;
            this._tabcontrol.Size = new System.Drawing.Size(980, 445);
            this._tabcontrol.TabIndex = 0;
            // 
            // _timerStep
            // 
            this._timerStep.Tick += new System.EventHandler(this.OnTimerTickSend);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsSendLearn,
            this._tsSendRun,
            this._tsStart,
            this._tsStop,
            this._tsComm,
            this._tsTools,
            this.toolStripSeparator2,
            this._tsConfig,
            this._tsExportLog,
            this._tsVersionInfo});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(984, 28);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _tsSendLearn
            // 
            this._tsSendLearn.Image = global::WireScan.Properties.Resources.control_play_blue;
            this._tsSendLearn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsSendLearn.Name = "_tsSendLearn";
            this._tsSendLearn.Size = new System.Drawing.Size(108, 25);
            this._tsSendLearn.Text = "Send Learn";
            this._tsSendLearn.Visible = false;
            this._tsSendLearn.Click += new System.EventHandler(this.OnSendLearn);
            // 
            // _tsSendRun
            // 
            this._tsSendRun.Image = global::WireScan.Properties.Resources.control_play_blue;
            this._tsSendRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsSendRun.Name = "_tsSendRun";
            this._tsSendRun.Size = new System.Drawing.Size(97, 25);
            this._tsSendRun.Text = "Send Run";
            this._tsSendRun.Visible = false;
            this._tsSendRun.Click += new System.EventHandler(this.OnSendRun);
            // 
            // _tsStart
            // 
            this._tsStart.Image = global::WireScan.Properties.Resources.control_play_blue;
            this._tsStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsStart.Name = "_tsStart";
            this._tsStart.Size = new System.Drawing.Size(62, 25);
            this._tsStart.Text = "Start";
            this._tsStart.Click += new System.EventHandler(this.OnAutoSendStart);
            // 
            // _tsStop
            // 
            this._tsStop.Image = global::WireScan.Properties.Resources.control_stop_blue;
            this._tsStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsStop.Name = "_tsStop";
            this._tsStop.Size = new System.Drawing.Size(61, 25);
            this._tsStop.Text = "Stop";
            this._tsStop.Click += new System.EventHandler(this.OnAutoSendStop);
            // 
            // _tsComm
            // 
            this._tsComm.Image = global::WireScan.Properties.Resources.connect;
            this._tsComm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsComm.Name = "_tsComm";
            this._tsComm.Size = new System.Drawing.Size(138, 25);
            this._tsComm.Text = "Bind to Device";
            // 
            // _tsTools
            // 
            this._tsTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mMirrorImageToggle,
            this._tsToolsMemReader});
            this._tsTools.Image = ((System.Drawing.Image)(resources.GetObject("_tsTools.Image")));
            this._tsTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsTools.Name = "_tsTools";
            this._tsTools.Size = new System.Drawing.Size(58, 25);
            this._tsTools.Text = "Tools";
            // 
            // _tsToolsMemReader
            // 
            this._tsToolsMemReader.Name = "_tsToolsMemReader";
            this._tsToolsMemReader.Size = new System.Drawing.Size(221, 26);
            this._tsToolsMemReader.Text = "Memory Reader...";
            this._tsToolsMemReader.Click += new System.EventHandler(this.OnMemReader);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 28);
            // 
            // _tsConfig
            // 
            this._tsConfig.Image = global::WireScan.Properties.Resources.wrench_orange;
            this._tsConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsConfig.Name = "_tsConfig";
            this._tsConfig.Size = new System.Drawing.Size(76, 25);
            this._tsConfig.Text = "Config";
            this._tsConfig.Click += new System.EventHandler(this.OnConfig);
            // 
            // _tsExportLog
            // 
            this._tsExportLog.Image = global::WireScan.Properties.Resources.page_excel;
            this._tsExportLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsExportLog.Name = "_tsExportLog";
            this._tsExportLog.Size = new System.Drawing.Size(113, 25);
            this._tsExportLog.Text = "Export Log...";
            this._tsExportLog.Click += new System.EventHandler(this.OnExportLog);
            // 
            // _tsVersionInfo
            // 
            this._tsVersionInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsVersionInfo.Image = ((System.Drawing.Image)(resources.GetObject("_tsVersionInfo.Image")));
            this._tsVersionInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsVersionInfo.Name = "_tsVersionInfo";
            this._tsVersionInfo.Size = new System.Drawing.Size(161, 25);
            this._tsVersionInfo.Text = "Version Information...";
            this._tsVersionInfo.Click += new System.EventHandler(this.OnVersionInfo);
            // 
            // _mMirrorImageToggle
            // 
            this._mMirrorImageToggle.Name = "_mMirrorImageToggle";
            this._mMirrorImageToggle.Size = new System.Drawing.Size(221, 26);
            this._mMirrorImageToggle.Text = "Mirror Image Toggle";
            this._mMirrorImageToggle.Click += new System.EventHandler(this.OnMirrorImageToggle);
            // 
            // LogViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(toolStrip2);
            this.Controls.Add(panel);
            this.Controls.Add(this._tabcontrol);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "LogViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log Viewer";
            panel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            group2.ResumeLayout(false);
            group2.PerformLayout();
            group1.ResumeLayout(false);
            group1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numTimer)).EndInit();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl _tabcontrol;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label _lblProtocol;
        private System.Windows.Forms.Label _lblSoftware;
        private System.Windows.Forms.Label _lblProdID;
        private System.Windows.Forms.Label _lblFileDate;
        private System.Windows.Forms.Label _lblFirmware;
        private System.Windows.Forms.RadioButton _rdoAllChannels;
        private System.Windows.Forms.RadioButton _rdoSelectedChannel;
        private System.Windows.Forms.NumericUpDown _numTimer;
        private System.Windows.Forms.CheckBox _chkAutoStep;
        private System.Windows.Forms.CheckBox _chkLoop;
        private System.Windows.Forms.ToolStripLabel _tsTransmit;
        private System.Windows.Forms.ToolStripLabel _tsReceive;
        /// <summary>
        /// Drives automatic run sends. It runs only while bound and is stopped by unbinding, Stop,
        /// leaving auto mode, or a failed advance.
        /// </summary>
        private System.Windows.Forms.Timer _timerStep;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton _tsSendLearn;
        private System.Windows.Forms.ToolStripButton _tsSendRun;
        private System.Windows.Forms.ToolStripButton _tsStart;
        private System.Windows.Forms.ToolStripButton _tsStop;
        private System.Windows.Forms.ToolStripDropDownButton _tsComm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton _tsConfig;
        private System.Windows.Forms.ToolStripButton _tsExportLog;
        private System.Windows.Forms.ToolStripDropDownButton _tsTools;
        private System.Windows.Forms.ToolStripButton _tsVersionInfo;
        private System.Windows.Forms.ToolStripMenuItem _tsToolsMemReader;
        private System.Windows.Forms.ToolStripMenuItem _mMirrorImageToggle;
    }
}
