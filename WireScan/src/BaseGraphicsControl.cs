using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace WireScan
{
	/// <summary>
	/// Graphics panel of a wire view: the picture of the analysis mode in the part colours, the
	/// loaded profile and the result of the last measurement. Outside the mini view its button
	/// asks the view to show or hide the counter details.
	/// </summary>
	internal class BaseGraphicsControl : BaseAbstractCounterControl
	{
		private readonly PictureBox _picMode = new PictureBox { Dock = DockStyle.Left, Width = 140, SizeMode = PictureBoxSizeMode.Zoom };
		private readonly Label _lblProfile = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font("Trebuchet MS", 12F, FontStyle.Bold) };
		private readonly Label _lblResult = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Trebuchet MS", 24F, FontStyle.Bold) };
		private readonly Button _btnDetail = new Button { Dock = DockStyle.Bottom, Height = 28, Text = ">>>" };
		private ResourceManager _rm = Program.RM;
		private bool _detail;

		/// <summary>
		/// Raised with true to show the counter details and with false to hide them.
		/// </summary>
		internal event Action<bool> ShowDetailEvent;

		internal BaseGraphicsControl(LpaSet set, bool mini)
			: base(set)
		{
			BackColor = Color.White;
			// Docking runs from the last added control to the first, so the picture takes the
			// full height and the result fills what is left.
			Controls.AddRange(new Control[] { _lblResult, _btnDetail, _lblProfile, _picMode });
			_btnDetail.Visible = !mini;
			_btnDetail.Click += delegate
			{
				_detail = !_detail;
				_btnDetail.Text = _detail ? "<<<" : ">>>";
				if (ShowDetailEvent != null)
					ShowDetailEvent(_detail);
			};
			ShowProfile();
		}

		/// <summary>
		/// Shows the mode picture and the profile name; without a loaded profile the label says so.
		/// </summary>
		internal void SetProfileLabel(AnalysisMode mode, string profileName, bool enable)
		{
			string modeText;
			Bitmap image = Program.DisplayInspImage(mode, out modeText);
			if (image != null)
				PartColors.ColorizePart(image, bd.ColoredParts);
			if (_picMode.Image != null)
				_picMode.Image.Dispose();
			_picMode.Image = image;
			_lblProfile.Text = enable ? profileName : _rm.GetString("status_CurrentProfileNone");
		}

		private void ShowProfile()
		{
			SetProfileLabel(bd.AnalysisMode, bd.ProfileName, !string.IsNullOrEmpty(bd.ProfileName));
		}

		public override void FillData(MeasurementsSettings ms, ILpaCounters c, out string failMessage)
		{
			failMessage = "";
			bool pass = ms.MeasurementFail == MeasurementFail.None && ms.OtherFail == OtherFail.None && ms.DeviceStatus == DeviceStatus.None;
			_lblResult.Text = _rm.GetString(pass ? "info_Pass" : "info_Fail");
			_lblResult.ForeColor = pass ? Color.Green : FailColor;
		}

		public override void ClearCountsGui()
		{
			if (IsHandleCreated)
				BeginInvoke((MethodInvoker)delegate { _lblResult.Text = ""; });
		}

		public override void Translate(ResourceManager resources, CultureInfo culture)
		{
			_rm = resources;
			ShowProfile();
		}

		/// <summary>
		/// Parsing runs off the UI thread, so the result is shown through BeginInvoke; while the
		/// view holds a stored scan, live scans leave the result alone.
		/// </summary>
		protected override void OnDoneParsing(object sender, ParsedEventArgs e)
		{
			MeasurementsSettings ms = e.ScanData.Measurements;
			if (ms != null && IsHandleCreated && !bd.State.IgnoreDrawImage)
				BeginInvoke((MethodInvoker)delegate
				{
					string failMessage;
					FillData(ms, LpaOps.GetCounters(bd), out failMessage);
				});
		}

		/// <summary>
		/// Written settings may change the analysis mode, so the picture is redrawn.
		/// </summary>
		protected override void OnMeasurementsWritten(object sender, EventArgs e)
		{
			if (IsHandleCreated)
				BeginInvoke((MethodInvoker)ShowProfile);
		}
	}
}
