namespace Talrenix.Lpa.Library
{
   /// <summary>
   ///  Returned on the IsAccepted message.
   ///  Specifies what, if any, immediate problem there is potential for
   ///  using the profile.
   /// </summary>
   public enum ProfileError : int
   {
      /// <summary>
      /// An unspecified error needs reporting back to the user in a dialog.
      /// </summary>
      None,

      /// <summary>
      /// An unsupportable AnalysisMode is present.
      /// </summary>
      AnalysisMode,

      /// <summary>
      /// The smart-learn option is selected, but not available by the tool config.
      /// </summary>
      AutoLearn,

      /// <summary>
      /// If Smart-Learning is disabled, then check presentation must be enabled.
      /// </summary>
      EnsureNoSeal,
   }
}
