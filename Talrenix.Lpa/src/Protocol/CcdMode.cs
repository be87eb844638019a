namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   /// Defines when the camera adjustment (exposure time) is performed.
   /// </summary>
   public enum CcdMode
   {
      /// <summary>
      /// Exposure is not modified by Smart Learn or AutoAdjust.
      /// </summary>
      DontChange,

      /// <summary>
      /// Exposure is adjusted after Smart Learn (tolerance is preserved).
      /// </summary>
      SetManually,

      /// <summary>
      /// Exposure time will be set automatically when Smart Learn is completed.
      /// </summary>
      SetAutomatically,

      /// <summary>
      /// Exposure is saved as "data stamp" in the streaming mode.
      /// </summary>
      SetDateStamp,
   }
}
