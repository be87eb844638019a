using System.Drawing;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace WireScan
{
	/// <summary>
	/// Question box that shows the picture of an analysis mode, coloured with the part colours,
	/// beside its message. OK confirms; Cancel is left out with okOnly.
	/// </summary>
	internal class FormMsgBox : Form
	{
		protected readonly Button _btnOK = new Button(), _btnCancel = new Button();

		internal FormMsgBox(string title, string message, AnalysisMode mode, bool okOnly = false, PartColors colors = null)
		{
			string modeText;
			Bitmap image = Program.DisplayInspImage(mode, out modeText);
			if (image != null)
				PartColors.ColorizePart(image, colors);
			this.Put(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.Zoom }, 12, 12, 120, 100);
			this.Put(new Label { Text = message }, 144, 12, 324, 100);
			_btnOK.Text = Program.RM.GetString("dialog_OK");
			_btnCancel.Text = Program.RM.GetString("dialog_Cancel");
			this.Dialog(480, 160, _btnOK, okOnly ? null : _btnCancel);
			Text = title;
		}
	}
}
