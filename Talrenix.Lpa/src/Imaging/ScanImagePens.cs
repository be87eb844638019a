/*
 * Builds the pens for the measurement indicators, their surrounding boxes and the grid from a
 * ScanImageColors palette. Every box pen is drawn in a darker shade of its indicator's colour, so
 * boxes stay tied to their indicator when the palette changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Talrenix.Imaging;

namespace Talrenix.Lpa.Imaging {
	public class ScanImagePens : IDisposable {
		public Pen SealPosition;
		public Pen WireAngle;
		public Pen WirePosition;
		public Pen StripLength;
		public Pen ConductorArea;
		public Pen Grid;
		public Pen BoxSP;
		public Pen BoxWP;
		public Pen BoxWW;
		public Pen BoxSL;
		public Pen BoxWS;

		public ScanImagePens(ScanImageColors c) {
			Reinitialize(c);
		}

		public void Dispose() {
			ImagingOps.Disposer(this);
		}

		/// <summary>
		/// Indicator pens are built first because the box pens read their colours. The seal
		/// position, wire position and strip length pens and every box pen are dashed; the
		/// conductor area, wire angle and grid pens stay solid.
		/// </summary>
		public void Reinitialize( ScanImageColors c ) {
			SealPosition = new Pen(c.SealPositionIndicator, 1.0f);
			SealPosition.DashStyle = DashStyle.Dash;
              WirePosition = new Pen(c.WirePositionIndicator, 1.0f);
              WirePosition.DashStyle = DashStyle.Dash;
			StripLength = new Pen(c.StripLengthIndicator, 1.0f);
			StripLength.DashStyle = DashStyle.Dash;
			ConductorArea = new Pen(c.ConductorAreaIndicator, 1.0f);
			WireAngle = new Pen(c.WireAngleIndicator);

			BoxSP= new Pen(Dim(SealPosition.Color));
			BoxSP.DashStyle = DashStyle.Dash;
			BoxWP= new Pen(Dim(WirePosition.Color));
			BoxWP.DashStyle = DashStyle.Dash;
			BoxWW = new Pen(Dim(WireAngle.Color));
			BoxWW.DashStyle = DashStyle.Dash;
			BoxSL = new Pen(Dim(StripLength.Color));
			BoxSL.DashStyle = DashStyle.Dash;
			BoxWS = new Pen(Dim(ConductorArea.Color));
			BoxWS.DashStyle = DashStyle.Dash;

			Grid = new Pen(c.Grid);
		}

		/// <summary>
		/// Scales each channel to three quarters with integer division and returns an opaque
		/// colour, e.g. (200, 100, 40) becomes (150, 75, 30) and 255 becomes 191.
		/// </summary>
		private static Color Dim( Color c ) {
			return Color.FromArgb(c.R*3/4, c.G*3/4, c.B*3/4);
		}
	}
}
