/*
 * Labels drawn on scan images, with English defaults that stay in use until Translate replaces
 * them from a resource manager.
 */
using System.Globalization;
using System.Text;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Imaging
{
	public class ScanImageText
        : ITranslatable
    {
        public string PartStripLengthText = "Partial strip length";
        public string PartStripStartPosText = "Partial strip start position";
        public string PartStripEndPosText = "Partial strip end position";
        public string InsulWidthText = "Insulation width";
        public string WireWidthText = "Conductor diameter";
        public string WireAngleText = "Wire Angle";
        public string StripLengthText = "Strip length";
        public string SealPositionText = "Seal position";
        public string SealWidthText = "Seal width";
        public string WireSplayText = "Wire splay";
        public string WirePositionText = "Wire position";
        public string LearnText = "Learning";
        public string NoLearnText = "No Learn";
        public string MissingText = "Missing";
        public string AnalysisErr = "Analysis Error";
        public string LearnHelpText = "Wire End Here";
        public string CorruptDataText = "Corrupt data";
        public string LpaDisabled = "DISABLED";

        #region ITranslatable Members

        /// <summary>
        /// Overwrites every label with the string looked up under its key, whatever that lookup
        /// returns. Only the corrupt data text passes the culture argument; the other lookups use
        /// the single-argument GetString, so for those the culture parameter does not take part.
        /// The keys do not always follow the field names, e.g. PartStripEndPosText reads "i_SLG"
        /// and NoLearnText reads "fail_NoLearn". LearnHelpText and LpaDisabled are also replaced.
        /// After the call no field keeps its English default, so a call made before the resources
        /// hold these keys can leave labels without text.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            this.CorruptDataText = resources.GetString("fail_CorruptData", culture);
            this.PartStripLengthText = resources.GetString("i_PSL");
            this.PartStripEndPosText = resources.GetString("i_SLG");
            this.PartStripStartPosText = resources.GetString("i_PSP");
            this.InsulWidthText = resources.GetString("i_INW");
            this.SealPositionText = resources.GetString("i_SP");
            this.SealWidthText = resources.GetString("i_SW");
            this.StripLengthText = resources.GetString("i_SL");
            this.WirePositionText = resources.GetString("i_WP");
            this.WireSplayText = resources.GetString("i_WS");
            this.WireWidthText = resources.GetString("i_WW");
            this.WireAngleText = resources.GetString("i_WA");
            this.LearnText = resources.GetString("LPA_Learning");
            this.MissingText = resources.GetString("LPA_Missing");
            this.AnalysisErr = resources.GetString("fail_AnalysisError");
            this.LpaDisabled = resources.GetString("LPA_Disabled");
            this.LearnHelpText = resources.GetString("LPA_WireEndHere");
            this.NoLearnText = resources.GetString("fail_NoLearn");
        }

        #endregion
    }
}
