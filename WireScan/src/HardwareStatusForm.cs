using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Realtime;
using Talrenix.Utilities;

namespace WireScan
{
	/// <summary>
	/// Window of the hardware status (scope) view of a device connection; the
	/// HardwareStatusController takes the connection and the status control from its fields.
	/// </summary>
	internal class HardwareStatusForm : Form, ITranslatable
	{
		private readonly Connection _c;
		private readonly HardwareStatusControl _hdw;
		private readonly HardwareStatusController _controller;

		internal HardwareStatusForm(Connection connection)
		{
			_c = connection;
			_hdw = new HardwareStatusControl(connection) { Dock = DockStyle.Fill, Parent = this };
			_controller = new HardwareStatusController(this);
			Translate(Program.RM, ResourceManager.CultureInfo);
		}

		public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
		{
			_controller.Translate(resources, culture);
		}
	}
}
