/*
 * Gathers what drawing a scan image needs: palette with matching brushes and pens, fonts, layout
 * values, translatable labels, the current ScanData and a message. Assigning Colors rebuilds
 * brushes and pens in place so they keep matching the palette. SynchronizeArrays copies references
 * to the width and start arrays out of ScanData, so it must run after ScanData is assigned.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Talrenix.Imaging;
using Talrenix.Utilities;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Imaging
{
	public class ScanImageState : State , IDisposable
        , ITranslatable
    {
        private ScanImageColors _colors = new ScanImageColors();
		public readonly ScanImageFonts Fonts = new ScanImageFonts();
		public readonly ScanImageBrushes Brushes;
		public readonly ScanImagePens Pens;
		
		public readonly ScanImageValues ScanUnits = new ScanImageValues();
		public readonly ScanImageText TextUnits = new ScanImageText();
		public ScanData ScanData;
		public string Message = "";
		
		/// <summary>
		/// Field initialisers run before this body, so Colors already returns the default palette
		/// when the brushes and pens are built from it.
		/// </summary>
		public ScanImageState() {
			Brushes = new ScanImageBrushes(Colors);
			Pens = new ScanImagePens(Colors);
		}

		public ScanImageColors Colors {
			get {
				return _colors;
			}
			// Stores the new palette, then disposes and reinitialises the existing brush and pen
			// objects rather than replacing them, so the readonly fields stay valid. A null value
			// is stored and then makes Reinitialize throw.
			set {
				_colors = value;
				Brushes.Dispose();
				Brushes.Reinitialize(value);
				Pens.Dispose();
				Pens.Reinitialize(value);
			}
		}

		internal bool UseStartData;
		internal bool ColorConductor;
		internal ushort[] Widths = null;
		internal ushort[] Starts = null;
		internal byte[][] Segments = null;
		
		/// <summary>
		/// ScanData must not be null. Segments is always cleared; Widths and Starts point at the
		/// response arrays themselves, or stay null when a response is missing.
		/// </summary>
		internal void SynchronizeArrays() {
			Widths = null;
			Starts = null;
			this.Segments = null;
			if (this.ScanData.StartData != null)
			{
				this.Starts = this.ScanData.StartData.Widths;
			}
			if (this.ScanData.WidthData != null)
			{
				this.Widths = this.ScanData.WidthData.Widths;
			}
		}

		private int? _learnYellowCnt = null;

		public int? LearnYellowCnt {
			get {
				return _learnYellowCnt;
			}
			set {
				_learnYellowCnt = value;
			}
		}

		private float _drawOffset;
		public float DrawOffset {
			get { return _drawOffset; }
			set { _drawOffset = value; }
		}

		public bool ReversePlot { get; set; }

		public void Dispose() {
			ImagingOps.Disposer(this);
		}

        #region ITranslatable Members

        /// <summary>
        /// Only the label texts depend on culture; fonts, colours and layout values are unchanged.
        /// </summary>
        public void Translate(Utilities.ResourceManager resources, CultureInfo culture)
        {
            TextUnits.Translate(resources, culture);
        }

        #endregion

    }
}
