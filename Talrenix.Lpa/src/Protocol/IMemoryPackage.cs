namespace Talrenix.Lpa.Protocol
{
   /// <summary>
   /// A communication data holder interface.
   /// </summary>
   public interface IMemoryPackage
   {
      /// <summary>
      /// Measurements may be null until a measurements reply has been received.
      /// </summary>
      MeasurementsResponse Measurements { get; }

      LearnSettingsDataResponse LearnData { get; }

      WidthDataResponse StartData { get; }

      WidthDataResponse WidthData { get; }
   }
}
