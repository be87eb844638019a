using System.Collections.Generic;
using System.Windows.Forms;

namespace WireScan
{
	/// <summary>
	/// Lets the user pick one of the connections found for a device; OK is offered once one is
	/// selected, and a double click picks it directly.
	/// </summary>
	internal class FormConnectOption : Form
	{
		private readonly ListBox _lstConnections = new ListBox { DisplayMember = "ConnString" };
		private readonly Button _btnOK = new Button { Enabled = false };

		internal FormConnectOption(string lpaName)
		{
			this.Put(_lstConnections, 12, 12, 336, 160);
			_btnOK.Text = Program.RM.GetString("SC_Connect");
			this.Dialog(360, 220, _btnOK, new Button { Text = Program.RM.GetString("dialog_Cancel") });
			Text = lpaName;
			_lstConnections.SelectedIndexChanged += delegate { _btnOK.Enabled = _lstConnections.SelectedItem != null; };
			_lstConnections.DoubleClick += delegate { if (_btnOK.Enabled) _btnOK.PerformClick(); };
		}

		internal CommConnection SelectedConnection
		{
			get { return _lstConnections.SelectedItem as CommConnection; }
		}

		/// <summary>
		/// Replaces the listed connections.
		/// </summary>
		internal void UpdateListView(List<CommConnection> connections)
		{
			_lstConnections.Items.Clear();
			_lstConnections.Items.AddRange(connections.ToArray());
		}
	}
}
