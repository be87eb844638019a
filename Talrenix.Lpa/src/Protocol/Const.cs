namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   ///  Constants used to clarify code.
   /// </summary>
   public static class Const
   {
      /// <summary>
      /// strip length comes first in list of errors
      /// </summary>
      public const int SLIndex = 0;

      /// <summary>
      /// conductor area.
      /// </summary>
      public const int CAIndex = 1;

      /// <summary>
      /// wire position.
      /// </summary>
      public const int WPIndex = 2;

      /// <summary>
      /// seal position.
      /// </summary>
      public const int SPIndex = 3;

      /// <summary>
      /// seal angle.
      /// </summary>
      public const int WAIndex = 4;

      /// <summary>
      /// The index position for seal length.
      /// </summary>
      public const int SealLen = 5;

      /// <summary>
      /// the index position width of the seal back
      /// </summary>
      public const int SealWdtBack = 6;

      /// <summary>
      /// The index position width of the seal front.
      /// </summary>
      public const int SealWdtFrnt = 7;
   }
}
