using System.Drawing;
using System.Windows.Forms;

namespace WireScan
{
	/// <summary>
	/// Modal "please wait" box without buttons; Program closes it when the awaited work is done.
	/// </summary>
	internal class FormWait : Form
	{
		internal FormWait(string title, string text)
		{
			this.Put(new Label { Text = text, TextAlign = ContentAlignment.MiddleCenter }, 12, 12, 336, 48);
			this.Put(new ProgressBar { Style = ProgressBarStyle.Marquee }, 12, 66, 336, 20);
			this.Dialog(360, 98, null, null);
			Text = title;
			ControlBox = false;
		}
	}
}
