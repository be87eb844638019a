using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;

namespace WireScan.Settings
{
	/// <summary>
	/// CCD calibration page: the sensor threshold, which the CcdSettingsController reads and
	/// applies, and the button that runs the auto step calibration to find a new one.
	/// </summary>
	internal class CcdSettingsControl : SettingsPage
	{
		private readonly Label _lblThreshold = new Label(), _lblCCDNum = new Label { BorderStyle = BorderStyle.Fixed3D };
		private readonly Button _btnAutoStepCcd = new Button();

		internal CcdSettingsControl(LpaModel model)
		{
			this.Rows(10, _lblThreshold, _lblCCDNum);
			this.Put(_btnAutoStepCcd, 10, 50, 200, 30);
			_c = new CcdSettingsController(model, this);
			// An accepted auto step shows here the threshold it wrote to the device.
			_btnAutoStepCcd.Click += delegate
			{
				using (var form = new AutoStepCcdForm(model))
					if (form.ShowDialog(this) == DialogResult.OK)
						_lblCCDNum.Text = form.Controller.CcdValue.ToString();
			};
		}
	}
}
