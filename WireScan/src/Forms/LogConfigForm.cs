/*
 * Runs a modal dialog for logging settings: machine name, side ID, automatic logging flag, default
 * save folder and shift start and end times. The caller sets the public properties before showing
 * it. Load copies them into the controls, and OK copies them back. The Cancel button is the form's
 * CancelButton and returns Cancel without touching the properties.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace WireScan.Forms
{
	public partial class LogConfigForm : Form
	{
		#region Initialization & Construction

		/// <summary>
		/// Constructs this form and translates it
		/// </summary>
		public LogConfigForm()
		{
			// Must run before Translate, which writes to controls that InitializeComponent
			// creates.
			this.InitializeComponent();

			// set the text to the proper language
			this.Translate(Program.RM, ResourceManager.CultureInfo);
		}

		/// <summary>
		/// Translates the form text to the specified language
		/// </summary>
		/// <param name="resources">The ResourceManager to retrieve the 
		/// translated text</param>
		/// <param name="culture">The CultureInfo use to translate this form</param>
		public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
		{
			this.Text = resources.GetString("dialog_LogConfig");
			_lblMachineName.Text = resources.GetString("LC_MachName");
			_lblAssignment.Text = resources.GetString("LC_Assignment");
			_chkAutoLogEnable.Text = resources.GetString("LC_AutoLogEnable");
			_lblSaveLocation.Text = resources.GetString("LC_DefaultPath");
			_lblTimeStart.Text = resources.GetString("LC_TimeStart");
			_lblTimeEnd.Text = resources.GetString("LC_TimeEnd");
			_btnBrowse.Text = resources.GetString("LC_Browse");
			_btnOK.Text = resources.GetString("LC_OK");
			_btnCancel.Text = resources.GetString("LC_Cancel");
		}

		#endregion Initialization & Construction

		#region Handling

		/// <summary>
		/// Reads the properties, so they have to be set before the dialog is shown.
		/// </summary>
		private void LogConfigForm_Load(object sender, EventArgs e)
		{
			_txtMachineName.Text = MachineName;
			_txtAssignment.Text = MachineSideID;
			_chkAutoLogEnable.Checked = AutoLogginEnabled;
			_txtDefaultPath.Text = DefaultPath;

			// The shift times travel as text through the pickers rather than as DateTime values.
			_dtTimeStart.Text = ShiftStartTime;
			_dtTimeEnd.Text = ShiftEndTime;
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			MachineName = _txtMachineName.Text;
			MachineSideID = _txtAssignment.Text;
			AutoLogginEnabled = _chkAutoLogEnable.Checked;
			DefaultPath = _txtDefaultPath.Text;

			// Text read back here follows the pickers' custom format "hh:mm tt", for example
			// "07:00 AM".
			ShiftStartTime = _dtTimeStart.Text;
			ShiftEndTime = _dtTimeEnd.Text;

			// Equal times, for example both "07:00 AM", are rejected. Focus moves to the start
			// picker and DialogResult None keeps the dialog open. The properties were already
			// assigned above, so they hold the rejected values.
			if (ShiftStartTime == ShiftEndTime)
			{
				_dtTimeStart.Select();
				this.DialogResult = DialogResult.None;
				return;
			}

			this.DialogResult = DialogResult.OK;
		}

		private void _btnBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				// The browser opens at Program._autoLogPath, not at the current DefaultPath.
				dlg.SelectedPath = Program._autoLogPath;
				dlg.ShowNewFolderButton = true;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// DefaultPath changes as soon as a folder is picked, so it keeps this value
					// even if the dialog is later cancelled.
					DefaultPath = dlg.SelectedPath;
					_txtDefaultPath.Text = DefaultPath;
				}
			}
		}


		#endregion Handling

		#region Properties

		public string MachineName { get; set; }
		public string MachineSideID { get; set; }
		public string DefaultPath { get; set; }
		public bool AutoLogginEnabled { get; set; }
		public string ShiftStartTime { get; set; }
		public string ShiftEndTime { get; set; }
		#endregion Properties
	}
}
