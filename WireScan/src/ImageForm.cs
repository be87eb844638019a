/*
 * Hosts one device's view window: the constructor subscribes the form to events of the LpaModel it
 * is given, builds the main display control and starts the blink, idle and auto-log timers.
 * QueueThread runs device work (CCD settings, learn mode writes, analysis setup) on thread-pool
 * threads and brackets each job with _rc.Enter and an Exit on each path of the queued work. Event
 * handlers that can arrive on other threads post themselves back to the UI thread with BeginInvoke
 * before touching controls or counters. Parsed measurement blocks from the connection are
 * flattened into LpaData records and passed to Interop.NotifyResult.
 */
namespace WireScan
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;
    using System.Timers;

    using Microsoft.Win32;


    using Talrenix.Communications;
    using Talrenix.Lpa.Library;
    using Talrenix.Lpa.Protocol;
    using Talrenix.Lpa.Controller;
    using Talrenix.Lpa.Controls;
    using Talrenix.Lpa.Interface;
    using Talrenix.Lpa.Interop;
    using Talrenix.Lpa.Interop.DataTypes;
    using Talrenix.PcControls;
    using Talrenix.Utilities;

    using Transitions;

    using WindowsExplorer;

    using WireScan.Forms;
    using WireScan.Realtime;
    using WireScan.Settings;

    #endregion Using Directives

    /// <summary>
    /// ImageForm
    /// </summary>
    internal partial class ImageForm : Form, ITranslatable
    {
        /// <summary>
        /// Entered by the constructor and by every QueueThread call before its work is queued; each
        /// queued job calls Exit when it finishes or bails out early.
        /// </summary>
        private readonly ResourceCounter _rc = new ResourceCounter();
        /// <summary>
        /// Set only while the learn-failure message call runs, so a re-entrant FailedToLearn
        /// warning delivered during that call, for example by a modal loop pumping posted invokes,
        /// is dropped instead of showing a second message.
        /// </summary>
        private bool _isLearnFailAck;
        private bool _isLearnFailCcdAck;

        /// <summary>
        /// A System.Timers.Timer, so Elapsed runs on a thread-pool thread; the constructor sets
        /// 5000 ms, and the handler stops it before restarting connection polling, so each start
        /// fires once.
        /// </summary>
        private System.Timers.Timer _timerIdle = new System.Timers.Timer();

        /// <summary>
        /// Display controls for this device; SetToleranceDisplay walks all of them, and OnResize
        /// indexes it by WireIndex in tile mode.
        /// </summary>
        private List<ILpaControl> _lpas = new List<ILpaControl>();

        private ILpaController[] _baseControllers;
        /// <summary>
        /// Milliseconds the transmit and receive indicators stay lit: their timers set the bullet
        /// back to white on each 250 ms tick.
        /// </summary>
        private const int BlinkInterval = 250;
        /// <summary>
        /// Auto-log timer interval in milliseconds, so the log schedule is checked every 10 seconds
        /// while that timer is enabled.
        /// </summary>
        private const int AutoLogCheckDate = 10000;

        /// <summary>
        /// Created once in the constructor around OnRawDataReceivedInvoked, so the same delegate
        /// instance can be reused each time it is posted.
        /// </summary>
        MethodInvoker _rawDataReceivedWorker;

        MethodInvoker _rawDataSentWorker;

        private int _maxDaysToCalib = 90;

        private const int VerticalCountThreshold = 4;
        private bool _isProfileLoadRelearnWaiting;

        /// <summary>
        /// Windows Forms timers tick on the UI thread, which lets their Tick handlers set ToolStrip
        /// images directly without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer _timerTransmit = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _timerReceive = new System.Windows.Forms.Timer();
        private LpaModel _model;
        private bool _isPathLostAlert;
        /// <summary>
        /// Created only when Program._enableUpg45292_H is true; otherwise it stays null.
        /// </summary>
        private System.Windows.Forms.Timer _timerAutoLog;
        /// <summary>
        /// Incremented only on the UI thread, because OnChecksumFailed re-posts itself before
        /// counting; _miscount follows the same rule in OnSwipeCountMismatch.
        /// </summary>
        private int _failcount;
        private int _miscount;
        /// <summary>
        /// Checked by OnDiskFull before prompting; DiskFullAcknowledge is the only member shown
        /// that clears it.
        /// </summary>
        private bool _isDiskFullPrompted;
        private FormConnectOption _connDlg;

        private PopupForm[] _popups = new PopupForm[2];

        private int _connTrys;
        internal bool AskReconnect = true;
        private bool _connFailPromptIssued;
        private PollStatus _previoustatus;
        private bool initLoad;
        private bool _userDisconnected;
        private System.Windows.Forms.Timer _statusTimer = new System.Windows.Forms.Timer();
        private FormRevisionInfo _formRevisionInfo;

        #region Designer generated fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripLabel _tsLogStatus;
        private System.Windows.Forms.ToolStripMenuItem _tsCommClose;
        private System.Windows.Forms.ToolStripDropDownButton _tsClear;
        private System.Windows.Forms.ToolStripMenuItem _tsClearCounter1;
        private System.Windows.Forms.ToolStripMenuItem _tsClearCounter2;
        private System.Windows.Forms.ToolStripMenuItem _tsClearCounterBoth;
        private System.Windows.Forms.ToolStripMenuItem _tsClearTrend1;
        private System.Windows.Forms.ToolStripMenuItem _tsClearTrend2;
        private System.Windows.Forms.ToolStripMenuItem _tsClearTrendBoth;
        private System.Windows.Forms.ToolStripMenuItem _tsClearAll;
        private System.Windows.Forms.ToolStripLabel _tsTransmit;
        private System.Windows.Forms.ToolStripLabel _tsReceive;
        private System.Windows.Forms.ToolStripContainer _toolContainer;
        private System.Windows.Forms.ToolStripLabel _tsCurrentProfile;
        private System.Windows.Forms.ToolStripLabel _tsStatus;
        private System.Windows.Forms.ToolStrip _toolCommand;
        private System.Windows.Forms.ToolStrip _toolStripBottom;
        private System.Windows.Forms.ToolStripDropDownButton _tsLogging;
        private System.Windows.Forms.ToolStripMenuItem _tsLogStartNew;
        private System.Windows.Forms.ToolStripMenuItem _tsLogStartAppend;
        private System.Windows.Forms.ToolStripMenuItem _tsStopLog;
        private System.Windows.Forms.ToolStripDropDownButton _tsLPA;
        private System.Windows.Forms.ToolStripMenuItem _tsRemoveDevice;
        private System.Windows.Forms.ToolStripMenuItem _tsName;
        private System.Windows.Forms.ToolStripMenuItem _tsFlipHorz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem _tsDisableLPA;
        private System.Windows.Forms.ToolStripButton _tsProfile;
        private System.Windows.Forms.ToolStripButton _tsAnalysisSetup;
        private System.Windows.Forms.Panel _panContainer;
        private System.Windows.Forms.ToolStripDropDownButton _tsMaintenance;
        private System.Windows.Forms.ToolStripMenuItem _tsCalibrateCCD;
        private System.Windows.Forms.ToolStripMenuItem _tsRealTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem _tsGlobalDefaults;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem _tsMachineSetup;
        private System.Windows.Forms.ToolStripButton _tsPopup;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem _tsFirmware;
        private System.Windows.Forms.ToolStripDropDownButton _tsMore;
        private System.Windows.Forms.ToolStripLabel _tsFirmVersion;
        private System.Windows.Forms.ToolStripMenuItem _tsConnectDevice;
        private System.Windows.Forms.ToolStripDropDownButton _tsComm;
        private System.Windows.Forms.FlowLayoutPanel _tableTiled;
        private System.Windows.Forms.ToolStripSplitButton _tsLearn;
        private System.Windows.Forms.ToolStripMenuItem _tsLearnBoth;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem _tsSetAllLearn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripLabel _tsChecksumCount;
        private System.Windows.Forms.ToolStripMenuItem _tsHardwareStatus;
        private ToolStripLabel _tsCountMismatch;

        #endregion Designer generated fields

        HardwareStatusForm _hardStatus;

        int _diskSpaceRemaining;
        string _currentlogpath;
        private bool _isDiskSpaceLowPrompted;

        /// <summary>
        /// The constructor subscribes this form's own handlers to both events.
        /// </summary>
        private event StartNewLogFile RaiseEvent_StartNewLogFile;
        public event CreateProfileAlert RaiseEvent_CreateProfileAlert;

        public bool IsProfileLoadRelearnWaiting
        {
            get { return _isProfileLoadRelearnWaiting; }
            set { _isProfileLoadRelearnWaiting = value; }
        }

        /// <summary>
        /// Index of the wire this form focuses on, used for Registry.ProfileFileName and _lpas; it
        /// is still 0 while the constructor runs, since property assignments happen after
        /// construction.
        /// </summary>
        public int WireIndex { get; set; }

        public LpaModel LpaModel
        {
            get { return _model; }
        }

        public bool AutoGenRequestClose { get; set; }

        public string LogFilePath { get; set; }
        public string MachineName { get; set; }
        public string MachineSideID { get; set; }
        public string DefaultPath { get; set; }
        public bool AutoLogEnabled { get; set; }
        public DateTime LogStartDate { get; set; }
        public DateTime LogEndDate { get; set; }
        public string ShiftStartTime { get; set; }
        public string ShiftEndTime { get; set; }
        public string UserNameOverride { get; set; }
        public bool IsReceivingImages { get; set; }

        //send settings will write once, and repeat for both settings
        public void QueueThread(Comm type, LpaModel model, int wireIndex, bool[] abortLearn, bool bothWires = false, bool forceLearn = false,
            bool isTopMost = false, LpaUser user = null)
        {
            // With a null model the form's own _model is used; note that the learn path clears the
            // queues of _model's sets, not of the model passed in.
            if (model == null)
            {
                model = _model;
            }
            // wireIndex must be a valid index into model.Sets; an out-of-range value throws here
            // on the caller's thread, before _rc is entered.
            Talrenix.Lpa.Library.LpaSet set = model.Sets[wireIndex];

            _rc.Enter();

            switch (type)
            {
                // CCD setup: reads settings on a pool thread, then asks ShowDialog to open the CCD
                // dialog, which ShowDialog posts to the UI thread.
                case Comm.Ccd:
                    ThreadPool.QueueUserWorkItem(c =>
                    {
                        if (model.Connected)
                        {
                            // Error codes from the global read and each set's measurement read are
                            // combined with bitwise OR, so a failure bit from any read reaches the
                            // single AnalyzeErrorCode call.
                            ErrorCode result = model.ReadGlobalSettings();
                            foreach (LpaSet s in model.Sets)
                            {
                                result |= s.ReadMeasurements();
                            }
                            Program.AnalyzeErrorCode(result);
                        }

                        //ccd cfg cannot modify individual tolerance set, so ok to pass any tolerance set control
                        ShowDialog(WireScan.Settings.ControlGenerator.Ccd(model), model, set);
                        // When this runs off the UI thread, ShowDialog only posts the dialog and
                        // returns, so the count is released once the dialog is queued, not when it
                        // closes.
                        _rc.Exit();
                    });
                    break;

                // Learn and Interface requests share the same handling: each wire gets
                // Modes.Learning, or Modes.None where abortLearn marks it.
                case Comm.Learn:
                case Comm.Interface:
                    ThreadPool.QueueUserWorkItem(c =>
                    {
                        ErrorCode result = 0;
                        // Single-wire path: only the set at wireIndex is written, and abortLearn
                        // is indexed by wireIndex directly.
                        if (!bothWires)
                        {
                            Modes setting;
                            if (abortLearn[wireIndex]) setting = Modes.None;
                            else setting = Modes.Learning;

                            // A wire that is not being aborted, not forced, and already has learn
                            // data with a positive ConductorAreaTarget is treated as learned.
                            // Example: abortLearn[0]=false, forceLearn=false, target 120 means no
                            // write; queues are cleared and the job exits.
                            if (abortLearn[wireIndex] == false
                                && forceLearn == false
                                && set.LearnDataSettings != null
                                && set.LearnDataSettings.ConductorAreaTarget > 0)
                            {
                                foreach (LpaSet s in _model.Sets)
                                {
                                    s.ClearQueue();
                                }
                                _rc.Exit();
                                return;
                            }

                            // QueueWrite only stages the mode; ExecuteQueue sends it, and only
                            // when AnalyzeErrorCode reports 0 for the staging result.
                            result = set.QueueWrite(setting);

                            if (Program.AnalyzeErrorCode(result) == 0)
                            {
                                set.ExecuteQueue();
                            }

                        }
                        else
                        {
                            // Both-wire path: abortLearn is indexed by WireNumber - 1, so wire
                            // numbers are 1-based and abortLearn needs one entry per set. Example:
                            // the set with WireNumber 2 reads abortLearn[1].
                            foreach (LpaSet s in model.Sets)
                            {
                                Modes setting;
                                if (!abortLearn[s.WireNumber - 1])
                                {
                                    setting = Modes.Learning;
                                }
                                else
                                {
                                    setting = Modes.None;
                                }
                                
                                // Same already-learned test as the single-wire path, but here it
                                // skips only this set; the other sets are still staged.
                                if ((abortLearn[s.WireNumber - 1]  == false) && 
                                    forceLearn == false && 
                                    s.LearnDataSettings != null && 
                                    s.LearnDataSettings.ConductorAreaTarget > 0)
                                {
                                    continue;
                                }

                                result |= s.QueueWrite(setting);
                            }

                            // Execution is all or nothing: if the combined staging result from any
                            // set analyzes to non-zero, no set's queue is executed.
                            if (Program.AnalyzeErrorCode(result) == 0)
                            {
                                foreach (LpaSet s in model.Sets)
                                {
                                    s.ExecuteQueue();

                                }
                            }
                        }
                        // Queues of the form's model are cleared on every completion of this path,
                        // executed or not, so staged writes cannot carry into the next request.
                        foreach (LpaSet s in _model.Sets)
                        {
                            s.ClearQueue();
                        }
                        _rc.Exit();
                    });
                    break;

                // Analysis setup: the pool thread reads measurements and learn data if needed,
                // then posts the dialog work to this form's UI thread.
                case Comm.Setup:
                    ThreadPool.QueueUserWorkItem(delegate(object c)
                    {
                        // Connected is checked on the form's own model through the LpaModel
                        // property, while the reads use the model argument; the reads happen only
                        // when the chosen set has no cached measurements yet.
                        if (LpaModel.Connected && set.MemoryPeek.Measurements == null)
                        {
                            Program.AnalyzeReadMeasurements(model, true);
                            Program.AnalyzeReadLearnData(model, true);
                        }

                        // Raised on the pool thread before the dialog is posted, and lowered in
                        // the finally block below once the UI delegate has run.
                        IsAnalysisOpen = true;
                        MethodInvoker mi = delegate
                        {
                            // Placeholders only; ShowAnalysis replaces both through its out
                            // parameters.
                            bool[] isSoADValid = new bool[] { false, false };
                            bool[] defaultsLoaded = new bool[] { false, false };

                            // The supplied user is swapped into Program.CurrentUser for the
                            // dialog's lifetime and restored in finally, even if the dialog
                            // throws; a null user leaves CurrentUser null meanwhile.
                            LpaUser originalUser = Program.CurrentUser;
                            Program.CurrentUser = user;

                            try
                            {
                                // Any result other than Cancel with the device still connected
                                // re-reads measurements and learn data, then refreshes every set.
                                DialogResult result = ShowAnalysis(set.WireNumber, out isSoADValid, out defaultsLoaded, isTopMost);
                                if (result != DialogResult.Cancel && LpaModel.Connected)
                                {
                                    Program.AnalyzeReadMeasurements(model, false);
                                    Program.AnalyzeReadLearnData(model, false);

                                    // i tracks each set's position in model.Sets and indexes the
                                    // two-element flag arrays and ProfileFileName, so this loop
                                    // handles up to two sets.
                                    int i = 0;
                                    foreach (LpaSet s in model.Sets)
                                    {
                                        OnAnalysisChanged(s, null);

                                        // Image decorators are cleared only when the analysis mode
                                        // changed, and before the syncer takes the new tolerances
                                        // and mode.
                                        if (s.Syncer.Mode != s.AnalysisMode)
                                        {
                                            s.ClearImageDecorators();
                                        }

                                        s.Syncer.SetFrom(s.GetEnabledTolerances());
                                        s.Syncer.Mode = s.AnalysisMode;

                                        //update trend min/max
                                        if (s.MemoryPeek.Measurements != null)
                                        {
                                            s.SetTrendTargets(s.MemoryPeek.Measurements.Settings);
                                            // A new scan image is fetched only when settings
                                            // changed in the dialog and the device is not
                                            // currently in learning mode.
                                            if (s.SettingChangesPending && s.MemoryPeek.Measurements.Settings.ModeFlag != Modes.Learning)
                                            {
                                                s.ReadScanImage();
                                            }
                                        }
                                        //when apply, and soad pattern matches, allow to override learndata reg from server
                                        if (result == DialogResult.OK)
                                        {
                                            if (isSoADValid[i])
                                            {
                                                s.OverrideWriteLearnData(s.LearnDataSettings, false);
                                            }

                                            // When defaults were loaded for this wire, its stored
                                            // profile file name and profile status label are
                                            // blanked, so no profile name is shown for it.
                                            if (defaultsLoaded[i])
                                            {
                                                model.Registry.ProfileFileName[i] = string.Empty;
                                                SetProfileStatus("", i);
                                            }
                                        }

                                        //reset flag
                                        s.SettingChangesPending = false;
                                        // SettingChangesPending was just reset for this set on
                                        // every non-Cancel result; i advances in step with the
                                        // loop.
                                        i++;
                                    }
                                    
                                }
                                else if (result == DialogResult.Cancel)
                                {
                                    // On Cancel, each set's AnalysisMode is written back into its
                                    // cached measurement settings, replacing any value the dialog
                                    // left there.
                                    foreach (LpaSet s in model.Sets)
                                    {
                                        if (s.MemoryPeek.Measurements != null)
                                        {
                                            s.MemoryPeek.Measurements.Settings.AnalysisMode = s.AnalysisMode;
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // Runs whatever the dialog result or exception: re-enables the
                                // analysis button, restores the previous user and releases _rc.
                                IsAnalysisOpen = false;
                                _tsAnalysisSetup.Enabled = true;
                                Program.CurrentUser = originalUser;
                                _rc.Exit();
                            }
                        };

                        // The pool thread returns right after posting; the dialog and all
                        // follow-up reads run on this form's UI thread.
                        this.BeginInvoke(mi);
                    });
                    break;

            }
        }


        public bool IsAnalysisOpen { get; set; }
        public bool IsMachCfgOpen { get; set; }

        /// <summary>
        /// Re-posts itself with the same arguments when called off the UI thread, then acts only on
        /// Warning responses with one of the two learn-failure numbers; all other messages are
        /// ignored.
        /// </summary>
        void OnSystemMessageReceived(object sender, ResponseParsedEventArgs e)
        {
            FormWindowState windowstate = this.ParentForm.WindowState;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<ResponseParsedEventArgs>(OnSystemMessageReceived), sender, e);
                return;
            }

            SystemMessageResponse response = e.Response as SystemMessageResponse;
            if (response != null)
            {
                if (response.Type == MessageType.Warning)
                {
                    int sub = response.IndexNumber;
                    switch (response.MessageNumber)
                    {
                        case MessageNumber.FailedToLearn:
                            if (!_isLearnFailAck)
                            {
                                _isLearnFailAck = true;
                                LpaMessages.FailedToLearn(this.ParentForm);
                                _isLearnFailAck = false;
                            }
                            break;

                        case MessageNumber.FailedToLearnCcd:
                            if (!_isLearnFailCcdAck)
                            {
                                _isLearnFailCcdAck = true;
                                LpaMessages.FailedToLearnCcd();
                                _isLearnFailCcdAck = false;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows AnalysisForm modally and returns its result plus per-wire flags. On
        /// Program.Container's thread it runs synchronously; from any other thread it only posts
        /// the dialog and returns DialogResult.None with two all-false arrays. QueueThread calls it
        /// from a posted UI delegate.
        /// </summary>
        private static DialogResult ShowAnalysis(int wireNo, out bool[] isSoADValid, out bool[] defaultsLoaded, bool isTopMost = false)
        {
            DialogResult dlgResult = DialogResult.None;
            bool[] isSoADLoaded = new bool[2];
            bool[] isDefaultsLoaded = new bool[2];

            MethodInvoker mi = delegate
            {
                using (AnalysisForm form = new AnalysisForm(Program.Container, null))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.BringToFront();
                    form.TopMost = isTopMost;
                    dlgResult = form.ShowDialog(wireNo);
                    isSoADLoaded = form.IsSoADLoaded;
                    isDefaultsLoaded = form.IsDefaultsLoaded;
                }
            };

            if (Program.Container.InvokeRequired)
            {
                Program.Container.BeginInvoke(mi);
            }
            else
            {
                mi.Invoke();
            }

            defaultsLoaded = isDefaultsLoaded;
            isSoADValid = isSoADLoaded;
            return dlgResult;
        }

        /// <summary>
        /// Same as the three-argument overload with no selected set.
        /// </summary>
        private static void ShowDialog(SettingsControlInfo info, LpaModel model)
        {
            ShowDialog(info, model, null);
        }

        /// <summary>
        /// Subscribes each controller's ErrorCodeOnApply to the shared static handler for the
        /// dialog's lifetime and unsubscribes afterwards. A dialog opens only when the first
        /// control is exactly a CcdSettingsControl, so info.Controls must not be empty. Off the
        /// container's thread it posts the work and returns at once.
        /// </summary>
        private static void ShowDialog(SettingsControlInfo info, LpaModel model, Talrenix.Lpa.Library.LpaSet selectedSet)
        {
            MethodInvoker mi = delegate
            {
                foreach (ILpaController ctrl in info.Controls)
                {
                    ctrl.Controller.ErrorCodeOnApply += _onControllerErrorCodeOnApply;
                }

                if (info.Controls[0].GetType() == typeof(WireScan.Settings.CcdSettingsControl))
                {
                    using (DialogForm dlg = new DialogForm(Program.Container, info))
                    {
                        dlg.IsCcdController = true;
                        dlg.HideCmdButtons = true;
                        dlg.StartPosition = FormStartPosition.CenterParent;
                        dlg.BringToFront();
                        dlg.ShowDialog(selectedSet);
                    }
                }

                foreach (ILpaController ctrl in info.Controls)
                {
                    ctrl.Controller.ErrorCodeOnApply -= _onControllerErrorCodeOnApply;
                }
            };

            if (Program.Container.InvokeRequired)
            {
                Program.Container.BeginInvoke(mi);
                return;
            }
            mi.Invoke();
        }

        /// <summary>
        /// sender is cast to string and shown as the received text; the count rises only after
        /// marshalling, so the third failure displays count 3.
        /// </summary>
        void OnChecksumFailed(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(
                    delegate
                    {
                        OnChecksumFailed(sender, null);
                    }));
                return;
            }

            _tsChecksumCount.Text = string.Format("Checksum fail count {0}  - Received {1}", ++_failcount, (string)sender);
        }

        /// <summary>
        /// Same marshalling as OnChecksumFailed; the label reads the sender text followed by " -
        /// occurrences " and the running count.
        /// </summary>
        void OnSwipeCountMismatch(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(
                    delegate
                    {
                        OnSwipeCountMismatch(sender, null);
                    }));
                return;
            }

            _tsCountMismatch.Text = string.Format("{0} - occurrences {1}", (string)sender, ++_miscount);
        }

        /// <summary>
        /// Prompts only while _isDiskFullPrompted is false; the full English message is passed to
        /// Program.RM.GetString as the lookup text and shown with the model's current connection
        /// arguments.
        /// </summary>
        private void OnDiskFull(object sender, EventArgs e)
        {
            ConnectEventArgs args = _model.ConnectionArgs;
            if (!_isDiskFullPrompted)
            {
                string msg = Program.RM.GetString("Error: Out of disk space!" + Environment.NewLine +
                        "Logging cannot continue until more disk space is made available.");

                PromptCommFailStatusBox(args, msg);
            }
        }

        internal void DiskFullAcknowledge()
        {
            _isDiskFullPrompted = false;
        }

        void OnTimeDateCheck(object sender, System.Timers.ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Only LpaSet senders are reported, as a tolerance-written notice; any other sender is
        /// ignored.
        /// </summary>
        void OnClearPartNumber(object sender, EventArgs e)
        {
            LpaSet set = sender as LpaSet;
            if (set != null)
            {
                OnSettingsWritten(set, "msg_ToleranceWritten", true);
            }
        }

        /// <summary>
        /// Turns each parsed measurement block into one LpaData record for Interop.NotifyResult.
        /// </summary>
        void ConnectionOnObjectParsed(object sender, object obj)
        {
            // An exact type comparison, so objects of classes derived from Block are not handled.
            if (obj.GetType() == typeof(Block))
            {
                Block b = (Block)obj;
                if (!(sender is Connection))
                {
                    return;
                }

                MeasurementsResponse message = b.Measurements;
                if (message != null)
                {
                    // WireIndex is WireNumber - 1 (wire 1 becomes 0). Seal position counts as
                    // enabled when its enable bit is set, or when auto-learn is on and a seal is
                    // expected and found.
                    LpaData data = new LpaData
                    {
                        DeviceId = LpaModel.Id,
                        NumberPass = message.Settings.Counters.TotalPass,
                        NumberFail = message.Settings.Counters.TotalFail,
                        WireIndex = message.Settings.WireNumber - 1,
                        ConductorArea = message.Settings.ConductorAreaActual,
                        ConductorAreaCounter = message.Settings.Counters.ConductorArea,
                        ConductorAreaUpper = message.Settings.ConductorAreaUpper,
                        ConductorAreaLower = message.Settings.ConductorAreaLower,
                        IsConductorAreaEnable = message.Settings.EnabledBits.ConductorArea,
                        SealPosition = message.Settings.SealPositionActual,
                        SealPositionCounter = message.Settings.Counters.SealPosition,
                        SealPositionUpper = message.Settings.SealPositionUpper,
                        SealPositionLower = message.Settings.SealPositionLower,
                        IsSealPositionEnable = (message.Settings.EnabledBits.SealPosition || 
                                               (message.Settings.OtherBits.AutoLearnEnable && message.Settings.SealExpected == SealExpected.SealFound)),
                        WirePosition = message.Settings.WirePositionActual,
                        WirePositionCounter = message.Settings.Counters.WirePosition,
                        WirePositionUpper = message.Settings.WirePositionUpper,
                        WirePositionLower = message.Settings.WirePositionLower,
                        IsWirePositionEnable = message.Settings.EnabledBits.WirePosition,
                        StripLength = message.Settings.StripLengthActual,
                        StripLengthCounter = message.Settings.Counters.StripLength,
                        StripLengthUpper = message.Settings.StripLengthUpper,
                        StripLengthLower = message.Settings.StripLengthLower,
                        IsStripLengthEnable = message.Settings.EnabledBits.StripLength,
                        SealPresenceOrientationCounter = message.Settings.Counters.SealPresenceOrientation,
                        MeasureFaults = (int)message.Settings.MeasurementFail,
                        ProcessFaults = (int)message.Settings.OtherFail,
                        AnalysisMode = (int)message.Settings.AnalysisMode,
                        ModeFlags = (int)message.Settings.ModeFlag
                    };

                    // The record is reported as passing only when process faults, measurement
                    // faults and device status are all zero.
                    Interop.NotifyResult(data, (data.ProcessFaults == 0 && data.MeasureFaults == 0 && data.DeviceStatus == 0));
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread; stopping first keeps the timer from firing again before polling
        /// resumes.
        /// </summary>
        private void OnTimerIdle_Elapsed(object sender, ElapsedEventArgs e)
        {
            _timerIdle.Stop();
            _model.StartConnPolling();
        }


        /// <summary>
        /// Returns the stored baud rate only when it is a defined SerialBaudRate value; an
        /// undefined value, or a null model, registry or AC, falls back to _115200.
        /// </summary>
        public SerialBaudRate GetDeviceBaudRate(LpaModel model)
        {
            if (model != null && model.Registry != null && model.Registry.AC != null)
            {
                if (typeof(SerialBaudRate).IsEnumDefined(model.Registry.AC.BaudRate))
                {
                    return (SerialBaudRate)model.Registry.AC.BaudRate;
                }
                return SerialBaudRate._115200;
            }
            return SerialBaudRate._115200;
        }

        public ImageForm(LpaModel model, LpaUser user, string comPort = null)
        {
            _rc.Enter();
            InitializeComponent();
            AutoGenRequestClose = false;
            this._tableTiled.Resize += OnTableTiledResized;
            // Both diagnostic labels start hidden; their handlers still update the text.
            _tsChecksumCount.Visible = false;
            _tsCountMismatch.Visible = false;
            // A static event keeps a reference to this form for as long as the handler stays
            // subscribed.
            Talrenix.Lpa.Interface.Server.ProfileReceived += new EventHandler<ProfileReceivedEventArgs>(
                    OnServerProfileReceived);

            RaiseEvent_StartNewLogFile += new StartNewLogFile(ImageForm_RaiseEvent_StartNewLogFile);
            RaiseEvent_CreateProfileAlert += new CreateProfileAlert(ImageForm_RaiseEvent_CreateProfileAlert);

            _model = model;

            // These subscriptions go through the LpaModel property, which reads _model, so they
            // must follow the assignment above.
            LpaModel.StatusPoll += new TypedEventHandler<PollStatus>(OnModelStatusPoll);
            // Plain assignment replaces whatever delegate DiskFull held before.
            _model.DiskFull = new TypedEventHandler<object>(OnDiskFull);

            LpaModel.DiskFull = (TypedEventHandler<object>)Delegate.Combine(LpaModel.DiskFull, new TypedEventHandler<object>(OnDiskFull));
            LpaModel.ProcessErrorOccurred += new EventHandler(OnProcessError);
            LpaModel.DoubleInspectionChanged += new EventHandler(OnDoubleInspectionChanged);

            LpaModel.SystemMessageReceived += new EventHandler<ResponseParsedEventArgs>(OnSystemMessageReceived);

            LpaModel.State.LogStateChanged += new EventHandler(OnLogStateChanged);
            LpaModel.State.RaiseEvent_PathMissing += State_RaiseEvent_PathMissing;

            // With a COM port given, serial connection arguments are built from the registry baud
            // rate and applied at once; otherwise the form waits for a connect prompt and the Comm
            // drop-down.
            if (!string.IsNullOrEmpty(comPort))
            {
                SerialBaudRate baudRate = GetDeviceBaudRate(LpaModel);
                // This path reads model.Registry.AC.Enabled directly, so unlike GetDeviceBaudRate
                // it requires Registry and AC to be non-null.
                ConnectEventArgs args = new ConnectEventArgs(ConnectionType.Serial,
                    new ConnectionInfo(comPort, baudRate), model.Registry.AC.Enabled);
                SetConnectionArgs(args, false, user);
            }
            else
            {
                RaiseEvent_PromptToConnect += new PromptToConnect(ImageForm_RaiseEvent_PromptToConnect);

                _tsComm.DropDownOpening += new EventHandler(_tsComm_DropDownOpening);
            }

            //add main lpa control
            Control addctrl = GenerateLpaControl(1) as Control;
            _panContainer.Controls.Add(addctrl);
            // The lambda captures the main control and invalidates it with its children on every
            // panel resize, so it repaints at the new size.
            _panContainer.Resize += new EventHandler((o, j) =>
                {
                    addctrl.Invalidate(true);
                });

            // The model joins the interface server only when an interface port is configured.
            if (!string.IsNullOrEmpty(Program.Settings.InterfacePort))
            {
                Talrenix.Lpa.Interface.Server.Add(_model);
            }

            _rawDataReceivedWorker = new MethodInvoker(OnRawDataReceivedInvoked);
            _rawDataSentWorker = new MethodInvoker(OnRawDataSentInvoked);

            {
                // Both indicators start white; a tick of their 250 ms timers turns them white
                // again after activity.
                _tsReceive.Image = _bulletWhite;
                _tsTransmit.Image = _bulletWhite;

                _timerReceive.Interval = BlinkInterval;
                _timerReceive.Tick += delegate { _tsReceive.Image = _bulletWhite; };

                _timerTransmit.Interval = BlinkInterval;
                _timerTransmit.Tick += delegate { _tsTransmit.Image = _bulletWhite; };
            }

            InitAnonDelegates();

            if (Program.UseTouchMode)
            {
                SwitchToTouchMode();
            }

            // Called with null arguments to set the initial UI from the model's current state.
            OnDoubleInspectionChanged(null, null);
            OnTabControlChanged(null, null);
            OnLogStateChanged(null, null);

            // The setter writes the user into the model's state object, not into a field of this
            // form.
            CurrentUser = Program.CurrentUser;

            LoadSettings();
            Translate(Program.RM, ResourceManager.CultureInfo);

            // WireIndex is still 0 here, so this reads the first wire's profile name.
            string ProfileLoadedFileName = _model.Registry.ProfileFileName[WireIndex];
            if (!string.IsNullOrEmpty(ProfileLoadedFileName))
            {
                ReadProfileWireColors(ProfileLoadedFileName);
            }

            this.LogFilePath = model.Registry.LogPath;
            this.MachineName = model.Registry.MachineName;
            this.MachineSideID = model.Registry.MachineSideID;
            this.DefaultPath = model.Registry.DefaultPath;
            this.AutoLogEnabled = model.Registry.AutoLogEnabled;
            this.LogStartDate = model.Registry.LogStartDate;
            this.LogEndDate = model.Registry.LogEndDate;
            this.ShiftStartTime = Program.Settings.ShiftStartTime;
            this.ShiftEndTime = Program.Settings.ShiftEndTime;

            // The disable menu item and the whole auto-log setup below exist only when this flag
            // is true.
            _tsDisableLPA.Visible = Program._enableUpg45292_H;

            if (Program._enableUpg45292_H)
            {
                bool isDisable = _model.Registry.Disabled;
                // When DisableLPA returns false, the registry value read above is written back
                // unchanged.
                bool result = this.DisableLPA(isDisable);
                if (result == false)
                {
                    _model.Registry.Disabled = isDisable;
                }

                _timerAutoLog = new System.Windows.Forms.Timer();
                // Removing the handler before adding it keeps at most one subscription on the
                // timer.
                _timerAutoLog.Tick -= new EventHandler(_timerAutoLog_Tick);
                _timerAutoLog.Tick += new EventHandler(_timerAutoLog_Tick);
                _timerAutoLog.Interval = AutoLogCheckDate;

                // Auto-logging starts only when it is enabled and a log path is set; the timer
                // then ticks every 10 seconds.
                if (this.AutoLogEnabled == true && (string.IsNullOrEmpty(this.LogFilePath) == false))
                {
                    _timerAutoLog.Enabled = true;
                }
            }

            InteropNotifyEvent(LpaSystemEvents.DeviceAdded, new SystemEventData() { DeviceId = _model.Id });
            // The idle timer is only configured here; it does not start until something calls
            // Start.
            _timerIdle.Elapsed += new ElapsedEventHandler(OnTimerIdle_Elapsed);
            _timerIdle.Interval = 5000;
        }

        internal void SetToleranceDisplay(ToleranceDisplayStyle style)
        {
            // Applies the style to every display control of this device.
            foreach (ILpaControl lpa in _lpas)
            {
               lpa.SetToleranceDisplay(style);
            }
        }

        public List<ILpaControl> LpaControls
        {
            get { return _lpas; }
        }

        public bool IsTileMode { get; set; }

        public LpaUser CurrentUser
        {
            get { return LpaModel.State.CurrentUser; }
            set { LpaModel.State.CurrentUser = value; }
        }

        public void SwitchControls()
        {
            // No-op without display controls; otherwise adds one HorizontalContainer per set
            // beside the panel's existing controls, with auto-scroll turned off.
            if (LpaControls.Count == 0)
            {
                return;
            }

            _panContainer.AutoScroll = false;
            for (int i = 0; i < _model.Sets.Count; i++)
            {
                HorizontalContainer container = new HorizontalContainer(_model.Sets[i]);
                _panContainer.Controls.Add(container);
            }
        }

        private void SwitchToTouchMode()
        {
            // The four buttons are removed from the command strip first and then added to the More
            // drop-down, which is shown while the bottom strip is hidden.
            _toolCommand.Items.Remove(_tsLPA);
            _toolCommand.Items.Remove(_tsClear);
            _toolCommand.Items.Remove(_tsMaintenance);
            _toolCommand.Items.Remove(_tsPopup);

            _tsMore.DropDownItems.Add(_tsLPA);
            _tsMore.DropDownItems.Add(_tsClear);
            _tsMore.DropDownItems.Add(_tsMaintenance);
            _tsMore.DropDownItems.Add(_tsPopup);

            _tsMore.Visible = true;
            _toolStripBottom.Visible = false;
        }

        protected override void OnResize(EventArgs e)
        {
            // Every resize forces the form back to maximized, so it cannot be restored or
            // minimized, except while another device view is the active one (switching views
            // restores the one left). In tile mode the control at WireIndex is repainted.
            if (MdiParent == null || MdiParent.ActiveMdiChild == null || MdiParent.ActiveMdiChild == this)
                WindowState = FormWindowState.Maximized;
            // _lpas must hold an entry at WireIndex whenever tile mode is on, since it is indexed
            // without a check.
            if (IsTileMode)
            {
                ((Control)_lpas[WireIndex]).Refresh();
            }
            // The base call comes last, so Resize event subscribers see the maximized state and
            // the refreshed control.
            base.OnResize(e);
        }
    }
}
