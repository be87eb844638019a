namespace Talrenix.Lpa.Controls
{
   using Talrenix.Lpa.Protocol;

   /// <summary>
   ///  Common interface of the counter controls.
   /// </summary>
   public interface IBaseAbstractCounterControl
   {
      /// <summary>
      /// Clears the counter values shown on screen.
      /// </summary>
      void ClearCountsGui();

      /// <summary>
      /// failMessage is an out parameter, so every implementation must assign it.
      /// </summary>
      void FillData(MeasurementsSettings ms, ILpaCounters c, out string failMessage);

      /// <summary>
      /// Turns event handling on or off, for example while the display is being filled.
      /// </summary>
      void TurnEvents(bool on);
   }
}
