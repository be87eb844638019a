namespace Talrenix.Lpa.Controller
{
   using Talrenix.Utilities;

   using System.Windows.Forms;

   /// <summary>
   ///  The interface for the control column in LPA.
   /// </summary>
   public interface ILpaController
   {
      #region _ properties _
      /// <summary>
      /// The controller that serves this column.
      /// </summary>
      Controller Controller { get; }
      #endregion
   }
}
