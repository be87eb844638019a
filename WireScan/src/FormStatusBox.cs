using System.Windows.Forms;

namespace WireScan
{
	/// <summary>
	/// Connection status prompt of a device view, shown on its own thread by Program.ShowStatusBox.
	/// OK (hidden with hideOK) only closes it, Disconnect closes it with Cancel, upon which
	/// Program clears the view's connection. Program closes it with OK once the device is online.
	/// </summary>
	internal class FormStatusBox : Form
	{
		internal FormStatusBox(ImageForm imageForm, string text, bool hideOK)
		{
			var ok = new Button { Text = Program.RM.GetString("dialog_OK") };
			var disconnect = new Button { Text = Program.RM.GetString("statis_ConnectionDisconnect") };
			this.Put(new Label { Text = text }, 12, 12, 396, 60);
			this.Dialog(420, 120, ok, disconnect);
			ok.Visible = !hideOK;
			Text = "WireScan.NET";
			// Closing from the title bar would count as Disconnect.
			ControlBox = false;
			TopMost = true;
		}
	}
}
