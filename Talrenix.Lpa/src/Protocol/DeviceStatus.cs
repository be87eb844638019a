namespace Talrenix.Lpa.Protocol
{
   using System;
   using System.Runtime.InteropServices;

   /// <summary>
   /// Test and device status bits, sent upon request.
   /// </summary>
   [ComVisible(true), Flags]
   public enum DeviceStatus
   {
      /// <summary>
      ///  Indicatesno errors or that this comes from a older sensor version that doesn't uage it.
      /// </summary>
      None = 0,

      /// <summary>
      /// The optics module has failed for some reason.
      /// </summary>
      OpticsFailed = 1 << 0,
   }
}
