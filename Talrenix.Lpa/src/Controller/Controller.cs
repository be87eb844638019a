using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Properties;
using System.ComponentModel;
using Talrenix.Utilities;
using Talrenix.Communications;
using System.Globalization;
using Talrenix.Lpa.Protocol;

using ResourceManager = Talrenix.Utilities.ResourceManager;

namespace Talrenix.Lpa.Controller
{
	/// <summary>
	/// Base for the settings panels. It wires Apply/Defaults buttons, follows the connection status
	/// and reports edits through ControllerSettingChanged. Subclasses supply loading, defaults,
	/// writing and translation.
	/// </summary>
	public abstract class Controller : ITranslatable, IDisposable
	{
		/// <summary>
		/// This is shared by every controller. Each set-based constructor overwrites it, so it
		/// holds the index of the last such controller built, whichever control raised the event.
		/// </summary>
		private static int _wireIdx;

        #region Events
        /// <summary>
        /// Static event, so subscribers hear changes from every controller instance.
        /// </summary>
        public static event ChangedEventHandler ControllerSettingChanged;
        public delegate void ChangedEventHandler(int wireIdx, System.EventArgs e);

        public event EventHandler DisplayInspectionModeEvent;
        
        public delegate void ModeChangedEventHandler(LpaSet set, System.EventArgs e);
        public event ModeChangedEventHandler InspectionModeChangedEvent;

        public event EventHandler<ErrorCodeEventArgs> ErrorCodeOnApply;
        /// <summary>
        /// Raises only for a real error, and returns the code so callers can test it in the same
        /// expression.
        /// </summary>
        protected ErrorCode TriggerErrorOnApply(ErrorCode ec)
        {
            if (ErrorCodeOnApply != null && ec != ErrorCode.None)
                ErrorCodeOnApply(this, new ErrorCodeEventArgs(ec));

            return ec;
        }
        #endregion Events

        protected Button _btnApply;
        protected Button _btnDefaults;

        protected LpaModel _model;
        protected LpaSet _set;

        protected Control _parent;

        #region Methods
        #region Abstract Methods
        public abstract void RefreshData(ILpaProfile profile = null);
        public abstract void ResetDefaults();
        public abstract void Apply(bool spawnThread, bool queueOnly);
        protected abstract void Translate(ResourceManager resources);

		public abstract bool HasPrivileges { get; }
        #endregion Abstract Methods

        #region Base methods

        /// <summary>
        /// The resource image is colorized, then a 16bpp ARGB1555 copy is given to the picture box.
        /// </summary>
        public void UpdateAnalysisModeImage(AnalysisMode analysisMode, PartColors partColors)
        {
            Bitmap img = (Bitmap)GetModeImage(analysisMode);

            PartColors.ColorizePart(img, partColors);

            // The previous image is disposed before being replaced, so repeated mode changes do
            // not pile up GDI handles.
            if (_picMode.Image != null)
                _picMode.Image.Dispose();

            _picMode.Image = img.Clone(
                    new Rectangle(0, 0, img.Width, img.Height),
                    System.Drawing.Imaging.PixelFormat.Format16bppArgb1555);

        }
        /// <summary>
        /// Maps an analysis mode to its default picture. Modes not listed give null.
        /// </summary>
        public Image GetModeImage(AnalysisMode analysisMode)
        {
            switch (analysisMode)
            {
                case AnalysisMode.NoStrip:
                    return Properties.Resources.DefltWireOnly;
                case AnalysisMode.OverLength:
                    return Properties.Resources.DefltOvrLen;
                case AnalysisMode.Seal:
                    return Properties.Resources.DefltSealOnly;
                case AnalysisMode.SealNoStrip:
                    return Properties.Resources.DefltSealNoStrip;
                case AnalysisMode.SealStrip:
                    return Properties.Resources.DefltSealStrip;
                case AnalysisMode.Strip:
                    return Properties.Resources.DefltStripOnly;
                case AnalysisMode.StripSlug:
                    return Properties.Resources.DefltPartStrip;
                case AnalysisMode.BigSeal:
                    return Properties.Resources.DefltBigSealOnly;
                default:
                    return null;

            }
        }

        /// <summary>
        /// scaling factor
        /// </summary>
        public decimal Scaler
        {
            get
            {
                // Machine units to millimetres. For example, 10 units times 0.028 gives 0.28 mm.
                // Both branches currently yield the same factor.
                float scaler = 0.028f;

                // Without a set, the model's first set is cached in _set. This needs a model with
                // at least one set.
                if (_set == null)
                    _set = _model.Sets[0];

                if (_set.MemoryPeek.Measurements != null)
                {
                    MeasurementsSettings settings = _set.MemoryPeek.Measurements.Settings;
                    if (settings != null)
                    {
                        if ((int)settings.Version > 36)
                            scaler = 0.028f;
                    }
                }

                return (decimal)scaler;
            }
        }

