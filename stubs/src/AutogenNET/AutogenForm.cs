// Stands in for the outside AutoGen firmware programmer, a device tool these machines lack: a plain
// window that shows the connection and the .s19 file it was given or that the user chooses, and says
// that it programs nothing.
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Communications;

namespace AutogenNET
{
	public class AutogenForm : Form
	{
		private readonly Label _info = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
		private ConnectEventArgs _args;

		public AutogenForm()
		{
			Button close = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Text = "AutoGen Programmer";
			ClientSize = new Size(440, 170);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			Controls.Add(_info);
			Controls.Add(close);
			Button choose = new Button { Text = "Firmware file...", Dock = DockStyle.Bottom };
			Controls.Add(choose);
			choose.Click += delegate
			{
				using (var ofd = new OpenFileDialog { Filter = "Firmware (*.s19)|*.s19" })
					if (ofd.ShowDialog(this) == DialogResult.OK)
						SetConnectionArgs(_args, ofd.FileName);
			};
			AcceptButton = CancelButton = close;
		}

		public void SetConnectionArgs(ConnectEventArgs args, string s19File)
		{
			_args = args;
			ConnectionInfo i = args == null ? null : args.ConnectionInfo;
			string connection = i == null ? "none" : args.ConnectionType + ": " + (i.IPAddress != null ? i.IPAddress + ":" + i.TcpPort
				: !string.IsNullOrEmpty(i.UsbSerialNumber) ? i.UsbSerialNumber + ", " + i.UsbBaudRate + " baud" : i.ComPort + ", " + (int)i.BaudRate + " baud");
			_info.Text = "Connection: " + connection + "\nFirmware file (.s19): " + (s19File ?? "none")
				+ "\n\nThis is a stand-in for the firmware programmer, a device tool this machine lacks. It programs nothing.";
		}
	}
}
