/*
 * Fixed set of Verdana fonts, one per kind of text drawn on a scan image, each created when the
 * object is constructed.
 */
using System;
using System.Drawing;
using Talrenix.Imaging;

namespace Talrenix.Lpa.Imaging {
	public class ScanImageFonts : IDisposable {
		public Font Normal = new Font("Verdana", 10, FontStyle.Bold);
		public Font Learn = new Font("Verdana", 20, FontStyle.Bold);
		public Font Missing = new Font("Verdana", 20, FontStyle.Bold);
		public Font Legend = new Font("Verdana", 8, FontStyle.Bold);
		public Font MajorFaults = new Font("Verdana", 12, FontStyle.Bold);
		public Font Mode = new Font("Verdana", 12, FontStyle.Bold);
		public Font Grid = new Font("Verdana", 8, FontStyle.Regular);
		public Font CommStatus = new Font("Verdana", 10, FontStyle.Italic);
		public Font Disabled = new Font("Verdana", 16, FontStyle.Bold);
		public Font LearnHelp = new Font("Verdana", 10, FontStyle.Regular);

		/// <summary>
		/// The fonts are never rebuilt, so disposing this object ends their use for the life of the
		/// holder.
		/// </summary>
		public void Dispose() {
			ImagingOps.Disposer(this);
		}
	}
}
