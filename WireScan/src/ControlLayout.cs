using System.Drawing;
using System.Windows.Forms;

namespace WireScan
{
	/// <summary>
	/// Layout helpers for the dialogs and panels that build their controls in code.
	/// </summary>
	internal static class ControlLayout
	{
		/// <summary>
		/// Adds the control to the parent at the given bounds and returns it.
		/// </summary>
		internal static T Put<T>(this Control parent, T control, int x, int y, int width, int height) where T : Control
		{
			control.SetBounds(x, y, width, height);
			parent.Controls.Add(control);
			return control;
		}

		/// <summary>
		/// Lays out label and input pairs, one pair a row from the given top.
		/// </summary>
		internal static void Rows(this Control parent, int top, params Control[] labelsAndInputs)
		{
			for (int i = 0; i < labelsAndInputs.Length; i += 2)
			{
				parent.Put(labelsAndInputs[i], 10, top + 16 * i + 3, 300, 22);
				parent.Put(labelsAndInputs[i + 1], 315, top + 16 * i, 90, 24);
			}
		}

		/// <summary>
		/// Makes the form a fixed dialog of the given client size with its buttons in the lower
		/// right corner. A null button is left out. Cancel always closes with Cancel; OK closes
		/// with OK only when okCloses is set, otherwise its Click handler decides.
		/// </summary>
		internal static void Dialog(this Form form, int width, int height, Button ok, Button cancel, bool okCloses = true)
		{
			form.Font = new Font("Trebuchet MS", 9.75F);
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = form.MinimizeBox = form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ClientSize = new Size(width, height);
			if (cancel != null)
			{
				form.Put(cancel, width - 92, height - 36, 84, 28).DialogResult = DialogResult.Cancel;
				form.CancelButton = cancel;
			}
			if (ok != null)
			{
				form.Put(ok, width - (cancel == null ? 92 : 182), height - 36, 84, 28);
				if (okCloses)
					ok.DialogResult = DialogResult.OK;
				form.AcceptButton = ok;
			}
		}
	}
}
