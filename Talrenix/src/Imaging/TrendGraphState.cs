using System;
using System.Collections.Generic;
using System.Drawing;

namespace Talrenix.Imaging
{
	public enum TrendGraphType
	{
		/// <summary>Readings joined by a line, one slot per reading.</summary>
		Standard,
		/// <summary>One bar per reading from the target line to the value.</summary>
		BarGraph,
		/// <summary>Bars placed by their time stamps across the shown period.</summary>
		TimeRelative,
		/// <summary>The area between the target and the reading line filled.</summary>
		XAreaYLines
	}

	public class TrendGraphReading
	{
		public int Value1 { get; set; }
		public int Value2 { get; set; }
		public object Other { get; set; }
		/// <summary>This trend's own measurement passed.</summary>
		public bool Pass { get; set; }
		/// <summary>The part failed for any reason.</summary>
		public bool OtherFail { get; set; }
		public bool Learning { get; set; }
		public bool Learned { get; set; }
		public DateTime TimeStamp { get; set; }
		/// <summary>Sample number, counted from the first reading since the graph was cleared.</summary>
		public int Index { get; set; }
	}

	/// <summary>
	/// Trend colours; every public field is a Color, kept in colors.ini as TrendGraphColors.Field.
	/// </summary>
	public class TrendGraphColors : ICloneable
	{
		public Color Background = Color.White;
		public Color Title = Color.Black;
		public Color YAxis = Color.Black;
		public Color Pass = Color.FromArgb(unchecked((int)0xff00a600));
		public Color Fail = Color.Red;
		public Color Learning = Color.Gold;
		public Color Target = Color.Gray;
		public Color ToleranceLine = Color.Blue;
		public Color LogLine = Color.DarkOrange;

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	public class TrendGraphFonts
	{
		public Font Title = new Font("Verdana", 8, FontStyle.Bold);
		public Font YAxis = new Font("Verdana", 7, FontStyle.Regular);
	}

	/// <summary>
	/// Brushes made from the colours, rebuilt on every paint so changed colour fields show at once.
	/// </summary>
	public class TrendGraphBrushes
	{
		public Brush Title, YAxis, Pass, Fail, Learning;

		internal void Reinitialize(TrendGraphColors c)
		{
			ImagingOps.Disposer(this);
			Title = new SolidBrush(c.Title);
			YAxis = new SolidBrush(c.YAxis);
			Pass = new SolidBrush(c.Pass);
			Fail = new SolidBrush(c.Fail);
			Learning = new SolidBrush(c.Learning);
		}
	}

	/// <summary>Bitmap x positions and reading positions of the last paint.</summary>
	public class TrendGraphPositions
	{
		public int TitlePosition;
		/// <summary>Left edge of the plot area; the title area lies to its left.</summary>
		public int SeperatorPosition;
		/// <summary>Reading the log line is drawn at, or -1 for none.</summary>
		public int LogLineReading = -1;
		/// <summary>Sample number of the newest reading.</summary>
		public int ReadingLabelUpper;
	}

	/// <summary>Target and tolerances; the limits are distances below and above the target.</summary>
	public class TrendGraphValues
	{
		public int Target;
		public int LowerLimit;
		public int UpperLimit;
	}

	public class TrendGraphParameters
	{
		/// <summary>Bar width as a part of one reading's slot.</summary>
		public float BarRatio = 0.5f;
		/// <summary>Pixels between the title area and the plot.</summary>
		public float TitleSpace = 4;
		/// <summary>Readings shown; older ones are dropped.</summary>
		public int ReadingCount = 50;
	}

	public class TrendGraphState : State
	{
		public TrendGraphColors Colors = new TrendGraphColors();
		public readonly TrendGraphFonts Fonts = new TrendGraphFonts();
		public readonly TrendGraphBrushes Brushes = new TrendGraphBrushes();
		public readonly TrendGraphPositions Positions = new TrendGraphPositions();
		public readonly TrendGraphValues Values = new TrendGraphValues();
		public readonly TrendGraphParameters Parameters = new TrendGraphParameters();
		public readonly List<TrendGraphReading> Readings = new List<TrendGraphReading>();

		public Color TitleBackgroundColour;
		public bool UseTouchMode;
		/// <summary>Marks readings whose part failed for any reason with a thin fail-coloured line.</summary>
		public bool DrawFailLines;
		/// <summary>Draws every reading in the learning colour.</summary>
		public bool IsLearning;
		public bool IsJustLearned;
		public bool TrendDisabled;
		public bool IsHolding;
		public bool HoldThumbClicked;
		public bool IsLogAnalysis;
		public bool IsLogViewMode;
		public bool NewCurveData;
		public bool EnableTolEdit;
		public bool MeasureDrag;
		public bool RotateTitle90;
		public bool ScrollMemoryChanged;
		public int LineMarkerIndex;
		public int ReadingOffsetMemory;
		public string DataClassification;

		internal TrendGraphType Type;
		/// <summary>Values shown at the bottom and the top of the bitmap.</summary>
		internal float Min, Max;

		internal float Slot
		{
			get { return (Bitmap.Width - Positions.SeperatorPosition) / (float)Parameters.ReadingCount; }
		}

		/// <summary>Bitmap y of a value, kept inside the bitmap.</summary>
		public float GetY(float value)
		{
			float h = Bitmap.Height - 1;
			return Math.Max(0, Math.Min(h, h - (value - Min) * h / (Max - Min)));
		}

		/// <summary>Value at a bitmap y; the inverse of GetY.</summary>
		internal float GetValue(float y)
		{
			float h = Bitmap.Height - 1;
			return Min + (h - y) * (Max - Min) / h;
		}

		/// <summary>
		/// Bitmap x of reading i: the middle of its slot, or for TimeRelative its time's place
		/// between the first and the last reading.
		/// </summary>
		public float GetX(int i)
		{
			int n = Readings.Count - 1;
			float slots = i;
			if (Type == TrendGraphType.TimeRelative && n > 0)
			{
				double span = (Readings[n].TimeStamp - Readings[0].TimeStamp).TotalMilliseconds;
				if (span > 0)
					slots = (float)(n * (Readings[i].TimeStamp - Readings[0].TimeStamp).TotalMilliseconds / span);
			}
			return Positions.SeperatorPosition + Slot * (slots + 0.5f);
		}
	}
}
