using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Lpa.Controls;

namespace WireScan
{
	/// <summary>
	/// Memory reader that can be pointed at any open device view: the device picked in the list
	/// is shown in a memory reader panel.
	/// </summary>
	internal class MemoryViewerForm : Form
	{
		private readonly ComboBox _cmbDevices = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "CustomName" };
		private readonly Panel _panReader = new Panel { Dock = DockStyle.Fill };

		internal MemoryViewerForm()
		{
			Text = "Dynamic Memory Reader";
			Size = new Size(500, 540);
			Controls.AddRange(new Control[] { _panReader, _cmbDevices });
			_cmbDevices.Items.AddRange(Program.GetAllImageForms().ToArray());
			_cmbDevices.SelectedIndexChanged += delegate
			{
				while (_panReader.Controls.Count > 0)
					_panReader.Controls[0].Dispose();
				new DebugControl(((ImageForm)_cmbDevices.SelectedItem).LpaModel) { Dock = DockStyle.Fill, Parent = _panReader };
			};
			if (_cmbDevices.Items.Count > 0)
				_cmbDevices.SelectedIndex = 0;
		}
	}
}
