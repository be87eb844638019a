/*
 * A WinForms control that plots one scan of per-column width and start samples into an offscreen
 * bitmap and then paints that bitmap, colouring each column by the measured zone it falls in. Draw
 * stores the ScanData, decides whether the flash timer runs, and invalidates. OnPaint then calls
 * DrawToBitmap, which clears the bitmap and runs pre-decorators, the column plot, decorators,
 * post-decorators and comm decorators in that order before the bitmap is copied to the screen. The
 * timer adds and removes per-tolerance text handlers on Decorators so their text blinks. All
 * drawing shares one ScanImageState holding the bitmap, graphics, brushes, fonts and sample
 * arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Imaging
{
    public class ScanImage : UserControl, IDecorator
    {
        /// <summary>
        /// Raised at the end of DrawToBitmap on both the data path and the no-data path, so
        /// whatever it draws lands on top of all other output.
        /// </summary>
        internal event EventHandler<DecoratorEventArgs> CommDecorators;

        /// <summary>
        /// Handlers run in subscription order and each one's exceptions are swallowed; the flash
        /// logic adds and removes the tolerance text handlers in _decoratorList here.
        /// </summary>
        public event EventHandler<DecoratorEventArgs> Decorators;
        /// <summary>
        /// Runs before the column plot, and only when ScanData with StartData is present.
        /// </summary>
        public event EventHandler<DecoratorEventArgs> PreDecorators;
        /// <summary>
        /// Runs after Decorators and before the message text, on the data path only.
        /// </summary>
        public event EventHandler<DecoratorEventArgs> PostDecorators;

        public State State { get { return _state; } }

        public int WirePositionUpper { get; set; }
        public bool ReversePlot { get; set; }

        /// <summary>
        /// Turning Stretch on swaps in a fixed 300x180 bitmap and records it as the source
        /// rectangle, which OnPaint scales to the client area. Turning it off keeps that bitmap
        /// until the next resize reallocates one at control size.
        /// </summary>
        public bool Stretch { get { return _stretch; } set {
            _stretch = value;
            if (_stretch) {
                if (_state.Bitmap != null) _state.Bitmap.Dispose();
                if (_state.Graphics != null) _state.Graphics.Dispose();
                _state.Bitmap = new Bitmap(300, 180);
                _state.Graphics = Graphics.FromImage(_state.Bitmap);
                _sourceRectangle = new Rectangle(0, 0, _state.Bitmap.Width, _state.Bitmap.Height);
            }
        } }

        /// <summary>
        /// When true, DrawToBitmap skips the column plot but still runs every decorator and draws
        /// the message.
        /// </summary>
        public bool Blank {
            get { return _blank; }
            set { _blank = value; }
        }

        public bool UseStartData {
            get { return _state.UseStartData; }
            set { _state.UseStartData = value; }
        }

        private const int TickInterval = 250; // milliseconds between flashes
        private const int FlashCount = 2; // number of calls to Draw() to see flash
        /// <summary>
        /// A WinForms timer raises Tick on the UI thread, so OnTimerTick can change Decorators and
        /// call Invalidate directly.
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Indexed by the integer value of Tolerance, with five slots that line up with _flash and
        /// _flip.
        /// </summary>
        private readonly EventHandler<DecoratorEventArgs>[] _decoratorList;
        private bool _stretch;
        private bool _blank;
        /// <summary>
        /// _flash marks the tolerances whose text should blink, and _flip holds each slot's current
        /// blink phase.
        /// </summary>
        private bool[] _flash = new bool[5];
        private bool[] _flip = new bool[5];
        private Rectangle _sourceRectangle;
        /// <summary>
        /// The lower third of the control; the flash timer invalidates only this band.
        /// </summary>
        private Rectangle _indicatorText;
        private ScanImageState _state = new ScanImageState();

        public ScanImage()
        {
            // A 1x1 placeholder gives Graphics a target before the first resize supplies the real
            // size.
            _state.Bitmap = new Bitmap(1, 1);
            _state.Graphics = Graphics.FromImage(_state.Bitmap);
            this.Resize += new EventHandler(OnResize);
            this.Paint += new PaintEventHandler(OnPaint);
            _timer.Tick += new EventHandler(OnTimerTick);
            _timer.Enabled = false;
            _timer.Interval = TickInterval;
            _decoratorList = new EventHandler<DecoratorEventArgs>[5];
            _decoratorList[(int)Tolerance.SealPosition] = ScanImageDecorators.DrawSealPositionText;
            _decoratorList[(int)Tolerance.WireAngle]    = ScanImageDecorators.DrawWireAngleText;
            _decoratorList[(int)Tolerance.WirePosition] = ScanImageDecorators.DrawWirePositionText;
            _decoratorList[(int)Tolerance.StripLength]  = ScanImageDecorators.DrawStripLengthText;
            _decoratorList[(int)Tolerance.ConductorArea]= ScanImageDecorators.DrawConductorAreaText;
        }

        /// <summary>
        /// For each flashing slot the handler is first removed, which does nothing if it is absent,
        /// and is re-added only when _flip was false. The text is therefore present after every
        /// other tick, so it is on for 250 ms and off for 250 ms.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            for (int i = 0; i < _flash.Length; ++i)
                if (_flash[i]) {
                    Decorators -= _decoratorList[i];
                    if (_flip[i])
                        Decorators -= _decoratorList[i];
                    else
                        Decorators += _decoratorList[i];
                    _flip[i] = !_flip[i];
                }
            // Only the text band is invalidated, but OnPaint still rebuilds the whole bitmap.
            Invalidate(_indicatorText);
        }

        /// <summary>
        /// Only the flags are reset. Text handlers already subscribed stay in place until Draw
        /// removes them for slots that are not flashing.
        /// </summary>
        public void ClearFlashes()
        {
            for (int i = 0; i < _flash.Length; ++i)
                _flash[i] = _flip[i] = false;
        }

        public void SetFlash(Tolerance t, bool enabled)
        {
            _flash[(int)t] = enabled;
        }

        /// <summary>
        /// Indexes the array directly, so any value outside 0 to 4 throws IndexOutOfRangeException.
        /// </summary>
        public void SetFlash(int t, bool enabled)
        {
            _flash[t] = enabled;
        }

        private void OnResize(object sender, EventArgs e)
        {
            // For example, a height of 180 puts the band's top at 120; the band's height runs past
            // the bottom edge and is clipped.
            _indicatorText = new Rectangle(0, Height * 2 / 3, Width, Height);
            // While stretching, the fixed 300x180 canvas is kept. A zero width or height is
            // skipped because a Bitmap cannot be created with a zero dimension.
            if (_stretch | Width==0 | Height==0)
                return;
            if (_state.Bitmap != null)
                _state.Bitmap.Dispose();
            if (_state.Graphics != null)
                _state.Graphics.Dispose();
            _state.Bitmap = new Bitmap(Width, Height);
            _state.Graphics = Graphics.FromImage(_state.Bitmap);

            Invalidate();
        }

        public string Message
        {
            get { return _state.Message; }
            set { _state.Message = value; }
        }

        public void Draw(ScanData image)
        {
            if (image.WidthData != null) {
                if (!image.WidthData.IsBlank) {
                    if ((image.Measurements == null) || (image.WidthData == null))
                        _state.Message = _state.TextUnits.CorruptDataText;
                    bool flash = false;
                    for (int i=0; i<_flash.Length; ++i){
                        // Flashing is allowed only in Learning mode. Every slot that does not
                        // flash has its text handler removed, which also clears any handler the
                        // timer left subscribed.
                        if (_flash[i] && (image.Measurements != null) && (image.Measurements.ModeFlag == Modes.Learning))
                            flash = true;
                        else
                        Decorators -= _decoratorList[i];
                    }
                    // The timer runs only while at least one slot qualified above.
                    _timer.Enabled = flash;
                    _state.ScanData = image; 
                }
            } else if (image.StartData == null) {
                ClearImage();
            }
            // in any case, repaint to pick up any new messages
            Invalidate();
        }

        /// <summary>
        /// Disposes and drops the stored scan, so the next paint takes the no-data path in
        /// DrawToBitmap.
        /// </summary>
        public void ClearImage()
        {
            if (_state.ScanData != null) {
                _state.ScanData.Dispose();
                _state.ScanData = null;
            }
        }

        private void DrawToBitmap()
        {
            DrawToBitmap(false);
        }

        private void DrawToBitmap(bool reversePlot)
        {
            _state.Graphics.Clear(_state.Colors.Background);
            _state.ReversePlot = reversePlot;
            // The invocation list is captured before any decorator runs, so the Learn text check
            // below sees the same set that was drawn.
            Delegate[] decorators = null;
            try {
                // save decorators as they will be needed after draw completes
                if (Decorators != null)
                    decorators = Decorators.GetInvocationList();
                // draw the image
                DecoratorEventArgs e = new DecoratorEventArgs(_state);
                // Full drawing needs both ScanData and its StartData; otherwise only the
                // decorators run.
                if ((_state.ScanData != null) && (_state.ScanData.StartData != null)) {
                    DrawPreDecorators(e);
                    if (!_blank)
                        DrawImage(reversePlot);
                    DrawDecorators(e);
                    DrawPostDecorators(e);
                    _state.Graphics.DrawString(_state.Message, _state.Fonts.Normal, _state.Brushes.Fail, 0,0);
                    // A string Tag is written into the right half of the control, starting at the
                    // top.
                    String tag = this.Tag as String;
                    if (tag != null) {
                        Rectangle r = new Rectangle(this.Width/2, 0, this.Width/2 , this.Height);
                        _state.Graphics.DrawString(tag, _state.Fonts.Normal, _state.Brushes.Text, r);
                    }
                }
                else if (Decorators != null) {
                    DrawDecorators(e);
                    // If DrawLearnText is subscribed, the bitmap is cleared to yellow and only
                    // that handler is drawn again. This hides all other decorator output on the
                    // no-data path.
                    foreach (EventHandler<DecoratorEventArgs> eh in decorators) {
                        if (eh == ScanImageDecorators.DrawLearnText) {
                            _state.Graphics.Clear(Color.Yellow);
                            eh(this, new DecoratorEventArgs(_state));
                        }
                    }
                }
                if (CommDecorators != null) {
                    CommDecorators(this, e);
                }
            } catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Because OnPaint covers the whole client area with the bitmap, erasing the background
        /// first would only cause flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing to prevent refresh flicker
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // ReversePlot picks the column order: true walks the samples from last to first.
            if (ReversePlot) {
                DrawToBitmap(true);
            } else {
                DrawToBitmap();
            }
 
            // paint the bitmap
            if (_stretch)
                e.Graphics.DrawImage(_state.Bitmap, ClientRectangle, _sourceRectangle, GraphicsUnit.Pixel);
            else
                e.Graphics.DrawImage(_state.Bitmap, 0, 0);
        }

        /// <summary>
        /// Each handler runs in its own try block, so one failing decorator does not stop the
        /// others or abort the paint.
        /// </summary>
        private void DrawDecorators(DecoratorEventArgs e)
        {
            if (Decorators != null) {
                foreach (EventHandler<DecoratorEventArgs> d in Decorators.GetInvocationList())
                    try { d(this, e); }
                    catch { }
            }
        }

        /// <summary>
        /// Same per-handler isolation as DrawDecorators, applied to the pre-plot handlers.
        /// </summary>
        private void DrawPreDecorators(DecoratorEventArgs e)
        {
            if (PreDecorators != null) {
                foreach (EventHandler<DecoratorEventArgs> d in PreDecorators.GetInvocationList())
                    try { d(this, e); }
                    catch { }
            }
        }

        /// <summary>
        /// Same per-handler isolation, applied to the post-plot handlers.
        /// </summary>
        private void DrawPostDecorators(DecoratorEventArgs e)
        {
            if (PostDecorators != null) {
                foreach (EventHandler<DecoratorEventArgs> d in PostDecorators.GetInvocationList())
                    try { d(this, e); }
                    catch { }
            }
        }

        private void DrawImage()
        {
            DrawImage(false);
        }

        /// <summary>
        /// Computes extents and draws only when Segments is null. It returns early if either sample
        /// array or Measurements is missing.
        /// </summary>
        private void DrawImage(bool reversePlot)
        {
            _state.SynchronizeArrays();
            if ((_state.Widths==null)||(_state.Starts==null))
                return;
            if (_state.Segments == null) {
                _state.ScanUnits.StartIndex = -1;
                int lowStart    = 255;
                int highStart   = 0;
                int maxCount = _state.Widths.Length;
                _state.ScanUnits.EndIndex = maxCount - 1;
                // EndIndex becomes the last column whose nonzero width is followed by a zero;
                // later matches overwrite earlier ones. For widths [0,3,4,0,2,0], matches occur at
                // 2 and 4, giving 4. With no such transition it stays at maxCount-1.
                for (int i = 0; i + 1 < maxCount; ++i)
                    if ((_state.Widths[i] != 0) && (_state.Widths[i + 1] == 0))
                        _state.ScanUnits.EndIndex = i;

                // StartIndex is the first nonzero column. HighIndex is the column with the
                // smallest start, and LowIndex is the column with the largest start+width. Both
                // only consider columns at or before EndIndex, and ties keep the earlier column.
                for (int i = 0; i < maxCount; ++i) {
                    if ((_state.Widths[i] != 0) && (_state.ScanUnits.StartIndex == -1)) {
                        _state.ScanUnits.StartIndex = i;
                    }
                    int next = i + 1;
                    if ((_state.Widths[i] != 0) && (next < maxCount) && (_state.Widths[next] == 0)) {
                        _state.ScanUnits.EndIndex = i;
                    }
                    if ((lowStart > _state.Starts[i]) && (i <= _state.ScanUnits.EndIndex)) {
                        lowStart = _state.Starts[i];
                        _state.ScanUnits.HighIndex = i;
                    }
                    if ((highStart < _state.Starts[i] + _state.Widths[i]) && (i <= _state.ScanUnits.EndIndex)) {
                        highStart = _state.Starts[i] + _state.Widths[i];
                        _state.ScanUnits.LowIndex = i;
                    }
                }
                MeasurementsSettings ms = _state.ScanData.Measurements;
                if (ms == null)
                    return;
                // With a scale of 2 and Starts[0] of 40, the offset is -(80)/2 = -40. At a scale
                // of exactly 1 the offset is 0.
                _state.ScanUnits.DrawOffset = (_state.ScanData.ScaleWidth != 1f) ? (int)(-(_state.Starts[0] * _state.ScanData.ScaleWidth) / 2f) : 0;

                // adjust draw location based on scale factor so the signal is visible above and below the center of the drawing
                int heightAdj = (int)(_state.ScanUnits.ScaleHeight / 2f + 0.5f);
                // For a ScaleHeight of 180, heightAdj is 90 and midAdj is 45.
                int midAdj = heightAdj / 2;
                if (_state.UseStartData) {
                    // adjust position of signal
                    byte startHighInPixels = (byte)(_state.Starts[_state.ScanUnits.HighIndex] * _state.ScanData.ScaleWidth);
                    lowStart = midAdj + startHighInPixels + _state.ScanUnits.DrawOffset;
                    if (_state.ScanUnits.HighIndex > _state.ScanUnits.LowIndex) { // shift conductor down into the slot
                        // Each pass raises DrawOffset by one until the topmost column's start is
                        // at pixel 0 or lower.
                        while (lowStart < 0) {
                            _state.ScanUnits.DrawOffset += 1;
                            lowStart = midAdj + startHighInPixels + _state.ScanUnits.DrawOffset;
                        }
                    } else if (_state.ScanUnits.HighIndex < _state.ScanUnits.LowIndex) { // shift conductor up into the slot
                        byte widthLowInPixels = (byte)(_state.Widths[_state.ScanUnits.LowIndex] * _state.ScanData.ScaleWidth);
                        byte startLowInPixels = (byte)(_state.Starts[_state.ScanUnits.LowIndex] * _state.ScanData.ScaleWidth);
                        highStart = (midAdj + startLowInPixels) + _state.ScanUnits.DrawOffset + widthLowInPixels;
                        int maxHeight = _state.ScanUnits.ScaleHeight;
                        // Each pass lowers DrawOffset by one until the bottom edge of the LowIndex
                        // column is no lower than ScaleHeight.
                        while (highStart > maxHeight) {
                            _state.ScanUnits.DrawOffset -= 1;
                            highStart = (midAdj + startLowInPixels) + _state.ScanUnits.DrawOffset + widthLowInPixels;
                        }
                    }
                }

                // makes a difference when slug is on left side for pixels greater than midPoint
                int pxStripLengthLimit = (ms.AnalysisMode == AnalysisMode.StripSlug)
                    ? ms.SealPositionActual * LpaOps.ScaleUpFactor
                    : (_state.ScanData.AnalysisMode == AnalysisMode.OverLength)
                    ? maxCount : ms.StripLengthPixels * LpaOps.ScaleUpFactor;
                int pxSealPositionLimit = (ms.WirePositionActual - ms.SealPositionLeft) * LpaOps.ScaleUpFactor;
                int pxConductorAreaLimit = (ms.AnalysisMode == AnalysisMode.StripSlug)
                    ? ms.StripLengthPixels * LpaOps.ScaleUpFactor
                    : (ms.WirePositionActual - ms.SealPositionActual) * LpaOps.ScaleUpFactor;

                bool smoothCond = false;
                bool stripLengthOrConductorArea = (ms.MeasurementFail == MeasurementFail.ConductorArea) || (ms.MeasurementFail == MeasurementFail.StripLength);
                Point[] pa = null;
                if (reversePlot) {
                    // n counts output pixels from 0 while i walks down to index 1, so column 0 is
                    // never drawn. The limits are mirrored as maxCount minus the limit, and
                    // zero-width columns still advance n, which leaves a gap.
                    for (int i = maxCount - 1, n = 0; i > 0; --i) {
                        bool useStripe = false;
                        if (_state.Widths[i] != 0) {
                            ushort w = (ushort)(_state.Widths[i] * _state.ScanData.ScaleWidth);
                            ushort s = 0;
                            if (_state.Starts != null)
                                s = (ushort)(_state.Starts[i] * _state.ScanData.ScaleWidth);
                            Brush fillBrush;
                            if ((ms.AnalysisMode == AnalysisMode.StripSlug) && (n < (maxCount - pxConductorAreaLimit))) {
                                fillBrush = _state.Brushes.Conductor;
                                useStripe = true;
                            } else if (n < maxCount - pxStripLengthLimit)
                                fillBrush = _state.Brushes.Strip;
                            else if (n < maxCount - pxConductorAreaLimit) {
                                fillBrush = _state.Brushes.Conductor;
                                useStripe = true;
                            } else if ((ms.AnalysisMode != AnalysisMode.StripSlug) && (n < maxCount - pxSealPositionLimit))
                                fillBrush = _state.Brushes.Seal;
                            else {
                                fillBrush = _state.Brushes.Conductor;
                                useStripe = true;
                            }
                            Brush useStripeBrush = useStripe ? _state.Brushes.Stripe : null;
                            if (_state.UseStartData && (_state.Starts != null)) // This allows starts of zero to be drawn correctly - stick should not start on the top or full scale will be wrong
                                ScanImageDecorators.FillRectangle(_state, fillBrush, useStripeBrush, n++, midAdj + s + _state.ScanUnits.DrawOffset, 1, w);
                            else {
                                // For w=7, halfWidth is 4 and the bar spans 8 pixels starting at
                                // heightAdj-4, so it stays centred on heightAdj with an even
                                // height.
                                int halfWidth = (w + 1) / 2;
                                ScanImageDecorators.FillRectangle(_state, fillBrush, useStripeBrush, n++, heightAdj - halfWidth, 1, halfWidth * 2);
                            }
                        } else
                            ++n;
                    }
                } else {
                    // Starts at the first nonzero column. Zero-width columns do not advance n
                    // here, so gaps close up, unlike the reverse loop.
                    for (int i = (_state.ScanUnits.StartIndex != -1) ? _state.ScanUnits.StartIndex : 0, n = 0; i < maxCount; ++i) {
                        bool useStripe = false;
                        if (_state.Widths[i] != 0) {
                            ushort w = (ushort)(_state.Widths[i] * _state.ScanData.ScaleWidth);
                            ushort s = 0;
                            if (_state.Starts != null)
                                s = (ushort)(_state.Starts[i] * _state.ScanData.ScaleWidth);
                            Brush fillBrush;
                            // Zones are tested from the far end: beyond the strip limit is strip,
                            // beyond the conductor limit is striped conductor, beyond the seal
                            // limit is seal, and the rest is striped conductor. StripSlug mode
                            // checks the conductor limit first and has no seal zone.
                            if ((ms.AnalysisMode == AnalysisMode.StripSlug) && (n > pxConductorAreaLimit)) {
                                fillBrush = _state.Brushes.Conductor;
                                useStripe = true;
                            } else if (n > pxStripLengthLimit) {
                                fillBrush = _state.Brushes.Strip;
                                smoothCond = pa != null;
                            } else if (n > pxConductorAreaLimit) {
                                fillBrush = _state.Brushes.Conductor;
                                useStripe = true;
                            } else if ((ms.AnalysisMode != AnalysisMode.StripSlug) && (n > pxSealPositionLimit))
                                fillBrush = _state.Brushes.Seal;
                            else {
                                fillBrush = _state.Brushes.Conductor;
                                useStripe = true;
                            }
                            if (!smoothCond) {
                                Brush useStripeBrush = useStripe ? _state.Brushes.Stripe : null;
                                if (_state.UseStartData) // This allows starts of zero to be drawn correctly - stick should not start on the top or full scale will be wrong
                                    ScanImageDecorators.FillRectangle(_state, fillBrush, useStripeBrush, n++, midAdj + s + _state.ScanUnits.DrawOffset, 1, w);
                                else {
                                    int halfWidth = (w + 1) / 2;
                                    ScanImageDecorators.FillRectangle(_state, fillBrush, useStripeBrush, n++, heightAdj - halfWidth, 1, halfWidth * 2);
                                }
                            } else {
                                ScanImageDecorators.FillRegion(_state, fillBrush, null, pa);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when UseStartData is off, along with Widths[0] and Starts[0] (start 0
        /// if Starts is null). When UseStartData is on, both outputs are zero.
        /// </summary>
        private bool GetSmoothCond(out ushort width0, out ushort start0)
        {
            start0 = 0;
            width0 = 0;
            if (!_state.UseStartData) {
                width0 = _state.Widths[0];
                if (_state.Starts != null)
                    start0 = _state.Starts[0];
            }
            return !_state.UseStartData;
        }

        /// <summary>
        /// Replaces this control's Decorators with the handlers of the given control, in the same
        /// order.
        /// </summary>
        public void SetDecorators(ScanImage image)
        {
            Decorators = null;
            foreach (EventHandler<DecoratorEventArgs> d in image.Decorators.GetInvocationList())
                Decorators += d;
        }

        /// <summary>
        /// Passes the flag straight through to the shared state that decorators read.
        /// </summary>
        public bool ColorConductor { get { return _state.ColorConductor; } set { _state.ColorConductor = value; } }    

        /// <summary>
        /// Designer-style setup that only sets the control's Name between SuspendLayout and
        /// ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // ScanImage
            this.Name = "ScanImage";
            this.ResumeLayout(false);
        }
    }
}
