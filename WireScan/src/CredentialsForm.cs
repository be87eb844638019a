using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace WireScan
{
	/// <summary>
	/// A dialog of labelled text boxes, the first plainRows shown plainly and the rest as
	/// passwords. OK closes the dialog only when Check accepts the entered texts; otherwise the
	/// password boxes are cleared for another try. The forms are kept and shown again, so the
	/// password boxes are also cleared each time the dialog opens.
	/// </summary>
	internal abstract class CredentialsForm : Form, ITranslatable
	{
		private readonly string _titleKey;
		private readonly string[] _keys;
		private readonly Label[] _labels;
		private readonly TextBox[] _boxes;
		private readonly Button _btnOK = new Button(), _btnCancel = new Button();

		protected CredentialsForm(string titleKey, int plainRows, params string[] keys)
		{
			_titleKey = titleKey;
			_keys = keys;
			_labels = new Label[keys.Length];
			_boxes = new TextBox[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				_labels[i] = this.Put(new Label(), 12, 15 + 32 * i, 190, 20);
				_boxes[i] = this.Put(new TextBox { UseSystemPasswordChar = i >= plainRows }, 205, 12 + 32 * i, 190, 24);
			}
			this.Dialog(407, 32 * keys.Length + 60, _btnOK, _btnCancel, false);
			_btnOK.Click += delegate
			{
				if (Check(Array.ConvertAll(_boxes, b => b.Text)))
					DialogResult = DialogResult.OK;
				else
					ClearPasswords();
			};
		}

		/// <summary>
		/// Decides whether the entered texts, in row order, close the dialog with OK.
		/// </summary>
		protected abstract bool Check(string[] values);

		private void ClearPasswords()
		{
			foreach (TextBox box in _boxes)
				if (box.UseSystemPasswordChar)
					box.Clear();
			_boxes[0].Select();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
				ClearPasswords();
		}

		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			Text = resources.GetString(_titleKey, culture);
			for (int i = 0; i < _keys.Length; i++)
				_labels[i].Text = resources.GetString(_keys[i]);
			_btnOK.Text = resources.GetString("dialog_OK");
			_btnCancel.Text = resources.GetString("dialog_Cancel");
		}
	}
}
