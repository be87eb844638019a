/*
 * A compact per-set view of scan results. Each instance owns its own ScanImage and subscribes to
 * the LpaSet's DoneParsing event. On every parsed result it redraws the image, chooses overlay
 * decorators (learning, disabled, no-learn) and shows a pass or fail face from the measurement
 * flags. The image copies the seal, conductor and stripe brushes from the set's main image state
 * so both draw alike, and an ImageSyncer keeps the enabled measurements and analysis mode in step
 * before each draw. Button handlers route learn, profile, expand and disable actions through
 * Program and the matching ImageForm, then replay the latest memory snapshot through
 * OnDoneParsing. Every live instance stays in the static Collection until its Disposed event
 * removes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using WireScan.Properties;
using Talrenix.PcControls;
using Talrenix.Utilities;
using Talrenix.Lpa.Protocol;
using WireScan.Forms;

namespace WireScan
{
	/// <summary>
	/// OnProfile, OnLearn's Retry path and OnTrackChanged dereference TopLevelControl cast to
	/// PopupForm or Form without a check, so those handlers need the control hosted in such a form.
	/// </summary>
	public class MiniView : UserControl, IPopupControl
	{
        /// <summary>
        /// Flipped by each click on the image and exposed through IsOtherSize to listeners of
        /// OtherSizeChanged.
        /// </summary>
        bool _isOtherSize = false;

        /// <summary>
        /// Decorator delegates are held in static fields so the same delegate instance is added and
        /// later removed; removing one that is not in the list leaves the list unchanged.
        /// </summary>
        private static EventHandler<DecoratorEventArgs> _clearYellow = ClearYellow;
        private static EventHandler<DecoratorEventArgs> _learnDecorator = DrawLearnText;
        private static EventHandler<DecoratorEventArgs> _disabledDecorator = DrawDisableText;
        private static EventHandler<DecoratorEventArgs> _analysisError = DrawAnalysisErrorText; // Show Header on Mini Image Views
        private static EventHandler<DecoratorEventArgs> _noLearnDecorator = DrawNoLearnText; // Notification if Analysis Error faiure mode 

        /// <summary>
        /// Static registry of live views: the constructor adds each view and its Disposed handler
        /// removes it.
        /// </summary>
        public static List<MiniView> Collection = new List<MiniView>();

        /// <summary>
        /// Both state fields refer to the set's main image state: _originalState supplies the
        /// background restored after flashing, and _imageState supplies the brushes and the
        /// LearnYellowCnt learn marker.
        /// </summary>
        ScanImageState _originalState;
        ScanImageState _imageState;
        ScanImage _image;
        LpaSet _set;
        private static Brush _textBrush = new SolidBrush(Color.Black);
        private static Brush _bLearn = new SolidBrush(Color.Yellow);
        /// <summary>
        /// Shared by all four static text decorators, which draw with it into each view's bitmap.
        /// </summary>
        private static Font _textFont = new Font("Verdana", 12, FontStyle.Bold);
        ImageSyncer _sync;
        /// <summary>
        /// When enabled, each tick swaps the image background between the original colour and
        /// FlashColor; OnDoneParsing switches it off on every result.
        /// </summary>
        Timer _timer = new Timer();
        public Color FlashColor = Color.LightCoral;
        private bool _flip = false;

        private static void OnDisposedRemoveFromCollection(object sender, EventArgs e)
        {
            // The handler is static and receives the disposed view as sender, so one handler
            // serves every instance.
            Collection.Remove(sender as MiniView);
        }

        public MiniView(LpaSet set)
        {
            _set = set;
            // Dispose removes this subscription, so the set no longer calls into a disposed view.
            _set.DoneParsing += new EventHandler<ParsedEventArgs>(OnDoneParsing);

            // If the state is not a ScanImageState, both fields become null and the brush copies
            // below throw.
            _originalState = set.ScanImage.State as ScanImageState;
            _imageState = set.ScanImage.State as ScanImageState;

            InitializeComponent();
			_btnLearn.Enabled = true;
			_btnDisable.Visible = Program._enableUpg45292_H;
			// A separate image from the main view; only the brushes below are taken from the main
			// state.
			_image = new ScanImage();

            // We want QTray images to be drawn in same colors as 
            // the main window image
            (_image.State as ScanImageState).Brushes.Seal = _imageState.Brushes.Seal;
            (_image.State as ScanImageState).Brushes.Conductor = _imageState.Brushes.Conductor;
            (_image.State as ScanImageState).Brushes.Stripe = _imageState.Brushes.Stripe;

            // Fills _panImage, which the table layout places in its upper row of about 83 percent.
            _image.Dock = DockStyle.Fill;
            _image.Parent = _panImage;
            _image.Click += OnClick;
			
			// Syncronize seal/strip/wire auto-learn with Main image view
			_image.UseStartData = Program.Settings.UseStartData;
            // The syncer is fed the enabled measurements, tolerances and mode in OnDoneParsing
            // just before each Draw.
            _sync = new ImageSyncer(_image, false);
            _timer.Tick += OnTimerTick;
            // At 250 ms per tick, one full flash cycle of two colour swaps takes half a second.
            _timer.Interval = 250;
            // Set up a way of maintaining analysis between Full and Mini views
            set.VerifyResponses();
			// Mini views resizing fonts
            Resize += OnResize;
            // When this QMiniView or its associated QTray is disposed
            // remove from statis collection, otherwise collection will cause a memory leak
            Disposed += OnDisposedRemoveFromCollection;

            // Added only after the Disposed handler is attached, so every registered view can also
            // remove itself.
            Collection.Add(this);

            Translate(Program.RM);
		}

		/// <summary>
		/// The tooltips are read from Program.RM directly; the resources argument is not consulted.
		/// </summary>
		public void Translate(Talrenix.Utilities.ResourceManager resources)
		{
			toolTip1.SetToolTip(this._btnLearn, Program.RM.GetString("command_Learn"));
			toolTip1.SetToolTip(this._btnProfile, Program.RM.GetString("command_Profile"));
			toolTip1.SetToolTip(this._btnReverse, Program.RM.GetString("command_FlipHorz"));
			toolTip1.SetToolTip(this._btnDisable, Program.RM.GetString("command_DisableToggle"));
			toolTip1.SetToolTip(this._btnExpand2, Program.RM.GetString("command_ExpandView"));
		}

        public event EventHandler Expanded;

        internal LpaSet LpaSet { get { return _set; } }

        internal ScanImage ScanImage { get { return _image; } }

        public bool IsOtherSize { get { return _isOtherSize; } }

        public event EventHandler OtherSizeChanged;

		/// <summary>
		/// Maps each listed analysis mode to its default picture resource; any other mode returns
		/// null, which callers must accept.
		/// </summary>
		private Image GetModeImage(AnalysisMode analysisMode)
		{
			Image ret = null;
			switch (analysisMode)
			{
				case AnalysisMode.Seal:
					ret = WireScan.Properties.Resources.DefltSealOnly;
					break;
				case AnalysisMode.SealStrip:
					ret = WireScan.Properties.Resources.DefltSealStrip;
					break;
				case AnalysisMode.OverLength:
					ret = WireScan.Properties.Resources.DefltOvrLen;
					break;
				case AnalysisMode.StripSlug:
					ret = WireScan.Properties.Resources.DefltPartStrip;
					break;
				case AnalysisMode.Strip:
					ret = WireScan.Properties.Resources.DefltStripOnly;
					break;
				case AnalysisMode.NoStrip:
					ret = WireScan.Properties.Resources.DefltWireOnly;
					break;
				case AnalysisMode.SealNoStrip:
					ret = WireScan.Properties.Resources.DefltSealNoStrip;
					break;
				case AnalysisMode.BigSeal:
					ret = WireScan.Properties.Resources.DefltBigSealOnly;
					break;
				default:
					break;
			}
			return ret;
		}

		public override string ToString()
		{
			return _set.ToString();
		}

		/// <summary>
		/// Raises OtherSizeChanged with null event arguments after the flag has already changed, so
		/// handlers read the new value.
		/// </summary>
		private void OnClick(object sender, EventArgs e)
		{
			// Mini views resizing fonts
			_isOtherSize = !_isOtherSize;
            if (OtherSizeChanged != null)
			{
                OtherSizeChanged(this, null);
            }
        }
		// Mini views resizing fonts
		private void OnResize(object sender, EventArgs e)
		{
			// A zero width would give a zero-size font, which the Font constructor rejects.
			if (this.Width <= 0)
				return;
			(_image.State as ScanImageState).Fonts.Normal.Dispose();
			(_image.State as ScanImageState).Fonts.Normal = new Font(FontFamily.GenericSansSerif, this.Width /40f);
			_image.Invalidate();
		}
        /// <summary>
        /// Sender is null when RedrawImage or OnDisableLPA replay a snapshot; then set is null and
        /// the memory fallback for missing measurements is skipped.
        /// </summary>
        private void OnDoneParsing(object sender, ParsedEventArgs e)
        {
            // The foreground dialog for OAL-C247A fixture should be Auto CCD Dialog wo 2 lines
            var set = sender as LpaSet;
            if (Flags.AutoCcdDialogOnTop)
                return;

            try
            {
                // Stops any flashing and puts back the original background before the new result
                // is drawn.
                _timer.Enabled = false;
                if (!_timer.Enabled)
                {
                    (_image.State as ScanImageState).Colors.Background = _originalState.Colors.Background;
                }
                // The no-learn overlay is removed on every result and added back only when the
                // current result still has the NoLearn failure.
                _image.Decorators -= _noLearnDecorator;
				_image.Tag = null;
				bool analysisErr = false;
                bool otherFail = false;
				// Displaying last scan measurements on a Fail Scan or Analysis Error
				if (e.ScanData.Measurements == null && set != null && set.MemoryPeek.Measurements != null)
				{
					// A scan without measurements borrows the settings from the set's last memory
					// snapshot, so failed scans still show the previous values.
					e.ScanData.Measurements = set.MemoryPeek.Measurements.Settings;
				}
				if (e.ScanData.Measurements != null)
                {
                    analysisErr = LpaOps.Contains(MeasurementFail.NoLearn, e.ScanData.Measurements.MeasurementFail);
                }
                if (analysisErr)
                {
                    // Notification if Analysis Error failure mode
                    _image.Message = "";
                    _image.Decorators += _noLearnDecorator;
                }
                else if (e.ScanData.Measurements != null && e.ScanData.Measurements.ModeFlag == Modes.None)
                {
                    MeasurementsSettings m = e.ScanData.Measurements;
                    _image.Message = _set.UpdateImageMessage(m);
                }
                if (e.ScanData.Measurements != null)
                {
                    otherFail = LpaOps.Contains(OtherFail.Error, e.ScanData.Measurements.OtherFail);
                }
                // Mini Trays Missing Image For WireScan A1261; overlap detected and image not blanked on FF/LW fixtures
                if (_set.WireNumber == 2)
                {
                    _image.Blank = otherFail;
                }
                // A blanked image is cleared along with the set's decorators, and none of the
                // syncing or overlay logic below runs.
                if (_image.Blank)
                {
                    _image.Message = "";
                    _image.ClearImage();
                    _set.ClearImageDecorators();
                }
                else if (e.ScanData.Measurements != null)
                {
                    EnabledBits bits = e.ScanData.Measurements.EnabledBits;
                    MeasurementsSettings ms = e.ScanData.Measurements;
                    // Seal position also counts as enabled when auto-learn is on and a seal was
                    // found, even if its enable bit is clear.
                    _sync.SealPosition = bits.SealPosition || 
                        (ms.OtherBits.AutoLearnEnable && ms.SealExpected == SealExpected.SealFound);
                    _sync.StripLength = bits.StripLength;
                    _sync.WirePosition = bits.WirePosition;
                    _sync.ConductorArea = bits.ConductorArea;
                    _sync.SetFrom(_set.GetEnabledTolerances());
                    _sync.Mode = e.ScanData.Measurements.AnalysisMode;
                    _image.Draw(e.ScanData);

                    // Both overlays are removed before one may be re-added, so repeated results
                    // never stack duplicate copies.
                    _image.Decorators -= _learnDecorator;
                    _image.Decorators -= _disabledDecorator;
                    // Uses the same conditions as the syncer flags above; if all of them are
                    // false, the DISABLED overlay is shown instead of any learn state.
                    bool isEnabled = ms.EnabledBits.SealPosition ||
                        (ms.OtherBits.AutoLearnEnable && ms.SealExpected == SealExpected.SealFound) ||
                        ms.EnabledBits.StripLength ||
                        ms.EnabledBits.WirePosition ||
                        ms.EnabledBits.ConductorArea;
                    if (!isEnabled)
                    {
                        _image.Decorators += _disabledDecorator;
                    }
                    else
                    {
                        if (ms.ModeFlag == Modes.Learning)
                        {
                            // LearnYellowCnt works as a marker. null means this is the first
                            // learning result, so the yellow fill is added and the count becomes
                            // 0. The next learning result then finds 0 and removes the fill.
                            // Leaving learning sets it back to null.
                            if (_imageState.LearnYellowCnt == null)
                            {
                                _image.Decorators += _clearYellow;
                            }
                            else
                            {
                                _image.Decorators -= _clearYellow;
                            }
							
							// Auto-learn prompted for learn before measure even when in-tolerance condition
							_image.WirePositionUpper = ms.WirePositionUpper;

							_image.Message = "";
                            _timer.Enabled = false;
                            _image.Decorators += _learnDecorator;

                            _imageState.LearnYellowCnt = 0;
                        }
                        else
                        {
                            _image.Decorators -= _learnDecorator;
                            _image.Decorators -= _clearYellow;
                            _imageState.LearnYellowCnt = null;
                        }
                    }

                }
                // Refine Indentation of Tray Images
                if (e.ScanData.Measurements == null)
                    return;
                // Pass needs both fail fields to be exactly None; any other flag on either field
                // shows the sad face.
                if (e.ScanData.Measurements.MeasurementFail == MeasurementFail.None && e.ScanData.Measurements.OtherFail == OtherFail.None)
                {
                    _picFace.Image = Resources.FaceHappy;
                    _picFace.BackColor = Color.Green;
                    // _textBrush is static, so the text colour of every view's overlays follows the most
                    // recent result from any view.
                    _textBrush = new SolidBrush(Color.Green); // For the text
                }
                else
                {
                    _picFace.Image = Resources.FaceSad;
                    _picFace.BackColor = Color.Red;
                    _textBrush = new SolidBrush(Color.Red); // For the text
                }
            }
            catch
            {
                // Lower latency operation of Mini View: errors while drawing are suppressed
            }
        }

        /// <summary>
        /// Replays the set's latest memory snapshot, with the learned average width and line scans,
        /// through the same path as a live result.
        /// </summary>
        public void RedrawImage()
        {
            if (_set != null)
                OnDoneParsing(null, 
                    new ParsedEventArgs(LpaOps.GetScanData(_set.MemoryPeek, 
                        _set.WidthAvgLearned, _set.LineScansLearned)));
        }

		public void SetProfileName(string profName)
		{
		}
        
        /// <summary>
        /// Returns 0.028 in every case; the nested reads do not change ret.
        /// </summary>
        public float Scaler
        {
            get 
            {
                float ret = .028f;
                if (_set.MemoryPeek.Measurements != null)
                {
                    if (_set.MemoryPeek.Measurements.Settings != null)
                    {
                        var v = _set.MemoryPeek.Measurements.Settings.Version;
                    }
                }
                return ret;
            }
        }

        // Not used currently
        private string GetActualValues(int actual, int lower, int upper, 
            Tolerance t, bool appendUnits = true)
        {
            // Formats lower, actual and upper values as one tab-separated line and strips the " -"
            // and " +" prefixes from the limit texts.
            string lowerTxt, upperTxt;

            LpaTrendGraphDecorators.GetNumbers(out lowerTxt, out upperTxt, 
                lower, upper, (int)t, false, Scaler);

            string actualTxt = LpaTrendGraphDecorators.GetNumber(
                actual, (int)t, appendUnits, Scaler);
            lowerTxt = lowerTxt.Replace(" -", "");
            upperTxt = upperTxt.Replace(" +", "");
            return lowerTxt + "\t" + actualTxt + "\t" + upperTxt + "\n";
        }

        /// <summary>
        /// Text is confined to the top half of the bitmap: for a bitmap 200 px high, the box is the
        /// full width by 100 px, with the text centred in it.
        /// </summary>
        internal static void DrawLearnText(object sender, DecoratorEventArgs e)
        {
            // switch to having Yellow non waiting state, Yellow is waiting state when
            //in a Auto-learn mode.
            int mid = e.State.Bitmap.Height / 2;
            e.State.Graphics.DrawString(Program.RM.GetString("LPA_Learning"), _textFont, _textBrush, 
                new RectangleF(0, 0, e.State.Bitmap.Width, mid), ImagingOps.MiddleCenter);
        }

        /// <summary>
        /// Fills the whole bitmap with yellow and draws no text; OnDoneParsing adds it only for the
        /// first learning result.
        /// </summary>
        internal static void ClearYellow(object sender, DecoratorEventArgs e)
        {
            e.State.Graphics.Clear(Color.Yellow);
        }

        internal static void DrawDisableText(object sender, DecoratorEventArgs e)
        {
            // switch to having Yellow non waiting state, Yellow is waiting state when
            //in a Auto-learn mode.
            int mid = e.State.Bitmap.Height / 2;
            // Uses the same top-half box as the learning text, with the disabled string in upper
            // case.
            e.State.Graphics.DrawString(Program.RM.GetString("LPA_Disabled").ToUpper(), _textFont, _textBrush, 
                new RectangleF(0, 0, e.State.Bitmap.Width, mid), ImagingOps.MiddleCenter);
        }

        // Notification if Analysis Error faiure mode 
        internal static void DrawNoLearnText(object sender, DecoratorEventArgs e)
        {
            // Top-centred rather than middle-centred, so this text sits at the top edge of the
            // image.
            int mid = e.State.Bitmap.Height / 2;
            e.State.Graphics.DrawString(Program.RM.GetString("fail_NoLearn").ToUpper(), _textFont, _textBrush,
                new RectangleF(0, 0, e.State.Bitmap.Width, mid), ImagingOps.TopCenter);
        }

        // Show Header on Mini Image Views
        internal static void DrawAnalysisErrorText(object sender, DecoratorEventArgs e)
        {
            int mid = e.State.Bitmap.Height / 2;
            e.State.Graphics.DrawString(Program.RM.GetString("fail_AnalysisError").ToUpper(), _textFont, _textBrush,
                new RectangleF(0, 0, e.State.Bitmap.Width, mid), ImagingOps.TopCenter);
        }

        /// <summary>
        /// Ticks alternate the background: when _flip is true the original colour is shown,
        /// otherwise FlashColor, and Invalidate forces the repaint.
        /// </summary>
        void OnTimerTick(object sender, EventArgs e)
        {
            ScanImageState state = _image.State as ScanImageState;
            _flip = !_flip;
            if (_flip)
                state.Colors.Background = _originalState.Colors.Background;
            else
                state.Colors.Background = FlashColor;
            _image.Invalidate();
        }

        #region IPopupControl Members

        /// <summary>
        /// Shows or hides the whole right-hand button panel.
        /// </summary>
        public bool ButtonsVisible
        {
            get { return _panCtrls.Visible; }
            set { _panCtrls.Visible = value; }
        }

        public UserControl Control
        {
            get { return this; }
        }

        /// <summary>
        /// Opens the main window when the app minimizes to the system tray, otherwise restores the
        /// window for this view's set.
        /// </summary>
        private void OnExpand(object sender, EventArgs e)
        {
            if (Program.Settings.MinimizeToSystemTray == true)
            {
                Program.OpenWireScan();
            }
            else
            {
                Program.WindowStateRestore(_set);
            }
        }
        /// <summary>
        /// Acts on the first ImageForm whose model matches and then stops. The wire index is
        /// zero-based, so wire 2 gives 1, and the two-entry flag array is passed with both entries
        /// false.
        /// </summary>
        private void OnLearn(object sender, EventArgs e)
        {
            // Added learn for second wire
            bool[] wiresToLearn = new bool[2];
            foreach (ImageForm frm in Program.GetAllImageForms())
            {
                if (frm.LpaModel == _set.LpaModel)
                {
                    // Mini View learn doesn't correctly learn A1213
                    frm.WireIndex = _set.WireNumber -1;
                    // A form that is not clear to send ends the whole handler, so no later form is
                    // tried.
                    if (Program.NotClearToSend(frm, frm.LpaModel))
                        return;

					// Need to throw up a modal alert when Auto Learn on a WireScan D60 or D110
					using (var form = new FormModeLearnAlert(_set.AnalysisMode, _set.ColoredParts))
					{
						var result = form.ShowDialog();
						if (result == DialogResult.OK)
						{
							frm.LearnSet(Program.CurrentUser, frm.WireIndex, wiresToLearn);
						}
						else if (result == DialogResult.Retry)
						{
							// Retry marks the form as waiting to relearn after a profile load, and
							// tags the popup so the profile code can tell this path from the
							// profile button.
							frm.IsProfileLoadRelearnWaiting = true;
							var popupForm = TopLevelControl as PopupForm;
							popupForm.Tag = "PopupLearnBtn";
							frm.OnProfile(popupForm, null);
						}
					}
					break;
                }
            }
        }
        public void OnLeanAllDevices()
        {
            Program.LearnAllDevices(Program.CurrentUser);
        }
        private void OnShowHide(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The slider runs from 10 to 100 and maps to an opacity of 0.1 to 1.0; for example, 55
        /// gives 0.55. Transparency is switched on only below 100.
        /// </summary>
        private void OnTrackChanged(object sender, EventArgs e)
        {
            Form f = TopLevelControl as Form;
            f.AllowTransparency = _trackbar.Value < 100;
            f.Opacity = (double)_trackbar.Value / 100;
        }
        public void SetOpacity(double value)
        {
            // Scales 0.5 to 50. A value outside 0.1 to 1.0 falls outside the slider range, which
            // TrackBar rejects. Setting Value in code does not raise Scroll, so only the slider
            // moves and the form's opacity is not changed here.
            _trackbar.Value = (int)(value * 100);
        }
        #endregion

        #region Disable LPA

        void OnDisableLPA(object sender, EventArgs e)
        {
            PopupForm f = TopLevelControl as PopupForm;
            // The clear-to-send check runs only when the view is hosted in a PopupForm; otherwise
            // the toggle goes ahead without it.
            if (f != null)
            {
                if (Program.NotClearToSend(f, _set.LpaModel))
                    return;
            }
            // After the toggle, the memory snapshot is replayed at once so the disabled overlay
            // reflects the new state without waiting for a scan.
            Program.ToggleDisableLPA(_set.LpaModel);
            OnDoneParsing(null, new ParsedEventArgs(
                LpaOps.GetScanData(_set.MemoryPeek,
                _set.WidthAvgLearned, _set.LineScansLearned)));

        }


        #endregion

        private void _btnReverse_Click(object sender, EventArgs e)
        {
            var form = this.TopLevelControl as PopupForm;
            if (form != null)
            {
                // The reverse setting is stored on the popup and copied to the image, so it stays
                // in effect for later redraws.
                form.PopupSettings.ReversePlot = !form.PopupSettings.ReversePlot;
                _image.ReversePlot = form.PopupSettings.ReversePlot;
                RedrawImage();
            }
        }

        // Cutting off lower count labels in general lock mode
        public void ShowLockButton(bool fShow)
        {
        }

        // Clicking Profile button load profile in window that has no waveform
        private void OnProfile(object sender, EventArgs e)
        {
            // The tag is set before the loop so each form's OnProfile sees where the request came
            // from.
            var popupForm = this.TopLevelControl as PopupForm;
            popupForm.Tag = "PopupProfileBtn";
            // Unlike OnLearn, the loop does not stop at the first match: every form with the same
            // model gets OnProfile, and a form that is not clear to send ends the loop.
            foreach (ImageForm frm in Program.GetAllImageForms())
            {
                if (frm.LpaModel == _set.LpaModel)
                {
                    if (Program.NotClearToSend(frm, frm.LpaModel))
                        return;
                    frm.WireIndex = _set.WireNumber - 1;
                    frm.OnProfile(popupForm, null);
                }
            }
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // A new delegate built on the same method and target compares equal to the one added
            // in the constructor, so this removes that subscription.
            _set.DoneParsing -= new EventHandler<ParsedEventArgs>(OnDoneParsing);
            _timer.Dispose();
            // Detaches any Expanded subscribers so they are not kept reachable through this
            // control.
            Expanded = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    
        #region Windows Form Designer generated code

        private Button _btnLearn;
        private TrackBar _trackbar;
        private Button _btnshowhide;
        private Button _btnDisable;
        private Button _btnReverse;
        private Button _btnProfile;
        private PictureBox _picFace;
        private Button _btnExpand2;
        private ToolTip toolTip1;
        private Panel _panCtrls;
        private Panel _panImage;
        private TableLayoutPanel tableLayoutPanel1;
        private IContainer components;

        /// <summary>
        /// The right-docked panel, 49 px wide, holds the buttons. A one-column table fills the
        /// rest, with the image in the upper row and the pass or fail face in the lower row. The
        /// opacity slider and the show/hide button start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._trackbar = new System.Windows.Forms.TrackBar();
            this._btnshowhide = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._panCtrls = new System.Windows.Forms.Panel();
            this._btnProfile = new System.Windows.Forms.Button();
            this._btnExpand2 = new System.Windows.Forms.Button();
            this._btnLearn = new System.Windows.Forms.Button();
            this._btnReverse = new System.Windows.Forms.Button();
            this._btnDisable = new System.Windows.Forms.Button();
            this._picFace = new System.Windows.Forms.PictureBox();
            this._panImage = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._trackbar)).BeginInit();
            this._panCtrls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picFace)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _trackbar
            // 
            this._trackbar.Location = new System.Drawing.Point(12, 48);
            this._trackbar.Maximum = 100;
            this._trackbar.Minimum = 10;
            this._trackbar.Name = "_trackbar";
            this._trackbar.Size = new System.Drawing.Size(215, 45);
            this._trackbar.TabIndex = 0;
            this._trackbar.TickStyle = System.Windows.Forms.TickStyle.None;
            this._trackbar.Value = 100;
            this._trackbar.Visible = false;
            this._trackbar.Scroll += new System.EventHandler(this.OnTrackChanged);
            // 
            // _btnshowhide
            // 
            this._btnshowhide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnshowhide.FlatAppearance.BorderSize = 0;
            this._btnshowhide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnshowhide.Location = new System.Drawing.Point(3, 147);
            this._btnshowhide.Name = "_btnshowhide";
            this._btnshowhide.Size = new System.Drawing.Size(43, 21);
            this._btnshowhide.TabIndex = 4;
            this._btnshowhide.Text = "S/H";
            this._btnshowhide.UseVisualStyleBackColor = true;
            this._btnshowhide.Visible = false;
            this._btnshowhide.Click += new System.EventHandler(this.OnShowHide);
            // 
            // _panCtrls
            // 
            this._panCtrls.Controls.Add(this._btnProfile);
            this._panCtrls.Controls.Add(this._btnExpand2);
            this._panCtrls.Controls.Add(this._btnLearn);
            this._panCtrls.Controls.Add(this._btnReverse);
            this._panCtrls.Controls.Add(this._btnshowhide);
            this._panCtrls.Controls.Add(this._btnDisable);
            this._panCtrls.Dock = System.Windows.Forms.DockStyle.Right;
            this._panCtrls.Location = new System.Drawing.Point(319, 0);
            this._panCtrls.Name = "_panCtrls";
            this._panCtrls.Size = new System.Drawing.Size(49, 238);
            this._panCtrls.TabIndex = 3;
            // 
            // _btnProfile
            // 
            this._btnProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnProfile.FlatAppearance.BorderSize = 0;
            this._btnProfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnProfile.Image = global::WireScan.Properties.Resources.PartsFolderx32;
            this._btnProfile.Location = new System.Drawing.Point(3, 42);
            this._btnProfile.Name = "_btnProfile";
            this._btnProfile.Size = new System.Drawing.Size(43, 33);
            this._btnProfile.TabIndex = 2;
            this._btnProfile.Tag = "ProfileBtn";
            this._btnProfile.UseVisualStyleBackColor = true;
            this._btnProfile.Click += new System.EventHandler(this.OnProfile);
            // 
            // _btnExpand2
            // 
            this._btnExpand2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnExpand2.FlatAppearance.BorderSize = 0;
            this._btnExpand2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnExpand2.Image = global::WireScan.Properties.Resources.SwitchToFull;
            this._btnExpand2.Location = new System.Drawing.Point(3, 202);
            this._btnExpand2.Name = "_btnExpand2";
            this._btnExpand2.Size = new System.Drawing.Size(43, 33);
            this._btnExpand2.TabIndex = 0;
            this._btnExpand2.UseVisualStyleBackColor = false;
            this._btnExpand2.Click += new System.EventHandler(this.OnExpand);
            // 
            // _btnLearn
            // 
            this._btnLearn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnLearn.FlatAppearance.BorderSize = 0;
            this._btnLearn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnLearn.Image = global::WireScan.Properties.Resources.Chalkboardx32;
            this._btnLearn.Location = new System.Drawing.Point(3, 3);
            this._btnLearn.Name = "_btnLearn";
            this._btnLearn.Size = new System.Drawing.Size(43, 33);
            this._btnLearn.TabIndex = 3;
            this._btnLearn.Tag = "LearnBtn";
            this._btnLearn.UseVisualStyleBackColor = true;
            this._btnLearn.Click += new System.EventHandler(this.OnLearn);
            // 
            // _btnReverse
            // 
            this._btnReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnReverse.FlatAppearance.BorderSize = 0;
            this._btnReverse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnReverse.Image = global::WireScan.Properties.Resources.arrow_redo;
            this._btnReverse.Location = new System.Drawing.Point(3, 114);
            this._btnReverse.Name = "_btnReverse";
            this._btnReverse.Size = new System.Drawing.Size(43, 27);
            this._btnReverse.TabIndex = 5;
            this._btnReverse.UseVisualStyleBackColor = true;
            this._btnReverse.Visible = false;
            this._btnReverse.Click += new System.EventHandler(this._btnReverse_Click);
            // 
            // _btnDisable
            // 
            this._btnDisable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDisable.FlatAppearance.BorderSize = 0;
            this._btnDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnDisable.Image = global::WireScan.Properties.Resources.stop;
            this._btnDisable.Location = new System.Drawing.Point(3, 81);
            this._btnDisable.Name = "_btnDisable";
            this._btnDisable.Size = new System.Drawing.Size(43, 27);
            this._btnDisable.TabIndex = 1;
            this._btnDisable.UseVisualStyleBackColor = true;
            this._btnDisable.Click += new System.EventHandler(this.OnDisableLPA);
            // 
            // _picFace
            // 
            this._picFace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picFace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._picFace.Location = new System.Drawing.Point(3, 200);
            this._picFace.Name = "_picFace";
            this._picFace.Size = new System.Drawing.Size(313, 35);
            this._picFace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picFace.TabIndex = 9;
            this._picFace.TabStop = false;
            // 
            // _panImage
            // 
            this._panImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panImage.Location = new System.Drawing.Point(3, 3);
            this._panImage.Name = "_panImage";
            this._panImage.Size = new System.Drawing.Size(313, 191);
            this._panImage.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._picFace, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._panImage, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 83.16831F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.83168F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(319, 238);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // MiniView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._trackbar);
            this.Controls.Add(this._panCtrls);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MiniView";
            this.Size = new System.Drawing.Size(368, 238);
            ((System.ComponentModel.ISupportInitialize)(this._trackbar)).EndInit();
            this._panCtrls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._picFace)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
