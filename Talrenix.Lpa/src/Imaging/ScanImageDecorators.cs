/*
 * Draws measurement overlays onto a scan profile image held in a ScanImageState: vertical marker
 * lines with labelled arrow flags for strip length, conductor area, wire, seal and strip
 * positions, bad-pixel ticks, a grid, legend texts and status banners. Each public decorator is an
 * EventHandler<DecoratorEventArgs> field that casts e.State to ScanImageState and draws on its
 * Graphics. Positions are worked out in scan units, with ProfilePoints across and ScaleHeight
 * down, and XRatio and YRatio turn them into bitmap pixels; the legend and status texts are placed
 * in raw bitmap pixels instead. Measurement values are multiplied by LpaOps.ScaleUpFactor and
 * mirrored when ReversePlot is set. Width samples are read from Widths at an index clamped by
 * ValidateLimit.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

using Talrenix.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Imaging
{
    public static class ScanImageDecorators
    {
        #region methods
        /// <summary>
        /// Maps a vertical scan-unit coordinate to a bitmap pixel row, scaling ScaleHeight onto
        /// Bitmap.Height and shifting the result down by one pixel.
        /// </summary>
        internal static int YRatio(ScanImageState s, int y)
        {
            // The multiply comes before the integer divide so that precision is kept, and the
            // result truncates. Example: y 500, Bitmap.Height 300, ScaleHeight 1000 gives
            // 500*300/1000 + 1 = 151.
            return ((y * s.Bitmap.Height) / s.ScanUnits.ScaleHeight) + 1;
        }
        /// <summary>
        /// Maps a horizontal scan-unit coordinate to a bitmap pixel column. The divisor is the
        /// length of the Widths array when width data is present, and ProfilePoints otherwise.
        /// </summary>
        internal static int XRatio(ScanImageState s, int x)
        {
            int dw;
            // Both conditions must hold before Widths.Length is used. Blank width data falls back
            // to ProfilePoints even when Widths is set.
            if (!s.ScanData.WidthData.IsBlank && (s.Widths != null))
            {
                dw = s.Widths.Length;
            }
            else
            {
                dw = s.ScanUnits.ProfilePoints;
            }
            // Example: x 1000, Bitmap.Width 600, dw 2000 gives 1000*600/2000 + 1 = 301. Callers
            // also pass widths and heights through this method, so every mapped size gains the
            // same extra pixel.
            return ((x * s.Bitmap.Width) / dw) + 1;
        }
        /// <summary>
        /// Draws a line between two scan-unit points by mapping each end through XRatio and YRatio.
        /// </summary>
        private static void DrawLine(ScanImageState s, Pen pen,
            int x1, int y1, int x2, int y2)
        {
            s.Graphics.DrawLine(pen, XRatio(s, x1), YRatio(s, y1),
                XRatio(s, x2), YRatio(s, y2));
        }
        /// <summary>
        /// Draws text with its top-left corner at a scan-unit point, with no box or alignment.
        /// </summary>
        private static void DrawString(ScanImageState s, string msg, Font font, Brush brush, int x, int y)
        {
            s.Graphics.DrawString(msg, font, brush, XRatio(s, x), YRatio(s, y));
        }
        /// <summary>
        /// Draws a marker flag: an optional filled and outlined box, with a triangular point on one
        /// side, and text centred in it. The rectangle is given in scan units. Its point side
        /// decides whether the box sits to the right of the anchor x (left point) or to the left of
        /// it (right point).
        /// </summary>
        private static void DrawString(ScanImageState s, string msg, Font font, Brush foreColor, 
            RectangleF rectangle, StringFormat format,
            bool addPointLeft = false,
            bool addPointRight = false,
            Pen borderColor = null,
            Brush backColor = null) /* fill entire marker including arrow */
        {
            // The width and height are mapped through XRatio and YRatio like coordinates, so each
            // one gets the same +1 shift as a position.
            RectangleF rect = new RectangleF((float)XRatio(s, (int)rectangle.X), 
                (float)YRatio(s, (int)rectangle.Y),
                (float)XRatio(s, (int)rectangle.Width),
                (float)YRatio(s, (int)rectangle.Height));
            // A flag whose unmapped right edge reaches ProfilePoints is forced to point right,
            // which moves the box back inside the image. A flag whose X minus Width is below zero
            // is forced to point left. Either rule overrides the caller's flags. DrawGrid relies
            // on this for its text labels.
            if (rectangle.Right >= s.ScanUnits.ProfilePoints)
            {
                addPointLeft = false;
                addPointRight = true;
            }
            else if ((rectangle.X - rectangle.Width) < 0)
            {
                addPointLeft = true;
                addPointRight = false;
            }
            // The arrow tip sticks out from the box by half the box height in pixels.
            int elevation = (int)rect.Height / 2;
            if (addPointLeft) // sub rect to the right to make room for arrow
            {
                // Example: a mapped box at X 100, width 50, height 20 gives elevation 10. The box
                // moves to X 112, so its arrow tip lands at 102, just right of the anchor.
                rect.Offset(elevation + 2, 0);
            }
            else if (addPointRight) // sub rect to the left
            {
                // Same example with a right point: X becomes 100 - 10 - 50 - 3 = 37. The right
                // edge is then 87 and the tip is 97, just left of the anchor.
                rect.Offset(-elevation - rect.Width - 3, 0);
            }
            int rectLeft = (int)rect.X;
            int rectRight = (int)(rect.X + rect.Width);
            int arrowLeft = rectLeft - elevation;
            int arrowRight = rectRight + elevation;
            int middleY = (int)(rect.Y + (rect.Height / 2));
            int top = (int)rect.Y;
            int bottom = (int)(rect.Y + rect.Height);
            Point upperLeft = new Point { X = rectLeft, Y = top };
            Point upperRight = new Point { X = rectRight, Y = top };
            Point right = new Point { X = arrowRight, Y = middleY };
            Point lowerRight = new Point { X = rectRight, Y = bottom };
            Point lowerLeft = new Point { X = rectLeft, Y = bottom };
            Point left = new Point { X = arrowLeft, Y = middleY };
            // Each outline repeats upperLeft at the end so that DrawLines closes the shape.
            // addPointRight is tested first, so it takes precedence over the combined case.
            Point[] points = null;
            if (addPointRight)
            {
                points = new Point[] { upperLeft, upperRight, right, lowerRight,
                    lowerLeft, upperLeft };
            }
            else if (addPointRight & addPointLeft)
            {
                points = new Point[] { upperLeft, upperRight, right, lowerRight,
                    lowerLeft, left, upperLeft };
            }
            else if (addPointLeft)
            {
                points = new Point[] { upperLeft, upperRight, lowerRight,
                    lowerLeft, left, upperLeft };
            }
            else
            {
                points = new Point[] { upperLeft, upperRight, lowerRight,
                    lowerLeft, upperLeft };
            }
            // Fill goes first, then border, then text, so the text is drawn over the filled
            // background. A null backColor or borderColor skips that layer.
            if (backColor != null)
            {
                s.Graphics.FillPolygon(backColor, points);
            }
            if (borderColor != null)
            {
                s.Graphics.DrawLines(borderColor, points);
            }
            s.Graphics.DrawString(msg, font, foreColor, rect, format);
        }

        /// <summary>
        /// Builds a closed four-corner outline of the conductor around yCenter, from stripStart to
        /// the last non-zero width, in bitmap pixels ready for FillRegion. The left edge height
        /// comes from Widths[stripStart] and the right edge height from the width 10 samples before
        /// the right end.
        /// </summary>
        internal static Point[] DrawWireSmooth(ScanImageState s, int stripStart, int yCenter)
        {
            // With no zero width at or after stripStart, the right end defaults to the last
            // sample.
            int xRight = s.Widths.Length - 1;
            int x, deltaY, y;
            for (int i = stripStart; i < s.Widths.Length; i++)
            {
                if (s.Widths[i] == 0)
                {
                    xRight = i - 1;
                    break;
                }
            }
            // Reads ten samples left of xRight, so xRight must be at least 10 for this index to be
            // in range.
            int xRightDelta = (int)(s.Widths[xRight - 10] * s.ScanData.ScaleWidth);
            x = XRatio(s, stripStart);
            // Half-height rounds up. Example: width 40 at ScaleWidth 1.5 gives 60, and (60+1)/2 =
            // 30, so the left edge spans yCenter-30 to yCenter+30.
            deltaY = ((int)(s.Widths[stripStart] * s.ScanData.ScaleWidth) + 1) / 2;
            y = YRatio(s, yCenter - deltaY);
            Point pointA = new Point { X = x, Y = y };
            x = XRatio(s, xRight);
            deltaY = ((int)(xRightDelta) + 1) / 2;
            y = YRatio(s, yCenter - deltaY);
            Point pointB = new Point { X = x, Y = y };
            x = XRatio(s, xRight);
            deltaY = ((int)(xRightDelta) + 1) / 2;
            y = YRatio(s, yCenter + deltaY);
            Point pointC = new Point { X = x, Y = y };
            x = XRatio(s, stripStart);
            deltaY = ((int)(s.Widths[stripStart] * s.ScanData.ScaleWidth) + 1) / 2;
            y = YRatio(s, yCenter + deltaY);
            Point pointD = new Point { X = x, Y = y };
            // first point is last point
            return new Point[] { pointA, pointB, pointC, pointD, pointA };
        }
        /// <summary>
        /// Fills and/or outlines a pixel polygon, such as the one from DrawWireSmooth. An empty
        /// array draws nothing. A null brush or pen skips that part.
        /// </summary>
        internal static void FillRegion(ScanImageState s, Brush backColor,
            Pen borderColor, Point[] points)
        {
            if (points.Length == 0)
            {
                return;
            }
            if (backColor != null)
            {
                s.Graphics.FillPolygon(backColor, points);
            }
            if (borderColor != null)
            {
                s.Graphics.DrawLines(borderColor, points);
            }
        }
        /// <summary>
        /// Fills a scan-unit rectangle after mapping it to pixels. This leaves
        /// Graphics.SmoothingMode set to AntiAlias for later drawing.
        /// </summary>
        internal static void FillRectangle(ScanImageState s, Brush b, int x, int y,
            int width, int height)
        {
            s.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            s.Graphics.FillRectangle(b, XRatio(s, x), YRatio(s, y), XRatio(s, width),
                YRatio(s, height));
        }
        /// <summary>
        /// Fills a scan-unit rectangle with the wire brush, or as three horizontal bands of wire,
        /// stripe and wire at 40/20/40 percent of the height when a visible stripe is given.
        /// </summary>
        internal static void FillRectangle(ScanImageState s, Brush wire, Brush stripe, int x, int y,
            int width, int height)
        {
            s.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var xInScreen = XRatio(s, x);
            var yInScreen = YRatio(s, y);
            var widthInScreen = XRatio(s, width);
            var heightInScreen = YRatio(s, height);
            Boolean useSimpleRect;
            // The stripe is read as a SolidBrush, and a fully transparent colour (alpha 0) is
            // treated the same as no stripe.
            if (stripe != null)
            {
                var c = (stripe as SolidBrush).Color;
                useSimpleRect = (c.A == 0);
            }
            else
            {
                useSimpleRect = true;
            }
            if (useSimpleRect)
            {
                s.Graphics.FillRectangle(wire, xInScreen, yInScreen, widthInScreen, heightInScreen);
                return;
            }
            // Example: a mapped height of 50 gives bands of 20, 10 and 20 pixels starting at y,
            // y+20 and y+30. Truncation can leave the bands a pixel or two short of the full
            // height.
            var part1Height = (int)((float)heightInScreen * 0.4f);
            var part2Height = (int)((float)heightInScreen * 0.2f);
            s.Graphics.FillRectangle(wire, xInScreen, yInScreen, widthInScreen, part1Height);
            s.Graphics.FillRectangle(stripe, xInScreen, yInScreen + part1Height , widthInScreen, part2Height);
            s.Graphics.FillRectangle(wire, xInScreen, yInScreen + part1Height + part2Height, widthInScreen, part1Height);
        }
        /// <summary>
        /// Outlines a scan-unit rectangle in pixels. Its size also goes through the ratio mapping.
        /// </summary>
        internal static void DrawRectangle(ScanImageState s, Pen p, int x, int y,
            int width, int height)
        {
            s.Graphics.DrawRectangle(p, XRatio(s, x), YRatio(s, y), XRatio(s, width),
                YRatio(s, height));
        }
        /// <summary>
        /// Clamps an index into Widths or Starts to the range 1..arrayLength-1. Example: with
        /// length 500, 0 becomes 1 and 700 becomes 499.
        /// </summary>
        private static int ValidateLimit(int value, int arrayLength)
        {
            if (value < 1)
            {
                return 1;
            }
            else if (value >= arrayLength)
            {
                return arrayLength - 1;
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// Returns the fixed factor 0.028 for every version. The marker labels multiply scaled-up
        /// measurement values by it and print the result with three decimals.
        /// </summary>
        private static float Get_mm_Scale(Talrenix.Lpa.Protocol.Version ver)
        {
            float scale = 0.028f;
            return scale;
        }
        #endregion

        #region events
        /// <summary>
        /// Flag size in scan units. It goes through XRatio and YRatio in DrawString, so the
        /// on-screen size follows the bitmap scale.
        /// </summary>
        private static int _flagWidth = 200;
        private static int _flagHeight = 25;

        /// <summary>
        /// Draws the strip-length marker: a vertical line from below the conductor's lower edge up
        /// to the top, plus a flag above the centre showing StripLengthActual. In OverLength mode
        /// the line is placed at the full Widths length instead of StripLengthPixels.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawStripLength =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null) ||
                    (s.Widths == null) || (s.ScanData.Measurements == null))
                {
                    return;
                }
                MeasurementsSettings m = s.ScanData.Measurements;
                // yHalf is the vertical centre in scan units, rounded to nearest.
                int yHalf = (int)((float)s.ScanUnits.ScaleHeight / 2.0F + 0.5F);
                int stripLengthOffset = (int)(s.ScanUnits.ScaleHeight * s.DrawOffset);
                int xLess = (s.ScanData.AnalysisMode == Talrenix.Lpa.Protocol.AnalysisMode.OverLength) ?
                    s.Widths.Length :
                    (m.StripLengthPixels * LpaOps.ScaleUpFactor);
                // The width sample is taken at the unmirrored position plus StartIndex, clamped
                // into the array. Mirroring for ReversePlot happens after this, so it only moves
                // where the line is drawn.
                int xLessDelta = ValidateLimit(xLess + s.ScanUnits.StartIndex, s.Widths.Length);
                int yLessDelta = (int)((s.Widths[xLessDelta] * s.ScanData.ScaleWidth) / 2f + 0.5f);

                if (s.ReversePlot)
                {
                    xLess = s.ScanUnits.ProfilePoints - xLess;
                }
                // The line's lower end is half the local conductor width below centre, plus the
                // DrawOffset fraction of ScaleHeight.
                int yLess = yHalf + yLessDelta + stripLengthOffset;
                int yTop = 0;

                // When start data is in use, the draw x is kept within 0 and the shorter of Widths
                // and Starts.
                if (s.UseStartData && (s.Starts != null))
                {
                    if (xLess < 0)
                    {
                        xLess = 0;
                    }
                    if ((xLess >= s.Widths.Length) || (xLess >= s.Starts.Length))
                    {
                        xLess = Math.Min(s.Widths.Length, s.Starts.Length) - 1;
                    }
                }
                DrawLine(s, s.Pens.StripLength, xLess, yLess, xLess, yTop);

                // Learning mode draws only the line. Every other mode also adds the value flag.
                if (s.ScanData.Measurements.ModeFlag != Modes.Learning)
                {
                    int x = xLess;
                    // Example: ScaleHeight 1000 gives yHalf 500 and y = 500 - 300 - 25 = 175, so
                    // the flag sits above the centre.
                    int y = (int)(yHalf - yHalf * 0.60F) - _flagHeight;
                    var flag = new RectangleF(x, y, _flagWidth, _flagHeight);

                    if ((s == null) || (s.ScanData == null) ||
                        (s.ScanData.Measurements == null))
                    {
                        return;
                    }
                    float scale = Get_mm_Scale(s.ScanData.Measurements.Version);
                    int value = m.StripLengthActual * LpaOps.ScaleUpFactor;
                    // StripSlug mode shows a placeholder instead of a number. Otherwise the label
                    // is value*0.028 formatted with three decimals.
                    string msg = (s.ScanData.AnalysisMode == Talrenix.Lpa.Protocol.AnalysisMode.StripSlug) ? "???" : string.Format("{0:F3}", value * scale);
                    // The flag is filled with the fail brush only when the StripLength bit is set
                    // in MeasurementFail, and with Snow otherwise.
                    Brush failBrush = ((s.ScanData.Measurements.MeasurementFail &
                        MeasurementFail.StripLength) == MeasurementFail.StripLength) ?
                        s.Brushes.Fail : Brushes.Snow;
                    Pen borderPen = new Pen(s.Pens.StripLength.Color);
                    // Labels longer than five characters get a new 6 pt font, which is disposed
                    // below. Shorter labels use the shared legend font, which must not be disposed
                    // here. Example: "1.234" uses the legend font and "12.345" uses the 6 pt font.
                    Font font = (msg.Length > 5) ?
                        new Font(s.Fonts.Legend.FontFamily.Name, 6, FontStyle.Regular) : s.Fonts.Legend;
                    // The arrow points left for a normal plot and right for a reversed one, so the
                    // flag always extends toward the unmeasured side.
                    DrawString(s, msg, font, Brushes.Black, flag,
                        ImagingOps.MiddleCenter, !s.ReversePlot, s.ReversePlot, borderPen, 
                        failBrush);
                    borderPen.Dispose();
                    if (msg.Length > 5)
                    {
                        font.Dispose();
                    }
                }
            };

        /// <summary>
        /// Draws two short horizontal lines bracketing the conductor's top and bottom edges, 50
        /// scan units long, just before the wire position (or the strip length in StripSlug mode).
        /// It also adds a flag showing the conductor area as an offset from 100 percent.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawConductorArea =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null) || (s.Widths == null) ||
                    (s.Starts == null) || (s.ScanData.Measurements == null))
                {
                    return;
                }
                int xLess = (s.ScanData.AnalysisMode == Protocol.AnalysisMode.StripSlug) ?
                    s.ScanData.Measurements.StripLengthPixels :
                    s.ScanData.Measurements.WirePositionActual;
                // The bracket starts 20 scan units before the scaled position. The width sample is
                // then taken two more samples back and clamped at 0.
                xLess = (xLess * LpaOps.ScaleUpFactor) - 20;
                int xLessDelta = ValidateLimit(xLess + s.ScanUnits.StartIndex, s.Starts.Length);
                xLessDelta -= 2;
                if (xLessDelta < 0)
                {
                    xLessDelta = 0;
                }
                int yHalf = (int)((float)s.ScanUnits.ScaleHeight / 2.0F + 0.5F);
                int halfStartData = yHalf / 2;
                int yLessTop, yLessBottom;
                // With start data, the top edge is the quarter-height line plus the scaled start
                // value plus ScanUnits.DrawOffset, less a 5-unit margin. The bottom is the top
                // plus the scaled width plus 10. Without start data, both edges are set around the
                // centre with a 5-unit margin.
                if (s.UseStartData)
                {
                    yLessTop = halfStartData + (int)(s.Starts[xLessDelta] * s.ScanData.ScaleWidth) +
                        s.ScanUnits.DrawOffset - 5;
                    yLessBottom = yLessTop + (int)(s.Widths[xLessDelta] * s.ScanData.ScaleWidth) + 10;
                }
                else
                {
                    int yLessDelta = ((int)(s.Widths[xLessDelta] * s.ScanData.ScaleWidth) + 1) / 2;
                    yLessTop = yHalf - yLessDelta - 5;
                    yLessBottom = yHalf + yLessDelta + 5;

                }
                // The lines run 50 units to the right, or 50 units to the left of the mirrored x
                // when ReversePlot is set.
                int xMore = xLess + 50;
                if (s.ReversePlot)
                {
                    xLess = s.ScanUnits.ProfilePoints - xLess;
                    xMore = xLess - 50;
                }
                DrawLine(s, s.Pens.ConductorArea, xLess, yLessTop, xMore, yLessTop);
                DrawLine(s, s.Pens.ConductorArea, xLess, yLessBottom, xMore, yLessBottom);

                if (s.ScanData.Measurements.ModeFlag != Modes.Learning)
                {
                    // This flag is 60 percent of the standard width (120 units) and is vertically
                    // centred on the top bracket line.
                    var decoratorWidth = (int)(_flagWidth * 0.6);
                    int x = xMore;
                    int y = yLessTop - _flagHeight / 2;
                    var flag = new RectangleF(x, y, decoratorWidth, _flagHeight);

                    if ((s == null) || (s.ScanData == null) ||
                        (s.ScanData.Measurements == null))
                    {
                        return;
                    }
                    // Example: ConductorAreaActual 105 gives "5%", and 88 gives "-12%".
                    int value = s.ScanData.Measurements.ConductorAreaActual - 100;
                    string msg = string.Format("{0}%", value);
                    Brush failBrush = ((s.ScanData.Measurements.MeasurementFail &
                        MeasurementFail.ConductorArea) == MeasurementFail.ConductorArea) ?
                        s.Brushes.Fail : Brushes.Snow;
                    Pen borderPen = new Pen(s.Pens.ConductorArea.Color);
                    // Labels longer than three characters use 6 pt and others use 7 pt. Both fonts
                    // are newly created here, so both are disposed after drawing.
                    var bigMsg = msg.Length > 3;
                    Font font = bigMsg ?
                        new Font(s.Fonts.Legend.FontFamily.Name, 6, FontStyle.Regular) : new Font(s.Fonts.Legend.FontFamily.Name, 7, FontStyle.Regular);
                    DrawString(s, msg, font, Brushes.Black, flag,
                        ImagingOps.MiddleCenter, !s.ReversePlot, s.ReversePlot, borderPen,
                        failBrush);
                    font.Dispose();
                    borderPen.Dispose();
                }
            };
        /// <summary>
        /// Draws a dashed vertical line at WirePositionActual from a quarter to three quarters of
        /// the height, plus a flag below the centre with the position label.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawWirePosition =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null) || (s.ScanUnits == null) ||
                    (s.ScanData.Measurements == null) || (s.Widths == null))
                {
                    return;
                }
                int yHalf = (int)((float)s.ScanUnits.ScaleHeight / 2.0F + 0.5F);
                int xLess = (int)(s.ScanData.Measurements.WirePositionActual) * LpaOps.ScaleUpFactor;
                if (s.ReversePlot)
                {
                    xLess = s.ScanUnits.ProfilePoints - xLess;
                }
                int yLess = yHalf + (yHalf / 2);
                int yTop = yHalf - (yHalf / 2);
                // With start data, a mirrored x that went negative is clamped to 0. There is no
                // upper clamp.
                if (s.UseStartData && (s.Starts != null))
                {
                    if (xLess < 0)
                    {
                        xLess = 0;
                    }
                }
                int xLessSealActual;
                Pen wirePen = null;
                Brush wireBrush = null;
                // In StripSlug mode the label shows the wire position minus the strip length, and
                // the flag is always Snow. In other modes it shows the wire position, filled with
                // the fail brush when the WirePosition bit is set.
                if (s.ScanData.Measurements.AnalysisMode == Talrenix.Lpa.Protocol.AnalysisMode.StripSlug)
                {
                    xLessSealActual = (int)(s.ScanData.Measurements.WirePositionActual) * LpaOps.ScaleUpFactor;
                    xLessSealActual -= (s.ScanData.Measurements.StripLengthPixels * LpaOps.ScaleUpFactor);
                    wirePen = s.Pens.WirePosition;
                    wireBrush = Brushes.Snow;
                }
                else
                {
                    bool fail = (s.ScanData.Measurements.MeasurementFail &
                        MeasurementFail.WirePosition) == MeasurementFail.WirePosition;
                    xLessSealActual = (int)(s.ScanData.Measurements.WirePositionActual) * LpaOps.ScaleUpFactor;
                    wirePen = s.Pens.WirePosition;
                    wireBrush = fail ? s.Brushes.Fail : Brushes.Snow;
                }

                // Setting DashStyle changes the shared pen from s.Pens, so the dash stays in
                // effect for anything drawn later with that pen.
                wirePen.DashStyle = DashStyle.Dash;
                DrawLine(s, wirePen, xLess, yLess, xLess, yTop);

                // draw the wire position marker
                if (s.ScanData.Measurements.ModeFlag != Modes.Learning)
                {
                    int x = xLess;
                    // Example: yHalf 500 puts the flag top at 650, below the centre line.
                    int y = (int)(yHalf + yHalf * 0.30F);
                    var flag = new RectangleF(x, y, _flagWidth, _flagHeight);

                    if ((s == null) || (s.ScanData == null) ||
                        (s.ScanData.Measurements == null))
                    {
                        return;
                    }
                    float scale = Get_mm_Scale(s.ScanData.Measurements.Version);
                    string msg = string.Format("{0:F3}", xLessSealActual * scale);
                    Pen borderPen = new Pen(s.Pens.WirePosition.Color);
                    // As in the strip-length flag, only a font created for labels longer than five
                    // characters is disposed. The shared legend font is left alone.
                    Font font = (msg.Length > 5) ?
                        new Font(s.Fonts.Legend.FontFamily.Name, 6, FontStyle.Regular) : s.Fonts.Legend;
                    DrawString(s, msg, font, Brushes.Black, flag,
                        ImagingOps.MiddleCenter, !s.ReversePlot, s.ReversePlot, borderPen, 
                        wireBrush);
                    borderPen.Dispose();
                    if (msg.Length > 5)
                    {
                        font.Dispose();
                    }
                }
            };
        /// <summary>
        /// Draws the seal position as a distance back from the wire position: a vertical line from
        /// the conductor's upper edge down to the bottom, plus a flag showing SealPositionActual.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawSealPosition =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null) || (s.ScanUnits == null) ||
                    (s.Widths == null) || (s.ScanData.Measurements == null))
                {
                    return;
                }
                // note that this uses wire position data
                int xLess = (int)(s.ScanData.Measurements.WirePositionActual) * LpaOps.ScaleUpFactor;
                int xLessSeal = (int)(s.ScanData.Measurements.SealPositionActual) * LpaOps.ScaleUpFactor;
                if (s.ReversePlot)
                {
                    xLess = s.ScanUnits.ProfilePoints - xLess;
                }
                // The width sample is read at the seal value itself plus StartIndex, not at the
                // drawn x.
                int xLessSealDelta = ValidateLimit(xLessSeal + s.ScanUnits.StartIndex, s.Widths.Length);
                int yLessSealDelta = (int)(((float)(s.Widths[xLessSealDelta] * s.ScanData.ScaleWidth) / 2f) + 0.5f);
                int yHalf = (int)((float)s.ScanUnits.ScaleHeight / 2.0F + 0.5F);
                int yLessTop = yHalf - yLessSealDelta;
                // The line runs from half the local width above centre down to the full
                // ScaleHeight.
                int yLessBottom = s.ScanUnits.ScaleHeight;

                // Example: wire 800 and seal 300 draw at 500. With ReversePlot and ProfilePoints
                // 2000, the wire maps to 1200 and the seal draws at 1500.
                int xLessSeal0 = s.ReversePlot ? xLess + xLessSeal : xLess - xLessSeal;
                DrawLine(s, s.Pens.SealPosition, xLessSeal0, yLessTop, xLessSeal0, yLessBottom);

                // draw the seal position marker
                if (s.ScanData.Measurements.ModeFlag != Modes.Learning)
                {
                    int x = xLessSeal0;
                    // Example: yHalf 500 puts this flag top at 800, below the wire-position flag
                    // at 650, so the two labels do not overlap.
                    int y = (int)(yHalf + yHalf * 0.60F);
                    var flag = new RectangleF(x, y, _flagWidth, _flagHeight);

                    if ((s == null) || (s.ScanData == null) ||
                        (s.ScanData.Measurements == null))
                    {
                        return;
                    }
                    float scale = Get_mm_Scale(s.ScanData.Measurements.Version);
                    int value = s.ScanData.Measurements.SealPositionActual * LpaOps.ScaleUpFactor;
                    string msg = string.Format("{0:F3}", value * scale);
                    Brush failBrush = ((s.ScanData.Measurements.MeasurementFail &
                        MeasurementFail.SealPosition) == MeasurementFail.SealPosition) ?
                        s.Brushes.Fail : Brushes.Snow;
                    Pen borderPen = new Pen(s.Pens.SealPosition.Color);
                    // Only the 6 pt font created for labels longer than five characters is
                    // disposed.
                    Font font = (msg.Length > 5) ?
                        new Font(s.Fonts.Legend.FontFamily.Name, 6, FontStyle.Regular) : s.Fonts.Legend;
                    DrawString(s, msg, font, Brushes.Black, flag,
                        ImagingOps.MiddleCenter, !s.ReversePlot, s.ReversePlot, borderPen,
                        failBrush);
                    borderPen.Dispose();
                    if (msg.Length > 5)
                    {
                        font.Dispose();
                    }
                }
            };
        /// <summary>
        /// Draws the strip start from SealPositionActual, but as an absolute position rather than
        /// relative to the wire. ScanUnits is not null-checked before use
        /// here.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawStripStartPosition =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null) ||
                    (s.Widths == null) || (s.ScanData.Measurements == null))
                {
                    return;
                }
                // Unlike DrawSealPosition, the scaled seal value is used directly as the x
                // position, and the width is sampled at that position plus StartIndex.
                int xLess = s.ScanData.Measurements.SealPositionActual * LpaOps.ScaleUpFactor;
                int xLessDelta = ValidateLimit(xLess + s.ScanUnits.StartIndex, s.Widths.Length);
                int yLessDelta = (int)((s.Widths[xLessDelta] * s.ScanData.ScaleWidth) / 2f + 0.5f);
                int yHalf = (int)((float)s.ScanUnits.ScaleHeight / 2.0F + 0.5F);
                if (s.ReversePlot)
                {
                    xLess = s.ScanUnits.ProfilePoints - xLess;
                }
                // yTop holds ScaleHeight, so the line runs from half the local width above centre
                // down to the bottom edge.
                int yLess = yHalf - yLessDelta;
                int yTop = s.ScanUnits.ScaleHeight;
                if (s.UseStartData && (s.Starts != null))
                {
                    if (xLess < 0)
                    {
                        xLess = 0;
                    }
                }
                DrawLine(s, s.Pens.SealPosition, xLess, yLess, xLess, yTop);

                // draw the seal position marker
                if (s.ScanData.Measurements.ModeFlag != Modes.Learning)
                {
                    // The flag uses the same vertical slot as the seal flag, yHalf*1.6.
                    int x = xLess;
                    int y = (int)(yHalf + yHalf * 0.60F);
                    var flag = new RectangleF(x, y, _flagWidth, _flagHeight);

                    if ((s == null) || (s.ScanData == null) ||
                        (s.ScanData.Measurements == null))
                    {
                        return;
                    }
                    float scale = Get_mm_Scale(s.ScanData.Measurements.Version);
                    int value = s.ScanData.Measurements.SealPositionActual * LpaOps.ScaleUpFactor;
                    string msg = string.Format("{0:F3}", value * scale);
                    Brush failBrush = ((s.ScanData.Measurements.MeasurementFail &
                        MeasurementFail.SealPosition) == MeasurementFail.SealPosition) ?
                        s.Brushes.Fail : Brushes.Snow;
                    Pen borderPen = new Pen(s.Pens.SealPosition.Color);
                    // Only a font created here for labels longer than five characters is disposed.
                    Font font = (msg.Length > 5) ?
                        new Font(s.Fonts.Legend.FontFamily.Name, 6, FontStyle.Regular) : s.Fonts.Legend;
                    DrawString(s, msg, font, Brushes.Black, flag,
                        ImagingOps.MiddleCenter, !s.ReversePlot, s.ReversePlot, borderPen,
                        failBrush);
                    borderPen.Dispose();
                    if (msg.Length > 5)
                    {
                        font.Dispose();
                    }
                }
            };

        /// <summary>
        /// Same as the strip-length marker but always at StripLengthPixels, with no OverLength or
        /// StripSlug handling. ScanUnits is used without a null check.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawStripEndPosition =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null) ||
                    (s.Widths == null) || (s.ScanData.Measurements == null))
                {
                    return;
                }
                // The line position always comes from StripLengthPixels, whatever the analysis
                // mode.
                int xLess = s.ScanData.Measurements.StripLengthPixels * LpaOps.ScaleUpFactor;
                int xLessDelta = ValidateLimit(xLess + s.ScanUnits.StartIndex, s.Widths.Length);
                int yLessDelta = (int)((s.Widths[xLessDelta] * s.ScanData.ScaleWidth) / 2f + 0.5f);
                int yHalf = (int)((float)s.ScanUnits.ScaleHeight / 2.0F + 0.5F);
                int stripLengthOffset = (int)(s.ScanUnits.ScaleHeight * s.DrawOffset);
                if (s.ReversePlot)
                {
                    xLess = s.ScanUnits.ProfilePoints - xLess;
                }
                // The lower end sits half the local width below centre plus the DrawOffset
                // fraction of ScaleHeight. The line then runs up to row 0.
                int yLess = yHalf + yLessDelta + stripLengthOffset;
                int yTop = 0;
                if (s.UseStartData && (s.Starts != null))
                {
                    if (xLess < 0)
                    {
                        xLess = 0;
                    }
                }
                DrawLine(s, s.Pens.StripLength, xLess, yLess, xLess, yTop);

                // draw the strip end marker
                if (s.ScanData.Measurements.ModeFlag != Modes.Learning)
                {
                    int x = xLess;
                    // Example: yHalf 500 gives 500 - 300 - 25 = 175, the same slot the
                    // strip-length flag uses.
                    int y = (int)(yHalf - yHalf * 0.60F) - _flagHeight;
                    var flag = new RectangleF(x, y, _flagWidth, _flagHeight);

                    if ((s == null) || (s.ScanData == null) ||
                        (s.ScanData.Measurements == null))
                    {
                        return;
                    }
                    float scale = Get_mm_Scale(s.ScanData.Measurements.Version);
                    int value = s.ScanData.Measurements.StripLengthActual * LpaOps.ScaleUpFactor;
                    // The label always shows StripLengthActual*0.028 with three decimals,
                    // including in StripSlug mode.
                    string msg = string.Format("{0:F3}", value * scale);
                    Brush failBrush = ((s.ScanData.Measurements.MeasurementFail &
                        MeasurementFail.StripLength) == MeasurementFail.StripLength) ?
                        s.Brushes.Fail : Brushes.Snow; 
                    Pen borderPen = new Pen(s.Pens.StripLength.Color);
                    // Only the 6 pt font created for labels longer than five characters is
                    // disposed.
                    Font font = (msg.Length > 5) ?
                        new Font(s.Fonts.Legend.FontFamily.Name, 6, FontStyle.Regular) : s.Fonts.Legend;
                    DrawString(s, msg, font, Brushes.Black, flag,
                        ImagingOps.MiddleCenter, !s.ReversePlot, s.ReversePlot, borderPen,
                        failBrush);
                    borderPen.Dispose();
                    if (msg.Length > 5)
                    {
                        font.Dispose();
                    }
                }
            };

        /// <summary>
        /// Marks up to four bad pixel positions with 20-unit red ticks rising from the bottom edge.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawBadPixels =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null) ||
                    (s.ScanUnits == null) || (s.Widths == null) ||
                    (s.ScanData.Measurements == null))
                {
                    return;
                }

                int[] bad = new int[4];
                bad[0] = s.ScanData.Measurements.BadPixel1 * LpaOps.ScaleUpFactor;
                bad[1] = s.ScanData.Measurements.BadPixel2 * LpaOps.ScaleUpFactor;
                bad[2] = s.ScanData.Measurements.BadPixel3 * LpaOps.ScaleUpFactor;
                bad[3] = s.ScanData.Measurements.BadPixel4 * LpaOps.ScaleUpFactor;

                // The red pen is created for this call and disposed after the loop.
                Pen p = new Pen(System.Drawing.Color.Red, 1.0f);

                for (int i = 0; i < bad.Length; i++)
                {
                    // Each position is capped at ProfilePoints before mirroring, so a reversed
                    // value cannot go negative.
                    if (bad[i] > s.ScanUnits.ProfilePoints)
                    {
                        bad[i] = s.ScanUnits.ProfilePoints;
                    }
                    if (s.ReversePlot)
                    {
                        bad[i] = s.ScanUnits.ProfilePoints - bad[i];
                    }
                    // Here the drawn x itself includes StartIndex and is clamped into
                    // 1..Widths.Length-1. The other markers draw at the unshifted position.
                    int b = ValidateLimit(bad[i] + s.ScanUnits.StartIndex, s.Widths.Length);
                    int bottom = s.ScanUnits.ScaleHeight;

                    DrawLine(s, p, b, bottom - 20, b, bottom);
                }
                p.Dispose();
            };

        /// <summary>
        /// Draws a horizontal scale line near the bottom with 28 equal tick intervals across
        /// ProfilePoints, and end labels that swap sides when ReversePlot is set.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawGrid =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null))
                {
                    return;
                }
                Pen pen = s.Pens.Grid;
                Brush text = Brushes.Black;
                string left, right;
                if (s.ReversePlot)
                {
                    left = "28 mm";
                    right = "0";
                }
                else
                {
                    left = "0 mm";
                    right = "28";
                }
                // Example: ProfilePoints 2800 gives a tick every 100 units, at 100 through 2700,
                // which is 27 ticks.
                int multiple = s.ScanUnits.ProfilePoints / 28;
                // The baseline sits 15 units above ScaleHeight, and each tick drops 10 units from
                // it toward bottom.
                int bottom = s.ScanUnits.ScaleHeight - 5;
                int y = bottom - 10;
                DrawLine(s, pen, 0, y, s.ScanUnits.ProfilePoints, y);
                int x = multiple;
                while (x < s.ScanUnits.ProfilePoints)
                {
                    DrawLine(s, pen, x, bottom, x, y);
                    x += multiple;
                }

                // The left label box has X minus Width below zero, so DrawString gives it a left
                // point and shifts it right. No fill or border is passed, so only the shift is
                // visible.
                DrawString(s, left, s.Fonts.Grid, text,
                    new RectangleF(0, y - 20, 200, 20), ImagingOps.TopLeft);
                // This box starts at ProfilePoints, so DrawString forces a right point and pulls
                // the box left of the edge. The label then right-aligns just inside the image.
                DrawString(s, right, s.Fonts.Grid, text,
                    new RectangleF(s.ScanUnits.ProfilePoints, y - 20, 100, 20), ImagingOps.TopRight);

            };
        /// <summary>
        /// Draws the conductor-area legend right-aligned in the bottom 15 pixels of the bitmap,
        /// except in StripSlug mode.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawConductorAreaText =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null))
                {
                    return;
                }
                if (s.ScanData.AnalysisMode != Talrenix.Lpa.Protocol.AnalysisMode.StripSlug)
                {
                s.Graphics.DrawString(s.TextUnits.WireSplayText, s.Fonts.Legend, s.Brushes.ConductorArea,
                    new RectangleF(0, s.Bitmap.Height - 15, s.Bitmap.Width, 15), ImagingOps.TopRight);
                }
            };
        /// <summary>
        /// Draws the strip-length legend right-aligned in a 30-pixel band at the bottom. StripSlug
        /// mode uses the part-strip text instead.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawStripLengthText =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null))
                {
                    return;
                }
                if (s.ScanData.AnalysisMode == Talrenix.Lpa.Protocol.AnalysisMode.StripSlug)
                {
                    s.Graphics.DrawString(s.TextUnits.PartStripLengthText, s.Fonts.Legend, s.Brushes.StripLength,
                        new RectangleF(0, s.Bitmap.Height - 30, s.Bitmap.Width, 30), ImagingOps.TopRight);
                }
                else
                {
                    s.Graphics.DrawString(s.TextUnits.StripLengthText, s.Fonts.Legend, s.Brushes.StripLength,
                        new RectangleF(0, s.Bitmap.Height - 30, s.Bitmap.Width, 30), ImagingOps.TopRight);
                }
            };
        /// <summary>
        /// Draws the wire-position legend left-aligned, starting 15 pixels above the bottom.
        /// StripSlug mode uses the strip-end text instead.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawWirePositionText =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null))
                {
                    return;
                }
                if (s.ScanData.AnalysisMode == Talrenix.Lpa.Protocol.AnalysisMode.StripSlug)
                {
                    s.Graphics.DrawString(s.TextUnits.PartStripEndPosText, s.Fonts.Legend, s.Brushes.WirePosition,
                        new RectangleF(0, s.Bitmap.Height - 15, s.Bitmap.Width, 30), ImagingOps.TopLeft);
                }
                else
                {
                    s.Graphics.DrawString(s.TextUnits.WirePositionText, s.Fonts.Legend, s.Brushes.WirePosition,
                        new RectangleF(0, s.Bitmap.Height - 15, s.Bitmap.Width, 30), ImagingOps.TopLeft);
                }
            };
        /// <summary>
        /// Draws the seal-position legend left-aligned, starting 30 pixels above the bottom, one
        /// row above the wire legend. StripSlug mode uses the strip-start text instead.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawSealPositionText =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                if ((s == null) || (s.ScanData == null))
                {
                    return;
                }
                if (s.ScanData.AnalysisMode == Talrenix.Lpa.Protocol.AnalysisMode.StripSlug)
                {
                    s.Graphics.DrawString(s.TextUnits.PartStripStartPosText, s.Fonts.Legend, s.Brushes.SealPosition,
                        new RectangleF(0, s.Bitmap.Height - 30, s.Bitmap.Width, 45), ImagingOps.TopLeft);
                }
                else
                {
                    s.Graphics.DrawString(s.TextUnits.SealPositionText, s.Fonts.Legend, s.Brushes.SealPosition,
                        new RectangleF(0, s.Bitmap.Height - 30, s.Bitmap.Width, 45), ImagingOps.TopLeft);
                }
            };
        /// <summary>
        /// Leaves the image unchanged when invoked.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawWireAngleText =
            (sender, e) =>
            {
            };
        /// <summary>
        /// Draws the analysis error text centred horizontally, starting two thirds of the way down
        /// the bitmap.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawMissing =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                int yHalf = (2 * s.Bitmap.Height) / 3;
                s.Graphics.DrawString(s.TextUnits.AnalysisErr, s.Fonts.Missing, s.Brushes.Text,
                    new RectangleF(0, yHalf, s.Bitmap.Width, yHalf), ImagingOps.TopCenter);
            };
        /// <summary>
        /// Draws the learn text centred along the bottom of the top third of the bitmap, in the
        /// pass or fail colour.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawLearnText =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                int yHalf = s.Bitmap.Height / 3;
                Brush pf;
                // With no scan data or measurements, the neutral text brush is used. Pass requires
                // both MeasurementFail and OtherFail to be None.
                if ((s.ScanData == null) || (s.ScanData.Measurements == null))
                {
                    pf = s.Brushes.Text;
                }
                else
                {
                    pf = ((s.ScanData.Measurements.MeasurementFail == MeasurementFail.None) &&
                    (s.ScanData.Measurements.OtherFail == OtherFail.None)) ?
                    s.Brushes.Pass : s.Brushes.Fail;
                }
                s.Graphics.DrawString(s.TextUnits.LearnText, s.Fonts.Learn, pf,
                    new RectangleF(0, 0, s.Bitmap.Width, yHalf), ImagingOps.BottomCenter);
            };
        /// <summary>
        /// Draws the no-learn text in the top third of the bitmap, always with the fail brush.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawNoLearnText =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                int yHalf = s.Bitmap.Height / 3;
                Brush pf = s.Brushes.Fail;
                s.Graphics.DrawString(s.TextUnits.NoLearnText, s.Fonts.Learn, pf,
                    new RectangleF(0, 0, s.Bitmap.Width, yHalf), ImagingOps.BottomCenter);
            };
        public static readonly EventHandler<DecoratorEventArgs> DrawHolding =
            (sender, e) =>
            {
                // The semi-transparent yellow is passed through Invert before use. The brush is
                // created on every call and disposed after drawing.
                SolidBrush fadedYellow = new SolidBrush(System.Drawing.Color.FromArgb(125, 255, 255, 0).Invert());
                // The text comes from the resource string for holding and is drawn right-aligned,
                // starting 20 pixels from the top.
                ScanImageState s = e.State as ScanImageState;
                s.Graphics.DrawString(LpaOps.RM.GetString("CI_Holding"), s.Fonts.Mode, fadedYellow,
                    new RectangleF(0, 20, s.Bitmap.Width, s.Bitmap.Height), ImagingOps.TopRight);
                fadedYellow.Dispose();
            };
        /// <summary>
        /// Draws the disabled text centred in the top third of the bitmap.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawDisableText =
            (sender, e) =>
            {
                ScanImageState s = e.State as ScanImageState;
                int yHalf = s.Bitmap.Height / 3;
                s.Graphics.DrawString(s.TextUnits.LpaDisabled, s.Fonts.Disabled, s.Brushes.Text,
                    new RectangleF(0, 0, s.Bitmap.Width, yHalf), ImagingOps.MiddleCenter);
            };
        /// <summary>
        /// Draws the text for a communication status, right-aligned at the top of the bitmap in
        /// black. Statuses other than the three listed produce an empty string, which is still
        /// drawn.
        /// </summary>
        private static void DrawPollStatus(PollStatus status, DecoratorEventArgs e)
        {
            ScanImageState s = e.State as ScanImageState;
            string msg = "";
            switch (status)
            {
                case PollStatus.ConnectFail: msg = LpaOps.RM.GetString("comm_Connecting"); break;
                case PollStatus.Offline: msg = LpaOps.RM.GetString("comm_Offline"); break;
                case PollStatus.PollFail: msg = LpaOps.RM.GetString("comm_PollFailed"); break;
                default: break;
            }
            // The black brush is created per call and disposed by the using block.
            using (SolidBrush text = new SolidBrush(System.Drawing.Color.Black))
            {
                RectangleF where = new RectangleF(0, 0, s.Bitmap.Width, s.Bitmap.Height);
                s.Graphics.DrawString(msg, s.Fonts.CommStatus, text,
                    where, ImagingOps.TopRight);
            }
        }
        /// <summary>
        /// Each of these three handlers passes one fixed status to DrawPollStatus.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusOffline =
            (sender, e) =>
            {
                DrawPollStatus(PollStatus.Offline, e);
            };
        public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusConnectFail =
            (sender, e) =>
            {
                DrawPollStatus(PollStatus.ConnectFail, e);
            };
        public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusPollFail =
            (sender, e) =>
            {
                DrawPollStatus(PollStatus.PollFail, e);
            };
        #endregion
        #region private fields
        private const int XRevOffset = 127;
        private const int LegendHeight = 15;
        #endregion
    }
}
