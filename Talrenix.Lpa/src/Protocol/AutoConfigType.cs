namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   /// Auto-configurator methods.
   /// </summary>
   public enum AutoConfigType
   {
      /// <summary>
      /// LOCATE_SEAL_Detection.
      /// </summary>
      SealDetect,
   }
}
