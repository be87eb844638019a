using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Settings
{
	/// <summary>
	/// Base of the settings pages built in code: the page holds the controls, and the controller
	/// it creates takes them by name, loads, applies and translates them.
	/// </summary>
	internal abstract class SettingsPage : UserControl, ILpaController, ITranslatable
	{
		protected Controller _c;

		public Controller Controller
		{
			get { return _c; }
		}

		public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
		{
			_c.Translate(resources, culture);
		}
	}
}
