using System.Windows.Forms;
using Talrenix.Lpa.Library;

namespace WireScan
{
	/// <summary>
	/// Lists the product id and the revisions a device reported.
	/// </summary>
	internal class FormRevisionInfo : Form
	{
		internal FormRevisionInfo(LpaDeviceID_Info info)
		{
			string[] keys = { "LV_ProdID", "REV_Board", "REV_FpgaFirmware", "LC_Firmware", "REV_BootFpga", "REV_Boot" };
			string[] values = { info.ProductID, info.Board_Rev, info.FW_FPGA_Rev, info.FW_Rev, info.Bootloader_FPGA_Rev, info.Bootloader_Rev };
			for (int i = 0; i < keys.Length; i++)
			{
				this.Put(new Label { Text = Program.RM.GetString(keys[i]) + ":" }, 12, 12 + 26 * i, 170, 22);
				this.Put(new Label { Text = values[i] }, 185, 12 + 26 * i, 170, 22);
			}
			var ok = new Button { Text = Program.RM.GetString("dialog_OK") };
			// Also shown modeless, where a dialog result does not close the window.
			ok.Click += delegate { Close(); };
			this.Dialog(367, 26 * keys.Length + 60, ok, null);
			Text = Program.RM.GetString("command_LpaVersion");
		}
	}
}
