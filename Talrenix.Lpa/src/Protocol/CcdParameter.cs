namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   ///  Specifies which max is specified in the data message.
   /// </summary>
   public enum CcdParameter
   {
      /// <summary>
      /// Not specified.
      /// </summary>
      None = 0,

      /// <summary>
      /// The maximum bright gray level if object is not covered.
      /// </summary>
      Uncovered,

      /// <summary>
      /// The maximum bright gray level in the covered area - not used.
      /// </summary>
      Covered,
   };
}
