namespace Talrenix.Lpa.Library
{
   using System;
   using System.Collections.Generic;

   using Talrenix.Lpa.Protocol;

   /// <summary>
   /// Interface for LPA trace-log readers and in-memory packages.
   /// </summary>
   public interface ILpaLogReader : IDisposable
   {
      /// <summary>
      /// Entries are grouped as lists of packages; they are expected to be filled only after Read
      /// is called.
      /// </summary>
      List<List<ConvertedPackage>> Entries { get; }

      void Read();

      LpaDeviceID_Info ReadHeader(out string softRev);

      string Path { get; }

      /// <summary>
      /// Updates are queued first and written together by ExecuteCommentUpdate.
      /// </summary>
      void QueueUpdateComment(string comment, int wirenumber, int goback);
      void ExecuteCommentUpdate();
  }
}
