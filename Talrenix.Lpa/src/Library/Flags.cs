namespace Talrenix.Lpa.Library
{
   /// <summary>
   /// Process-wide settings held in static fields and shared by every caller.
   /// </summary>
   public static class Flags
   {
      /// <summary>
      /// Indicates that when AutoCCD is performed, the status message will stay on top until dismissed by the user.
      /// </summary>
      public static bool AutoCcdDialogOnTop = false;
   }
}
