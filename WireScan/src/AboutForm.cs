using System.Windows.Forms;

namespace WireScan
{
	/// <summary>
	/// Shows the product name and version, any further details, and whether the interop
	/// (COM) layer is on.
	/// </summary>
	internal class AboutForm : Form
	{
		internal AboutForm(string product, string details, bool interop)
		{
			string text = product + " " + Application.ProductVersion;
			if (interop)
				text += "\n" + Program.RM.GetString("AB_Interop");
			if (!string.IsNullOrEmpty(details))
				text += "\n" + details;
			this.Put(new Label { Text = text }, 12, 12, 336, 80);
			this.Dialog(360, 140, new Button { Text = Program.RM.GetString("dialog_OK") }, null);
			Text = Program.RM.GetString("menu_HelpAbout");
		}
	}
}