        /// <summary>
        /// determines if Apply will or will not write to machine.
        /// writing will not occur if this is false.  
        /// </summary>
        public bool IsApplyValid { get; set; }
        /// <summary>
        /// a pointer to this controller's Control
        /// </summary>
        public Control Control
        {
            get { return _parent; }
        }
        /// <summary>
        /// set this to true to display the Apply and Defaults buttons. if button objects are null, this method will not be useful
        /// </summary>
        public bool ShowButtons
        {
            // Reports only the Apply button's visibility. It is false when that button is absent.
            get { return (_btnApply != null) ? _btnApply.Visible : false; }
            set
            {
                if (_btnApply != null)
                    _btnApply.Visible = value;
                if (_btnDefaults != null)
                    _btnDefaults.Visible = value;
            }
        }

		private string _resetkey;
		public string ResetMsgKey { get { return _resetkey; } protected set { _resetkey = value; } }

		protected Controller(LpaModel model, Control parent)
			: this(model, parent, false)
		{
		}
		protected Controller(LpaModel model, Control parent, bool showButtons)
		{
			_model = model;
            
            // A model with no sets leaves _set null until one is assigned.
            if (model.Sets.Count > 0)
                _set = model.Sets[0];
            
            Initialize(parent, showButtons);
		}
		protected Controller(LpaSet set, Control parent)
			: this(set, parent, false)
		{
		}

        protected Controller(LpaSet set, Control parent, bool showButtons)
		{
			_set = set;
			_model = _set.LpaModel;
			// Overwrites the shared static index used when raising ControllerSettingChanged.
			_wireIdx = set.WireNumber - 1;

            Initialize(parent, showButtons);
		}

        public void RequestDisplayInspectionMode()
        {
            if (DisplayInspectionModeEvent != null)
                DisplayInspectionModeEvent(this, null);
        }

		/// <summary>
		/// User clicked Change Analysis Mode button. this will fire the InspectionModeChangedEvent
		/// </summary>
        public void ChangeInspectionMode()
        {
            if (InspectionModeChangedEvent != null)
            {
                InspectionModeChangedEvent(_set, null);
            }

        }
		/// <summary>
		/// Called to update the Change Mode UI (button and label). LpaSet is assumed to be in the mode already
		/// </summary>
        public void DisplayInspectionMode()
        {
            // A mode not listed below leaves the name empty, so the label shows only its caption.
            String modename = "";
            AnalysisMode mode;

            // The mode reported in the machine's measurements takes precedence over the set's own
            // mode.
            if (_set.MemoryPeek.Measurements != null)
                mode = _set.MemoryPeek.Measurements.Settings.AnalysisMode;
            else
                mode=_set.AnalysisMode;

            switch (mode)
            {
                case AnalysisMode.NoStrip:
                    modename = LpaOps.RM.GetString("IR_NoStrip");
                    break;
                case AnalysisMode.OverLength:
                    modename = LpaOps.RM.GetString("IR_OverLength");
                    break;
                case AnalysisMode.Seal:
                    modename = LpaOps.RM.GetString("IR_SealOnly");
                    break;
                case AnalysisMode.SealNoStrip:
                    modename = LpaOps.RM.GetString("IR_SealNoStrip");
                    break;
                case AnalysisMode.SealStrip:
                    modename = LpaOps.RM.GetString("IR_SealStrip");
                    break;
                case AnalysisMode.Strip:
                    modename = LpaOps.RM.GetString("IR_StripOnly");
                    break;
                case AnalysisMode.StripSlug:
                    modename = LpaOps.RM.GetString("IR_PartialStrip");
                    break;
                case AnalysisMode.BigSeal:
                    modename = LpaOps.RM.GetString("IR_BigSeal");
                    break;
            }

            _lblInspectionMode.Text = LpaOps.RM.GetString("dialog_InspectionMode") + ": " + modename;
            _cmdInspMode.Text = LpaOps.RM.GetString("cmd_InspectionMode");
        }

        protected Button _cmdInspMode;
        protected Label _lblInspectionMode;
        protected PictureBox _picMode;
        #endregion Base Methods
        #endregion Methods

