/*
 * Draws a scrolling three-lane trace of realtime samples and lets the user drag out a sample range
 * with the mouse. Each frame is rendered into an offscreen bitmap held in a shared
 * RealtimeViewState. Decorator handlers, such as those in RealtimeViewDecorators, draw onto that
 * same state through the Pre, main and Post events. OnResize must run first so the bitmap,
 * Graphics and lane heights exist. RefreshLines then converts the current SampleStart/SampleCount
 * window into point arrays, and OnPaint draws those arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Imaging;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Realtime
{
	public class RealtimeViewControl
		: Control,
			Talrenix.Imaging.IDecorator
	{
		/// <summary>
		/// Built once around _state and passed to every decorator event, so handlers reach the
		/// shared bitmap, Graphics and lane layout through it.
		/// </summary>
		private Talrenix.Imaging.DecoratorEventArgs _dea;

		private RealtimeViewState _state;
		private bool _lockPosition = false;
		private bool _canDrag = false;

		/// <summary>
		/// Captures the window size when a drag starts, so OnMouseMove maps pixels against a fixed
		/// range while SampleStart/SampleCount change under it.
		/// </summary>
		private int _dragBeginSampleCount = 0;
		private int _dragBeginSampleStart = 0;

		private int _xmouse1 = 0;
		private int _xmouse2 = 0;
		private bool _mousedown = false;

		private Point[] _pointsFP;
		private Point[] _pointsLP;
		private Point[] _pointsMask;

		public event EventHandler<Talrenix.Imaging.DecoratorEventArgs> Decorators;
		public event EventHandler<Talrenix.Imaging.DecoratorEventArgs> PostDecorators;
		public event EventHandler<Talrenix.Imaging.DecoratorEventArgs> PreDecorators;
		public event EventHandler<RealtimeDraggedEventArgs> Dragged;

		public Talrenix.Imaging.State State
		{
			get { return _state; }
		}

		public bool LockPosition
		{
			get { return _lockPosition; }
			set { _lockPosition = value; }
		}
		public bool CanDrag
		{
			get { return _canDrag; }
			set { _canDrag = value; }
		}

		public RealtimeViewControl() : this(new RealtimeViewState())
		{
		}

		public const int PreviewCount = 1000;
		private System.Collections.Generic.List<RealtimeSample> _samples = new System.Collections.Generic.List<RealtimeSample>();

		private Rectangle _rect = Rectangle.Empty;
	
		public RealtimeViewControl(RealtimeViewState state)
		{
			_state = state;
			_dea = new Talrenix.Imaging.DecoratorEventArgs(_state);
		}

		/// <summary>
		/// Rebuilds the offscreen surface to match the new size and lays out the lanes at quarter
		/// heights. With Height 400, the lanes sit at 100, 200 and 300 and the tick height is 20.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// A zero-sized control gets no bitmap, because Bitmap needs positive dimensions; the
			// previous surface is kept.
			if (Width <= 0 || Height <= 0) return;

			if (_state.Bitmap != null)
				_state.Bitmap.Dispose();

			if (_state.Graphics != null)
				_state.Graphics.Dispose();

			_state.Bitmap = new Bitmap(Width, Height);
			_state.Graphics = Graphics.FromImage(_state.Bitmap);
			_state.YFiringPulse = Height / 4;
			_state.YLearnPulse = (Height / 4) * 2;

			_state.YMask = (Height / 4) * 3;
			_state.YTickHeight = Height / 20;

			RefreshLines();
		}

		public void ClearSamples()
		{
			_samples.Clear();
			_state.SampleCount = 0;
			_state.SampleStart = 0;
		}

		/// <summary>
		/// Keeps only the newest PreviewCount samples by dropping the oldest. SampleStart is left
		/// unchanged and the lines are not refreshed here.
		/// </summary>
		public void AddSamplePreview(RealtimeSample s)
		{
			_samples.Add(s);

			while (_samples.Count > PreviewCount)
				_samples.RemoveAt(0);

			_state.SampleCount = _samples.Count;
		}

		/// <summary>
		/// Unlike the preview path, the list is not capped here.
		/// </summary>
		public void AddSample(RealtimeSample s)
		{
			_samples.Add(s);
			_state.SampleCount = _samples.Count;
		}

		internal void LoadAll()
		{
			this.LoadComplete(_samples);
		}

		public void LoadComplete(System.Collections.Generic.List<RealtimeSample> samples)
		{
			this.LoadComplete(samples, 0, samples.Count);
		}

		/// <summary>
		/// Adopts the caller's list reference, so later changes to that list show in this control.
		/// index + count must not exceed samples.Count, or the line builders index past the end.
		/// </summary>
		public void LoadComplete(System.Collections.Generic.List<RealtimeSample> samples, int index, int count)
		{
			_samples = samples;

			_state.SampleStart = index;
			_state.SampleCount = count;

			RefreshLines();
		}

		public void SetHighlight(int x1, int x2)
		{
			// Normalises the two x values so the rectangle always has a non-negative width. For
			// example, x1=300 and x2=100 give X=100 and Width=200.
			_rect.X = Math.Min(x1, x2);
			_rect.Y = 0;
			_rect.Height = Height;

			_rect.Width = Math.Abs(x1 - x2);

			Invalidate();
		}

		/// <summary>
		/// Maps a sample range back to pixels over the full list, which must be non-empty. With
		/// Width 500, 1000 samples, Index 200 and Count 100, this gives x1=100 and x2=150.
		/// </summary>
		public void SetHighlight(RealtimeDraggedEventArgs e)
		{
			int x1 = Width * e.Index / _samples.Count;
			int x2 = (Width * (e.Index + e.Count)) / _samples.Count;

			SetHighlight(x1, x2);
		}

		internal void HighlightAll()
		{
			SetHighlight(0, Width);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (_mousedown && _canDrag)
			{
				_xmouse2 = e.X;

				// Clamps both edges to [0, Width], so the highlight and the derived sample range
				// stay inside the view.
				if (_xmouse1 < 0) _xmouse1 = 0;
				if (_xmouse2 < 0) _xmouse2 = 0;

				if (_xmouse1 > Width) _xmouse1 = Width;
				if (_xmouse2 > Width) _xmouse2 = Width;

				SetHighlight(_xmouse1, _xmouse2);

				// Scales the highlight into the window captured at mouse-down. With 1000 samples
				// at start 0, Width 500 and a rect of X 100 and Width 50, SampleStart becomes 200
				// and SampleCount becomes 100.
				_state.SampleStart = (_dragBeginSampleCount * _rect.X) / Width;
				_state.SampleStart += _dragBeginSampleStart;

				_state.SampleCount = (_dragBeginSampleCount * _rect.Width) / Width;

				// Forces at least three samples. If that would run past the end of the list, the
				// start is pulled back to fit.
				if (_state.SampleCount < 3)
				{
					_state.SampleCount = 3;
					if (_state.SampleStart + _state.SampleCount > _samples.Count)
						_state.SampleStart = Math.Max(0, _samples.Count - _state.SampleCount);
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (_canDrag)
			{
				_mousedown = true;
				_xmouse1 = e.X;

				// When locked, every drag selects from the whole list. When unlocked, it selects
				// inside the currently shown window, so repeated drags zoom further in.
				if (_lockPosition)
				{
					_dragBeginSampleCount = _samples.Count;
					_dragBeginSampleStart = 0;
					return;
				}

				_dragBeginSampleCount = _state.SampleCount;
				_dragBeginSampleStart = _state.SampleStart;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (_canDrag)
			{
				_mousedown = false;

				// Unlocked drags redraw the trace for the new window and clear the highlight.
				// Locked drags keep the highlight and leave the drawn lines as they are.
				if (!_lockPosition)
				{
					RefreshLines();
					_rect = Rectangle.Empty;
				}
				
				if (Dragged != null)
					Dragged(this, new RealtimeDraggedEventArgs(_state.SampleStart, _state.SampleCount, _samples));

				Invalidate();
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//--- Don't paint background becuase this causes blinking.
			//--- Refer to OnPaint to see how the background is cleared.
		}

		/// <summary>
		/// Layering order matters: clear, pre-decorators, drag highlight, trace lines, decorators,
		/// post-decorators, then a single blit to the screen.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			_state.Graphics.Clear(_state.Colors.Background);

			if (PreDecorators != null)
				PreDecorators(this, _dea);

			if (_rect.Width > 0)
				_state.Graphics.FillRectangle(_state.Brushes.Dragging, _rect);

			DrawLines();

			if (Decorators != null)
				Decorators(this, _dea);

			if (PostDecorators != null)
				PostDecorators(this, _dea);

			e.Graphics.DrawImage(_state.Bitmap, 0, 0);
		}

		/// <summary>
		/// Must be called after any change to SampleStart/SampleCount or the sample list before the
		/// trace reflects it.
		/// </summary>
		public void RefreshLines()
		{
			_pointsFP = GetFiringPulseLines();
			_pointsLP = GetLearnPulseLines();
			_pointsMask = GetMaskLines();

			Invalidate();
		}

		/// <summary>
		/// A lane is drawn only if it has at least two points, because a polyline needs two.
		/// </summary>
		private void DrawLines()
		{
			if (_pointsFP.Length > 1)
				_state.Graphics.DrawLines(_state.Pens.FiringPulse, _pointsFP);

			if (_pointsLP.Length > 1)
				_state.Graphics.DrawLines(_state.Pens.LearnPulse, _pointsLP);

			if (_pointsMask.Length > 1)
				_state.Graphics.DrawLines(_state.Pens.MaskPulse, _pointsMask);
		}

		/// <summary>
		/// Builds one point per sample in the window, spread evenly across the width. With Width
		/// 500 and 1000 samples, sample 3 lands at x=1. A set flag raises the point by YTickHeight,
		/// giving a pulse shape.
		/// </summary>
		private Point[] GetFiringPulseLines()
		{
			Point[] points = new Point[_state.SampleCount];
			int start = _state.SampleStart;

			for (int i = 0; i < points.Length; i++)
			{
				int y = _state.YFiringPulse;

				if (_samples[start + i].FiringPulse)
					y -= _state.YTickHeight;

				points[i] = new Point((i * Width) / _state.SampleCount, y);
			}

			return points;
		}

		private Point[] GetLearnPulseLines()
		{
			Point[] points = new Point[_state.SampleCount];
			int start = _state.SampleStart;

			for (int i = 0; i < points.Length; i++)
			{
				int y = _state.YLearnPulse;

				if (_samples[start + i].LearnPulse)
					y -= _state.YTickHeight;

				points[i] = new Point((i * Width) / _state.SampleCount, y);
			}

			return points;
		}

		private Point[] GetMaskLines()
		{
			Point[] points = new Point[_state.SampleCount];
			int start = _state.SampleStart;

			for (int i = 0; i < points.Length; i++)
			{
				int y = _state.YMask;

				// Any non-zero mask value counts as high.
				if (_samples[start + i].Mask != 0x0)
					y -= _state.YTickHeight;

				points[i] = new Point((i * Width) / _state.SampleCount, y);
			}

			return points;
		}
	}

	/// <summary>
	/// Shared between the control and its decorator handlers. The lane heights are written by
	/// OnResize, and the sample window is written by the load, drag and clear methods.
	/// </summary>
	public class RealtimeViewState
		: Talrenix.Imaging.State
	{
		public readonly RealtimeViewColors Colors;
		public readonly RealtimeViewPens Pens;
		public readonly RealtimeViewBrushes Brushes;

		public int YFiringPulse = 0;
		public int YLearnPulse = 0;
		public int YMask = 0;
		public int YTickHeight = 0;

		public int SampleCount = 0;
		public int SampleStart = 0;

		/// <summary>
		/// Pens and brushes are built from Colors only here, so changing a colour field later does
		/// not change what is drawn.
		/// </summary>
		public RealtimeViewState()
		{
			Colors = new RealtimeViewColors();
			Pens = new RealtimeViewPens(Colors);
			Brushes = new RealtimeViewBrushes(Colors);
		}
	}

	public class RealtimeViewColors
	{
		public Color Background = Color.Black;
		public Color FiringPulse = Color.White;
		public Color LearnPulse = Color.Yellow;
		public Color MaskPulse = Color.Orange;
		public Color Retrieving = Color.Orchid;
		public Color Dragging = Color.DarkBlue;
		public Color Time = Color.Red;
	}

	public class RealtimeViewPens
	{
		public Pen FiringPulse;
		public Pen LearnPulse;
		public Pen MaskPulse;

		public RealtimeViewPens(RealtimeViewColors c)
		{
			FiringPulse = new Pen(c.FiringPulse);
			LearnPulse = new Pen(c.LearnPulse);
			MaskPulse = new Pen(c.MaskPulse);
		}
	}

	public class RealtimeViewBrushes
	{
		public Brush FiringPulse;
		public Brush LearnPulse;
		public Brush MaskPulse;

		public Brush Retrieving;
		public Brush Dragging;
		public Brush Time;

		public RealtimeViewBrushes(RealtimeViewColors c)
		{
			FiringPulse = new SolidBrush(c.FiringPulse);
			LearnPulse = new SolidBrush(c.LearnPulse);
			MaskPulse = new SolidBrush(c.MaskPulse);

			Retrieving = new SolidBrush(c.Retrieving);
			Dragging = new SolidBrush(c.Dragging);
			Time = new SolidBrush(c.Time);
		}
	}

	/// <summary>
	/// Samples is the control's own list reference, not a copy.
	/// </summary>
	public class RealtimeDraggedEventArgs
		: EventArgs
	{
		public readonly int Index;
		public readonly int Count;
		public readonly System.Collections.Generic.List<RealtimeSample> Samples;

		public RealtimeDraggedEventArgs(int index, int count, System.Collections.Generic.List<RealtimeSample> samples)
		{
			Index = index;
			Count = count;
			Samples = samples;
		}
	}

	/// <summary>
	/// Ready-made handlers to attach to the control's decorator events. Each one casts the shared
	/// state to RealtimeViewState, so they only work with this control's state.
	/// </summary>
	public static class RealtimeViewDecorators
	{
		private static readonly Font _previewfont = new Font("Tahoma", 12, FontStyle.Regular);
		private static readonly Font _retrievingfont = new Font("Tahoma", 24, FontStyle.Bold);
		private static readonly Font _timefont = new Font("Tahoma", 10, FontStyle.Regular);

		public static readonly EventHandler<Talrenix.Imaging.DecoratorEventArgs> DrawFiringPulseText = new EventHandler<DecoratorEventArgs>(drawFiringPulseText);
		public static readonly EventHandler<Talrenix.Imaging.DecoratorEventArgs> DrawLearnPulseText = new EventHandler<DecoratorEventArgs>(drawLearnPulseText);
		public static readonly EventHandler<Talrenix.Imaging.DecoratorEventArgs> DrawMaskText = new EventHandler<DecoratorEventArgs>(drawMaskText);
		public static readonly EventHandler<Talrenix.Imaging.DecoratorEventArgs> DrawRetrievingText = new EventHandler<DecoratorEventArgs>(drawRetrievingText);
		public static readonly EventHandler<Talrenix.Imaging.DecoratorEventArgs> DrawSampleCount = new EventHandler<DecoratorEventArgs>(drawSampleCount);

		public static readonly EventHandler<Talrenix.Imaging.DecoratorEventArgs> DrawWaitingForTriggerText = new EventHandler<DecoratorEventArgs>(drawWaitingForTriggerText);

		private static void drawFiringPulseText(object sender, Talrenix.Imaging.DecoratorEventArgs e)
		{
			RealtimeViewState s = e.State as RealtimeViewState;
			// The label's top-left corner is placed at the lane's baseline, so the text sits just
			// below the trace.
			s.Graphics.DrawString("Input 1", _previewfont, s.Brushes.FiringPulse, 0, s.YFiringPulse);
		}

		private static void drawLearnPulseText(object sender, Talrenix.Imaging.DecoratorEventArgs e)
		{
			RealtimeViewState s = e.State as RealtimeViewState;
			s.Graphics.DrawString("Input 2", _previewfont, s.Brushes.LearnPulse, 0, s.YLearnPulse);
		}

		private static void drawMaskText(object sender, Talrenix.Imaging.DecoratorEventArgs e)
		{
			RealtimeViewState s = e.State as RealtimeViewState;
			s.Graphics.DrawString("CCD Pulse", _previewfont, s.Brushes.MaskPulse, 0, s.YMask);
		}

		private static void drawRetrievingText(object sender, Talrenix.Imaging.DecoratorEventArgs e)
		{
			RealtimeViewState s = e.State as RealtimeViewState;
			Rectangle bounds = new Rectangle(0, 0, s.Bitmap.Width, s.Bitmap.Height);
			s.Graphics.DrawString("[ RETRIEVING ]", _retrievingfont, s.Brushes.Retrieving, bounds, ImagingOps.BottomCenter);
		}

		private static void drawWaitingForTriggerText(object sender, Talrenix.Imaging.DecoratorEventArgs e)
		{
			RealtimeViewState s = e.State as RealtimeViewState;
			Rectangle bounds = new Rectangle(0, 0, s.Bitmap.Width, s.Bitmap.Height);
			s.Graphics.DrawString("[ WAITING FOR TRIGGER ]", _retrievingfont, s.Brushes.Retrieving, bounds, ImagingOps.BottomCenter);
		}

		private static void drawSampleCount(object sender, Talrenix.Imaging.DecoratorEventArgs e)
		{
			RealtimeViewState s = e.State as RealtimeViewState;
			s.Graphics.DrawString("Start sample: " + s.SampleStart + "\nSample count: " + s.SampleCount, _timefont, s.Brushes.Time, new RectangleF(0, 0, s.Bitmap.Width, s.Bitmap.Height), ImagingOps.TopRight);
		}
	}
}
