using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   /// Determines what to test, whether the result will be combined with seal detect and which
   /// coordinate system shall be used for the tolerances Strip mode returns the same seal position
   /// as Seal and Seal+Strip mode.
   /// </summary>
   [ComVisible(true)]
   public enum AnalysisMode
   {
      /// <summary>
      /// Seal position only.
      /// </summary>
      Seal,

      /// <summary>
      /// Seal position, strip length and conductor area.
      /// </summary>
      SealStrip,

      /// <summary>
      /// Strip length and conductor area independent of the seal position.
      /// </summary>
      OverLength,

      /// <summary>
      /// Combination of Seal+Strip mode and wire position:
      /// strip length, conductor area and wire position
      /// are measured relative to the seal position.
      /// </summary>
      StripSlug,

      /// <summary>
      /// Strip length and conductor area, relative to the seal.
      /// </summary>
      Strip,

      /// <summary>
      /// wire position only.
      /// </summary>
      NoStrip,

      /// <summary>
      /// seal position and wire position (under, over, pinch analysis).
      /// </summary>
      SealNoStrip,

      /// <summary>
      /// Seal position, OD, seal length, and seal width.
      /// </summary>
      BigSeal,
   }
}