        #region Properties
        /// <summary>
        /// returns the associated wire index (e.g. if LpaSet.WireNumber is 5, wire index will return 4). without a set, the first set of the model is used. never returns less than 0.
        /// </summary>
        public int WireIndex
        {
            get
            {
                // WireNumber is 1-based. The result is clamped at 0, so a WireNumber of 0 still
                // gives index 0.
                int returnValue = -1;

                if (_set != null)
                    returnValue = _set.WireNumber - 1;
                else if (_model != null)
                    returnValue = _model.Sets[0].WireNumber - 1;

                if (returnValue < 0)
                    returnValue = 0;

                return returnValue;
            }
        }
        #endregion Properties

        #region privates
        /// <summary>
        /// Initialize all variables and UI objects
        /// </summary>
        private void Initialize(Control parent, bool showButtons)
		{
			// Runs before the button checks below, which depend on the widget fields being
			// populated from parent.
			ReflectionCache.SetFields(this, parent);
            _parent = parent;
            
			// Disposing the parent disposes this controller, which unhooks it from the static
			// StatusPoll event.
			_parent.Disposed += new EventHandler((object sender, System.EventArgs e) => 
				{
					this.Dispose();
				});

            

            if (_btnApply != null)
            {
                _btnApply.Click += new EventHandler(OnApply);
                _btnApply.Visible = showButtons;
                _btnApply.Enabled = LpaModel.Connected;
            }

            if (_btnDefaults != null)
            {
                _btnDefaults.Click += new EventHandler(OnDefaults);
                _btnDefaults.Visible = showButtons;
            }

			// A static event keeps this instance reachable until Dispose removes the handler.
			LpaModel.StatusPoll += new TypedEventHandler<PollStatus>(OnModelStatusPoll);
		}

		public void Dispose()
		{
			Dispose(true);
			// Removing a fresh delegate works because delegates compare equal on target and
			// method.
			if (this.LpaModel != null)
				LpaModel.StatusPoll -= new TypedEventHandler<PollStatus>(OnModelStatusPoll);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		private void OnModelStatusPoll(object sender, PollStatus value)
		{
            if (_btnApply != null)
            {
                // Polls may arrive off the UI thread, so the call is re-posted to the parent's
                // thread before touching the button; a parent without a window handle yet (a page
                // not shown) cannot take a post, and its button is set directly.
                if (_parent.IsHandleCreated && _parent.InvokeRequired)
                {
                    _parent.BeginInvoke(new TypedEventHandler<PollStatus>(OnModelStatusPoll), new object[] { sender, value });
                }
                else
                {
                    _btnApply.Enabled = (value == PollStatus.Connected);
                }
            }
		}


        protected virtual void OnApply(object sender, System.EventArgs e)
        {
            this.Apply();
        }
        protected virtual void OnDefaults(object sender, System.EventArgs e)
        {
            this.ResetDefaults();
        }

		public LpaModel LpaModel
		{
			get { return this._model == null ? _set.LpaModel : this._model; }
		}

		public LpaSet LpaSet
		{
			get { return this._set; }
			set { this._set = value; }
		}

		#region Public Methods
		public void Apply()
		{
			this.Apply(false, false);
		}

		/// <summary>
		/// The Apply text uses the culture passed in. The Defaults text uses the resource manager's
		/// current culture.
		/// </summary>
		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			if (_btnApply != null)
				_btnApply.Text = resources.GetString("dialog_Apply", culture);

			if (_btnDefaults != null)
				_btnDefaults.Text = resources.GetString("dialog_Defaults");

			this.Translate(resources);
		}


