using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace WireScan
{
	/// <summary>
	/// Lets the user choose which parts of a profile file to load; the ProfileLoaderController
	/// takes its boxes and buttons from the fields. Select loads the profile onto the selected
	/// wire and closes with OK.
	/// </summary>
	internal class ProfileLoadForm : Form
	{
		private readonly Label _lblName = new Label();
		private readonly TextBox _txtname = new TextBox { ReadOnly = true };
		private readonly CheckBox _chkSetup = new CheckBox(), _chkLearn = new CheckBox(), _chkCCD = new CheckBox(),
			_chkMachineApp = new CheckBox(), _chkAdvancedWire = new CheckBox(), _chkOutputSettings = new CheckBox(),
			_chkInputSettings = new CheckBox();
		private readonly Button _btnSelect = new Button(), _btnCancel = new Button();
		private readonly ProfileLoaderController _c;

		internal ProfileLoadForm(LpaModel model, ILpaProfile profile, string file)
		{
			this.Put(_lblName, 12, 15, 100, 22);
			this.Put(_txtname, 115, 12, 280, 24);
			CheckBox[] boxes = { _chkSetup, _chkAdvancedWire, _chkLearn, _chkCCD, _chkMachineApp, _chkInputSettings, _chkOutputSettings };
			for (int i = 0; i < boxes.Length; i++)
				this.Put(boxes[i], 12, 48 + 28 * i, 380, 24);
			this.Dialog(407, 300, _btnSelect, _btnCancel);
			_c = new ProfileLoaderController(this, model, profile, file);
			Text = _txtname.Text;
			_btnSelect.Click += delegate { _c.ApplyProfile(model.Registry.SelectedTabIndex); };
		}

		internal ProfileLoaderController Controller
		{
			get { return _c; }
		}

		internal string LoadedFilename
		{
			get { return _c.Filename; }
		}
	}
}
