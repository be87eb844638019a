using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.PcControls
{
	/// <summary>
	/// A control that can be shown on its own in a PopupForm.
	/// </summary>
	public interface IPopupControl
	{
		UserControl Control { get; }
		bool ButtonsVisible { get; set; }
		/// <summary>True while the control asks for its second size.</summary>
		bool IsOtherSize { get; }
		event EventHandler OtherSizeChanged;
		/// <summary>Raised with the control as sender when the user asks for the full view.</summary>
		event EventHandler Expanded;
		void SetOpacity(double value);
	}

	/// <summary>
	/// Where and how a popup is shown; the popup writes its place and size back as the user moves
	/// it, one pair for each of the control's two sizes.
	/// </summary>
	public interface IPopupSettings
	{
		bool UsePopup { get; set; }
		Point PopupLocation { get; set; }
		Size PopupSize { get; set; }
		Point PopupLocation2 { get; set; }
		Size PopupSize2 { get; set; }
		/// <summary>Opacity in percent.</summary>
		double PopupOpacity { get; set; }
		bool ShowButtons { get; set; }
		bool ReversePlot { get; set; }
	}

	/// <summary>
	/// A small window on top of the others that shows one popup control, kept while the main
	/// window is minimised. UsePopup is set while it is open, so it opens again on the next start.
	/// </summary>
	public class PopupForm : Form
	{
		private readonly IPopupControl _control;
		private readonly IPopupSettings _settings;

		public PopupForm(IPopupControl control, IPopupSettings settings, EventHandler expanded)
		{
			_control = control;
			_settings = settings;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			TopMost = true;
			Text = control.ToString();
			Size = settings.PopupSize;
			control.Control.Dock = DockStyle.Fill;
			Controls.Add(control.Control);
			control.ButtonsVisible = settings.ShowButtons;
			Opacity = settings.PopupOpacity / 100;
			control.SetOpacity(Opacity);
			control.Expanded += expanded;
			control.OtherSizeChanged += OnOtherSizeChanged;
			settings.UsePopup = true;
		}

		public IPopupSettings PopupSettings
		{
			get { return _settings; }
		}

		private void OnOtherSizeChanged(object sender, EventArgs e)
		{
			Point location = _control.IsOtherSize ? _settings.PopupLocation2 : _settings.PopupLocation;
			Size size = _control.IsOtherSize ? _settings.PopupSize2 : _settings.PopupSize;
			if (location != Point.Empty)
				Location = location;
			Size = size;
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			Store();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			Store();
		}

		private void Store()
		{
			if (!Visible)
				return;
			if (_control.IsOtherSize)
			{
				_settings.PopupLocation2 = Location;
				_settings.PopupSize2 = Size;
			}
			else
			{
				_settings.PopupLocation = Location;
				_settings.PopupSize = Size;
			}
		}

		/// <summary>
		/// Closes the popup. endPopupMode clears UsePopup, for when the user goes back to the main
		/// window; a popup closed with the program stays in popup mode.
		/// </summary>
		public void Terminate(bool endPopupMode)
		{
			if (endPopupMode)
				_settings.UsePopup = false;
			Close();
		}
	}
}
