/*
 * Contract for production counter views: clear counts, fill them from settings and counters with a
 * failure message, toggle events, and be placed by parent and dock.
 */
namespace Talrenix.Lpa.Controls
{
   using System.Windows.Forms;

   using Talrenix.Lpa.Protocol;

   /// <summary>
   ///  Interface of the production counter controls.
   /// </summary>
   public interface IBaseProductionCountersControl
   {
      void ClearCountsGui();

      void FillData(MeasurementsSettings ms, ILpaCounters c, out string failMessage);

      void TurnEvents(bool on);

      Control Parent { get; set; }

      DockStyle Dock { get; set; }
   }
}
