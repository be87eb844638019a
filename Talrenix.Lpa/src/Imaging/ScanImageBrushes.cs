/*
 * Turns a ScanImageColors palette into one solid brush per drawing role, so drawing code can fill
 * with a brush named by role. The constructor builds every brush from the palette it is given, and
 * Reinitialize can rebuild them all later from a new palette.
 */
using System;
using System.Drawing;
using Talrenix.Imaging;

namespace Talrenix.Lpa.Imaging {
	public class ScanImageBrushes : IDisposable {
		public Brush Pass;
		public Brush Fail;
		public Brush Strip;
		public Brush Text;
		public Brush Grid;
		public Brush Conductor;
		public Brush Background;
		public Brush Seal;
		public Brush Stripe;
		public Brush SealPosition;
		public Brush WireAngle;
		public Brush WirePosition;
		public Brush StripLength;
		public Brush ConductorArea;
		public Brush CommStatus;

		public ScanImageBrushes(ScanImageColors c) {
			Reinitialize(c);
		}

		public void Dispose() {
			ImagingOps.Disposer(this);
		}

		/// <summary>
		/// Replaces all fifteen brush fields with new SolidBrush objects; a palette field maps to
		/// the brush of the same role, and the indicator colours feed the brushes without the
		/// Indicator suffix.
		/// </summary>
		public void Reinitialize( ScanImageColors c ) {
			Pass = new SolidBrush(c.Pass);
			Fail = new SolidBrush(c.Fail);
			Strip = new SolidBrush(c.Strip);
			Text = new SolidBrush(c.Text);
			Grid = new SolidBrush(c.Grid);
			Conductor = new SolidBrush(c.Conductor);
			Seal = new SolidBrush(c.Seal);
			Stripe = new SolidBrush(c.Stripe);
			Background = new SolidBrush(c.Background);
			SealPosition = new SolidBrush(c.SealPositionIndicator);
			WireAngle = new SolidBrush(c.WireAngleIndicator);
			WirePosition = new SolidBrush(c.WirePositionIndicator);
			StripLength = new SolidBrush(c.StripLengthIndicator);
			ConductorArea = new SolidBrush(c.ConductorAreaIndicator);
			CommStatus = new SolidBrush(c.CommStatus);
		}

		/// <summary>
		/// Rebuilds only the Conductor, Seal and Stripe brushes; the other twelve keep the colours
		/// they were last built from.
		/// </summary>
		public void ReinitializePartColors( ScanImageColors c ) {
			Conductor = new SolidBrush(c.Conductor);
			Seal = new SolidBrush(c.Seal);
			Stripe = new SolidBrush(c.Stripe);
		}
	}
}