		#endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// A static method for Controllers to use.  This method sets the passed-in NumericUpDown to the passed-in value, if possible.
        /// </summary>
        protected static void SetValue(NumericUpDown num, decimal value, decimal defaultvalue, decimal increment = 1.0m)
        {
            if (num == null) return;

            num.Increment = increment;

            // Out-of-range values are clamped rather than rejected, because assigning outside
            // Minimum/Maximum throws.
            if (value < num.Minimum)
                value = num.Minimum;
            else if (value > num.Maximum)
                value = num.Maximum;

            num.Value = value;
        }
        /// <summary>
        /// a static method for adding a list of tolerances to a combo box. 
        /// </summary>
        /// <param name="box">drop down list to be populated</param>
        /// <param name="sep">between the whole part and decimal values. usually a '0' or '.'</param>
        /// <param name="count">width the decimal part is padded to</param>
        /// <param name="c">the char used for padding</param>
        /// <param name="suffix">text appended to each item</param>
        /// <param name="interval">the +/- step value between each list item</param>
        /// <param name="upperLimit">the upper limit</param>
        /// <param name="lowerLimit">the lower limit</param>
        public static void AddTolerances(ComboBox box, String sep, int count, char c, string suffix, float interval,
                                         int lowerLimit, int upperLimit)
        {
            float val;
            String[] whole;

            // Example with interval 0.5, sep ".", count 2, c '0', suffix " mm" and limits -2..2.
            // This gives "-1.00 mm", "-0.50 mm", "0.00 mm", "0.50 mm", "1.00 mm". Invariant
            // culture keeps '.' as the split point.
            for (int i = lowerLimit; i <= upperLimit; i++)
            {
                val = i*interval;
                whole = val.ToString(CultureInfo.InvariantCulture).Split(new char[] {'.'});
                
                if (whole.Length == 1)
                    box.Items.Add(whole[0] + sep + "".PadRight(count, c) + suffix);
                else
                    box.Items.Add(whole[0] + sep + whole[1].PadRight(count,c) + suffix);
            }
        }

        /// <summary>
        /// A static method for Controllers to use.  This method sets the passed-in drop-down to
        /// the item at the passed-in index.  If this index is not available on the passed-in ComboBox,
        /// then an attempt will be made to select the closest available index, from the top.  The Value
        /// supplied by the machine that was used to find the index is decreased by one, to better work
        /// with what the machine provides.
        /// </summary>
        protected static void SetIndex(ComboBox box, int value, int defaultValue)
        {
            if (box == null) return;

            // Machine values are 1-based, so value 1 selects index 0. Values out of range are
            // clamped to the first or last item. An empty box gets -1, which clears the selection.
            int idxTry = value - 1;

            if (idxTry < 0)
                idxTry = 0;
            else if (idxTry >= box.Items.Count)
                idxTry = box.Items.Count - 1;

            box.SelectedIndex = idxTry;
        }

		/// <summary>
		/// A method for Controllers to use.  This method sets increment, range and
		/// decimal places for the passed-in NumericUpDown.
		/// </summary>
		protected void SetNumbericUpDown(NumericUpDown num, decimal increment, decimal minimum, decimal maximum, int decimalplaces)
		{
            if (num == null) return;

            // Increments below 1 are replaced by Scaler, so one arrow click moves one machine
            // unit. The Tag keeps the requested increment for snapping.
            num.Increment = increment < 1.0m ? this.Scaler : increment;
            num.Minimum = minimum;
            num.Maximum = maximum;
            num.DecimalPlaces = decimalplaces;

            num.Tag = increment; // retaining the desired increment ( before scaling adjustment )
            // Unsubscribe then subscribe, so repeated setup never attaches the handler twice.
            num.Validating -= new System.ComponentModel.CancelEventHandler(OnNumberUpDownValidating);
            num.Validating += new System.ComponentModel.CancelEventHandler(OnNumberUpDownValidating);
		}

        private void OnNumberUpDownValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;

            if (num == null) return;

            // Tag must hold a decimal, which SetNumbericUpDown guarantees. For example, with
            // increment 0.125 a value of 1.3 leaves remainder 0.05 and snaps down to 1.25. An
            // increment of 0 disables snapping.
            decimal _increment = (decimal)num.Tag;
            decimal remainder = (_increment > 0) ? num.Value % _increment : 0;
            decimal val = num.Value - remainder;

            if (val < num.Minimum) val = num.Minimum;
            if (val > num.Maximum) val = num.Maximum;

            num.Value = val;

            // basically event cascading
            if (ControllerSettingChanged != null)
                ControllerSettingChanged(_set != null ? _set.WireNumber - 1 : _wireIdx, e);
        }

        protected void ListenToControlValidating(Control ctrl)
        {
            if (ctrl == null) return;

            // Unsubscribe first so the handler is attached at most once.
            ctrl.Validating -= new System.ComponentModel.CancelEventHandler(OnControlValidating);
            ctrl.Validating += new System.ComponentModel.CancelEventHandler(OnControlValidating);
        }

        private void OnControlValidating(object sender, CancelEventArgs e)
        {
            if (sender is Control && ControllerSettingChanged != null)
                ControllerSettingChanged(_set != null ? _set.WireNumber - 1 : _wireIdx, e);
        }

		protected Binding GetBinding(string properyName, object dataSource, string dataMember)
		{
			return new Binding(properyName, dataSource, dataMember);
		}

		protected void InitializeBindings()
		{
		}


        #endregion Protected Methods

        #endregion Privates
    }
}
