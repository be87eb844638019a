using System;
using System.Drawing;
using System.Reflection;

namespace Talrenix.Imaging
{
	/// <summary>
	/// Drawing state of a control that paints into its own bitmap: the bitmap and a Graphics on it.
	/// Derived states add their colours, fonts and values.
	/// </summary>
	public class State
	{
		public Bitmap Bitmap;
		public Graphics Graphics;
	}

	/// <summary>
	/// A control that paints its State bitmap and lets handlers draw on it through decorator events.
	/// </summary>
	public interface IDecorator
	{
		State State { get; }
		event EventHandler<DecoratorEventArgs> PreDecorators;
		event EventHandler<DecoratorEventArgs> Decorators;
		event EventHandler<DecoratorEventArgs> PostDecorators;
	}

	public class DecoratorEventArgs : EventArgs
	{
		public DecoratorEventArgs(State state) { State = state; }
		public State State { get; private set; }
	}

	/// <summary>
	/// Tolerance limits while or after a tolerance line is dragged. A Dragged handler sets Cancel to
	/// put the old limits back.
	/// </summary>
	public class DragEventArgs : EventArgs
	{
		public DragEventArgs(int lower, int upper, bool isUpper) { Lower = lower; Upper = upper; IsUpper = isUpper; }
		public int Lower { get; private set; }
		public int Upper { get; private set; }
		/// <summary>True when the upper line was dragged, false for the lower one.</summary>
		public bool IsUpper { get; private set; }
		public bool Cancel { get; set; }
	}

	public static class ImagingOps
	{
		public static readonly StringFormat TopLeft = Format(StringAlignment.Near, StringAlignment.Near);
		public static readonly StringFormat TopCenter = Format(StringAlignment.Center, StringAlignment.Near);
		public static readonly StringFormat TopRight = Format(StringAlignment.Far, StringAlignment.Near);
		public static readonly StringFormat MiddleLeft = Format(StringAlignment.Near, StringAlignment.Center);
		public static readonly StringFormat MiddleCenter = Format(StringAlignment.Center, StringAlignment.Center);
		public static readonly StringFormat MiddleRight = Format(StringAlignment.Far, StringAlignment.Center);
		public static readonly StringFormat BottomLeft = Format(StringAlignment.Near, StringAlignment.Far);
		public static readonly StringFormat BottomCenter = Format(StringAlignment.Center, StringAlignment.Far);
		public static readonly StringFormat BottomRight = Format(StringAlignment.Far, StringAlignment.Far);

		private static StringFormat Format(StringAlignment horizontal, StringAlignment vertical)
		{
			StringFormat f = new StringFormat();
			f.Alignment = horizontal;
			f.LineAlignment = vertical;
			return f;
		}

		/// <summary>
		/// Disposes every public instance field of o that holds an IDisposable (brushes, pens,
		/// fonts, bitmaps).
		/// </summary>
		public static void Disposer(object o)
		{
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				IDisposable d = f.GetValue(o) as IDisposable;
				if (d != null)
					d.Dispose();
			}
		}
	}

	public static class ColorExtensions
	{
		/// <summary>The complementary colour with the same alpha.</summary>
		public static Color Invert(this Color c)
		{
			return Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B);
		}
	}
}
