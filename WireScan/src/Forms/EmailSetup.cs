/*
 * Builds its ten label and input rows in code, fills them from AppHandler and Program.Settings,
 * and writes them back only through OnOK. Because okCloses is false, the OK button does not close
 * the dialog by itself. OnOK sets DialogResult only after validation, and setting it is what
 * closes the modal dialog.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Forms
{
	/// <summary>
	/// Edits the e-mail alert settings (AppHandler) and the shift times of the end-of-shift
	/// report. OK keeps the edits only when the addresses are valid or sending is disabled.
	/// </summary>
	internal class EmailSetup : Form
	{
		private readonly CheckBox _chkDisable = new CheckBox();
		private readonly TextBox _txtRecipient = new TextBox(), _txtSender = new TextBox(), _txtDisplayName = new TextBox(),
			_txtCopy = new TextBox(), _txtSmtp = new TextBox(), _txtUserName = new TextBox(),
			_txtPassword = new TextBox { UseSystemPasswordChar = true };
		/// <summary>
		/// Minimum stays at the default of zero, so the port range is 0 to 65535.
		/// </summary>
		private readonly NumericUpDown _numPort = new NumericUpDown { Maximum = 65535 };
		private readonly DateTimePicker _dtStart = TimePicker(), _dtEnd = TimePicker();

		internal EmailSetup()
		{
			ResourceManager rm = Program.RM;
			string[] keys = { "ES_Recipient", "ES_Sender", "ES_DisplayName", "ES_Copy", "ES_Smtp", "ES_SmtpPort", "ES_UserName", "ES_Password", "LC_TimeStart", "LC_TimeEnd" };
			Control[] inputs = { _txtRecipient, _txtSender, _txtDisplayName, _txtCopy, _txtSmtp, _numPort, _txtUserName, _txtPassword, _dtStart, _dtEnd };
			// The keys and inputs are paired by index, so both arrays must keep the same length
			// and order. Each pair goes on its own row, 30 pixels below the one before.
			for (int i = 0; i < keys.Length; i++)
			{
				this.Put(new Label { Text = rm.GetString(keys[i]) }, 12, 15 + 30 * i, 170, 22);
				this.Put(inputs[i], 185, 12 + 30 * i, 260, 24);
			}
			// The check box goes one row below the last pair. With ten pairs that puts it at y =
			// 312.
			this.Put(_chkDisable, 12, 12 + 30 * keys.Length, 430, 24).Text = rm.GetString("ES_Disable");
			var ok = new Button { Text = rm.GetString("dialog_OK") };
			// The client height is 30 * 10 + 90 = 390, which leaves room for the check box row and
			// the button row.
			this.Dialog(457, 30 * keys.Length + 90, ok, new Button { Text = rm.GetString("dialog_Cancel") }, false);
			Text = rm.GetString("menu_EmailAlertSetup");

			_chkDisable.Checked = AppHandler.EmailDisable;
			_txtRecipient.Text = AppHandler.EmailRecipient;
			_txtSender.Text = AppHandler.EmailSender;
			_txtDisplayName.Text = AppHandler.EmailDisplayName;
			_txtCopy.Text = AppHandler.EmailCopy;
			_txtSmtp.Text = AppHandler.EmailSMTP;
			// NumericUpDown.Value throws when given a number outside Minimum and Maximum, so the
			// stored port is clamped first. For example, a stored 70000 is shown as 65535, and
			// that is the value saved on OK.
			_numPort.Value = Math.Max(0, Math.Min(65535, AppHandler.EmailSMTPport));
			_txtUserName.Text = AppHandler.EmailUserName;
			_txtPassword.Text = AppHandler.EmailPassword;
			// Both pickers use the 12-hour "hh:mm tt" format, so the shift times are read and
			// written as that text.
			_dtStart.Text = Program.Settings.ShiftStartTime;
			_dtEnd.Text = Program.Settings.ShiftEndTime;
			ok.Click += OnOK;
		}

		private static DateTimePicker TimePicker()
		{
			return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "hh:mm tt", ShowUpDown = true };
		}

		private void OnOK(object sender, EventArgs e)
		{
			if (!_chkDisable.Checked)
			{
				try
				{
					new MailAddress(_txtSender.Text);
					foreach (string address in _txtRecipient.Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
						new MailAddress(address);
				}
				catch (Exception)
				{
					// Returning here leaves the dialog open and saves nothing, so the user can
					// correct the address.
					LpaMessages.InvalidEmailAddress();
					return;
				}
			}
			// With sending disabled, the texts are saved without any address check.
			AppHandler.EmailDisable = _chkDisable.Checked;
			AppHandler.EmailRecipient = _txtRecipient.Text;
			AppHandler.EmailSender = _txtSender.Text;
			AppHandler.EmailDisplayName = _txtDisplayName.Text;
			AppHandler.EmailCopy = _txtCopy.Text;
			AppHandler.EmailSMTP = _txtSmtp.Text;
			AppHandler.EmailSMTPport = (int)_numPort.Value;
			AppHandler.EmailUserName = _txtUserName.Text;
			AppHandler.EmailPassword = _txtPassword.Text;
			Program.Settings.ShiftStartTime = _dtStart.Text;
			Program.Settings.ShiftEndTime = _dtEnd.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
