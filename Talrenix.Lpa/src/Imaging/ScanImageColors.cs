/*
 * Default palette for scan images, one public Color field per drawing role, which ScanImageBrushes
 * and ScanImagePens read to build their tools.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Talrenix.Lpa.Imaging {
	public class ScanImageColors : ICloneable {
		public Color Pass = Color.FromArgb(unchecked((int)0xff00a600));
		public Color Fail = Color.Red;
		public Color Text = Color.Black;
		public Color Background = Color.Snow;
		public Color ConductorAreaIndicator = Color.Aqua;
		public Color WirePositionIndicator = Color.Gold;
		public Color SealPositionIndicator = Color.SteelBlue;
		public Color WireAngleIndicator = Color.OrangeRed;
		public Color StripLengthIndicator = Color.Fuchsia;
		public Color CommStatus = Color.Red;
		public Color Grid = Color.Blue;
		public Color Strip = Color.Gold;
		public Color Conductor = Color.Silver;
		public Color Seal = Color.DimGray;
		public Color Stripe = Color.Transparent;

		/// <summary>
		/// Copies by reflection: every public field found on the type is read from this instance
		/// and written to a fresh one. Color is a struct, so each value is copied and the clone can
		/// be edited without touching the original.
		/// </summary>
		public object Clone() {
			ScanImageColors c = new ScanImageColors();
			FieldInfo[] fi = typeof(ScanImageColors).GetFields ();
			for (int i = 0; i < fi.Length; i++) {
				fi[i].SetValue (c, fi[i].GetValue (this));
			}
			return c;
		}
	}
}
