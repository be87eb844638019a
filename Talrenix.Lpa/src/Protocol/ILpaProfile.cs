namespace Talrenix.Lpa.Protocol
{
   using System.Drawing;
   using Talrenix.Lpa.Library;

   /// <summary>
   /// An LPA Profile is the complete set of data required to perform or measurements configurable with LpaModel.
   /// </summary>
   public interface ILpaProfile
   {
      /// <summary>
      /// Together these members hold everything needed to restore a profile on a device.
      /// </summary>
      GlobalSettings Global { get; }

      OutputSettings[] Outputs { get; }

      InputSettings[] Inputs { get; }

      /// <summary>
      /// RefreshData reads this object directly, without duplicating it.
      /// </summary>
      MeasurementsSettings Tolerances { get; }

      LearnSettingsData Targets { get; }

      Bitmap[] Images { get; }

      /// <summary>
      /// Controllers prefer these colours over the device's when a profile is given.
      /// </summary>
      PartColors ColoredParts { get; }
   }
}
