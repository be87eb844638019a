namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   /// Interface implemented by tool-write responses.
   /// </summary>
   public interface IResponse
   {
      /// <summary>
      /// The start response byte.
      /// </summary>
      char STX { get; }

      /// <summary>
      /// Where the checksum occurs.
      /// </summary>
      char Checksum { get; }

      /// <summary>
      /// The checksum bytes of the response.
      /// </summary>
      byte[] ChksmCRC { get; }

      /// <summary>
      /// The command, e.g. "ggString"
      /// </summary>
      string Command { get; }

      /// <summary>
      ///  Converts the current command and data to an ASCII string.
      /// </summary>
      string ToString();

      /// <summary>
      /// Converts the command and data to a binary array.
      /// </summary>
      byte[] ToBytes();

      /// <summary>
      /// Holds the data portion.
      /// </summary>
      string MessageData { get; }

      /// <summary>
      /// Version text carried with the response.
      /// </summary>
      string VersionInfo { get; }
   }
}
