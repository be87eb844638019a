using System.Windows.Forms;
using Talrenix.Utilities;

namespace WireScan
{
	/// <summary>
	/// Message boxes of the WireScan dialogs; their texts come from RM, which Program sets at
	/// start-up.
	/// </summary>
	internal static class Messages
	{
		internal static ResourceManager RM { get; set; }

		/// <summary>
		/// Tells the user that a required choice was not made.
		/// </summary>
		internal static DialogResult NoSelection()
		{
			return MessageBox.Show(RM.GetString("msg_NoSelection"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
