using System.Windows.Forms;

namespace WireScan
{
	/// <summary>
	/// Asks for a new device name, starting from the current one.
	/// </summary>
	internal class NameForm : Form
	{
		private readonly TextBox _txtName;

		internal NameForm(string name)
		{
			_txtName = this.Put(new TextBox { Text = name }, 12, 14, 296, 24);
			this.Dialog(320, 90, new Button { Text = Program.RM.GetString("dialog_OK") }, new Button { Text = Program.RM.GetString("dialog_Cancel") });
			Text = Program.RM.GetString("command_Name");
		}

		internal string TheName
		{
			get { return _txtName.Text; }
		}
	}
}
