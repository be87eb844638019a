using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controller
{
   /// <summary>
   ///  Here the client can specify a handler receiving an LpaModel and 
   ///  returning a ControlSetting in which the needed data is stored.
   /// </summary>
   public delegate SettingsControlInfo ControlGeneratorHandler(LpaModel model);
}
