/*
 * Shows one LPA set in a WinForms user control: a scan image, four trend graphs, a graphics panel,
 * counter panels and a 1-based scroll bar that steps through held samples or logged entries.
 * Initialize ties the control to a model and set and must run before most other members, since
 * they read _model, _set and _counterControls. OnScrollValueChanged is the hub: with a read-only
 * model it can jump to the next matching entry and then loads that log entry, its counters and its
 * comment; otherwise it loads the held sample from _memory. Trend mouse handlers store a hovered
 * reading index, and the Decorators hook DrawHoverLogLine turns that index into a tooltip.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Talrenix.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System.Globalization;
using Talrenix.Lpa.Controls;
using Talrenix.Communications;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using Transitions;
using Talrenix.PcControls;

namespace WireScan
{
	internal class LpaControl : UserControl, ILpaControl, ITranslatable
	{
		#region Members & Properties
		/// <summary>
		/// Built in Initialize with the actual-values control at index 0 and the fail-counters
		/// control at index 1; SetToleranceDisplay selects by those indexes, and Translate and
		/// SetToleranceDisplay iterate the array, so both need Initialize first.
		/// </summary>
		private BaseAbstractCounterControl[]	_counterControls	= null;

		#region Private Members
		/// <summary>
		/// One tooltip is shared by all four trend graphs; DrawHoverLogLine clears and refills it
		/// whenever the hovered reading changes. It is not in components, so Dispose releases it
		/// separately.
		/// </summary>
		private ToolTip							_toolTip			= new ToolTip();
		private int[,]							_limits				= new int[5,3];
		/// <summary>
		/// The constructor fills each of the five slots with an empty list, so no slot is null.
		/// </summary>
		private List<int>[]						_avgcalc			= new List<int>[5];
		private StringBuilder					_sbAverage			= new StringBuilder();
		/// <summary>
		/// Last comment text accepted by OnSetComment; it is reused when OnSetComment is raised by
		/// something other than a TextBox.
		/// </summary>
		private string							_commentTemp		= "";

		private LpaSet							_set				;
		private LpaModel						_model				;
		/// <summary>
		/// Snapshot of held samples from GetMemoryCollection; it stays null until OnHoldChanged
		/// first fetches it, and ClearTrends empties it.
		/// </summary>
		private List<LpaSetMemory>				_memory				;
		/// <summary>
		/// Previous scroll value in log view; it sets the search direction and is restored when a
		/// search finds nothing. Starting at -1 makes the first move count as forward.
		/// </summary>
		private int								_lastScrollVal		= -1;
		/// <summary>
		/// Pass plus fail total from the previous parsed scan; -1 means no scan yet, so the first
		/// scan only records its total.
		/// </summary>
		private int								lastTotal			= -1;
		/// <summary>
		/// Set by LogOpen; OnSetComment uses it in read-only mode to queue and execute comment
		/// updates.
		/// </summary>
		private ILpaLogReader					_reader				= null;

		/// <summary>
		/// The four designer trend graphs, stored by GetControls; ClearTrends iterates them.
		/// </summary>
		private TrendGraph[]					_trends				= null;
		private bool							_faceVisible		= false;
		/// <summary>
		/// Counts detected new samples, capped at 20 by OnDoneParsing and reset by ClearTrends.
		/// </summary>
		private int								_sampleCnt			= 0;
		/// <summary>
		/// Index of the reading under the mouse on a trend graph, or -1 for none; written by
		/// OnTrendMouseMove.
		/// </summary>
		private int								_highlightlogentry	= -1;
		/// <summary>
		/// Index last turned into a tooltip; DrawHoverLogLine does nothing while it equals
		/// _highlightlogentry.
		/// </summary>
		private int								_lastlogentry		= -1;
		private bool							_mouseovertrend		= false;
		/// <summary>
		/// Chosen from the scroll bar's context menu; only OnScrollValueChanged's read-only branch
		/// reads it.
		/// </summary>
		private SearchMode						_searchMode			= SearchMode.None;
		/// <summary>
		/// Temporary multiline comment editor from DisplayCommentTextBox; null while none is shown.
		/// </summary>
		private TextBox							_txtCmntBox;

		#endregion

		/// <summary>
		/// Used to Zoom Controls
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static private void OnDoubleClickControlZoom(object sender, EventArgs e)
		{
			Control c = sender as Control;
			// The handler is removed while Zoom runs and added back afterwards, so the control
			// ends with the same single subscription it had before.
			c.DoubleClick -= _doubleClickZoomHandler;
			Talrenix.PcControls.Zoomer.Zoom(c);
			c.DoubleClick += _doubleClickZoomHandler;
		}
		/// <summary>
		/// Static, so all instances share it; delegates to a static method compare equal by method,
		/// so -= still removes subscriptions made before the constructor reassigns the field.
		/// </summary>
		static private EventHandler	_doubleClickZoomHandler = OnDoubleClickControlZoom;
		#endregion

		#region ILpaControl Members

		/// <summary>
		/// Raised from OnScrollValueChanged for every nonzero value, including values set by code,
		/// before the view is refreshed.
		/// </summary>
		public event EventHandler ScrollChanged;

		Control ILpaControl.Parent
		{
			get { return this.Parent; }
			set { this.Parent = value; }
		}

		public HScrollBar ScrollMemory
		{
			get { return _hScrollMemory; }
		}

		public Control ImageControl
		{
			get { return _panelImage; }
		}

		public Control ActualsParent
		{
			get { return null; }
		}

		public Control CounterParent
		{
			get { return _panelCounters; }
		}

		public int ScrollValue
		{
			get { return _hScrollMemory.Value; }
			set
			{
				// Out-of-range values are ignored rather than passed on, because HScrollBar.Value
				// throws ArgumentOutOfRangeException outside Minimum..Maximum.
				if (value <= _hScrollMemory.Maximum && value >= _hScrollMemory.Minimum)
					_hScrollMemory.Value = value;
			}
		}

		public LpaModel Model
		{
			get { return _model; }
		}

		public int GetScanImageHeight()
		{
			// Returns the scroll bar's top within the image panel, which is the height available
			// above the scroll row, not the image's own Height.
			return _hScrollMemory.Top;
		}

		public float Scaler
		{
			get
			{
				// Fixed factor that DrawHoverLogLine multiplies into every non-ConductorArea
				// reading before formatting it with three decimals.
				float scaler	= 0.028f ;

				return scaler;
			}
		}

		public LpaSet GetLPASet()
		{
			return _set;
		}

		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			_lblComment.Text		= resources.GetString("image_Comment")+": ";
			_chkHold.Text			= resources.GetString("image_Hold");
			_set.Translate(resources, culture);

			foreach (var item in _counterControls)
				item.Translate(resources, culture);

			// Index 0 is the first BaseGraphicsControl added by SetGraphicsDisplay; Initialize
			// calls that before Translate, so the panel is not empty here.
			BaseGraphicsControl ctrl = _panelGraphics.Controls[0] as BaseGraphicsControl;
			if (ctrl != null) ctrl.Translate(resources, culture);
		}
		#endregion

		#region LpaControl Constructor
		public LpaControl()
		{
			InitializeComponent();
			// Event subscriptions made in Initialize are released in OnDisposed.
			this.Disposed += OnDisposed;
			_doubleClickZoomHandler = OnDoubleClickControlZoom;

			for (int i = 0; i < _avgcalc.Length; i++)
				_avgcalc[i] = new List<int>();
		}
		#endregion

		private void OnClearPartNumber(object sender, EventArgs e)
		{
			// Clearing the part number empties the profile label and disables it.
			SetProfileLabel("", false);
		}

		#region SetDoubleClickZoom
		/// <summary>
		/// Enables one click double to zoom of LPA control box.
		/// </summary>
		/// <param name="enabled"></param>
		internal void SetDoubleClickZoom(bool enabled)
		{
			// Every set in the model is unsubscribed first and resubscribed only if enabled, so
			// repeated calls with true leave at most one zoom handler per scan image.
			foreach (LpaSet s in _model.Sets)
			{
				if (s.ScanImage != null)
					s.ScanImage.DoubleClick -= _doubleClickZoomHandler;
			}

			if (enabled)
			{
				foreach (LpaSet s in _model.Sets)
				{
					if (s.ScanImage != null)
						s.ScanImage.DoubleClick += _doubleClickZoomHandler;
				}
			}
		}
		#endregion
		private void OnDisposed(object sender, EventArgs e)
		{
			// Nothing was subscribed unless Initialize set _model, so the cleanup is skipped
			// otherwise.
			if (_model != null)
			{
				_panelCounters.Dispose();
				this.SetDoubleClickZoom(false);
				_model.State.LogStateChanged	-= OnLogStateChanged;

				// DoneParsing is removed from every set in the model, not only from _set.
				foreach (LpaSet set in _model.Sets)
				{
					set.DoneParsing -= OnDoneParsing;
				}
			}
		}

		#region SetProfileLabel

		public void SetProfileLabel(string profileName, bool enable)
		{
			// No-op until SetGraphicsDisplay has added a graphics control; the set's current
			// analysis mode is passed along with the label.
			if (_panelGraphics.Controls.Count > 0)
			{
				BaseGraphicsControl ctrl = _panelGraphics.Controls[0] as BaseGraphicsControl;
				if (ctrl != null)
					ctrl.SetProfileLabel(_set.AnalysisMode, profileName, enable);
			}
		}
		#endregion

		#region RestoreParents
		public void RestoreParents()
		{
			// Reattaches the image, graphics and counter panels to their designer split-container
			// panels, whatever parent each has now.
			_panelImage.Parent = _splitContainer.Panel1;
			_panelGraphics.Parent = _splitGraphics.Panel1;
			_panelCounters.Parent = _splitGraphics.Panel2;
		}
		#endregion

		#region GetControls
		public void GetControls(out ScanImage scanImage, out TrendGraph[] trends)
		{
			scanImage	= _scanImage;

			// Fixed order of the four designer graphs; storing them in _trends is what ClearTrends
			// iterates, so ClearTrends needs GetControls to have run.
			trends =	new TrendGraph[]{_trendGraph1,_trendGraph2,_trendGraph3,_trendGraph4};

			foreach (TrendGraph t in trends)
				t.Margin = new Padding(2);

			_trends		= trends;
		}
		#endregion

		#region Initialize
		public void Initialize(LpaModel model, LpaSet set)
		{
			_model						= model ;
			// Each -= before += keeps a single subscription when Initialize runs again with the
			// same model or set.
			_model.State.LogStateChanged	-= OnLogStateChanged;
			_model.State.LogStateChanged	+= OnLogStateChanged;
			_set						= set;
			_set.DoneParsing			-= OnDoneParsing ;
			_set.DoneParsing			+= OnDoneParsing;
			_set.ClearPartNumber		-= OnClearPartNumber ;
			_set.ClearPartNumber		+= OnClearPartNumber;
			// Order matters: SetToleranceDisplay takes index 0 for actual values and index 1 for
			// fail counters.
			_counterControls			= new BaseAbstractCounterControl[]{new BaseActualCountersControl(_set,true),new BaseFailCountersControl(_set,true)} ;

			_set.AnalysisChanged 		+= _set_AnalysisChanged;

			// Must follow the _counterControls assignment; SetGraphicsDisplay then adds the
			// graphics control and starts opening the graphics panel.
			this.SetToleranceDisplay(Program.Settings.ToleranceDisplayStyle);
			this.SetGraphicsDisplay();
			
			_set.ScanImage.Stretch		= true;
			_set.ScanImage.UseStartData	= Program.Settings.UseStartData;
			_set.ShowBadPixels			= Program.Settings.ShowBadPixels;

			int i = 0;
			foreach (TrendGraph g in _set.Trends)
			{
				TrendGraphState state		= g.State as TrendGraphState;
				state.Parameters.TitleSpace	= 4.5f;
				state.Parameters.BarRatio	= 0.5f;
				state.UseTouchMode			= Program.UseTouchMode;

				// Decorators runs DrawHoverLogLine as part of each graph's drawing, which is how a
				// hovered reading becomes a tooltip after OnTrendMouseMove invalidates the graph.
				g.Decorators				-= DrawHoverLogLine;
				g.Decorators				+= DrawHoverLogLine;

				g.MouseEnter				-= OnTrendMouseEnter;
				g.MouseEnter				+= OnTrendMouseEnter;

				g.MouseLeave				-= OnTrendMouseLeave;
				g.MouseLeave				+= OnTrendMouseLeave;

				g.MouseMove					-= OnTrendMouseMove;
				g.MouseMove					+= OnTrendMouseMove;

				// Trend order fixes the tag: StripLength, ConductorArea, WirePosition, SealPosition.
				// The tooltip reads the tag to format ConductorArea readings.
				switch(i)
				{
					case 0:	g.Tag = Tolerance.StripLength;	break;
					case 1:	g.Tag = Tolerance.ConductorArea;	break;
					case 2:	g.Tag = Tolerance.WirePosition;		break;
					case 3:	g.Tag = Tolerance.SealPosition;	break;
				}
				i++;
			}


			_set.LoadColors();
			// Enables double-click zoom on the scan image of every set in the model.
			this.SetDoubleClickZoom(true);
			// Sets visibility for the current log state and unchecks Hold, which triggers
			// OnHoldChanged if Hold had been checked.
			this.RefreshLogState();
			// Translate runs last so both counter controls and the graphics control already exist.
			this.Translate(Program.RM, ResourceManager.CultureInfo);
		}

		private void OnMouseHover(object sender, EventArgs e)
		{
			// DrawHoverLogLine does not read its event arguments, so null is enough.
			this.DrawHoverLogLine(sender, null);
		}

		void _set_AnalysisChanged(object sender, EventArgs e)
		{
			// When AnalysisChanged is raised off the UI thread, the handler re-posts itself
			// through BeginInvoke and translates there.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(() => _set_AnalysisChanged(sender, e)));
			}
			else
			{
				this.Translate(Program.RM, ResourceManager.CultureInfo);
			}
		}
		#endregion

		#region MaximizeGraphicsPanel
		internal void MaximizeGraphicsPanel()
		{
			Transition t = new Transition(new TransitionType_EaseInEaseOut(500));
			// Animates the splitter over 500 ms with ease-in-ease-out.
			t.add(_splitGraphics, "SplitterDistance", _splitGraphics.Height+300); //Bump it up so it goes full down.
			// Counters are hidden only when the animation finishes, so they stay visible while the
			// panel slides.
			t.TransitionCompletedEvent += new EventHandler<Transition.Args>(t_TransitionCompletedEvent);
			t.run();
			_faceVisible = true;
		}

		void t_TransitionCompletedEvent(object sender, Transition.Args e)
		{
			_panelCounters.Visible = false;
		}
		#endregion

		#region MinimizeGraphicsPanel
		internal void MinimizeGraphicsPanel()
		{
			Transition t = new Transition(new TransitionType_EaseInEaseOut(500));
			// The reverse of maximizing: the splitter animates to 145 and counters are shown at
			// once rather than when the animation ends.
			t.add(_splitGraphics, "SplitterDistance", 145);
			t.run();
			_panelCounters.Visible = true;
		}
		#endregion

		#region SetGraphicsDisplay
		public void SetGraphicsDisplay()
		{
			// Each call adds a new BaseGraphicsControl; its events are off while it is added and
			// docked and turned on afterwards.
			BaseGraphicsControl graphicsCtrl = new BaseGraphicsControl(_set, false);

			graphicsCtrl.TurnEvents(false);
			_panelGraphics.Controls.Add(graphicsCtrl);
			graphicsCtrl.Dock = DockStyle.Fill;
			graphicsCtrl.TurnEvents(true);
			graphicsCtrl.ShowDetailEvent += graphicsCtrl_ShowDetailEvent;

			// Counter data is filled only once the set has measurements in its memory peek.
			if (_set.MemoryPeek.Measurements != null)
				this.FillCounterData(_set.MemoryPeek.Measurements.Settings, LpaOps.GetCounters(_set));

			this.MaximizeGraphicsPanel();
		}

		private void graphicsCtrl_ShowDetailEvent(bool show = true)
		{
			// show true shrinks the graphics panel so the counters appear; false maximizes it and
			// hides them when the animation ends.
			if (show)
				this.MinimizeGraphicsPanel();
			else
				this.MaximizeGraphicsPanel();
		}
		#endregion

		#region ClearToleranceDisplay
		internal void ClearToleranceDisplay()
		{
			// Removes the counter controls from the panel only; _counterControls keeps them for
			// SetToleranceDisplay to reuse.
			_panelCounters.Controls.Clear();
		}
		#endregion

		#region SetToleranceDisplay
		public void SetToleranceDisplay(ToleranceDisplayStyle tds)
		{
			// Events of both counter controls are turned off, then only the selected ones are
			// turned back on as they are stacked.
			_panelCounters.Controls.Clear();

			foreach (var item in _counterControls )
				item.TurnEvents(false);

			List<BaseAbstractCounterControl>		ctrls = new List<BaseAbstractCounterControl>();
			if (CommOps.Contains(ToleranceDisplayStyle.ActualValues,tds))
				ctrls.Add(_counterControls[0]);

			if (CommOps.Contains(ToleranceDisplayStyle.FailCounters	, tds))
				ctrls.Add(_counterControls[1]);

			int cnt = 0;
			// Selected controls stack top to bottom at the panel's width, cnt being the running y;
			// with an actual-values control 100 px high and a fail-counters control 80 px high,
			// the second is placed at y = 100.
			for (int i = 0; i < ctrls.Count; i++)
			{
				ctrls[i].Width		= _panelCounters.Width;
				ctrls[i].Location	= new Point(0,cnt);
				ctrls[i].Anchor		= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				ctrls[i].TurnEvents(true);
				cnt					+= ctrls[i].Height;
			}

			_panelCounters.Controls.AddRange(ctrls.ToArray());

			if (_set.MemoryPeek.Measurements != null)
				this.FillCounterData(_set.MemoryPeek.Measurements.Settings,LpaOps.GetCounters(_set));
		}
		#endregion

		#region FillCounterData
		private void FillCounterData(MeasurementsSettings ms, ILpaCounters c)
		{
			string rs ;

			// Both panels must contain only BaseAbstractCounterControl instances, since foreach
			// casts each child and an InvalidCastException would stop the loop; the out string is
			// discarded.
			foreach (BaseAbstractCounterControl ctrl in _panelCounters.Controls)
			{
				ctrl.ShowFailMessage = Program.Settings.ShowFailMessage;
				ctrl.FillData		(ms,c,out rs)			;
			}

			foreach (BaseAbstractCounterControl ctrl in _panelGraphics.Controls)
			{
				ctrl.ShowFailMessage = Program.Settings.ShowFailMessage;
				ctrl.FillData(ms, c, out rs);
			}
		}
		#endregion

		#region OnDoneParsing
		private void OnDoneParsing(object sender, ParsedEventArgs e)
		{
			// While the scroll bar is disabled the view is live, so each parsed scan clears the
			// comment box and the stored comment.
			if (!_hScrollMemory.Enabled)
			{
				_txtComment.ResetText();
				_commentTemp = "";
			}

			// Without measurements lastTotal is left unchanged.
			if (e.ScanData.Measurements == null)
				return;

			MeasurementsSettings settings			= e.ScanData.Measurements;
			MeasurementFail measurementFail	= settings.MeasurementFail;
			OtherFail oFail					= settings.OtherFail;
			int total						= settings.Counters.TotalFail + settings.Counters.TotalPass;

			DeviceStatus deviceStatus	= settings.DeviceStatus;

			// A new sample is any change in the pass+fail total after the first scan: 41 then 42
			// counts, and so does a reset from 42 to 0.
			if (this.lastTotal != -1 && lastTotal != total)
			{
				if (_model.State.Logging) EnableComments();

				// Flags each trend to take the new curve data.
				foreach(TrendGraph t in _set.Trends)
					(t.State as TrendGraphState).NewCurveData	= true;

				_sampleCnt ++;
				if (_sampleCnt >= 20) _sampleCnt = 20;
			}

			lastTotal = total;
		}
		#endregion

		private void OnTrendMouseDown(object sender,EventArgs e)
		{
			_toolTip.RemoveAll();
		}

		private void OnTrendMouseClick(object sender, EventArgs e)
		{
			if (_mouseovertrend)
			{
				TrendGraph trendGraph	= sender as TrendGraph;

				TrendGraphState state	= trendGraph.State as TrendGraphState;
				// Moves the scroll position back by the distance between the current log-line
				// reading and the clicked reading: LogLineReading 30 and highlight 25 give i = 5,
				// so a value of 100 becomes 95.
				int i					= state.Positions.LogLineReading - _highlightlogentry;
				if ((_hScrollMemory.Value == _hScrollMemory.Maximum) && (i > _hScrollMemory.Value)) return;

				int newvalue			= _hScrollMemory.Value - i;

				this._highlightlogentry	= -1;

				if (newvalue <= _hScrollMemory.Maximum && newvalue >= _hScrollMemory.Minimum)
					_hScrollMemory.Value = newvalue;
			}
		}

		private void OnTrendMouseMove(object sender, MouseEventArgs e)
		{
			TrendGraph trendGraph   = sender as TrendGraph;
			TrendGraphState state   = trendGraph.State as TrendGraphState;

			if (_mouseovertrend)
			{
			
				// rdata is bitmap pixels per reading right of the separator; graphx maps the mouse
				// x from control to bitmap width; hiddenx is the reading index. With bitmap width
				// 600, separator 100, ReadingCount 50 and control width 300, e.X 150 gives rdata
				// 10, graphx 300, index 20.
				float rdata				= (state.Bitmap.Width - state.Positions.SeperatorPosition) * 1.0f / state.Parameters.ReadingCount;

				float graphx			= e.X * 1.0f / trendGraph.Width * state.Bitmap.Width;

				// The cast truncates toward zero, so a point less than one reading left of the
				// separator maps to 0; further left gives negatives, which DrawHoverLogLine
				// ignores.
				int hiddenx				= (int)((graphx - state.Positions.SeperatorPosition) / rdata);

				this._highlightlogentry = hiddenx;

				// Invalidate repaints the graph, which runs its Decorators and so
				// DrawHoverLogLine.
				trendGraph.Invalidate();
			}
		}

		private void OnTrendMouseEnter(object sender,EventArgs e)
		{
			_mouseovertrend			= true;
		}

		private void OnTrendMouseLeave(object sender, EventArgs e)
		{
			_mouseovertrend			= false;
			// Resetting both indexes makes the next hover rebuild the tooltip even at the same
			// reading.
			this._highlightlogentry = -1;
			this._lastlogentry		= -1;
		}

		#region DrawHoverLogLine
		private void DrawHoverLogLine(object sender, DecoratorEventArgs e)
		{
			TrendGraph trendGraph	= sender as TrendGraph;

			if (trendGraph == null) return;

			// Skips rebuilding the tooltip on repaints where the hovered reading has not changed.
			if (this._lastlogentry	== _highlightlogentry) return;

			// The tooltip is cleared before the range check, so moving off the readings simply
			// removes it.
			_toolTip.RemoveAll();
			_toolTip.InitialDelay	= 250;
			this._lastlogentry		= this._highlightlogentry;

			TrendGraphState state = trendGraph.State as TrendGraphState;


			if (this._highlightlogentry > -1 && this._highlightlogentry < state.Readings.Count)
			{
					// Defaults to the 1-based index; advanced view uses the reading's own Index,
					// and a label range past ReadingCount shifts it: ReadingLabelUpper 120,
					// ReadingCount 50 and highlight 9 give 70 + 10 = 80.
					int	sampleNumber	= (_highlightlogentry + 1);

					if(trendGraph.DisplayAdvancedView)
					{
						sampleNumber = state.Readings[_highlightlogentry].Index;
					}
					else
					{
						if(state.Positions.ReadingLabelUpper>state.Parameters.ReadingCount)
						{
							sampleNumber	= (state.Positions.ReadingLabelUpper - state.Parameters.ReadingCount)+(_highlightlogentry +1);

						}
					}

					StringBuilder sb = new StringBuilder();
					sb.Append(state.Readings[_highlightlogentry].TimeStamp.ToString("MMM dd"));
					sb.Append("\r\n");
					sb.Append(state.Readings[_highlightlogentry].TimeStamp.ToString("h:mm:ss tt"));
					sb.Append("\r\n");
					sb.Append("Value: ");

					// Tag is set in Initialize; ConductorArea shows Value1 minus 100 as a
					// percentage (103 gives 3%), others show Value1 times Scaler to three decimals
					// (250 gives 7.000).
					if ((Tolerance)trendGraph.Tag == Tolerance.ConductorArea)
						sb.Append(string.Format("{0}%", state.Readings[_highlightlogentry].Value1 - 100));
					else
						sb.Append(string.Format("{0:F3}", state.Readings[_highlightlogentry].Value1 * this.Scaler));

					sb.Append("\r\n");
					sb.Append("Sample: "+(sampleNumber));

					// Keeps the tooltip up for 60 seconds.
					_toolTip.AutoPopDelay = 60000;
					_toolTip.SetToolTip(trendGraph, sb.ToString());
			}
		}
		#endregion

		#region EnableComments
		public void EnableComments(bool enable = true)
		{				
			this._txtComment.Enabled	= enable;		
		}
		#endregion

		#region Average
		/// <summary>
		/// Rounds half up by adding 0.5 before truncating: [1, 2] gives 1.5 + 0.5, so 2.
		/// </summary>
		static private int Average(List<int> list)
		{
			int sum = 0;
			for (int i = 0; i < list.Count; i++)
			{
				sum += list[i];
			}
			return ((int)(((float)sum / (float)list.Count) + 0.5f));
		}
		#endregion

		private void OnLogStateChanged(object sender, EventArgs e)
		{
			this.RefreshLogState();
		}

		#region OnSetComment
		private void OnSetComment(object sender, EventArgs e)
		{
			TextBox t = sender as TextBox;

			if (t != null)
			{
				// A TextBox sender supplies the new text; other senders, such as the Set button,
				// reuse the stored comment.
				_commentTemp = t.Text;
			}
			
			_txtComment.Text = _commentTemp;

			if (_model.State.Logging)
			{
				// With Hold on, the comment goes to the held sample at the 1-based scroll position
				// and is written with that sample's record id; otherwise it goes to the set's
				// previous log entry.
				if (_chkHold.Checked && _memory.Count >= _hScrollMemory.Value)
				{
					_memory[_hScrollMemory.Value-1].Comment = _commentTemp ;
					_model.LogWriteComment(_memory[_hScrollMemory.Value - 1].Comment, _memory[_hScrollMemory.Value - 1].RecId);
				}
				else
				{
					LpaDbRow memory = _set.PreviousLogEntry;
					if (memory != null)
					{
						memory.Comment = _commentTemp;
						_model.LogWriteComment(memory);
					}
				}				
			}

			if (_model.ReadOnly)
			{
				// Clamps the 1-based position to the last entry because Maximum is padded by
				// LargeChange: with 12 entries a value of 13 gives index 11. The entry is updated
				// in memory, then the reader queues and executes the update by wire number and
				// index.
				int wheelCounter = _hScrollMemory.Value - 1;
				if (wheelCounter >= _set.LoggedEntries.Count)
					wheelCounter = _set.LoggedEntries.Count - 1;
				_set.LoggedEntries[wheelCounter].Comment = _commentTemp;
				_reader.QueueUpdateComment(_commentTemp, _set.WireNumber,wheelCounter);
				_reader.ExecuteCommentUpdate();
			}
			_txtComment.SelectAll();
		}
		#endregion
		#region OnHoldChanged
		private void OnHoldChanged(object sender, EventArgs e)
		{
			MdiContainer owner = this.TopLevelControl as MdiContainer;
			CheckBox check = sender as CheckBox;
			if (check != null)
			{
					// Holding enables scrolling, stops the set drawing live images and holds the
					// channel.
					_hScrollMemory.Enabled		= check.Checked;
					_set.State.IgnoreDrawImage	= check.Checked;
					_set.SetChannelHolding(check.Checked);

					if (check.Checked)
					{
						// Takes a snapshot of held samples and jumps to the newest, with one
						// sample per page step.
						_set.GetMemoryCollection(out _memory);
						_hScrollMemory.Minimum	= 1;
						_hScrollMemory.Maximum	= _memory.Count;
						_hScrollMemory.LargeChange = 1;
						_hScrollMemory.Value = _hScrollMemory.Maximum;
					}
					else
					{
						// Releasing returns the set to its live memory peek, refetches the memory
						// list and refills counters from the peek when anything is held.
						_set.RefreshToMemory(_set.MemoryPeek);
						_set.GetMemoryCollection(out _memory);

						if (_memory.Count > 0 && _set.MemoryPeek.Measurements != null)
						{
                            FillCounterData(_set.MemoryPeek.Measurements.Settings,_set.MemoryPeek.Measurements.Settings.Counters);
						}

						_txtComment.ResetText();
					}
			}
		}
		#endregion

		#region RefreshLogState
		public void RefreshLogState()
		{
			_hScrollMemory.Enabled		= _model.ReadOnly;
			_lblLogCount.Visible		= _model.ReadOnly;
			_chkHold.Visible			= !_model.ReadOnly;
			// Overrides the value just set: scrolling is enabled while Hold is checked or a log is
			// being read.
			_hScrollMemory.Enabled		= (_chkHold.Checked || _model.ReadOnly);

			// True while logging or reading a log; only then are the comment label and box shown.
			bool isNot		= (_model.State.Logging || _model.ReadOnly);

			_lblComment.Visible	= (isNot);
			_txtComment.Visible	= (isNot);

			if (_model.ReadOnly)
				EnableComments(true);

			int offset = 0;

			// Measures from the parent's bottom up to the comment row, or to the scroll row when
			// comments are hidden; with parent height 240 and comment top 192 the offset is 48 and
			// the image height 187.
			offset = (_set.ScanImage.Parent.Height - ((isNot)? _txtComment.Location.Y : _hScrollMemory.Location.Y));

			_set.ScanImage.Height = (_set.ScanImage.Parent.Height - offset-5);

			_set.ScanImage.Invalidate();

			// Unchecking raises CheckStateChanged only if Hold was checked, which runs
			// OnHoldChanged and returns to live memory.
			_chkHold.Checked = false;
			_txtComment.ResetText();
		}
		#endregion

		#region LogOpen
		public void LogOpen(ILpaLogReader reader)
		{
			_reader = reader;

			_hScrollMemory.ContextMenuStrip = contextMenuStrip1;
			// One page is a tenth of the entries, at least 1.
			_hScrollMemory.LargeChange = _set.LoggedEntries.Count / 10;
			if(_hScrollMemory.LargeChange == 0) _hScrollMemory.LargeChange = 1;
			_hScrollMemory.Minimum = 1;
			_hScrollMemory.Maximum = _set.LoggedEntries.Count;
			// A scroll bar's reachable maximum is Maximum - LargeChange + 1, so padding by
			// LargeChange makes the last entry reachable: 250 entries give LargeChange 25 and
			// Maximum 275, up to 251, which OnScrollValueChanged clamps to 250.
			_hScrollMemory.Maximum += _hScrollMemory.LargeChange;

			// Calls the handler directly so the view is refreshed even when setting the range left
			// Value unchanged.
			this.OnScrollValueChanged(_hScrollMemory, null);
		}
		#endregion

		#region OnScrollValueChanged
		private void OnScrollValueChanged(object o, EventArgs e)
		{
			HScrollBar bar = o as HScrollBar;
			// 0 lies below the 1-based range used once Hold or LogOpen sets Minimum to 1.
			if (bar == null || bar.Value == 0) return;

			if (ScrollChanged != null) ScrollChanged.Invoke(this, e);

			if (_model.ReadOnly)
			{
				if (_searchMode != SearchMode.None)
				{
					// Direction comes from the previous value; in Faults mode, moving from 10 to
					// 11 with the next fault at index 14 returns 15.
					bool forward		= (_lastScrollVal < bar.Value);
					int searchresult	= SearchByScrollMode(_searchMode, bar.Value, forward);
					if (searchresult >= bar.Minimum && searchresult <= bar.Maximum)
					{
						// Assigning Value raises ValueChanged again; the nested call searches from
						// the found entry, which matches itself, so the value settles there.
						bar.Value = searchresult;
					}
					else
					{
						// With no match in that direction the previous position is restored and
						// nothing else is refreshed.
						bar.Value = _lastScrollVal;
						return;
					}
				}

				// Values in the LargeChange padding above the entry count are pulled back to the
				// last entry.
				if (bar.Value > _set.LoggedEntries.Count) bar.Value = _set.LoggedEntries.Count;

				int countreadings = (_set.Trends[0].State as TrendGraphState).Parameters.ReadingCount;

				foreach (TrendGraph t in _set.Trends)
				{
					(t.State as TrendGraphState).IsLogViewMode	= _model.ReadOnly;
				}

				_lastScrollVal = bar.Value;				

				_set.RefreshToLog(bar.Value);

				// Four-digit padding: entry 7 of 250 shows 0007/0250.
				string count	= bar.Value.ToString().PadLeft(4,'0');
                string totalLog	= _set.LoggedEntries.Count.ToString().PadLeft(4, '0');

				_lblLogCount.Text = count + "/" + totalLog;

				int wheelCounter		= bar.Value - 1;

				if (wheelCounter >= _set.LoggedEntries.Count)
					wheelCounter	= _set.LoggedEntries.Count-1;

                ConvertedPackage data	= _set.LoggedEntries[wheelCounter];

				// Counters, comment and syncer change only when the entry has non-blank start and
				// width data; otherwise they keep the previous entry's values.
				if (data.StartData != null && data.WidthData != null &&
					!data.StartData.IsBlank && !data.WidthData.IsBlank)
				{
					this.FillCounterData(data.Measurements.Settings, data.Measurements.Settings.Counters);

                    _txtComment.Text	= data.Comment;

                    _set.Syncer.SetFrom(_set.GetEnabledTolerances());
                    _set.Syncer.Mode	= data.Measurements.Settings.AnalysisMode ;
				}
                
			}
			else if (_memory.Count >= bar.Value)
			{
				int cnt = bar.Value - 1;
				if (cnt >= _memory.Count)
					cnt = _memory.Count - 1;
				
				_set.RefreshToMemory(bar.Value,_memory);

				if(_memory[cnt].Measurements != null)
                	FillCounterData(_memory[cnt].Measurements.Settings, _memory[cnt].Measurements.Settings.Counters);

                _txtComment.Text = _memory[cnt].Comment;
			}

			if (Program.MemoryReader != null && Program.MemoryReader.AutoUpdate)
			{
				if (_memory != null && _memory.Count >= bar.Value)
				{
					// Every slot, one per set in the model, gets the same held sample from this
					// control before it is passed with the model's memory peek.
					LpaSetMemory[] members = new LpaSetMemory[_model.Sets.Count];
					for (int i = 0; i < members.Length; i++)
					{
						members[i] = _memory[bar.Value - 1];
					}

					Program.MemoryReader.ReflectProtocol(_model.MemoryPeek, members);
				}
			}
		}
		#endregion

		#region SearchByScrollMode
		/// <summary>
		/// Takes and returns a 1-based position, searching inclusively from startFrom; -1 means out
		/// of range or no match. Comments match non-empty text, Faults match either fail value
		/// above 0, Passes match both None.
		/// </summary>
		private int SearchByScrollMode(SearchMode searchMode, int startFrom, bool forward)
		{
			startFrom--;
			int result = -1;
			if (startFrom < 0 || startFrom >= _set.LoggedEntries.Count) return -1;
			if (forward)
			{
				switch (searchMode)
				{
					case SearchMode.Comments:
						for (int i = startFrom; i < _set.LoggedEntries.Count; i++)
						{
							if (!string.IsNullOrEmpty(_set.LoggedEntries[i].Comment))
							{
								result = i;
								break;
							}
						}
						break;
					case SearchMode.Faults:
						for (int i = startFrom; i < _set.LoggedEntries.Count; i++)
						{
							if ((int)_set.LoggedEntries[i].Measurements.Settings.MeasurementFail > 0 || (int)_set.LoggedEntries[i].Measurements.Settings.OtherFail > 0)
							{
								result = i;
								break;
							}
						}
						break;
					case SearchMode.Passes:
						for (int i = startFrom; i < _set.LoggedEntries.Count; i++)
						{
							if (_set.LoggedEntries[i].Measurements.Settings.MeasurementFail == MeasurementFail.None && _set.LoggedEntries[i].Measurements.Settings.OtherFail == OtherFail.None)
							{
								result = i;
								break;
							}
						}
						break;
					default:
						break;
				}
			}
			else
			{
				switch (searchMode)
				{
					case SearchMode.Comments:
						for (int i = startFrom; i >= 0; i--)
						{
							if (!string.IsNullOrEmpty(_set.LoggedEntries[i].Comment))
							{
								result = i;
								break;
							}
						}
						break;
					case SearchMode.Faults:
						for (int i = startFrom; i >= 0; i--)
						{
							if ((int)_set.LoggedEntries[i].Measurements.Settings.MeasurementFail > 0 || (int)_set.LoggedEntries[i].Measurements.Settings.OtherFail > 0)
							{
								result = i;
								break;
							}
						}
						break;
					case SearchMode.Passes:
						for (int i = startFrom; i >= 0; i--)
						{
							if (_set.LoggedEntries[i].Measurements.Settings.MeasurementFail == MeasurementFail.None && _set.LoggedEntries[i].Measurements.Settings.OtherFail == OtherFail.None)
							{
								result = i;
								break;
							}
						}
						break;
					default:
						break;
				}
			}
			if (result != -1) result++;
			return result;
		}
		#endregion

		#region Increment/Decrement
		public bool IncrementLog(bool loop)
		{
			// At or beyond the last entry, loop wraps to 1 and otherwise returns false; each Value
			// change runs OnScrollValueChanged.
			if (_hScrollMemory.Value >= _set.LoggedEntries.Count)
			{
				if (loop)
				{
					_hScrollMemory.Value = 1;
				}
				else
					return false;
			}
			else
				_hScrollMemory.Value++;
			return true;
		}

		public bool DecrementLog(bool loop)
		{
			// At position 1, loop wraps to the last entry and otherwise returns false.
			if (_hScrollMemory.Value - 1 < 1)
			{
				if (loop)
				{
					_hScrollMemory.Value = _set.LoggedEntries.Count;
				}
				else
					return false;
			}
			else
				_hScrollMemory.Value--;
			return true;
		}
		#endregion
		#region ClearCounters
		public bool ClearCounters()
		{
			// Tooltip removal is posted to the message loop, so it runs after this method returns.
			this.BeginInvoke(new MethodInvoker(() => _toolTip.RemoveAll()));
			foreach (BaseAbstractCounterControl ctrl in _panelCounters.Controls)
			{
				ctrl.ClearCountsGui();
			}
			foreach (BaseAbstractCounterControl ctrl in _panelGraphics.Controls)
			{
				ctrl.ClearCountsGui();
			}
			_set.ClearCounts();
			return true;
		}
		#endregion

		#region ClearTrends
		public bool ClearTrends()
		{
			foreach (TrendGraph t in _trends)
				t.ClearReadings();

			if (_memory != null)
				_memory.Clear();

			_set.ClearMemory();
			_sampleCnt = 0;
			// Unchecking Hold is posted through BeginInvoke and triggers OnHoldChanged if Hold was
			// checked.
			this.BeginInvoke(new MethodInvoker(() => _chkHold.Checked = false));
			return true;
		}
		#endregion

		#region Properties
		public EventHandler OnShowDetails
		{
			get;
			set;
		}
		#endregion


		private void OnScrollSearchMode(object sender, EventArgs e)
		{
			ToolStripMenuItem mi = sender as ToolStripMenuItem;
			if (mi != null)
			{
				// All four items are unchecked, then only the clicked one is checked; the None
				// item has no Tag and so selects SearchMode.None.
				this._tsScrollComments.Checked = false;
				this._tsScrollDefault.Checked = false;
				this._tsScrollPasses.Checked = false;
				this._tsScrollFaults.Checked = false;
				string tag = (string)mi.Tag;
				if (tag != null)
				{
					switch (tag)
					{
						case "ScrollComments": _searchMode = SearchMode.Comments; break;
						case "ScrollFaults": _searchMode = SearchMode.Faults; break;
						case "ScrollPasses": _searchMode = SearchMode.Passes; break;
						default: _searchMode = SearchMode.None; break;
					}
				}
				else
				{
					_searchMode = SearchMode.None;
				}
				mi.Checked = true;
			}
			// In a search mode each page click moves one entry so the search decides how far to
			// jump; None restores the tenth-of-entries page.
			if (_searchMode == SearchMode.None)
			{
				_hScrollMemory.LargeChange = _set.LoggedEntries.Count / 10;
				if (_hScrollMemory.LargeChange == 0) _hScrollMemory.LargeChange = 1;
			}
			else
				_hScrollMemory.LargeChange = 1;

			// Same padding rule as LogOpen, so the last entry stays reachable.
			_hScrollMemory.Maximum = _set.LoggedEntries.Count;
			_hScrollMemory.Maximum += _hScrollMemory.LargeChange;
		}

		public void HideTab(bool[] enabled)
		{
		}

		private void OnKeyDownCommentBox(object sender, KeyEventArgs e)
		{
			TextBox txtBox = sender as TextBox;
			if (txtBox != null)
			{
				// Enter commits through OnSetComment then removes the editor; Escape removes it
				// without saving.
				if (e.KeyCode == Keys.Return)
				{
					OnSetComment(txtBox, null);
					this.RemoveCommentTextBox();
				}
				else if (e.KeyCode == Keys.Escape)
				{
					this.RemoveCommentTextBox();
				}
			}
		}

		private void DisplayCommentTextBox()
		{
			// Posted through BeginInvoke; because OnMouseClickComment posts the removal first, the
			// message queue removes any old editor before this one is created below the comment
			// box, 100 px wider, with its text selected.
			BeginInvoke(new MethodInvoker(() =>
			{
				_txtCmntBox = new TextBox();
				_txtCmntBox.Left = _txtComment.Left;
				_txtCmntBox.Top = _txtComment.Top + _txtComment.Height;
				_txtCmntBox.Width = _txtComment.Width + 100;
				_txtCmntBox.Height = 150;
				_txtCmntBox.ScrollBars = ScrollBars.Vertical;
				_txtCmntBox.Multiline = true;
				_txtCmntBox.Text = _txtComment.Text;
				_txtCmntBox.Font = new Font(_txtComment.Font, FontStyle.Regular);
				this.Controls.Add(_txtCmntBox);
				_txtCmntBox.BringToFront();
				_txtCmntBox.Select();
				_txtCmntBox.SelectAll();
				_txtCmntBox.KeyDown += OnKeyDownCommentBox;
				_txtCmntBox.Leave += OnLeaveCommentBox;
			}));
		}

		private void OnLeaveCommentBox(object sender, EventArgs e)
		{
			if (sender is TextBox)
			{
				// Leaving the editor removes it without saving, so clicking elsewhere discards the
				// edit.
				this.RemoveCommentTextBox();
			}
		}

		private void RemoveCommentTextBox()
		{
			BeginInvoke(new MethodInvoker(() =>
			{
				// After the first removal _txtCmntBox is null, so further queued removals do
				// nothing.
				if (_txtCmntBox != null)
				{
					_txtCmntBox.Text = "";
					_txtCmntBox.KeyDown -= OnKeyDownCommentBox;
					this.Controls.Remove(_txtCmntBox);
					_txtCmntBox.Dispose();
					_txtCmntBox = null;
				}
			}));
		}

		private void OnMouseClickComment(object sender, MouseEventArgs e)
		{
			this.RemoveCommentTextBox();
			this.DisplayCommentTextBox();
		}

		private void _hScrollMemory_MouseEnter(object sender, EventArgs e)
		{
			ScrollBar s = sender as ScrollBar;
			if (s != null)
			{
				// Focusing the scroll bar on hover sends keyboard input, such as arrow keys, to
				// it.
				s.Focus();
			}
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// The tooltip is not in components, so it is released here before the designer
			// container.
			_toolTip.RemoveAll();
			_toolTip.Dispose();

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// None lets the scroll bar move freely; the other modes make OnScrollValueChanged jump to
		/// the next matching log entry.
		/// </summary>
		private enum SearchMode
		{
			None,
			Comments,
			Faults,
			Passes
		}
		#region InitializeComponent
		/// <summary>
		/// Lays out a two-column table: a fixed 500 px left column spans four rows with the image
		/// panel over the graphics and counter split, and the right column holds the four trend
		/// graphs in equal rows. The event wiring for the comment box, Hold, Set button, scroll bar
		/// and menu items is done here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
			Talrenix.Imaging.TrendGraphState trendGraph1_State = new Talrenix.Imaging.TrendGraphState();
			Talrenix.Imaging.TrendGraphColors trendGraphState_Colors = new Talrenix.Imaging.TrendGraphColors();
			Talrenix.Imaging.TrendGraphState trendGraph2_State = new Talrenix.Imaging.TrendGraphState();
			Talrenix.Imaging.TrendGraphColors trendGraphState_Colors2 = new Talrenix.Imaging.TrendGraphColors();
			Talrenix.Imaging.TrendGraphState trendGraph3_State = new Talrenix.Imaging.TrendGraphState();
			Talrenix.Imaging.TrendGraphColors trendGraphState_Colors3 = new Talrenix.Imaging.TrendGraphColors();
			Talrenix.Imaging.TrendGraphState trendGraph4_State = new Talrenix.Imaging.TrendGraphState();
			Talrenix.Imaging.TrendGraphColors trendGraphState_Colors4 = new Talrenix.Imaging.TrendGraphColors();
			this._trendGraph1 = new Talrenix.Imaging.TrendGraph();
			this._trendGraph2 = new Talrenix.Imaging.TrendGraph();
			this._trendGraph3 = new Talrenix.Imaging.TrendGraph();
			this._trendGraph4 = new Talrenix.Imaging.TrendGraph();
			this._splitContainer = new System.Windows.Forms.SplitContainer();
			this._panelImage = new System.Windows.Forms.Panel();
			this._txtComment = new System.Windows.Forms.TextBox();
			this._lblLogCount = new System.Windows.Forms.Label();
			this._chkHold = new System.Windows.Forms.CheckBox();
			this._btnSet = new System.Windows.Forms.Button();
			this._lblComment = new System.Windows.Forms.Label();
			this._hScrollMemory = new System.Windows.Forms.HScrollBar();
			this._splitGraphics = new System.Windows.Forms.SplitContainer();
			this._panelGraphics = new System.Windows.Forms.Panel();
			this._panelCounters = new System.Windows.Forms.Panel();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._tsScrollDefault = new System.Windows.Forms.ToolStripMenuItem();
			this._tsScrollComments = new System.Windows.Forms.ToolStripMenuItem();
			this._tsScrollFaults = new System.Windows.Forms.ToolStripMenuItem();
			this._tsScrollPasses = new System.Windows.Forms.ToolStripMenuItem();
			this.commentsToolStripMenuItem = new System.Windows.Forms.ToolStripTextBox();
			this._scanImage = new Talrenix.Lpa.Imaging.ScanImage();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.Panel2.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this._panelImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._splitGraphics)).BeginInit();
			this._splitGraphics.Panel1.SuspendLayout();
			this._splitGraphics.Panel2.SuspendLayout();
			this._splitGraphics.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			tableLayoutPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 500F));
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(this._trendGraph1, 1, 0);
			tableLayoutPanel1.Controls.Add(this._trendGraph2, 1, 1);
			tableLayoutPanel1.Controls.Add(this._trendGraph3, 1, 2);
			tableLayoutPanel1.Controls.Add(this._trendGraph4, 1, 3);
			tableLayoutPanel1.Controls.Add(this._splitContainer, 0, 0);
			tableLayoutPanel1.Location = new System.Drawing.Point(3, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 4;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			tableLayoutPanel1.Size = new System.Drawing.Size(805, 599);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// _trendGraph1
			// 
			this._trendGraph1.AutoFontSizeFactor = 70F;
			this._trendGraph1.BackColor = System.Drawing.SystemColors.Control;
			this._trendGraph1.CanDrag = false;
			this._trendGraph1.DisplayAdvancedView = false;
			this._trendGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trendGraph1.DragAlwaysUpper = false;
			this._trendGraph1.DragInterval = 5;
			this._trendGraph1.GrossChgLimit = 0;
			this._trendGraph1.IsDataNormalised = false;
			this._trendGraph1.IsDragging = false;
			this._trendGraph1.IsDraggingCommitted = false;
			this._trendGraph1.IsPeakTrend = false;
			this._trendGraph1.Location = new System.Drawing.Point(503, 3);
			this._trendGraph1.Name = "_trendGraph1";
			this._trendGraph1.PeakTarget = 0;
			this._trendGraph1.RangeUnits = null;
			this._trendGraph1.Scaler = 0.0625F;
			this._trendGraph1.Size = new System.Drawing.Size(299, 143);
			trendGraph1_State.Colors = trendGraphState_Colors;
			trendGraph1_State.DataClassification = null;
			trendGraph1_State.DrawFailLines = false;
			trendGraph1_State.EnableTolEdit = false;
			trendGraph1_State.HoldThumbClicked = false;
			trendGraph1_State.IsHolding = false;
			trendGraph1_State.IsJustLearned = false;
			trendGraph1_State.IsLearning = false;
			trendGraph1_State.IsLogAnalysis = false;
			trendGraph1_State.IsLogViewMode = false;
			trendGraph1_State.LineMarkerIndex = 0;
			trendGraph1_State.MeasureDrag = false;
			trendGraph1_State.NewCurveData = false;
			trendGraph1_State.ReadingOffsetMemory = 0;
			trendGraph1_State.RotateTitle90 = false;
			trendGraph1_State.ScrollMemoryChanged = false;
			trendGraph1_State.TitleBackgroundColour = System.Drawing.Color.Empty;
			trendGraph1_State.TrendDisabled = false;
			trendGraph1_State.UseTouchMode = false;
			this._trendGraph1.State = trendGraph1_State;
			this._trendGraph1.Stretch = false;
			this._trendGraph1.TabIndex = 0;
			this._trendGraph1.Title = "";
			this._trendGraph1.UseGrossChgLimit = false;
			// 
			// _trendGraph2
			// 
			this._trendGraph2.AutoFontSizeFactor = 70F;
			this._trendGraph2.CanDrag = false;
			this._trendGraph2.DisplayAdvancedView = false;
			this._trendGraph2.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trendGraph2.DragAlwaysUpper = false;
			this._trendGraph2.DragInterval = 5;
			this._trendGraph2.GrossChgLimit = 0;
			this._trendGraph2.IsDataNormalised = false;
			this._trendGraph2.IsDragging = false;
			this._trendGraph2.IsDraggingCommitted = false;
			this._trendGraph2.IsPeakTrend = false;
			this._trendGraph2.Location = new System.Drawing.Point(503, 152);
			this._trendGraph2.Name = "_trendGraph2";
			this._trendGraph2.PeakTarget = 0;
			this._trendGraph2.RangeUnits = null;
			this._trendGraph2.Scaler = 0.0625F;
			this._trendGraph2.Size = new System.Drawing.Size(299, 143);
			trendGraph2_State.Colors = trendGraphState_Colors2;
			trendGraph2_State.DataClassification = null;
			trendGraph2_State.DrawFailLines = false;
			trendGraph2_State.EnableTolEdit = false;
			trendGraph2_State.HoldThumbClicked = false;
			trendGraph2_State.IsHolding = false;
			trendGraph2_State.IsJustLearned = false;
			trendGraph2_State.IsLearning = false;
			trendGraph2_State.IsLogAnalysis = false;
			trendGraph2_State.IsLogViewMode = false;
			trendGraph2_State.LineMarkerIndex = 0;
			trendGraph2_State.MeasureDrag = false;
			trendGraph2_State.NewCurveData = false;
			trendGraph2_State.ReadingOffsetMemory = 0;
			trendGraph2_State.RotateTitle90 = false;
			trendGraph2_State.ScrollMemoryChanged = false;
			trendGraph2_State.TitleBackgroundColour = System.Drawing.Color.Empty;
			trendGraph2_State.TrendDisabled = false;
			trendGraph2_State.UseTouchMode = false;
			this._trendGraph2.State = trendGraph2_State;
			this._trendGraph2.Stretch = false;
			this._trendGraph2.TabIndex = 1;
			this._trendGraph2.Title = "";
			this._trendGraph2.UseGrossChgLimit = false;
			// 
			// _trendGraph3
			// 
			this._trendGraph3.AutoFontSizeFactor = 70F;
			this._trendGraph3.CanDrag = false;
			this._trendGraph3.DisplayAdvancedView = false;
			this._trendGraph3.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trendGraph3.DragAlwaysUpper = false;
			this._trendGraph3.DragInterval = 5;
			this._trendGraph3.GrossChgLimit = 0;
			this._trendGraph3.IsDataNormalised = false;
			this._trendGraph3.IsDragging = false;
			this._trendGraph3.IsDraggingCommitted = false;
			this._trendGraph3.IsPeakTrend = false;
			this._trendGraph3.Location = new System.Drawing.Point(503, 301);
			this._trendGraph3.Name = "_trendGraph3";
			this._trendGraph3.PeakTarget = 0;
			this._trendGraph3.RangeUnits = null;
			this._trendGraph3.Scaler = 0.0625F;
			this._trendGraph3.Size = new System.Drawing.Size(299, 143);
			trendGraph3_State.Colors = trendGraphState_Colors3;
			trendGraph3_State.DataClassification = null;
			trendGraph3_State.DrawFailLines = false;
			trendGraph3_State.EnableTolEdit = false;
			trendGraph3_State.HoldThumbClicked = false;
			trendGraph3_State.IsHolding = false;
			trendGraph3_State.IsJustLearned = false;
			trendGraph3_State.IsLearning = false;
			trendGraph3_State.IsLogAnalysis = false;
			trendGraph3_State.IsLogViewMode = false;
			trendGraph3_State.LineMarkerIndex = 0;
			trendGraph3_State.MeasureDrag = false;
			trendGraph3_State.NewCurveData = false;
			trendGraph3_State.ReadingOffsetMemory = 0;
			trendGraph3_State.RotateTitle90 = false;
			trendGraph3_State.ScrollMemoryChanged = false;
			trendGraph3_State.TitleBackgroundColour = System.Drawing.Color.Empty;
			trendGraph3_State.TrendDisabled = false;
			trendGraph3_State.UseTouchMode = false;
			this._trendGraph3.State = trendGraph3_State;
			this._trendGraph3.Stretch = false;
			this._trendGraph3.TabIndex = 2;
			this._trendGraph3.Title = "";
			this._trendGraph3.UseGrossChgLimit = false;
			// 
			// _trendGraph4
			// 
			this._trendGraph4.AutoFontSizeFactor = 70F;
			this._trendGraph4.CanDrag = false;
			this._trendGraph4.DisplayAdvancedView = false;
			this._trendGraph4.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trendGraph4.DragAlwaysUpper = false;
			this._trendGraph4.DragInterval = 5;
			this._trendGraph4.GrossChgLimit = 0;
			this._trendGraph4.IsDataNormalised = false;
			this._trendGraph4.IsDragging = false;
			this._trendGraph4.IsDraggingCommitted = false;
			this._trendGraph4.IsPeakTrend = false;
			this._trendGraph4.Location = new System.Drawing.Point(503, 450);
			this._trendGraph4.Name = "_trendGraph4";
			this._trendGraph4.PeakTarget = 0;
			this._trendGraph4.RangeUnits = null;
			this._trendGraph4.Scaler = 0.0625F;
			this._trendGraph4.Size = new System.Drawing.Size(299, 146);
			trendGraph4_State.Colors = trendGraphState_Colors4;
			trendGraph4_State.DataClassification = null;
			trendGraph4_State.DrawFailLines = false;
			trendGraph4_State.EnableTolEdit = false;
			trendGraph4_State.HoldThumbClicked = false;
			trendGraph4_State.IsHolding = false;
			trendGraph4_State.IsJustLearned = false;
			trendGraph4_State.IsLearning = false;
			trendGraph4_State.IsLogAnalysis = false;
			trendGraph4_State.IsLogViewMode = false;
			trendGraph4_State.LineMarkerIndex = 0;
			trendGraph4_State.MeasureDrag = false;
			trendGraph4_State.NewCurveData = false;
			trendGraph4_State.ReadingOffsetMemory = 0;
			trendGraph4_State.RotateTitle90 = false;
			trendGraph4_State.ScrollMemoryChanged = false;
			trendGraph4_State.TitleBackgroundColour = System.Drawing.Color.Empty;
			trendGraph4_State.TrendDisabled = false;
			trendGraph4_State.UseTouchMode = false;
			this._trendGraph4.State = trendGraph4_State;
			this._trendGraph4.Stretch = false;
			this._trendGraph4.TabIndex = 3;
			this._trendGraph4.Title = "";
			this._trendGraph4.UseGrossChgLimit = false;
			// 
			// _splitContainer
			// 
			this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitContainer.IsSplitterFixed = true;
			this._splitContainer.Location = new System.Drawing.Point(0, 0);
			this._splitContainer.Margin = new System.Windows.Forms.Padding(0);
			this._splitContainer.Name = "_splitContainer";
			this._splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// _splitContainer.Panel1
			// 
			this._splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this._splitContainer.Panel1.Controls.Add(this._panelImage);
			this._splitContainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._splitContainer.Panel1MinSize = 240;
			// 
			// _splitContainer.Panel2
			// 
			this._splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this._splitContainer.Panel2.Controls.Add(this._splitGraphics);
			this._splitContainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			tableLayoutPanel1.SetRowSpan(this._splitContainer, 4);
			this._splitContainer.Size = new System.Drawing.Size(500, 599);
			this._splitContainer.SplitterDistance = 240;
			this._splitContainer.SplitterWidth = 1;
			this._splitContainer.TabIndex = 5;
			// 
			// _panelImage
			// 
			this._panelImage.Controls.Add(this._txtComment);
			this._panelImage.Controls.Add(this._scanImage);
			this._panelImage.Controls.Add(this._lblLogCount);
			this._panelImage.Controls.Add(this._chkHold);
			this._panelImage.Controls.Add(this._btnSet);
			this._panelImage.Controls.Add(this._lblComment);
			this._panelImage.Controls.Add(this._hScrollMemory);
			this._panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelImage.Location = new System.Drawing.Point(0, 0);
			this._panelImage.Name = "_panelImage";
			this._panelImage.Size = new System.Drawing.Size(500, 240);
			this._panelImage.TabIndex = 1;
			// 
			// _txtComment
			// 
			this._txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._txtComment.Enabled = false;
			this._txtComment.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtComment.Location = new System.Drawing.Point(78, 192);
			this._txtComment.Name = "_txtComment";
			this._txtComment.Size = new System.Drawing.Size(422, 23);
			this._txtComment.TabIndex = 6;
			this._txtComment.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClickComment);
			// 
			// _lblLogCount
			// 
			this._lblLogCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._lblLogCount.AutoSize = true;
			this._lblLogCount.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblLogCount.Location = new System.Drawing.Point(3, 219);
			this._lblLogCount.Name = "_lblLogCount";
			this._lblLogCount.Size = new System.Drawing.Size(77, 18);
			this._lblLogCount.TabIndex = 5;
			this._lblLogCount.Text = "0000/0000";
			// 
			// _chkHold
			// 
			this._chkHold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._chkHold.AutoSize = true;
			this._chkHold.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkHold.Location = new System.Drawing.Point(3, 218);
			this._chkHold.Name = "_chkHold";
			this._chkHold.Size = new System.Drawing.Size(55, 22);
			this._chkHold.TabIndex = 2;
			this._chkHold.Text = "Hold";
			this._chkHold.UseVisualStyleBackColor = true;
			this._chkHold.CheckStateChanged += new System.EventHandler(this.OnHoldChanged);
			// 
			// _btnSet
			// 
			this._btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnSet.Enabled = false;
			this._btnSet.Font = new System.Drawing.Font("Trebuchet MS", 9F);
			this._btnSet.Image = global::WireScan.Properties.Resources.comment_edit;
			this._btnSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnSet.Location = new System.Drawing.Point(450, 192);
			this._btnSet.Name = "_btnSet";
			this._btnSet.Size = new System.Drawing.Size(53, 23);
			this._btnSet.TabIndex = 4;
			this._btnSet.Text = "Set";
			this._btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnSet.UseVisualStyleBackColor = true;
			this._btnSet.Visible = false;
			this._btnSet.Click += new System.EventHandler(this.OnSetComment);
			// 
			// _lblComment
			// 
			this._lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._lblComment.AutoSize = true;
			this._lblComment.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblComment.Location = new System.Drawing.Point(3, 195);
			this._lblComment.Name = "_lblComment";
			this._lblComment.Size = new System.Drawing.Size(69, 18);
			this._lblComment.TabIndex = 0;
			this._lblComment.Text = "Comment:";
			// 
			// _hScrollMemory
			// 
			this._hScrollMemory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._hScrollMemory.Location = new System.Drawing.Point(83, 218);
			this._hScrollMemory.Name = "_hScrollMemory";
			this._hScrollMemory.Size = new System.Drawing.Size(420, 22);
			this._hScrollMemory.TabIndex = 3;
			this._hScrollMemory.TabStop = true;
			this._hScrollMemory.ValueChanged += new System.EventHandler(this.OnScrollValueChanged);
			this._hScrollMemory.MouseEnter += new System.EventHandler(this._hScrollMemory_MouseEnter);
			// 
			// _splitGraphics
			// 
			this._splitGraphics.BackColor = System.Drawing.Color.WhiteSmoke;
			this._splitGraphics.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitGraphics.IsSplitterFixed = true;
			this._splitGraphics.Location = new System.Drawing.Point(0, 0);
			this._splitGraphics.Name = "_splitGraphics";
			this._splitGraphics.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// _splitGraphics.Panel1
			// 
			this._splitGraphics.Panel1.Controls.Add(this._panelGraphics);
			this._splitGraphics.Panel1MinSize = 30;
			// 
			// _splitGraphics.Panel2
			// 
			this._splitGraphics.Panel2.Controls.Add(this._panelCounters);
			this._splitGraphics.Panel2MinSize = 0;
			this._splitGraphics.Size = new System.Drawing.Size(500, 358);
			this._splitGraphics.SplitterDistance = 164;
			this._splitGraphics.TabIndex = 1;
			// 
			// _panelGraphics
			// 
			this._panelGraphics.BackColor = System.Drawing.Color.White;
			this._panelGraphics.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelGraphics.Location = new System.Drawing.Point(0, 0);
			this._panelGraphics.Name = "_panelGraphics";
			this._panelGraphics.Size = new System.Drawing.Size(500, 164);
			this._panelGraphics.TabIndex = 0;
			// 
			// _panelCounters
			// 
			this._panelCounters.AutoScroll = true;
			this._panelCounters.BackColor = System.Drawing.Color.WhiteSmoke;
			this._panelCounters.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelCounters.Location = new System.Drawing.Point(0, 0);
			this._panelCounters.Name = "_panelCounters";
			this._panelCounters.Size = new System.Drawing.Size(500, 190);
			this._panelCounters.TabIndex = 0;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox1,
            this.toolStripSeparator1,
            this._tsScrollDefault,
            this._tsScrollComments,
            this._tsScrollFaults,
            this._tsScrollPasses});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(161, 123);
			// 
			// toolStripTextBox1
			// 
			this.toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolStripTextBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripTextBox1.Name = "toolStripTextBox1";
			this.toolStripTextBox1.ReadOnly = true;
			this.toolStripTextBox1.Size = new System.Drawing.Size(100, 23);
			this.toolStripTextBox1.Text = "Search Mode";
			this.toolStripTextBox1.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
			// 
			// _tsScrollDefault
			// 
			this._tsScrollDefault.Checked = true;
			this._tsScrollDefault.CheckState = System.Windows.Forms.CheckState.Checked;
			this._tsScrollDefault.Name = "_tsScrollDefault";
			this._tsScrollDefault.Size = new System.Drawing.Size(160, 22);
			this._tsScrollDefault.Text = "None";
			this._tsScrollDefault.Click += new System.EventHandler(this.OnScrollSearchMode);
			// 
			// _tsScrollComments
			// 
			this._tsScrollComments.Image = global::WireScan.Properties.Resources.comment_edit;
			this._tsScrollComments.Name = "_tsScrollComments";
			this._tsScrollComments.Size = new System.Drawing.Size(160, 22);
			this._tsScrollComments.Tag = "ScrollComments";
			this._tsScrollComments.Text = "By Comments";
			this._tsScrollComments.Click += new System.EventHandler(this.OnScrollSearchMode);
			// 
			// _tsScrollFaults
			// 
			this._tsScrollFaults.Image = global::WireScan.Properties.Resources.cross;
			this._tsScrollFaults.Name = "_tsScrollFaults";
			this._tsScrollFaults.Size = new System.Drawing.Size(160, 22);
			this._tsScrollFaults.Tag = "ScrollFaults";
			this._tsScrollFaults.Text = "By Faults";
			this._tsScrollFaults.Click += new System.EventHandler(this.OnScrollSearchMode);
			// 
			// _tsScrollPasses
			// 
			this._tsScrollPasses.Image = global::WireScan.Properties.Resources.tick;
			this._tsScrollPasses.Name = "_tsScrollPasses";
			this._tsScrollPasses.Size = new System.Drawing.Size(160, 22);
			this._tsScrollPasses.Tag = "ScrollPasses";
			this._tsScrollPasses.Text = "By Passes";
			this._tsScrollPasses.Click += new System.EventHandler(this.OnScrollSearchMode);
			// 
			// commentsToolStripMenuItem
			// 
			this.commentsToolStripMenuItem.Name = "commentsToolStripMenuItem";
			this.commentsToolStripMenuItem.Size = new System.Drawing.Size(143, 23);
			this.commentsToolStripMenuItem.Text = "Search Mode";
			// 
			// _scanImage
			// 
			this._scanImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._scanImage.Blank = false;
			this._scanImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._scanImage.ColorConductor = false;
			this._scanImage.Location = new System.Drawing.Point(0, 0);
			this._scanImage.Message = "";
			this._scanImage.Name = "_scanImage";
			this._scanImage.ReversePlot = false;
			this._scanImage.Size = new System.Drawing.Size(503, 192);
			this._scanImage.Stretch = false;
			this._scanImage.TabIndex = 0;
			this._scanImage.UseStartData = false;
			this._scanImage.WirePositionUpper = 0;
			// 
			// LpaControl
			// 
			this.BackColor = System.Drawing.Color.Silver;
			this.Controls.Add(tableLayoutPanel1);
			this.Name = "LpaControl";
			this.Size = new System.Drawing.Size(805, 599);
			tableLayoutPanel1.ResumeLayout(false);
			this._splitContainer.Panel1.ResumeLayout(false);
			this._splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
			this._splitContainer.ResumeLayout(false);
			this._panelImage.ResumeLayout(false);
			this._panelImage.PerformLayout();
			this._splitGraphics.Panel1.ResumeLayout(false);
			this._splitGraphics.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitGraphics)).EndInit();
			this._splitGraphics.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.contextMenuStrip1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Members
		private System.ComponentModel.IContainer components;
		private TrendGraph _trendGraph1;
		private TrendGraph _trendGraph2;
		private TrendGraph _trendGraph3;
		private TrendGraph _trendGraph4;
		private SplitContainer _splitContainer;
		private Panel _panelImage;
		private ScanImage _scanImage;
		private Label _lblLogCount;
		private CheckBox _chkHold;
		/// <summary>
		/// Hidden and disabled by the designer; its Click goes to OnSetComment.
		/// </summary>
		private Button _btnSet;
		private Label _lblComment;
		private Panel _panelCounters;
		private SplitContainer _splitGraphics;
		private Panel _panelGraphics;
		private ToolStripTextBox commentsToolStripMenuItem;
		/// <summary>
		/// Attached to the scroll bar only by LogOpen, so search modes are offered only for logs.
		/// </summary>
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripTextBox toolStripTextBox1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem _tsScrollDefault;
		private ToolStripMenuItem _tsScrollComments;
		private ToolStripMenuItem _tsScrollFaults;
		private ToolStripMenuItem _tsScrollPasses;
		private TextBox _txtComment;
		/// <summary>
		/// 1-based position into either the held snapshot or the logged entries, depending on
		/// ReadOnly.
		/// </summary>
		private HScrollBar _hScrollMemory;
		#endregion
	}
}
