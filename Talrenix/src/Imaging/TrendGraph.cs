using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Imaging
{
	/// <summary>
	/// Plots readings over time against a target and its lower and upper tolerance lines. The graph
	/// is drawn into the state's bitmap on every paint, decorators draw on top of it, and the
	/// bitmap is then copied to the screen. When CanDrag is set, a tolerance line can be dragged
	/// with the mouse within the drag limits.
	/// </summary>
	public class TrendGraph : UserControl, IDecorator
	{
		public event EventHandler<DecoratorEventArgs> PreDecorators;
		public event EventHandler<DecoratorEventArgs> Decorators;
		public event EventHandler<DecoratorEventArgs> PostDecorators;
		/// <summary>Raised at each step of a drag with the limits shown so far.</summary>
		public event EventHandler<DragEventArgs> Dragging;
		/// <summary>Raised when the mouse is released with changed limits.</summary>
		public event EventHandler<DragEventArgs> Dragged;
		/// <summary>Raised with the restored limits when a Dragged handler cancelled.</summary>
		public event EventHandler<DragEventArgs> DragCanceled;

		private TrendGraphState _state = new TrendGraphState();
		private int _seperatorSpace;
		private int _minLower = 1, _maxLower = int.MaxValue, _minUpper = 1, _maxUpper = int.MaxValue;
		private int _startLower, _startUpper;
		private bool _dragUpper;

		public string Title { get; set; }
		public float Scaler { get; set; }
		public TrendGraphType TrendGraphType { get; set; }
		public bool CanDrag { get; set; }
		/// <summary>Step of a dragged limit.</summary>
		public int DragInterval { get; set; }
		/// <summary>A press anywhere on the graph drags the upper line.</summary>
		public bool DragAlwaysUpper { get; set; }
		public bool IsDragging { get; set; }
		/// <summary>The last drag was kept by the Dragged handlers.</summary>
		public bool IsDraggingCommitted { get; set; }
		public float AutoFontSizeFactor { get; set; }
		public bool DisplayAdvancedView { get; set; }
		public int GrossChgLimit { get; set; }
		public bool UseGrossChgLimit { get; set; }
		public bool IsDataNormalised { get; set; }
		public bool IsPeakTrend { get; set; }
		public int PeakTarget { get; set; }
		public string RangeUnits { get; set; }
		public bool Stretch { get; set; }

		public TrendGraph()
		{
			Title = "";
			DragInterval = 1;
			OnResize(EventArgs.Empty);
		}

		public State State
		{
			get { return _state; }
			set { _state = (TrendGraphState)value; OnResize(EventArgs.Empty); }
		}

		public void SetDragLimits(int minLower, int maxLower, int minUpper, int maxUpper)
		{
			_minLower = minLower;
			_maxLower = maxLower;
			_minUpper = minUpper;
			_maxUpper = maxUpper;
		}

		public void SetTarget(int target, int lower, int upper)
		{
			_state.Values.Target = target;
			_state.Values.LowerLimit = lower;
			_state.Values.UpperLimit = upper;
		}

		/// <summary>Extra pixels between the title area and the plot.</summary>
		public void SetSeperatorSpace(int space)
		{
			_seperatorSpace = space;
		}

		public void SetTitleBackgroundColour(Color c)
		{
			_state.TitleBackgroundColour = c;
		}

		/// <summary>
		/// Appends a live reading, numbering it after the previous one and dropping the oldest
		/// beyond ReadingCount.
		/// </summary>
		public void AddReading(TrendGraphReading reading, bool refresh)
		{
			reading.Index = ++_state.Positions.ReadingLabelUpper;
			_state.Readings.Add(reading);
			while (_state.Readings.Count > _state.Parameters.ReadingCount)
				_state.Readings.RemoveAt(0);
			if (refresh)
				Invalidate();
		}

		public void ClearReadings()
		{
			_state.Readings.Clear();
			_state.Positions.ReadingLabelUpper = 0;
			_state.Positions.LogLineReading = -1;
			Invalidate();
		}

		/// <summary>
		/// Shows a range of logged readings whose last one is sample maxNumber; the log line goes
		/// on that last reading.
		/// </summary>
		public void SetRange(List<TrendGraphReading> range, int maxNumber)
		{
			int skip = Math.Max(0, range.Count - _state.Parameters.ReadingCount);
			_state.Readings.Clear();
			_state.Readings.AddRange(range.GetRange(skip, range.Count - skip));
			for (int i = 0; i < _state.Readings.Count; i++)
				_state.Readings[i].Index = maxNumber - _state.Readings.Count + i + 1;
			_state.Positions.ReadingLabelUpper = maxNumber;
			_state.Positions.LogLineReading = _state.Readings.Count - 1;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// A Bitmap cannot have a zero size, so a collapsed control keeps its old bitmap.
			if (Width <= 0 || Height <= 0)
				return;
			if (_state.Graphics != null)
				_state.Graphics.Dispose();
			if (_state.Bitmap != null)
				_state.Bitmap.Dispose();
			_state.Bitmap = new Bitmap(Width, Height);
			_state.Graphics = Graphics.FromImage(_state.Bitmap);
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// the bitmap covers the whole control
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_state.Bitmap == null)
				return;
			DrawToBitmap();
			e.Graphics.DrawImage(_state.Bitmap, 0, 0);
			base.OnPaint(e);
		}

		private void DrawToBitmap()
		{
			TrendGraphState s = _state;
			Graphics g = s.Graphics;
			int w = s.Bitmap.Width, h = s.Bitmap.Height;
			s.Brushes.Reinitialize(s.Colors);
			s.Type = TrendGraphType;
			g.Clear(s.Colors.Background);
			s.Positions.SeperatorPosition = s.Positions.TitlePosition + (int)((w - s.Positions.TitlePosition) * (s.UseTouchMode ? 0.3f : 0.15f))
				+ (int)s.Parameters.TitleSpace + _seperatorSpace;
			// The scale stays fixed while a line is dragged, so the line follows the mouse.
			if (!IsDragging)
			{
				float lo = s.Values.Target - s.Values.LowerLimit, hi = s.Values.Target + s.Values.UpperLimit;
				if (hi <= lo)
				{
					// no tolerances yet: fit the readings
					foreach (TrendGraphReading r in s.Readings)
					{
						lo = Math.Min(lo, r.Value1);
						hi = Math.Max(hi, r.Value1);
					}
					lo--;
					hi++;
				}
				// The tolerance band takes the middle half of the height.
				s.Min = lo - (hi - lo) / 2;
				s.Max = hi + (hi - lo) / 2;
			}
			DecoratorEventArgs e = new DecoratorEventArgs(s);
			Raise(PreDecorators, e);

			float yt = s.GetY(s.Values.Target);
			using (Pen p = new Pen(s.Colors.YAxis))
				g.DrawLine(p, s.Positions.SeperatorPosition - 1, 0, s.Positions.SeperatorPosition - 1, h);
			using (Pen p = new Pen(s.Colors.Target))
				g.DrawLine(p, s.Positions.SeperatorPosition, yt, w, yt);

			int n = s.Readings.Count;
			PointF[] points = new PointF[n];
			using (SolidBrush fail = new SolidBrush(Color.FromArgb(80, s.Colors.Fail)))
				for (int i = 0; i < n; i++)
				{
					points[i] = new PointF(s.GetX(i), s.GetY(s.Readings[i].Value1));
					if (s.DrawFailLines && s.Readings[i].OtherFail)
						g.FillRectangle(fail, points[i].X, 0, 1, h);
				}
			bool bars = TrendGraphType == TrendGraphType.BarGraph || TrendGraphType == TrendGraphType.TimeRelative;
			if (!bars && n > 1)
			{
				if (TrendGraphType == TrendGraphType.XAreaYLines)
				{
					PointF[] area = new PointF[n + 2];
					points.CopyTo(area, 1);
					area[0] = new PointF(points[0].X, yt);
					area[n + 1] = new PointF(points[n - 1].X, yt);
					using (SolidBrush b = new SolidBrush(Color.FromArgb(80, s.Colors.Pass)))
						g.FillPolygon(b, area);
				}
				using (Pen p = new Pen(s.Colors.Pass))
					g.DrawLines(p, points);
			}
			float bw = Math.Max(1, s.Slot * s.Parameters.BarRatio);
			for (int i = 0; i < n; i++)
			{
				TrendGraphReading r = s.Readings[i];
				Brush b = (s.IsLearning || r.Learning || r.Learned) ? s.Brushes.Learning : r.Pass ? s.Brushes.Pass : s.Brushes.Fail;
				if (bars)
					g.FillRectangle(b, points[i].X - bw / 2, Math.Min(points[i].Y, yt), bw, Math.Max(1, Math.Abs(points[i].Y - yt)));
				else
					g.FillRectangle(b, points[i].X - 2, points[i].Y - 2, 4, 4);
			}

			Raise(Decorators, e);
			Raise(PostDecorators, e);
		}

		/// <summary>
		/// Calls each decorator on its own; one that throws does not stop the others or the paint.
		/// </summary>
		private void Raise(EventHandler<DecoratorEventArgs> handlers, DecoratorEventArgs e)
		{
			if (handlers != null)
				foreach (EventHandler<DecoratorEventArgs> d in handlers.GetInvocationList())
					try { d(this, e); }
					catch { }
		}

		/// <summary>1 for the upper line, 0 for the lower line, -1 when y is near neither.</summary>
		private int HitLine(int y)
		{
			if (DragAlwaysUpper)
				return 1;
			TrendGraphValues v = _state.Values;
			float du = Math.Abs(y - _state.GetY(v.Target + v.UpperLimit)), dl = Math.Abs(y - _state.GetY(v.Target - v.LowerLimit));
			if (Math.Min(du, dl) > 6)
				return -1;
			return du <= dl ? 1 : 0;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!CanDrag || e.Button != MouseButtons.Left || _state.Bitmap == null || HitLine(e.Y) < 0)
				return;
			_dragUpper = HitLine(e.Y) == 1;
			_startLower = _state.Values.LowerLimit;
			_startUpper = _state.Values.UpperLimit;
			IsDragging = true;
			IsDraggingCommitted = false;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!IsDragging)
			{
				if (CanDrag && _state.Bitmap != null)
					Cursor = HitLine(e.Y) < 0 ? Cursors.Default : Cursors.HSplit;
				return;
			}
			TrendGraphValues v = _state.Values;
			float value = _state.GetValue(e.Y);
			int step = Math.Max(1, DragInterval);
			int limit = (int)Math.Round((_dragUpper ? value - v.Target : v.Target - value) / step) * step;
			if (_dragUpper)
				limit = Math.Max(_minUpper, Math.Min(_maxUpper, limit));
			else
				limit = Math.Max(_minLower, Math.Min(_maxLower, limit));
			if (limit == (_dragUpper ? v.UpperLimit : v.LowerLimit))
				return;
			if (_dragUpper)
				v.UpperLimit = limit;
			else
				v.LowerLimit = limit;
			if (Dragging != null)
				Dragging(this, new DragEventArgs(v.LowerLimit, v.UpperLimit, _dragUpper));
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!IsDragging)
				return;
			IsDragging = false;
			TrendGraphValues v = _state.Values;
			if (v.LowerLimit != _startLower || v.UpperLimit != _startUpper)
			{
				DragEventArgs args = new DragEventArgs(v.LowerLimit, v.UpperLimit, _dragUpper);
				if (Dragged != null)
					Dragged(this, args);
				IsDraggingCommitted = !args.Cancel;
				if (args.Cancel)
				{
					SetTarget(v.Target, _startLower, _startUpper);
					if (DragCanceled != null)
						DragCanceled(this, new DragEventArgs(_startLower, _startUpper, _dragUpper));
				}
			}
			Invalidate();
		}
	}
}
