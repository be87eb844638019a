namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   /// A instance of this interface holds the current counters.
   /// </summary>
   public interface ILpaCounters
   {
      /// <summary>
      /// One counter for each measurement that can fail, plus pass and fail totals.
      /// </summary>
      int SealPosition { get; set;  }
      int WirePosition { get; set; }
      int StripLength { get; set; }
      int ConductorArea { get; set; }
      int SealPresenceOrientation { get; set; }
      /// <summary>
      /// Errors of the analysis itself, counted apart from measurement fails.
      /// </summary>
      int AnalysisError { get; set; }
      int Presentation { get; set; }
      int SealMismatch { get; set; }
      int TotalPass { get; set; }
      int TotalFail { get; set; }
   }
}
