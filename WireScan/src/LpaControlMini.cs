/*
 * A WinForms user control that presents one LpaSet: a scan image, four trend graphs on tabs,
 * counter panels, and a production strip along the bottom. It follows live data until Hold is
 * ticked, when the scrollbar steps through a snapshot of in-memory readings. When the model is
 * read-only, the scrollbar steps through logged entries instead, either one at a time or by
 * jumping to the next entry with a comment, fault or pass. GetControls must run before parsed data
 * arrives, because it fills the trend array that the statistics code iterates. Initialize must run
 * before almost every other member, since they dereference the model and set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.PcControls;
using Talrenix.Utilities;
using Transitions;

namespace WireScan
{
	internal partial class LpaControlMini : UserControl, ILpaControl, ITranslatable
	{
		#region Member Variables

		/// <summary>
		/// Static and shared by every instance, so the same delegate is always passed to += and -=.
		/// That is what lets SetDoubleClickZoom detach before attaching without stacking handlers.
		/// </summary>
		private static EventHandler _doubleClickZoomHandler = OnDoubleClickControlZoom;
		/// <summary>
		/// Two slots: [0] holds the actual-values counters created in Initialize, and [1] holds the
		/// fail counters stored by SetCounterDisplay.
		/// </summary>
		private BaseAbstractCounterControl[] _counterControls;
		private LpaSet _set;
		private LpaModel _model;
		/// <summary>
		/// Snapshot of held readings taken by GetMemoryCollection when Hold is ticked; entry i is
		/// shown at scrollbar value i + 1.
		/// </summary>
		private List<LpaSetMemory> _memory;
		/// <summary>
		/// Log reader supplied by LogOpen and used only to write comments back in read-only mode.
		/// </summary>
		private ILpaLogReader _reader;
		/// <summary>
		/// Filled by GetControls; OnDoneParsing and ClearTrends iterate it, so it must be set
		/// before either runs.
		/// </summary>
		private TrendGraph[] _trends;
		bool _faceVisible = false;
		/// <summary>
		/// True while the actual-values side of the counter splitter is expanded; the show-fails
		/// button reads it to decide which way to animate.
		/// </summary>
		bool _actualVisible;
        /// <summary>
        /// Counts readings whose pass-plus-fail total changed, held at 20 at most, and reset to 0
        /// by ClearTrends.
        /// </summary>
        int _sampleCnt = 0;
        ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Per-trend running limits: [t,0] is the minimum and [t,1] the maximum. They stay 0 until
        /// ClearCounters seeds them with Int32.MaxValue and Int32.MinValue.
        /// </summary>
        int[,] _limits = new int[5,3];
		/// <summary>
		/// Per-trend rolling window, at most 1000 readings, used for the average shown in each
		/// trend's tooltip.
		/// </summary>
		List<int>[] _avgcalc = new List<int>[5];
		StringBuilder _sbAverage = new StringBuilder();
		/// <summary>
		/// Set by the trend MouseEnter and MouseLeave handlers; the click and move handlers do
		/// nothing while it is false.
		/// </summary>
		bool _mouseovertrend = false;
        /// <summary>
        /// Comment text last committed through OnSetComment; cleared on every parsed scan.
        /// </summary>
        string _commentTemp = "";
		/// <summary>
		/// Multiline popup editor opened over the comment box; null whenever no popup is shown.
		/// </summary>
		private TextBox _txtCmntBox;

		#endregion

		#region Public Event Handlers

		/// <summary>
		/// Raised on every non-zero scroll change, before the view is moved to the new position.
		/// </summary>
		public event EventHandler ScrollChanged;

		#endregion

		#region Public Properties

		public HScrollBar ScrollMemory { get { return _hScrollMemory; } }
		public Control ImageControl { get { return _panelImage; } }
		public Control CounterParent { get { return _panelFaultCntr; } }
        public Control ActualsParent { get { return _panelCounters; } }
        public EventHandler OnShowDetails { get; set; }

		/// <summary>
		/// Values outside the scrollbar range are dropped silently, because assigning them to
		/// HScrollBar.Value would throw ArgumentOutOfRangeException.
		/// </summary>
		public int ScrollValue
		{
			get { return _hScrollMemory.Value; }
			set
			{
				if (value <= _hScrollMemory.Maximum && value >= _hScrollMemory.Minimum)
				{
					_hScrollMemory.Value = value;
				}
			}
		}

		public LpaModel Model { get { return _model; } }

		/// <summary>
		/// Fixed factor passed to LpaTrendGraphDecorators.GetNumber when formatting tooltip
		/// statistics.
		/// </summary>
		public float Scaler
		{
			get { return 0.028f; }
		}

		Control ILpaControl.Parent
		{
			get { return Parent; }
			set { Parent = value; }
		}
		
		#endregion

		/// <summary>
		/// The per-trend lists are created here so that OnDoneParsing and ClearCounters can use
		/// them before any data arrives.
		/// </summary>
		public LpaControlMini()
		{
			InitializeComponent();
			this.Disposed += OnDisposed;

			// Create and assign the delegate to a static variable can be called without making this class an instance
			_doubleClickZoomHandler = OnDoubleClickControlZoom;

			for (int t = 0; t < _avgcalc.Length; t++)
			{
                _avgcalc[t] = new List<int>();
			}

        }

		/// <summary>
		/// Returns the scrollbar's top edge, which is the vertical space in the image panel above
		/// the scrollbar row.
		/// </summary>
		public int GetScanImageHeight()
		{
			return _hScrollMemory.Top;
		}

		public LpaSet GetLPASet()
		{
			return _set;
		}

		public void HideTab(bool[] enabled)
		{
		}

		/// <summary>
		/// Acts on every set in the model, not only this control's set. Handlers are first removed
		/// everywhere and then re-added, so repeated calls never subscribe twice. Trends are only
		/// touched for sets whose ScanImage is non-null. Requires Initialize to have set _model.
		/// </summary>
		internal void SetDoubleClickZoom(bool enabled)
		{
			for (int t = 0; t < _model.Sets.Count; t++)
			{
				if (_model.Sets[t].ScanImage != null)
				{
					_model.Sets[t].ScanImage.DoubleClick -= _doubleClickZoomHandler;
					for (int u = 0; u < _model.Sets[t].Trends.Count; u++)
					{
						_model.Sets[t].Trends[u].DoubleClick -= _doubleClickZoomHandler;
					}
				}
			}

			if (enabled)
			{
				for (int t = 0; t < _model.Sets.Count; t++)
				{
					if (_model.Sets[t].ScanImage != null)
					{
						_model.Sets[t].ScanImage.DoubleClick += _doubleClickZoomHandler;
						for (int u = 0; u < _model.Sets[t].Trends.Count; u++)
						{
							_model.Sets[t].Trends[u].DoubleClick += _doubleClickZoomHandler;
						}
					}
				}
			}
		}

		/// <summary>
		/// The handler is detached while Zoom runs and reattached afterwards, so a double-click
		/// cannot start a second zoom of the same control during that call.
		/// </summary>
		private static void OnDoubleClickControlZoom(object sender, EventArgs e)
		{
			(sender as Control).DoubleClick -= _doubleClickZoomHandler;
			Control ctl = sender as Control;
			Talrenix.PcControls.Zoomer.Zoom(ctl);
			ctl.DoubleClick += _doubleClickZoomHandler;
		}

		private void OnClearPartNumber(object sender, EventArgs e)
		{
            this.SetProfileLabel("", false);
        }

        /// <summary>
        /// Runs only if Initialize ran. It detaches from model and set events so they stop calling
        /// into this disposed control, and it strips zoom handlers from every set.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
		{
            if (_model != null)
			{
                _panelFaultCntr.Dispose();
                _panelCounters.Dispose();
                SetDoubleClickZoom(false);
				_model.State.LogStateChanged -= OnLogStateChanged;
				foreach (LpaSet set in _model.Sets)
				{
					set.DoneParsing -= OnDoneParsing;
				}
			}
		}

		/// <summary>
		/// Only the first child of the graphics panel is consulted; SetGraphicsDisplay adds a new
		/// BaseGraphicsControl there on each call.
		/// </summary>
		public void SetProfileLabel(string profileName, bool enable)
		{
            if (_panelGraphics.Controls.Count > 0)
            {
                BaseGraphicsControl g = _panelGraphics.Controls[0] as BaseGraphicsControl;
                if (g != null)
                {
                    g.SetProfileLabel(_set.AnalysisMode, profileName, enable);
                }
            }
        }

        /// <summary>
        /// Puts back panels that a host may have reparented through the public panel properties.
        /// Controls[0] is the table layout added in InitializeComponent. The counters panel is
        /// narrowed by the show-fails button's width so the button stays visible at the right.
        /// </summary>
        public void RestoreParents()
        {
			_panelProd.Parent = Controls[0] as TableLayoutPanel;
			_panelImage.Parent = _splitContainer.Panel1;
			_panelGraphics.Parent = _splitContainer.Panel2;
			_panelFaultCntr.Parent = _splitCounters.Panel2;
            _panelCounters.Parent = _splitCounters.Panel1;
            _panelCounters.Top = 0;
            _panelCounters.Left = 0;
            _panelCounters.Height = _splitCounters.Panel1.Height;
			_panelCounters.Width = _splitCounters.Panel1.Width - _btnShowFails.Width;
		}

		/// <summary>
		/// Builds a new array on each call and keeps it in _trends. Every graph gets a separator
		/// space of 32 and a 2-pixel margin.
		/// </summary>
		public void GetControls(out ScanImage scanImage, out TrendGraph[] trends)
		{
			scanImage = _scanImage;
			trends = new TrendGraph[] { _trendGraph1, _trendGraph2, _trendGraph3, _trendGraph4 };
			foreach (TrendGraph t in trends)
			{
				t.SetSeperatorSpace(32);
				t.Margin = new Padding(2);
			}
			_trends = trends;
		}

		/// <summary>
		/// Each -= before += keeps repeated calls from subscribing twice. The order of steps
		/// matters: slot [0] of the counter array is filled before SetToleranceDisplay, slot [1] is
		/// filled by SetCounterDisplay, and Translate comes last because it calls Translate on both
		/// slots.
		/// </summary>
		public void Initialize(LpaModel model, LpaSet set)
		{
			_model = model;
			_model.State.LogStateChanged -= OnLogStateChanged;
			_model.State.LogStateChanged += OnLogStateChanged;

			_set = set;
			_set.DoneParsing -= OnDoneParsing;
			_set.DoneParsing += OnDoneParsing;

            _set.ClearPartNumber -= OnClearPartNumber;
            _set.ClearPartNumber += OnClearPartNumber;

            _actualVisible = true;
            _counterControls = new BaseAbstractCounterControl[2];
            _counterControls[0] = new BaseActualCountersControl(_set, true);

			_set.AnalysisChanged += _set_AnalysisChanged;

            SetToleranceDisplay(Program.Settings.ToleranceDisplayStyle);
            SetCounterDisplay();
            SetGraphicsDisplay();
			SetProductionDisplay();

			_set.ScanImage.Stretch = true;
			_set.ScanImage.UseStartData = Program.Settings.UseStartData;
			// Each trend gets the same title space and bar ratio, plus the mouse handlers used for
			// hover-to-seek while holding.
			foreach (TrendGraph trend in _set.Trends)
			{
				TrendGraphState state = trend.State as TrendGraphState;
				state.Parameters.TitleSpace = 4.5f;
				state.Parameters.BarRatio = 0.5f;
                state.UseTouchMode = Program.UseTouchMode;
                trend.MouseEnter += OnTrendMouseEnter;
				trend.MouseLeave += OnTrendMouseLeave;
                trend.MouseClick += OnTrendMouseClick; 
                trend.MouseMove += OnTrendMouseMove;
            }
			_set.LoadColors();

			SetDoubleClickZoom(true);
			RefreshLogState();
			Translate(Program.RM, ResourceManager.CultureInfo);
		}

		/// <summary>
		/// The event may be raised off the UI thread, so the call is re-posted with BeginInvoke. It
		/// re-translates so the tab titles follow the new analysis mode.
		/// </summary>
		private void _set_AnalysisChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate { _set_AnalysisChanged(sender, e); });
				return;
			}
			Translate(Program.RM, ResourceManager.CultureInfo);
		}

		internal void MaximizeGraphicsPanel()
		{

		}

		void t_TransitionCompletedEvent(object sender, Transition.Args e)
		{
		}

		internal void MinimizeGraphicsPanel()
		{

		}


	    /// <summary>
	    /// Animates SplitterDistance over 500 ms to the splitter's right edge, which collapses the
	    /// fail-counter side (Panel2MinSize is 0). The button text and flag change at once, not
	    /// when the animation ends.
	    /// </summary>
	    internal void MaximizeCountersPanel()
	    {
	        Transition t = new Transition(new TransitionType_EaseInEaseOut(500));
	        t.add(_splitCounters, "SplitterDistance", _splitCounters.Right);
	        t.TransitionCompletedEvent += t_TransitionCompletedEvent;
	        t.run();
	        _btnShowFails.Text = "<<<";
            _actualVisible = true;
            
        }

        /// <summary>
        /// Animates the splitter over 400 ms to 37 pixels, leaving little more than the 35-pixel
        /// show-fails button on the left and giving the rest to the fail counters.
        /// </summary>
        internal void MinimizeCountersPanel()
	    {
	        Transition t = new Transition(new TransitionType_EaseInEaseOut(400));
	        t.add(_splitCounters, "SplitterDistance", 37);
	        t.TransitionCompletedEvent += t_TransitionCompletedEvent;
	        t.run();
	        _btnShowFails.Text = ">>>";
            _actualVisible = false;
        }

		/// <summary>
		/// Adds a new docked graphics control on each call without removing earlier ones.
		/// </summary>
		public void SetGraphicsDisplay()
		{
			BaseGraphicsControl graphicsCtrl = new BaseGraphicsControl(_set, true);
			_panelGraphics.Controls.Add(graphicsCtrl);
			graphicsCtrl.Dock = DockStyle.Fill;
		}

		private void graphicsCtrl_ShowDetailEvent(bool show = true)
		{
			if (show)
			{
				MinimizeGraphicsPanel();
			}
			else
			{
				MaximizeGraphicsPanel();
			}
		}

		/// <summary>
		/// Events are off while the new control is docked and switched on afterwards. The control
		/// is stored in slot [1] so Translate reaches it. It is filled at once when the set already
		/// holds measurements.
		/// </summary>
		internal void SetCounterDisplay()
		{
			_panelFaultCntr.Controls.Clear();
			BaseFailCountersControl counters = new BaseFailCountersControl(_set, true);
			counters.TurnEvents(false);
			_panelFaultCntr.Controls.Add(counters);
			_panelFaultCntr.AutoScroll = true;
			counters.Dock = DockStyle.Fill;
			counters.TurnEvents(true);
            _counterControls[1] = counters;

			if (_set.MemoryPeek.Measurements != null)
			{
				FillCounterData(_set.MemoryPeek.Measurements.Settings, LpaOps.GetCounters(_set));
			}
		}

		/// <summary>
		/// Follows the same build pattern as SetCounterDisplay, but the production control is not
		/// kept in _counterControls, so Translate does not reach it.
		/// </summary>
		internal void SetProductionDisplay()
		{
			_panelProd.Controls.Clear();
			IBaseProductionCountersControl counters = new BaseProductionCountersControlMini(_set, false);
			counters.TurnEvents(false);
			_panelProd.Controls.Add(counters as Control);
			counters.Dock = DockStyle.Fill;
            counters.TurnEvents(true);
			if (_set.MemoryPeek.Measurements != null)
			{
				FillCounterData(_set.MemoryPeek.Measurements.Settings, LpaOps.GetCounters(_set));
			}
		}

		/// <summary>
		/// Rebuilds the actual-values panel. The actual counters have their events switched off and
		/// are only re-added, and switched back on, when the style includes ActualValues. Controls
		/// are stacked top to bottom by accumulating heights in y. On the first call slot [1] is
		/// still null, and the type test is simply false for it.
		/// </summary>
		public void SetToleranceDisplay(ToleranceDisplayStyle tds)
		{
			_panelCounters.Controls.Clear();
            foreach(BaseAbstractCounterControl cntr in _counterControls)
			{
				if (cntr is BaseActualCountersControl)
				{
					cntr.TurnEvents(false);
				}
			}
			List<BaseAbstractCounterControl> controls = new List<BaseAbstractCounterControl>();
            if (CommOps.Contains(ToleranceDisplayStyle.ActualValues, tds))
                controls.Add(_counterControls[0]);
            int y = 0;
			for (int i = 0; i < controls.Count; i++)
			{
                controls[i].Width = _panelCounters.Width;
                controls[i].Location = new Point(0, y);
                controls[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                controls[i].TurnEvents(true);
                y += controls[i].Height;
			}
			_panelCounters.Controls.AddRange(controls.ToArray());

			if (_set.MemoryPeek.Measurements != null)
			{
				FillCounterData(_set.MemoryPeek.Measurements.Settings, LpaOps.GetCounters(_set));
			}
		}

		/// <summary>
		/// Pushes one set of measurements and counters into every counter control in all three
		/// panels. ShowFailMessage is re-read from settings on each fill, so a settings change
		/// shows on the next reading. The returned fail message is not used.
		/// </summary>
		private void FillCounterData(MeasurementsSettings ms, ILpaCounters c)
		{
			string failmsg = null;
			foreach (BaseAbstractCounterControl cntrl in _panelCounters.Controls)
			{
				cntrl.ShowFailMessage = Program.Settings.ShowFailMessage;
                cntrl.FillData(ms, c, out failmsg);
			}
			foreach (BaseAbstractCounterControl cntrl in _panelFaultCntr.Controls)
			{
				cntrl.ShowFailMessage = Program.Settings.ShowFailMessage;
                cntrl.FillData(ms, c, out failmsg);
			}
			foreach (BaseAbstractCounterControl cntrl in _panelProd.Controls)
			{
				cntrl.ShowFailMessage = Program.Settings.ShowFailMessage;
                cntrl.FillData(ms, c, out failmsg);
			}
		}

		/// <summary>
		/// -1 until the first parse, so the first scan is never treated as a new reading.
		/// </summary>
		int lastTotal = -1;

        /// <summary>
        /// A new reading is detected when the pass-plus-fail total changes; for example, lastTotal
        /// 10 and a new total of 11 enable comments (if logging), flag every trend with
        /// NewCurveData and bump _sampleCnt. The comment box is cleared on every parse, even when
        /// measurements are absent.
        /// </summary>
        private void OnDoneParsing(object sender, ParsedEventArgs e)
		{
            _txtComment.ResetText();
            _commentTemp = "";

            if (e.ScanData.Measurements == null)
			{
				return;
			}
			MeasurementsSettings ms = e.ScanData.Measurements;
			MeasurementFail mf = ms.MeasurementFail;
			OtherFail of = ms.OtherFail;
			int c = ms.Counters.TotalFail + ms.Counters.TotalPass;

			if (lastTotal != -1 && lastTotal != c)
			{
				if (_model.State.Logging)
				{
                    EnableComments(true);
                }
				foreach (TrendGraph trend in _set.Trends)
				{
					((TrendGraphState) trend.State).NewCurveData = true;
				}
				_sampleCnt++;
				if (_sampleCnt >= 20)
				{
					_sampleCnt = 20;
				}
			}
			lastTotal = c;
            // All tooltips are removed on every parse and set again only when the reading passes
            // the check below. After an error or no-learn reading, no statistics tooltip is shown
            // until the next good reading.
            _toolTip.RemoveAll();
            // Readings the device could not measure or had not learned are left out of the min,
            // max and average statistics. The tooltips then keep showing the last good values.
            if (!LpaOps.Contains(OtherFail.Error, of) && !LpaOps.Contains(MeasurementFail.NoLearn, mf))
            {

                for (int t = 0; t < _trends.Length; t++)
                {
                    // ms[t] is taken as the reading for trend t, so trend order in _trends must
                    // match the measurement indices.
                    if (ms[t] < _limits[t, 0])
                    {
                        _limits[t, 0] = ms[t];
                    }
                    if (ms[t] > _limits[t, 1])
                    {
                        _limits[t, 1] = ms[t];
                    }
                    _avgcalc[t].Add(ms[t]);
                    if (_avgcalc[t].Count > 1000)
                    {
                        _avgcalc[t].RemoveAt(0);
                    }
                    int avg = Average(_avgcalc[t]);
                    string averagemsg, minmsg, maxmsg;
                    // Statistics are shown relative to the target. With target 100, minimum 96,
                    // maximum 105 and average 102, the tooltip reads -4, +5 and +2 (each value
                    // formatted by GetNumber). An average equal to the target prints with a minus
                    // sign.
                    int val = ms[t, MeasurementsSettings.Type.Target];
                    minmsg = "-" + LpaTrendGraphDecorators.GetNumber(val - _limits[t, 0], t, Scaler);
                    maxmsg = "+" + LpaTrendGraphDecorators.GetNumber(_limits[t, 1] - val, t, Scaler);
                    if (avg > val)
                        averagemsg = "+" + LpaTrendGraphDecorators.GetNumber(avg - val, t, Scaler);
                    else
                        averagemsg = "-" + LpaTrendGraphDecorators.GetNumber(val - avg, t, Scaler);
                    _sbAverage.Remove(0, _sbAverage.Length);
                    _sbAverage.Append("Minimum: ");
                    _sbAverage.Append(minmsg);
                    _sbAverage.Append("\nMaximum: ");
                    _sbAverage.Append(maxmsg);
                    _sbAverage.Append("\nAverage: ");
                    _sbAverage.Append(averagemsg);
                    _toolTip.SetToolTip(_trends[t], _sbAverage.ToString());
                    // Keeps the tooltip up for 60 seconds instead of the default few seconds.
                    _toolTip.AutoPopDelay = 60 * 1000;
                }
            }
		}

		/// <summary>
		/// Reading index under the mouse, computed in OnTrendMouseMove; -1 means none.
		/// </summary>
		private int _highlightlogentry = -1;
        /// <summary>
        /// Moves the scrollbar back by the distance between the graph's log line and the hovered
        /// reading. For example, LogLineReading 50, hover 45 and value 30 give diff 5 and a new
        /// value of 25. At the maximum, a diff larger than the value is ignored, and out-of-range
        /// results are dropped. With no prior move the index is -1, so diff becomes LogLineReading
        /// + 1.
        /// </summary>
        private void OnTrendMouseClick(object sender, EventArgs e)
        {
			if (_mouseovertrend)
			{
				TrendGraphState state = (sender as TrendGraph).State as TrendGraphState;
				int diff = state.Positions.LogLineReading - _highlightlogentry;
				if (_hScrollMemory.Value == _hScrollMemory.Maximum)
				{
					if (diff > _hScrollMemory.Value)
						return;
				}
				int val = _hScrollMemory.Value - diff;
				_highlightlogentry = -1;
                if (val <= _hScrollMemory.Maximum && val >= _hScrollMemory.Minimum)
                {
                    _hScrollMemory.Value = val;
                }
            }
		}

        /// <summary>
        /// Maps the mouse X to a reading index. multi is bitmap pixels per reading to the right of
        /// the separator: width 400, separator 32 and 92 readings give 4. A mouse at X 100 on a
        /// 200-wide graph maps to bitmap X 200, so (200 - 32) / 4 = 42. Every trend of the set is
        /// invalidated so all of them redraw.
        /// </summary>
        private void OnTrendMouseMove(object sender, MouseEventArgs e)
        {
			if (_mouseovertrend)
			{
				TrendGraph tg = sender as TrendGraph;
				TrendGraphState state = tg.State as TrendGraphState;
				float multi = (float)(state.Bitmap.Width - state.Positions.SeperatorPosition) / state.Parameters.ReadingCount;
				float mousex = ((float)e.X / tg.Width) * state.Bitmap.Width;
				_highlightlogentry = (int)((mousex - (state.Positions.SeperatorPosition)) / multi);
                foreach (TrendGraph trend in _set.Trends)
                {
                    trend.Invalidate(false);
                }
            }
        }

        private void OnTrendMouseEnter(object sender, EventArgs e)
        {
			_mouseovertrend = true;
		}

        private void OnTrendMouseLeave(object sender, EventArgs e)
        {
			_mouseovertrend = false;
			_highlightlogentry = -1;
		}

		public void EnableComments(bool enable = true)
		{
			_txtComment.Enabled = enable;
		}

		/// <summary>
		/// Rounds half up by adding 0.5 before truncating; [1, 2] gives 1.5 + 0.5 = 2. It is only
		/// called right after an Add, so the list is never empty.
		/// </summary>
		private static int Average(List<int> list)
		{
			int total = 0;
			for (int t = 0; t < list.Count; t++)
			{
				total += list[t];
			}
			return (int)(((float)total / list.Count) + 0.5f);
		}

		private void OnLogStateChanged(object sender, EventArgs e)
		{
			RefreshLogState();
		}

		/// <summary>
		/// The sender is either the popup TextBox, whose text is used, or the Set button, in which
		/// case the last committed text is reused. When logging and holding, the comment goes to
		/// memory entry value-1 and is written by its RecId; otherwise it goes to the previous log
		/// entry. In read-only mode the index is clamped to the last logged entry, because the
		/// scrollbar maximum is padded, and the update is queued and executed on the reader. Both
		/// branches run if the model is logging and read-only at once.
		/// </summary>
		private void OnSetComment(object sender, EventArgs e)
		{
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                _commentTemp = tb.Text;
            }
            _txtComment.Text = _commentTemp;
			if (_model.State.Logging)
			{
				if (_chkHold.Checked && _memory.Count >= _hScrollMemory.Value)
				{
					_memory[_hScrollMemory.Value - 1].Comment = _commentTemp;
					_model.LogWriteComment(_memory[_hScrollMemory.Value - 1].Comment, _memory[_hScrollMemory.Value - 1].RecId);
				}
				else
				{
					LpaDbRow row = _set.PreviousLogEntry;
					if (row != null)
					{
						row.Comment = _commentTemp;
						_model.LogWriteComment(row);
					}
				}
			}
			if (_model.ReadOnly)
			{
                int index = _hScrollMemory.Value - 1;
                if (index >= _set.LoggedEntries.Count)
                {
                    index = _set.LoggedEntries.Count - 1;
                }
                _set.LoggedEntries[index].Comment = _commentTemp;
				_reader.QueueUpdateComment(_commentTemp, _set.WireNumber, index);
				_reader.ExecuteCommentUpdate();
			}
            _txtComment.SelectAll();
        }

		/// <summary>
		/// Ticking Hold freezes drawing and the channel, snapshots memory, and sets the range to
		/// 1..Count. Setting Value to the maximum raises OnScrollValueChanged and shows the newest
		/// entry. The mouse handlers are removed before being added again so the subscriptions from
		/// Initialize are not doubled. Unticking removes the log-line decorator and the mouse
		/// handlers, returns the view to MemoryPeek, and refills the counters from it.
		/// </summary>
		private void OnHoldChanged(object sender, EventArgs e)
		{
			CheckBox chk = sender as CheckBox;
			if (chk != null)
			{
				_hScrollMemory.Enabled = chk.Checked;
				_set.State.IgnoreDrawImage = chk.Checked;
				_set.SetChannelHolding(chk.Checked);
				if (chk.Checked)
				{
					_set.GetMemoryCollection(out _memory);
					_hScrollMemory.Minimum = 1;
					_hScrollMemory.Maximum = _memory.Count;
					_hScrollMemory.LargeChange = 1;
					_hScrollMemory.Value = _hScrollMemory.Maximum;
                    foreach (TrendGraph trend in _set.Trends)
                    {
                        (trend.State as TrendGraphState).IsHolding = true;
                        trend.MouseEnter -= OnTrendMouseEnter;
                        trend.MouseLeave -= OnTrendMouseLeave;
                        trend.MouseClick -= OnTrendMouseClick;
                        trend.MouseMove -= OnTrendMouseMove;
                        trend.MouseEnter += OnTrendMouseEnter;
                        trend.MouseLeave += OnTrendMouseLeave;
                        trend.MouseClick += OnTrendMouseClick;
                        trend.MouseMove += OnTrendMouseMove;
                        trend.Invalidate();
                    }
                }
				else
				{
					foreach (TrendGraph trend in _set.Trends)
					{
						trend.Decorators -= TrendGraphDecorators.DrawLogLine;
						(trend.State as TrendGraphState).IsHolding = false;
						trend.MouseEnter -= OnTrendMouseEnter;
						trend.MouseLeave -= OnTrendMouseLeave;
						trend.MouseClick -= OnTrendMouseClick;
						trend.MouseMove -= OnTrendMouseMove;
                        trend.Invalidate();
					}
					_set.RefreshToMemory(_set.MemoryPeek);
					_txtComment.ResetText();
					_set.GetMemoryCollection(out _memory);
					if (_memory.Count > 0)
					{
						FillCounterData(_set.MemoryPeek.Measurements.Settings, _set.MemoryPeek.Measurements.Settings.Counters);
					}
				}
			}
		}

		/// <summary>
		/// Hold is hidden in read-only mode, where the scrollbar is always enabled. The comment row
		/// appears when logging or read-only. The image height works out to the row's Y minus 5:
		/// with the designer layout that is 161 - 5 = 156 when comments show, or 187 - 5 = 182
		/// otherwise. Unticking Hold raises OnHoldChanged if it was ticked.
		/// </summary>
		public void RefreshLogState()
		{
			_hScrollMemory.Enabled = _model.ReadOnly;
			_lblLogCount.Visible = _model.ReadOnly;
			_chkHold.Visible = !_model.ReadOnly;
			_hScrollMemory.Enabled = _chkHold.Checked || _model.ReadOnly;

			bool enable = _model.State.Logging || _model.ReadOnly;
			_lblComment.Visible = enable;
			_txtComment.Visible = enable;
			if (_model.ReadOnly)
			{
				EnableComments();
			}
			int height = _set.ScanImage.Parent.Height - (enable ? _txtComment.Location.Y : _hScrollMemory.Location.Y);
			_set.ScanImage.Height = _set.ScanImage.Parent.Height - height - 5;
			_set.ScanImage.Invalidate();
			_chkHold.Checked = false;
            _txtComment.ResetText();
        }

        /// <summary>
        /// LargeChange is a tenth of the entries, at least 1. Maximum is padded by LargeChange
        /// because a scrollbar's user-reachable top is Maximum - LargeChange + 1. With 250 entries:
        /// LargeChange 25, Maximum 275, reachable value 251, which the handler clamps to 250. The
        /// handler is then called directly to show the current entry.
        /// </summary>
        public void LogOpen(ILpaLogReader reader)
		{
			_reader = reader;
			_hScrollMemory.ContextMenuStrip = contextMenuStrip1;
			_hScrollMemory.LargeChange = _set.LoggedEntries.Count / 10;
			if (_hScrollMemory.LargeChange == 0)
			{
				_hScrollMemory.LargeChange = 1;
			}
			_hScrollMemory.Minimum = 1;
			_hScrollMemory.Maximum = _set.LoggedEntries.Count;
			_hScrollMemory.Maximum += _hScrollMemory.LargeChange;
			OnScrollValueChanged(_hScrollMemory, null);
		}

		/// <summary>
		/// Scroll value after the last completed refresh. It gives the search direction and is the
		/// value restored when a search finds nothing.
		/// </summary>
		private int _lastScrollVal = -1;
		/// <summary>
		/// A value of 0 is ignored; it is the default before the range is set to start at 1. With a
		/// search mode active, the scrollbar jumps to the nearest match in the direction of travel,
		/// or returns to the last value if there is none. Assigning Value here re-enters this
		/// handler, which finds the same entry and repeats the refresh.
		/// </summary>
		private void OnScrollValueChanged(object o, EventArgs e)
		{
			HScrollBar scrollBar = o as HScrollBar;
			if (scrollBar == null || scrollBar.Value == 0)
			{
				return;
			}
			if (ScrollChanged != null)
			{
                ScrollChanged(this, e);
            }

            if (_model.ReadOnly)
			{
				if (_searchMode != SearchMode.None)
				{
					bool forward = _lastScrollVal < scrollBar.Value;
					int found = SearchByScrollMode(_searchMode, scrollBar.Value, forward);
					if (found >= scrollBar.Minimum && found <= scrollBar.Maximum)
					{
						scrollBar.Value = found;
					}
					else
					{
						scrollBar.Value = _lastScrollVal;
						return;
					}
				}
				if (scrollBar.Value > _set.LoggedEntries.Count)
				{
					scrollBar.Value = _set.LoggedEntries.Count;
				}
				foreach (TrendGraph trend in _set.Trends)
				{
					(trend.State as TrendGraphState).IsLogViewMode = _model.ReadOnly;
				}
				_lastScrollVal = scrollBar.Value;
				_set.RefreshToLog(scrollBar.Value);

				// Zero-pads both numbers to four digits, e.g. entry 7 of 250 shows as "0007/0250".
				string count = scrollBar.Value.ToString().PadLeft(4, '0');
				string total = _set.LoggedEntries.Count.ToString().PadLeft(4, '0');
				_lblLogCount.Text = count + "/" + total;

				int memoryValue = scrollBar.Value - 1;
				if (memoryValue >= _set.LoggedEntries.Count)
				{
					memoryValue = _set.LoggedEntries.Count - 1;
				}
				ConvertedPackage cp = _set.LoggedEntries[memoryValue];
				// Counters, comment and tolerance sync are only updated for entries that have both
				// start and width data and neither is blank.
				if (cp.StartData != null && cp.WidthData != null && !cp.StartData.IsBlank && !cp.WidthData.IsBlank)
				{
					FillCounterData(cp.Measurements.Settings, cp.Measurements.Settings.Counters);
					_txtComment.Text = cp.Comment;
					_set.Syncer.SetFrom(_set.GetEnabledTolerances());
					_set.Syncer.Mode = cp.Measurements.Settings.AnalysisMode;
				}
			}
			else if (_memory.Count >= scrollBar.Value)
			{
				int index = scrollBar.Value - 1;
				if (index >= _memory.Count)
				{
					index = _memory.Count - 1;
				}
				_set.RefreshToMemory(scrollBar.Value, _memory);
				_txtComment.Text = _memory[index].Comment;
			}
			// Every slot of the array, one per set in the model, receives this control's same
			// memory entry before it is reflected to the memory reader.
			if (Program.MemoryReader != null&& Program.MemoryReader.AutoUpdate && _memory != null && _memory.Count >= scrollBar.Value)
			{
				LpaSetMemory[] setMemories = new LpaSetMemory[_model.Sets.Count];
				for (int t = 0; t < setMemories.Length; t++)
				{
					setMemories[t] = _memory[scrollBar.Value - 1];
				}
				Program.MemoryReader.ReflectProtocol(_model.MemoryPeek, setMemories);
			}
		}

		/// <summary>
		/// Compares with the logged entry count, not Maximum, because Maximum is padded. At the end
		/// it wraps to 1 when looping, otherwise it returns false. Each change raises
		/// OnScrollValueChanged.
		/// </summary>
		public bool IncrementLog(bool loop)
		{
			if (_hScrollMemory.Value >= _set.LoggedEntries.Count)
			{
				if (loop)
				{
					_hScrollMemory.Value = 1;
				}
				else
				{
					return false;
				}
			}
			else
				_hScrollMemory.Value++;
			return true;
		}

		/// <summary>
		/// At entry 1 it wraps to the last logged entry when looping, otherwise it returns false.
		/// </summary>
		public bool DecrementLog(bool loop)
		{
			if (_hScrollMemory.Value - 1 < 1)
			{
				if (loop)
				{
					_hScrollMemory.Value = _set.LoggedEntries.Count;
				}
				else
				{
					return false;
				}
			}
			else
				_hScrollMemory.Value--;
			return true;
		}

		/// <summary>
		/// Minimum and maximum are seeded with Int32.MaxValue and Int32.MinValue so the first
		/// reading replaces both. GUI counts in all three panels are cleared before the set's own
		/// counts. Always returns true.
		/// </summary>
		public bool ClearCounters()
		{
            _toolTip.RemoveAll();
            for (int t = 0; t < 4; t++)
			{
				_limits[t, 0] = Int32.MaxValue;
				_limits[t, 1] = Int32.MinValue;
				_limits[t, 2] = 0;
				_avgcalc[t].Clear();
			}
			foreach (object o in _panelCounters.Controls)
			{
				(o as BaseAbstractCounterControl).ClearCountsGui();
			}
			foreach (object o in _panelFaultCntr.Controls)
			{
				(o as BaseAbstractCounterControl).ClearCountsGui();
			}
			foreach (object o in _panelProd.Controls)
			{
                (o as BaseAbstractCounterControl).ClearCountsGui();
			}
            _set.ClearCounts();
			return true;
		}

		/// <summary>
		/// Hold is unticked through BeginInvoke, so it runs after the current message. Its handler
		/// then re-snapshots the now-emptied memory. Always returns true.
		/// </summary>
		public bool ClearTrends()
		{
			foreach (TrendGraph tg in _trends)
			{
				tg.ClearReadings();
			}
			if (_memory != null)
			{
				_memory.Clear();
			}
			_set.ClearMemory();
			_sampleCnt = 0;
            this.BeginInvoke((MethodInvoker)delegate { _chkHold.Checked = false; });
            return true;
		}

        private void _btnShowFails_Click(object sender, EventArgs e)
        {
            if (_actualVisible)
            {
                MinimizeCountersPanel();
            }
            else
            {
				MaximizeCountersPanel();
            }
        }

        /// <summary>
        /// In StripSlug mode three tabs get the P-prefixed keys and the conductor-area tab keeps
        /// its current text. Both counter slots are translated, so both must be non-null. The
        /// production control is not translated here.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
			_lblComment.Text = resources.GetString("image_Comment") + ": ";
			_chkHold.Text = resources.GetString("image_Hold");
            _set.Translate(resources, culture);
			if (_set.AnalysisMode == AnalysisMode.StripSlug)
			{
				_tpSealPos.Text = resources.GetString("tab_PSP");
				_tpStripLen.Text = resources.GetString("tab_PSL");
				_tpWirePos.Text = resources.GetString("tab_PEP");
			}
			else
			{
				_tpSealPos.Text = resources.GetString("tab_SP");
				_tpStripLen.Text = resources.GetString("tab_SL");
				_tpWirePos.Text = resources.GetString("tab_WP");
				_tpCondArea.Text = resources.GetString("tab_WS");
			}

			foreach (BaseAbstractCounterControl bacc in _counterControls)
			{
				bacc.Translate(resources, culture);
			}
		}

        /// <summary>
        /// All four items are unchecked, then the clicked one is checked. The "None" item has no
        /// Tag, and a null string falls through to default. In a search mode LargeChange is 1, so
        /// each click moves one step and starts a search from the neighbouring entry. Maximum is
        /// re-padded the same way as in LogOpen.
        /// </summary>
        private void OnScrollSearchMode(object sender, EventArgs e)
		{
			ToolStripMenuItem tmi = sender as ToolStripMenuItem;
			if (tmi != null)
			{
				_tsScrollComments.Checked = false;
				_tsScrollDefault.Checked = false;
				_tsScrollPasses.Checked = false;
				_tsScrollFaults.Checked = false;
				switch ((string) tmi.Tag)
				{
					case "ScrollComments":
					{
						_searchMode = SearchMode.Comments;
						break;
					}
					case "ScrollFaults":
					{
						_searchMode = SearchMode.Faults;
						break;
					}
					case "ScrollPasses":
					{
						_searchMode = SearchMode.Passes;
						break;
					}
					default:
					{
						_searchMode = SearchMode.None;
						break;
					}
				}
				tmi.Checked = true;
			}
			if (_searchMode == SearchMode.None)
			{
				_hScrollMemory.LargeChange = _set.LoggedEntries.Count / 10;
				if (_hScrollMemory.LargeChange == 0)
				{
					_hScrollMemory.LargeChange = 1;
				}
			}
			else
			{
				_hScrollMemory.LargeChange = 1;
			}
			_hScrollMemory.Maximum = _set.LoggedEntries.Count;
			_hScrollMemory.Maximum += _hScrollMemory.LargeChange;
		}

		private enum SearchMode { None, Comments, Faults, Passes }
		private SearchMode _searchMode;

		/// <summary>
		/// Converts the 1-based scroll value to an index, scans from that index inclusive in the
		/// given direction, and returns a 1-based position or -1. The current entry counts as a
		/// match. For example, value 7 searching forward for faults, with index 6 passing and index
		/// 8 failing, returns 9. A fault is any non-zero MeasurementFail or OtherFail; a pass has
		/// both at zero.
		/// </summary>
		private int SearchByScrollMode(SearchMode searchMode, int startFrom, bool forward)
		{
			startFrom -= 1;
			int found = -1;
			if (startFrom < 0 || startFrom >= _set.LoggedEntries.Count)
				return -1;
			if (forward)
			{
				switch (searchMode)
				{
					case SearchMode.Comments:
					{
						for (int t = startFrom; t < _set.LoggedEntries.Count; t++)
						{
							if (!String.IsNullOrEmpty(_set.LoggedEntries[t].Comment))
							{
								found = t;
								break;
							}
						}
						break;
					}
					case SearchMode.Faults:
					{
						for (int t = startFrom; t < _set.LoggedEntries.Count; t++)
						{
							if (_set.LoggedEntries[t].Measurements.Settings.MeasurementFail > 0 ||
							    _set.LoggedEntries[t].Measurements.Settings.OtherFail > 0)
							{
								found = t;
								break;
							}
						}
						break;
					}
					case SearchMode.Passes:
					{
						for (int t = startFrom; t < _set.LoggedEntries.Count; t++)
						{
							if (_set.LoggedEntries[t].Measurements.Settings.MeasurementFail == 0 &&
							    _set.LoggedEntries[t].Measurements.Settings.OtherFail == 0)
							{
								found = t;
								break;
							}
						}
						break;
					}
					default:
					{
						break;
					}
				}
			}
			else
			{
				switch (searchMode)
				{
					case SearchMode.Comments:
						{
							for (int t = startFrom; t >= 0; t--)
							{
								if (!String.IsNullOrEmpty(_set.LoggedEntries[t].Comment))
								{
									found = t;
									break;
								}
							}
							break;
						}
					case SearchMode.Faults:
						{
							for (int t = startFrom; t >= 0; t--)
							{
								if (_set.LoggedEntries[t].Measurements.Settings.MeasurementFail > 0 ||
									_set.LoggedEntries[t].Measurements.Settings.OtherFail > 0)
								{
									found = t;
									break;
								}
							}
							break;
						}
					case SearchMode.Passes:
						{
							for (int t = startFrom; t >= 0; t--)
							{
								if (_set.LoggedEntries[t].Measurements.Settings.MeasurementFail == 0 &&
									_set.LoggedEntries[t].Measurements.Settings.OtherFail == 0)
								{
									found = t;
									break;
								}
							}
							break;
						}
					default:
						{
							break;
						}
				}
			}
			if (found != -1)
				found++;
			return found;
		}

		#region Comment Box Events
        
        /// <summary>
        /// Enter commits through OnSetComment with the popup as sender so its text is used, then
        /// closes the popup. Escape closes it without saving.
        /// </summary>
        private void OnKeyDownCommentBox(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    OnSetComment(tb, null);
                    RemoveCommentTextBox();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    RemoveCommentTextBox();
                }
            }
        }

        /// <summary>
        /// Deferred with BeginInvoke, so when called after RemoveCommentTextBox the old popup's
        /// removal is processed first. The popup sits just below the comment box, 100 pixels wider
        /// and 150 tall. It is added to this control and brought to the front so it draws over the
        /// table layout.
        /// </summary>
        private void DisplayCommentTextBox()
        {
            BeginInvoke((MethodInvoker)delegate
            {
                _txtCmntBox = new TextBox();
                _txtCmntBox.Left = _txtComment.Left;
                _txtCmntBox.Top = _txtComment.Top + _txtComment.Height;
                _txtCmntBox.Width = _txtComment.Width+100;
                _txtCmntBox.Height = 150;
                _txtCmntBox.ScrollBars = ScrollBars.Vertical;
                _txtCmntBox.Multiline = true;
                _txtCmntBox.Text = _txtComment.Text;
                _txtCmntBox.Font = new Font(_txtComment.Font, FontStyle.Regular);
                Controls.Add(_txtCmntBox);
                _txtCmntBox.BringToFront();
                _txtCmntBox.Select();
                _txtCmntBox.SelectAll();
                _txtCmntBox.KeyDown += OnKeyDownCommentBox;
                _txtCmntBox.Leave += OnLeaveCommentBox;
            });
            
        }

        /// <summary>
        /// Losing focus discards the popup without saving.
        /// </summary>
        private void OnLeaveCommentBox(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                RemoveCommentTextBox();
            }
        }

        /// <summary>
        /// Deferred to the message loop; the null check makes repeated or late calls harmless.
        /// </summary>
        private void RemoveCommentTextBox()
        {
            BeginInvoke((MethodInvoker)delegate
            {
                if (_txtCmntBox != null)
                {
                    _txtCmntBox.Text = "";
                    _txtCmntBox.KeyDown -= OnKeyDownCommentBox;
                    Controls.Remove(_txtCmntBox);
                    _txtCmntBox.Dispose();
                    _txtCmntBox = null;
                }
            });
        }

        /// <summary>
        /// The designer creates the comment box disabled, and a disabled TextBox gets no mouse
        /// clicks, so the popup only opens after EnableComments.
        /// </summary>
        private void OnMouseClickComment(object sender, MouseEventArgs e)
        {
            RemoveCommentTextBox();
            DisplayCommentTextBox();
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// The tooltip is disposed here, before base.Dispose raises Disposed and OnDisposed
        /// detaches the event handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _toolTip.RemoveAll();
            _toolTip.Dispose();

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
