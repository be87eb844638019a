/*
 * Runs the Learn command for the image form and answers learn-status queries. Outside tile mode,
 * it shows a mode alert for the selected set and, on OK, passes Comm.Learn to QueueThread after an
 * authorization check. In tile mode, it asks before learning all devices. Arrow keys scroll
 * memory, the revision and hardware status windows are kept one at a time, and disposal releases
 * the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Interop.DataTypes;
using Talrenix.Utilities;
using WireScan.Forms;
using WireScan.Realtime;
using WireScan.Users;

namespace WireScan
{
	internal partial class ImageForm : Form, Talrenix.Utilities.ITranslatable
	{
		#region [ Learn ]
		private void OnLearnSet(object sender, EventArgs e)
		{
			// With no model or no sets there is nothing to learn, and this also keeps the Sets
			// index below in range.
			if (_model == null || _model.Sets.Count == 0)
				return;

			if (Program.NotClearToSend(this, _model))
				return;

			if (IsTileMode == false)
			{
				// The two-element flag array starts all false and is passed through LearnSet to
				// QueueThread.
				bool[] abortLearn = new bool[2];
				// The set to learn is the one whose tab is selected in the registry.
				int learnIndex = _model.Registry.SelectedTabIndex;

				using (var modeLearnForm = new FormModeLearnAlert(_model.Sets[learnIndex].AnalysisMode,
					_model.Sets[learnIndex].ColoredParts))
				{
					DialogResult result = modeLearnForm.ShowDialog();

					if (result == DialogResult.OK)
					{
						LearnSet(Program.CurrentUser, learnIndex, abortLearn);
					}
					else if (result == DialogResult.Retry)
					{
						// The flag is set before OnProfile runs, so the profile load can see that
						// a relearn is pending.
						_isProfileLoadRelearnWaiting = true;
						OnProfile(sender, null);
					}
				}
			}
			else
			{
				if (MessageBox.Show(LpaOps.RM.GetString("msg_learnAllLpas"), "Learn", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					Program.LearnAllDevices(Program.CurrentUser);
				}
			}
		}

		public LpaResultCode LearnSet(LpaUser user, int wireIndex, bool[] abort)
		{
			// Success is returned as soon as the job is queued, so the result reports
			// authorization, not the outcome of the learn.
			if (Program.CheckAuthorization(user.Learn))
			{
				QueueThread(Comm.Learn, _model, wireIndex, abort, false, true, false);
				return LpaResultCode.Success;
			}

			return LpaResultCode.ActionUnauthorized;
		}

		public LpaResultCode GetLearnStatus(int wireIndex, out int learnMode)
		{
			// learnMode stays 0 whenever InternalError is returned.
			learnMode = 0;

			if (_model.Sets[wireIndex].MemoryPeek.Measurements != null)
			{
				learnMode = (int)_model.Sets[wireIndex].MemoryPeek.Measurements.Settings.ModeFlag;
				return LpaResultCode.Success;
			}

			return LpaResultCode.InternalError;
		}

		#endregion

		#region [ Event Handlers ]

		private void OnFormShown(object sender, EventArgs e)
		{
			// BeginInvoke defers the maximize until the container handles its queued messages, by
			// which time the new child form is active.
			Program.Container.BeginInvoke((MethodInvoker)delegate()
											 {
												 if (Program.Container.ActiveMdiChild != null)
													 Program.Container.ActiveMdiChild.WindowState = FormWindowState.Maximized;
											 });
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			// WireIndex is bounds-checked before indexing _lpas. Arrows are taken only while
			// scroll memory is enabled; otherwise they fall through to base handling.
			if (WireIndex < _lpas.Count && _lpas[WireIndex].ScrollMemory.Enabled)
			{
				if (keyData == (Keys.Right) ||
					keyData == (Keys.Left) ||
					keyData == (Keys.Up) ||
					keyData == (Keys.Down))
				{
					// Right and Up step the scroll value forward by one, and Left and Down step it
					// back by one.
					if (keyData == (Keys.Right) || keyData == (Keys.Up))
						_lpas[WireIndex].ScrollValue += 1;
					else if (keyData == (Keys.Left) || keyData == (Keys.Down))
						_lpas[WireIndex].ScrollValue -= 1;
					return true;    // indicate that you handled this keystroke
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void OnRevisionClick(object sender, EventArgs e)
		{
			if (_formRevisionInfo == null)
			{
				_formRevisionInfo = new FormRevisionInfo(_model.LpaDeviceInfo)
				{
					StartPosition = FormStartPosition.CenterParent, 
					TopMost = true, 
					Text = _tsFirmware.Text
				};

				// Closing the window disposes it and clears the field, so the next click builds a
				// new window instead of showing a disposed one.
				_formRevisionInfo.FormClosed += (c, f) =>
												{
													_formRevisionInfo.Dispose();
													_formRevisionInfo = null;
												};
			}
			_formRevisionInfo.Show();
		}

		private void OnHardwareStatus(object sender, EventArgs e)
		{
			if (_hardStatus == null)
			{
				_hardStatus = new HardwareStatusForm(LpaModel.Connection);
				_hardStatus.FormClosed += OnHardwareStatusClosed;
			}

			_hardStatus.StartPosition = FormStartPosition.Manual;
			_hardStatus.Size = Program.Settings.HardwSize;
			_hardStatus.Location = Program.Settings.HardwLocation;

			// If the saved location lies beyond the primary screen and only one screen exists, the
			// window is moved to the origin. With several screens, the saved position is kept.
			if ((_hardStatus.Location.X > Screen.PrimaryScreen.Bounds.Width) || (_hardStatus.Location.Y > Screen.PrimaryScreen.Bounds.Height))
			{
				if(Screen.AllScreens.Length == 1)
					_hardStatus.Location = new Point(0, 0);
			}
			_hardStatus.Show(this);
		}

		private void OnHardwareStatusClosed(object sender, FormClosedEventArgs e)
		{
			if (sender is HardwareStatusForm)
			{
				// The window is unsubscribed and disposed only if it is not already disposed. The
				// field is cleared in either case so the next open creates a new window.
				if (!_hardStatus.IsDisposed)
				{
					_hardStatus.FormClosed -= OnHardwareStatusClosed;
					_hardStatus.Dispose();
				}
				_hardStatus = null;
			}
		}
		#endregion

		#region [ Dispose ]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			if (LpaModel != null)
				LpaModel.Dispose();

			_rc.Dispose();
			base.Dispose(disposing);
		}
		#endregion
	}
}
