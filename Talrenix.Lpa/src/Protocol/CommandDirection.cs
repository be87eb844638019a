namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   /// Direction indication for responses and a bit more cross-platform suffiency.
   /// </summary>
   public enum CommandDirection
   {
      /// <summary>
      /// On Write, this command does not effect any changes in the tool.
      /// On read, the command was a response from the tool.
      /// </summary>
      Read,

      /// <summary>
      /// Setter command effecting a change in the state of the tool.
      /// </summary>
      Write,

      /// <summary>
      /// A read done after a Write to check if the Write succeeded.
      /// </summary>
      Verify,
   };
}
