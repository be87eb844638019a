/*
 * Draws the Y legend strip of trend graphs and a grey "disabled" overlay, all exposed as decorator
 * event handlers. Each legend handler reads the graph's title, limits and scaler and passes a
 * fixed index to DrawYLegend. DrawYLegend formats both limits through GetNumbers and GetNumber and
 * paints them into a title strip. The public formatting methods turn a raw integer limit into
 * display text whose scale and suffix depend on that index.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Talrenix.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Imaging
{
    public static class LpaTrendGraphDecorators
    {
		/// <summary>
		/// Paints the title and the two limit labels into one strip at the left of the bitmap,
		/// using the fonts, brushes and positions held in the shared graph state.
		/// </summary>
		private static void DrawYLegend(TrendGraphState s, string title, int lower, int upper, int constindex, float rounding)
		{
            string l;
            string u;
			// Formats with the unit suffix on; for indexes 1 and 4 the lower limit is negated
			// first (see GetNumbers).
			GetNumbers(out l, out u, lower, upper, constindex, rounding);

            // Draw the bitmap.
            // first the graph title, then the graph area
            RectangleF workspace = new RectangleF(
                s.Positions.TitlePosition,
                0,
                s.Bitmap.Width - s.Positions.TitlePosition,
                s.Bitmap.Height);

            // Touch mode doubles the strip width: 30% of the workspace instead of 15%, so an
            // 800-pixel workspace gives 240 rather than 120 pixels.
            float titlespace;
            if (s.UseTouchMode)
                titlespace = workspace.Width * 0.3f;
            else
                titlespace = workspace.Width * 0.15f;
            RectangleF titlearea = new RectangleF(0, 0, titlespace, workspace.Height);

            using (SolidBrush bgc = new SolidBrush(s.TitleBackgroundColour))
            {
                SizeF titletextsize = s.Graphics.MeasureString(title, s.Fonts.Title);

                // Fades horizontally from the title background colour to fully transparent across
                // the strip width, so the strip blends into the graph area.
                LinearGradientBrush originalbrush = new LinearGradientBrush(new Point(0, 10), new PointF(titlearea.Width, 10), bgc.Color, Color.FromArgb(0, 230, 230, 230));

                s.Graphics.FillRectangle(originalbrush, titlearea);
                s.Graphics.DrawString(title, s.Fonts.Title, s.Brushes.Title, titlearea, ImagingOps.MiddleLeft);

                // Forces a leading minus on the lower label: "0.030mm" becomes "-0.030mm", while
                // "-5%" stays as it is.
                if (!l.StartsWith("-"))
                    l = "-" + l;

                // The upper label is always shown with a "+" prefix at the top-left, and the lower
                // label sits at the bottom-left of the same strip.
                s.Graphics.DrawString("+" + u, s.Fonts.YAxis, s.Brushes.YAxis, titlearea, ImagingOps.TopLeft);
                s.Graphics.DrawString(l, s.Fonts.YAxis, s.Brushes.YAxis, titlearea, ImagingOps.BottomLeft);
            }
		}

		/// <summary>
		/// Convenience overload that always appends the unit suffix.
		/// </summary>
		public static void GetNumbers(out string ldisplay, out string udisplay, int lower, int upper, int constindex, float rounding)
		{
			GetNumbers(out ldisplay, out udisplay, lower, upper, constindex, true, rounding);
		}

		public static void GetNumbers(out string ldisplay, out string udisplay, int lower, int upper, int constindex, bool usesuffix, float rounding)
		{
			// For indexes 1 and 4 the lower value's sign is flipped before formatting, so lower =
			// 5 with index 1 yields "-5%" and lower = -5 yields "5%".
			if (constindex == 1 || constindex == 4)
				lower *= -1;

			ldisplay = GetNumber(lower, constindex, usesuffix, rounding);
			udisplay = GetNumber(upper, constindex, usesuffix, rounding);
		}

		public static string GetNumber(int rawvalue, int constindex, float rounding)
		{
			return GetNumber(rawvalue, constindex, true, rounding);
		}

		/// <summary>
		/// Chooses a multiplier and suffix from the index: 0, 2, 3 and 5 scale by rounding with
		/// "mm"; 4 keeps the raw value without suffix; 1, 6 and 7 keep the raw value with "%". Any
		/// other index throws ArgumentException.
		/// </summary>
		public static string GetNumber(int rawvalue, int constindex, bool usesuffix, float rounding)
		{
			float magnitude;
			string suffix;
			switch (constindex)
			{
				case 0:
				case 2:
				case 3:
				case 5:
					magnitude = rounding;
					suffix = "mm";
					break;
				case 4:
					magnitude = 1;
					suffix = "";
					break;
				case 1:
				case 6:
				case 7:
					magnitude = 1;
					suffix = "%";
					break;
				default:
					throw new ArgumentException("Invalid index was specified.");
			}

			// A multiplier of exactly 1 prints the value as is, otherwise with three decimals:
			// 1234 with rounding 0.001 gives "1.234mm", 25 with index 1 gives "25%".
			return GetPadded(rawvalue * magnitude, magnitude == 1) + (usesuffix ? suffix : "");
		}

		private static string GetPadded(float value, bool wholeNumber)
		{
			if (wholeNumber)
				return value.ToString();
			else
				return string.Format("{0:F3}", value);
		}

        // draws the limits of the graph based on the type
        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendSealPosition = (sender, e) =>
        {
            // Every legend handler expects a TrendGraph as sender and a TrendGraphState in the
            // event state, and differs only in the index it passes.
            TrendGraph s = sender as TrendGraph;
            TrendGraphState d = e.State as TrendGraphState;

            DrawYLegend(d, s.Title, d.Values.LowerLimit, d.Values.UpperLimit, 3, s.Scaler);
        };

        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendWirePosition = (sender, e) =>
        {
            TrendGraph s = sender as TrendGraph;
            TrendGraphState d = e.State as TrendGraphState;

            DrawYLegend(d, s.Title, d.Values.LowerLimit, d.Values.UpperLimit, 2, s.Scaler);
        };

        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendStripLength = (sender, e) =>
        {
            TrendGraph s = sender as TrendGraph;
            TrendGraphState d = e.State as TrendGraphState;

            DrawYLegend(d, s.Title, d.Values.LowerLimit, d.Values.UpperLimit, 0, s.Scaler);
        };

        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendWireSplay = (sender, e) =>
        {
            TrendGraph s = sender as TrendGraph;
            TrendGraphState d = e.State as TrendGraphState;

            DrawYLegend(d, s.Title, d.Values.LowerLimit, d.Values.UpperLimit, 1, s.Scaler);
        };

		/// <summary>
		/// A single font shared by every disabled overlay drawn.
		/// </summary>
		private static Font _disabledFont = new Font("Verdana", 16, FontStyle.Bold);

        public static readonly EventHandler<DecoratorEventArgs> DrawDisabledText = (sender, e) =>
        {
            TrendGraphState s = e.State as TrendGraphState;

			// The overlay covers only the area right of the separator position, so the legend
			// strip stays visible.
			int left = s.Positions.SeperatorPosition;

			using (SolidBrush sb = new SolidBrush(Color.FromArgb(150, 148, 150, 156)))
				s.Graphics.FillRectangle(sb, left, 0, s.Bitmap.Width, s.Bitmap.Height);

			// The label text comes from the resource manager under the "LPA_Disabled" key and is
			// centred in the covered area.
			using (SolidBrush sb = new SolidBrush(Color.Wheat))
				s.Graphics.DrawString(LpaOps.RM.GetString("LPA_Disabled"), _disabledFont, sb, new RectangleF(left, 0, s.Bitmap.Width - left, s.Bitmap.Height), ImagingOps.MiddleCenter);
        };
    }
}
