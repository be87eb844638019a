/*
 * Runs a two-step automatic CCD threshold calibration from three view buttons: a cover step, then
 * an uncover step. Each step starts after a countdown of one timer tick a second. A step button
 * sets the state and restarts the counter. OnTimerTick counts down with beeps and, at zero, queues
 * that step's values with automatic CCD mode and writes the global settings. A FailedToLearnCcd
 * error from the model clears the shared calibrated flag, so the pending step counts as failed and
 * Reset returns the view to the start. OnOKCancel then writes either the newly learned threshold
 * or the one read at construction.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    public class AutoStepCcdController : Controller
    {
        #region Fields

        /// <summary>
        /// Which step is counting down or was last run; None means the cover step comes next.
        /// </summary>
        private enum State
        {
            None,
            Cover,
            Uncover
        }

        /// <summary>
        /// Countdown length in timer ticks (one a second).
        /// </summary>
        const int SEC_DELAY = 3;

        private Label _imgCover, _lblCoverCcd, _lblUncoverCcd;
        private Label _imgUncover, _lblCoverNumber, _lblUncoverNumber;
        private Button _btnOKCancel, _btnCover, _btnUncover;

        private State _s = State.None;

        /// <summary>
        /// _ccdvalue is the threshold written on OK or cancel, _oldvalue is the one read at
        /// construction, and _counter is the ticks elapsed in the current countdown.
        /// </summary>
        private int  _ccdvalue, _oldvalue, _counter;

        private Timer _timer;

        private Timer _beeper;

        private Image _imageTick, _imageCross;

        #endregion

        public int CcdValue { get { return _ccdvalue; } }

        public bool IsNewValue { get; set; }

        /// <summary>
        /// Set true when a step starts and false by a FailedToLearnCcd message. A failure reported
        /// while a step's settings are written therefore turns that step into a Reset.
        /// </summary>
        private bool _isCCDCalibrated = true;

        public AutoStepCcdController(LpaModel model, Control parent, Image imgTick, Image imgCross)
            : base(model, parent)
        {
            // Nothing else here assigns the label and button fields, so they have to be filled
            // from parent by this call before their events are hooked below.
            ReflectionCache.SetFields(this, parent);

            this.IsNewValue = false;

            _imageCross = imgCross;
            _imageTick = imgTick;
            // Beeps once per tick while enabled; the countdown beeps come from OnTimerTick
            // instead.
            _beeper = new Timer();
            _beeper.Interval = 1000;
            _beeper.Tick += new EventHandler(OnBeeper_Tick);

            // One countdown tick a second; the view's buttons run the steps.
            _timer = new Timer();
            _timer.Interval = 1000;
            _timer.Tick += new EventHandler(OnTimerTick);
            _btnCover.Click += new EventHandler(OnCoverCcd);
            _btnUncover.Click += new EventHandler(OnUncoverCcd);
            _btnOKCancel.Click += new EventHandler(OnOKCancel);
            _model.SystemMessageReceived += OnSystemMessageReceived;
            // The threshold in use before calibrating, written back on cancel.
            OnRetrieve(this, EventArgs.Empty);
            _oldvalue = _ccdvalue;
        }

        /// <summary>
        /// Unhooks the model event so the model stops calling into this controller, then frees both
        /// timers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _model.SystemMessageReceived -= OnSystemMessageReceived;
            _timer.Dispose();
            _beeper.Dispose();
        }

        private void OnBeeper_Tick(object sender, EventArgs e)
        {
            SystemSounds.Beep.Play();
        }

        private void OnSystemMessageReceived(object sender, ResponseParsedEventArgs e)
        {
            var response = e.Response as SystemMessageResponse;
            if (null != response)
            {
                if (response.Type == MessageType.Error)
                {
                    var index = response.IndexNumber;
                    var msgNumber = response.MessageNumber;
                    // Queues 0 with automatic CCD mode and writes them, and clears the flag that
                    // the running step checks after its own write.
                    if (msgNumber == MessageNumber.FailedToLearnCcd)
                    {
                        _isCCDCalibrated = false;
                        _model.QueueWrite(0);
                        _model.QueueWrite(CcdMode.SetAutomatically);

                        _model.WriteGlobalSettings(true);
                    }
                }
            }
        }

        private static void Update(Label label, Image image)
        {
            if (null != image)
                label.Image = image;
        }

        /// <summary>
        /// Passing false disables both step buttons during a countdown. With true, Uncover is
        /// enabled only while _s is Uncover, and Cover only while _s is None.
        /// </summary>
        private void SetLock(bool value)
        {
            _btnUncover.Enabled = value && _s == State.Uncover;
            _btnCover.Enabled = value && _s == State.None;
        }

        /// <summary>
        /// With SEC_DELAY 3, the label set to 3 by the step button reads 2, 1 and 0 on ticks 1 to
        /// 3. Ticks 1 and 2 beep, and tick 3 runs the step.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            _counter++;

            // Clamped at zero so a tick after the last one never shows a negative count.
            int number = SEC_DELAY - _counter;
            if (number < 0)
            {
                number = 0;
            }

            if (number < SEC_DELAY && number != 0)
            {
                SystemSounds.Beep.Play();
            }

            switch (_s)
            {
                case State.Cover:
                    _lblCoverNumber.Text = number.ToString();
                    break;
                case State.Uncover:
                    _lblUncoverNumber.Text = number.ToString();
                    break;
            }

            if (_counter >= SEC_DELAY)
            {
                switch (_s)
                {
                    // A good write with no failure message marks cover done and enables only the
                    // uncover button; _s stays Cover until OnUncoverCcd runs.
                    case State.Cover:
                        {
                            _model.QueueWrite(2);
                            _model.QueueWrite(CcdMode.SetAutomatically);
                            _timer.Enabled = false;

                            var errorCode = LpaOps.AnalyzeErrorCode(_model.WriteGlobalSettings(false));
                            if (ErrorCode.None == errorCode && _isCCDCalibrated)
                            {
                                SystemSounds.Asterisk.Play();
                                Update(_imgCover, _imageTick);
                                _btnCover.Enabled = false;
                                _btnUncover.Enabled = true;
                            }
                            else
                            {
                                Reset();
                            }

                            _timer.Enabled = true;
                        }
                        break;
                    // A good uncover write turns the dialog button from cancel into OK and sets
                    // IsNewValue, so OnOKCancel keeps the learned threshold.
                    case State.Uncover:
                        {
                            _model.QueueWrite(1);
                            _model.QueueWrite(CcdMode.SetAutomatically);
                            _timer.Enabled = false;
                            var errorCode = LpaOps.AnalyzeErrorCode(_model.WriteGlobalSettings(false));
                            if (ErrorCode.None == errorCode && _isCCDCalibrated)
                            {
                                SystemSounds.Asterisk.Play();
                                Update(_imgUncover, _imageTick);
                                _btnOKCancel.Text = LpaOps.RM.GetString("CCD_OK");
                                _btnOKCancel.Image = _imageTick;
                                this.IsNewValue = true; 
                            }
                            else
                            {
                                Reset();
                            }

                            _timer.Enabled = true;
                        }
                        break;
                }

                _timer.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the cover step's write at once, with no countdown or view updates, and returns its
        /// analyzed error code.
        /// </summary>
        public ErrorCode CalibrateCcdCovered()
        {
            _model.QueueWrite(2);
            _model.QueueWrite(CcdMode.SetAutomatically);

            return LpaOps.AnalyzeErrorCode(_model.WriteGlobalSettings(false));
        }

        /// <summary>
        /// Returns the view to the start: both status images show the cross, only Cover is enabled,
        /// and the dialog button reads Cancel again.
        /// </summary>
        private void Reset()
        {
            _s = State.None;
            _timer.Enabled = false;
            _btnCover.Enabled = true;
            _btnUncover.Enabled = false;
            Update(_imgCover, _imageCross);
            Update(_imgUncover, _imageCross);
            _btnOKCancel.Text = LpaOps.RM.GetString("CCD_AS_Cancel");
            _btnOKCancel.Image = _imageCross;
        }

        /// <summary>
        /// Reads the current threshold from the model's memory copy of the global settings.
        /// </summary>
        private void OnRetrieve(object sender, EventArgs e)
        {
            _ccdvalue = _model.MemoryPeek.GlobalSettings.Settings.CcdThreshold;
        }
        /// <summary>
        /// Both images are reset here because a new cover step starts the calibration over.
        /// </summary>
        private void OnCoverCcd(object sender, EventArgs e)
        {
            Update(_imgCover, _imageCross);
            Update(_imgUncover, _imageCross);
            _s = State.Cover;
            _isCCDCalibrated = true;

            _lblCoverNumber.Text = SEC_DELAY.ToString();
            _counter = 0;
            SetLock(false);
            _timer.Enabled = true;
        }
        /// <summary>
        /// Unlike the cover step, this leaves the cover image showing its tick.
        /// </summary>
        private void OnUncoverCcd(object sender, EventArgs e)
        {
            _s = State.Uncover;
            _isCCDCalibrated = true;

            _lblUncoverNumber.Text = SEC_DELAY.ToString();
            _counter = 0;
            SetLock(false);
            _timer.Enabled = true;
        }
        /// <summary>
        /// After a good uncover step the threshold is reread from the model. Otherwise the value
        /// read at construction is restored and IsNewValue is cleared. Either value is queued and
        /// written, so cancelling also writes the old threshold back.
        /// </summary>
        private void OnOKCancel(object sender, EventArgs e)
        {
            _timer.Enabled = false;
            _s = State.None;
            if (this.IsNewValue && null != _model.MemoryPeek.GlobalSettings)
            {
                _ccdvalue = _model.MemoryPeek.GlobalSettings.Settings.CcdThreshold;
            }
            else
            {
                _ccdvalue = _oldvalue;
                this.IsNewValue = false;
            }
            _model.QueueWrite(_ccdvalue);
            _model.WriteGlobalSettings(true);
        }

		protected override void Translate(ResourceManager resources)
		{	
			_btnOKCancel.Text = resources.GetString("CCD_AS_Cancel");
			_lblCoverCcd.Text = resources.GetString("CCD_AS_CoverCCD");
			_lblUncoverCcd.Text = resources.GetString("CCD_AS_UncoverCCD");
        }

        public override void RefreshData(ILpaProfile profile = null)
        {
            // no need to do anything
        }

        public override void ResetDefaults()
        {
        }

        public override void Apply(bool spawnThread, bool queueOnly)
        {

        }

        /// <summary>
        /// Only maintenance users may run the calibration.
        /// </summary>
        public override bool HasPrivileges { get { return _model.State.CurrentUser.Maintenance; } }
    }
}
