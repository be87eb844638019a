namespace Talrenix.Lpa.Library
{
   /// <summary>
   ///  Handler for errors that may cause the ignoring (masking) of the currently received message,
   ///  or showing a dialog to acquire re-permission us do something.
   /// </summary>
   public delegate ErrorCode AnalyzeErrorCodeHandler(ErrorCode ec);
}
