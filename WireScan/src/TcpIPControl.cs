using System.Net;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Library;

namespace WireScan
{
	/// <summary>
	/// Asks for the IP address and port of a device reached over TCP/IP. OK closes only with a
	/// valid address; ConnectionArgs then holds the connection to make.
	/// </summary>
	internal class TcpIPControl : Form
	{
		private readonly TextBox _txtAddress;
		private readonly NumericUpDown _numPort;

		internal TcpIPControl()
		{
			this.Put(new Label { Text = Program.RM.GetString("TCP_IPAddress") }, 12, 15, 110, 20);
			_txtAddress = this.Put(new TextBox(), 125, 12, 180, 24);
			this.Put(new Label { Text = Program.RM.GetString("TCP_Port") }, 12, 47, 110, 20);
			_numPort = this.Put(new NumericUpDown { Minimum = 1, Maximum = 65535 }, 125, 44, 100, 24);
			var ok = new Button { Text = Program.RM.GetString("dialog_OK") };
			this.Dialog(317, 124, ok, new Button { Text = Program.RM.GetString("dialog_Cancel") }, false);
			Text = Program.RM.GetString("status_ConnectionEthernet");
			ok.Click += delegate
			{
				IPAddress address;
				if (IPAddress.TryParse(_txtAddress.Text.Trim(), out address))
				{
					ConnectionArgs = new ConnectEventArgs(ConnectionType.Network, new ConnectionInfo(address, (int)_numPort.Value), true);
					DialogResult = DialogResult.OK;
				}
				else
					LpaMessages.InvalidParameters();
			};
		}

		internal ConnectEventArgs ConnectionArgs { get; private set; }
	}
}
