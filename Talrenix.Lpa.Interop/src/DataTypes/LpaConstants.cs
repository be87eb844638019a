namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// LPA Constant definitions
    /// </summary>
    public static class LpaConstants
    {
        /// <summary>
        /// MODE_None
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public static int MODE_None = 0;

        /// <summary>
        /// MODE_Learning
        /// </summary>
        public static int MODE_Learning = 0x01;

        /// <summary>
        /// MODE_Learned
        /// </summary>
        public static int MODE_Learned = 0x02;

        /// <summary>
        /// MODE_ForceClearAccumulators
        /// </summary>
        public static int MODE_ForceClearAccumulators = 0x04;

        /// <summary>
        /// ANALYSIS_Seal
        /// </summary>
        public static int ANALYSIS_Seal = 0x00;

        /// <summary>
        /// ANALYSIS_SealStrip
        /// </summary>
        public static int ANALYSIS_SealStrip = 0x01;

        /// <summary>
        /// ANALYSIS_OverLength
        /// </summary>
        public static int ANALYSIS_OverLength = 0x02;

        /// <summary>
        /// ANALYSIS_StripSlug
        /// </summary>
        public static int ANALYSIS_StripSlug = 0x03;

        /// <summary>
        /// ANALYSIS_Strip
        /// </summary>
        public static int ANALYSIS_Strip = 0x04;

        /// <summary>
        /// ANALYSIS_NoStrip
        /// </summary>
        public static int ANALYSIS_NoStrip = 0x05;

        /// <summary>
        /// ANALYSIS_SealNoStrip
        /// </summary>
        public static int ANALYSIS_SealNoStrip = 0x06;

        /// <summary>
        /// ANALYSIS_BigSeal
        /// </summary>
        public static int ANALYSIS_BigSeal = 0x07;

        /// <summary>
        /// MEASFAIL_None
        /// </summary>
        public static int MEASFAIL_None = 0x00;

        /// <summary>
        /// MEASFAIL_NoLearn
        /// </summary>
        public static int MEASFAIL_NoLearn = 0x01;

        /// <summary>
        /// MEASFAIL_SealWidthBack
        /// </summary>
        public static int MEASFAIL_SealWidthBack = 0x02;

        /// <summary>
        /// MEASFAIL_StripLength
        /// </summary>
        public static int MEASFAIL_StripLength = 0x04;

        /// <summary>
        /// MEASFAIL_WirePosition
        /// </summary>
        public static int MEASFAIL_WirePosition = 0x08;

        /// <summary>
        /// MEASFAIL_ConductorArea
        /// </summary>
        public static int MEASFAIL_ConductorArea = 0x10;

        /// <summary>
        /// MEASFAIL_SealPosition
        /// </summary>
        public static int MEASFAIL_SealPosition = 0x20;

        /// <summary>
        /// MEASFAIL_SealWidthFront
        /// </summary>
        public static int MEASFAIL_SealWidthFront = 0x40;

        /// <summary>
        /// MEASFAIL_SealLength
        /// </summary>
        public static int MEASFAIL_SealLength = 0x80;

        /// <summary>
        /// OTHERFAIL_None
        /// </summary>
        public static int OTHERFAIL_None = 0x00;

        /// <summary>
        /// OTHERFAIL_OverLength
        /// </summary>
        public static int OTHERFAIL_OverLength = 0x01;

        /// <summary>
        /// OTHERFAIL_SealOrientation
        /// </summary>
        public static int OTHERFAIL_SealOrientation = 0x02;

        /// <summary>
        /// OTHERFAIL_SealPresence
        /// </summary>
        public static int OTHERFAIL_SealPresence = 0x04;

        /// <summary>
        /// OTHERFAIL_NoStrip
        /// </summary>
        public static int OTHERFAIL_NoStrip = 0x08;

        /// <summary>
        /// OTHERFAIL_PulledStrand
        /// </summary>
        public static int OTHERFAIL_PulledStrand = 0x10;

        /// <summary>
        /// OTHERFAIL_SealFound
        /// </summary>
        public static int OTHERFAIL_SealFound = 0x20;

        /// <summary>
        /// OTHERFAIL_Error
        /// </summary>
        public static int OTHERFAIL_Error = 0x40;

        /// <summary>
        /// OTHERFAIL_SealSkew
        /// </summary>
        public static int OTHERFAIL_SealSkew = 0x80;

        /// <summary>
        /// DEVICESTATUS_None
        /// </summary>
        public static int DEVICESTATUS_None = 0x00;

        /// <summary>
        /// DEVICESTATUS_OpticsFailed
        /// </summary>
        public static int DEVICESTATUS_OpticsFailed = 0x01;

    }
}
