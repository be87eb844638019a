/*
 * Integer layout values for scan images: profile point count, scale height, index bounds, and
 * pixel offsets and spacings for drawing the conductor, splay and indicator separators.
 */
namespace Talrenix.Lpa.Imaging
{
	public class ScanImageValues
    {
        /// <summary>
        /// Defaults to 1024; nothing here ties it to ScaleHeight or the index fields.
        /// </summary>
        public int ProfilePoints
        {
            get { return _profPoints; }
            set { _profPoints = value; }
        }
        private int _profPoints = 1024;


		public int ScaleHeight = 256;
		public int DrawOffset = 0;
		public int StartIndex = 0;
		public int EndIndex = 0;
        public int HighIndex = 0;
        public int LowIndex = 0;

		public int StripLengthSeperator = 60;
		public int ConductorLength = 32;
		public int ConductorAngle = 10;
		public int ConductorArrow = 3;
		public int ConductorOffset = 8;
		public int SplayStartOffset = 5;
		public int WirePositionSeperator = 75;
		public int SealPositionSeperator = 100;
		public int ToleranceOffset = 10;
	}
}
