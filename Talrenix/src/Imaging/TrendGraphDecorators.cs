using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Talrenix.Imaging
{
	/// <summary>
	/// Decorators for a TrendGraph; each expects the event state to be a TrendGraphState.
	/// </summary>
	public static class TrendGraphDecorators
	{
		private const int TickEvery = 10; // readings between two ticks
		private const int TickLength = 4;

		public static void DrawLowerToleranceLine(object sender, DecoratorEventArgs e)
		{
			TrendGraphState s = e.State as TrendGraphState;
			DrawLimit(s, s.GetY(s.Values.Target - s.Values.LowerLimit));
		}

		public static void DrawUpperToleranceLine(object sender, DecoratorEventArgs e)
		{
			TrendGraphState s = e.State as TrendGraphState;
			DrawLimit(s, s.GetY(s.Values.Target + s.Values.UpperLimit));
		}

		/// <summary>Short marks below the lower line every TickEvery reading slots.</summary>
		public static void DrawLowerTicks(object sender, DecoratorEventArgs e)
		{
			TrendGraphState s = e.State as TrendGraphState;
			DrawTicks(s, s.GetY(s.Values.Target - s.Values.LowerLimit), TickLength);
		}

		/// <summary>Short marks above the upper line every TickEvery reading slots.</summary>
		public static void DrawUpperTicks(object sender, DecoratorEventArgs e)
		{
			TrendGraphState s = e.State as TrendGraphState;
			DrawTicks(s, s.GetY(s.Values.Target + s.Values.UpperLimit), -TickLength);
		}

		/// <summary>A vertical line through the reading at Positions.LogLineReading.</summary>
		public static void DrawLogLine(object sender, DecoratorEventArgs e)
		{
			TrendGraphState s = e.State as TrendGraphState;
			int i = s.Positions.LogLineReading;
			if (i < 0 || i >= s.Readings.Count)
				return;
			float x = s.GetX(i);
			using (Pen p = new Pen(s.Colors.LogLine, 2))
				s.Graphics.DrawLine(p, x, 0, x, s.Bitmap.Height);
		}

		private static void DrawLimit(TrendGraphState s, float y)
		{
			using (Pen p = new Pen(s.Colors.ToleranceLine))
			{
				p.DashStyle = DashStyle.Dash;
				s.Graphics.DrawLine(p, s.Positions.SeperatorPosition, y, s.Bitmap.Width, y);
			}
		}

		private static void DrawTicks(TrendGraphState s, float y, int length)
		{
			using (Pen p = new Pen(s.Colors.ToleranceLine))
				for (int i = 0; i < s.Parameters.ReadingCount; i += TickEvery)
				{
					float x = s.Positions.SeperatorPosition + s.Slot * i;
					s.Graphics.DrawLine(p, x, y, x, y + length);
				}
		}
	}
}
