namespace Talrenix.Lpa.Library
{
   using System;

   /// <summary>
   ///  Error codes useful for elegant and informative error handling or ignoring.
   /// </summary>
   [Flags]
   public enum ErrorCode
   {
      /// <summary>
      /// No errors or need not act upon them.
      /// </summary>
      None = 0,

      /// <summary>
      /// The current mode IsLogMode.
      /// </summary>
      LogMode = 1 << 0,

      /// <summary>
      /// The current user may not do an operation.
      /// </summary>
      Unauthorized = 1 << 1,

      /// <summary>
      /// There is no connection with the current tool.
      /// </summary>
      NoConnection = 1 << 2,

      /// <summary>
      /// The tool is not responding.
      /// </summary>
      NoResponse = 1 << 3,

      /// <summary>
      /// The command was run from a thread.
      /// </summary>
      SpawnedThread = 1 << 4,

      /// <summary>
      /// The tool lost contact.
      /// </summary>
      Disconnected = 1 << 5,

      /// <summary>
      /// There is no queue to execute.
      /// </summary>
      NoQueue = 1 << 6,

      /// <summary>
      /// The Error condition should be ignore and no dialog to user should appear.
      /// </summary>
      Ignore = 1 << 7,
   }
}
