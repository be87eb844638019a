/*
 * Holds one scan's width and start responses, measurement settings, analysis mode, pass flag and
 * scale widths; Dispose only drops the three object references and suppresses finalization.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Talrenix.Utilities;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Imaging
{
	public class ScanData
		: IDisposable
	{
		public WidthDataResponse WidthData;
		public WidthDataResponse StartData;

        public MeasurementsSettings Measurements;

		public AnalysisMode AnalysisMode;
		public bool Pass;

		public float ScaleWidth { get; set; }
		public float ScaleImageWidth { get; set; }

		#region IDisposable Members

		public void Dispose() {
			WidthData = null;
			StartData = null;
			Measurements = null ;
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
