/*
 * Handles the logging, connection-menu, counter/trend and settings commands of one device window;
 * it works through the shared _model for connection state, registry values and logging. Foreground
 * logs start through AppendLog or SetToLogging, and background logs through SetBackgroundLogStart.
 * Each log start copies the disk-space results into form state and may queue a one-shot low or
 * full prompt through OnDiskSpaceLow or OnDiskFull. Those prompts run on the UI thread by
 * BeginInvoke and are gated by _isDiskSpaceLowPrompted and _isDiskFullPrompted, which only a
 * background start with healthy disk space clears. CommOffline resets the window and calls
 * RefreshCommOptions, which rebuilds the connection menu and may raise RaiseEvent_PromptToConnect.
 * LoadSettings and SaveSettings move toolbar position and window geometry between the form and
 * _model.Registry, and Translate reapplies every visible string.
 */
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Transitions;
using WireScan.Forms;
using WireScan.Properties;

namespace WireScan
{
	internal partial class ImageForm : Form, ITranslatable
	{
		/// <summary>
		/// Logging occurred.
		/// </summary>
		public void OnLogAppend(object sender, EventArgs e)
		{
			// The checks run in a fixed order: connection, then the user's log-file right, then
			// that no log is already running. The first one that fails reports its own message and
			// returns before the file dialog is shown.
			if (!_model.Connected)
			{
				Program.AnalyzeErrorCode(ErrorCode.NoConnection);
				return;
			}
			if (!Program.CheckAuthorization(Program.CurrentUser.LogFileAccess))
				return;
			if (_model.State.Logging)
			{
				Program.AnalyzeErrorCode(ErrorCode.LogMode);
				return;
			}

			// The open-file dialog is shared through Program, so it is reconfigured here for the
			// .lpadb log type before every use.
			Program.ModifyDialog(Program.OpenFileDialog, DialogType.Logs,
				"LPA Database Log|*.lpadb",
				".lpadb", null);
			if (Program.OpenFileDialog.ShowDialog() == DialogResult.OK) //show the appropriate file open dialog
			{
				// After the append attempt, the status bar is set to show the chosen file name.
				AppendLog(Program.OpenFileDialog.FileName);
				UpdateLogStatus(true, Program.OpenFileDialog.FileName);
			}
		}

		/// <summary>
		/// Set logging to a file for appending.
		/// </summary>
		/// <param name="path">The path for the file to log to.</param>
		/// <returns>True if successful.</returns>
		public bool AppendLog(string path)
		{
			// When LpaOps.CanAppend accepts the model and path, the work and the return value come
			// from SetToLogging. Otherwise the model's logging is stopped with LogStop(true), the
			// cannot-append message is shown, and false is returned.
			if (LpaOps.CanAppend(_model, path))
			{
				return SetToLogging(path);
			}
			else
			{
				_model.LogStop(true);
				LpaMessages.CannotAppend();
				return false;
			}
		}

		/// <summary>
		/// Starts the model's background log and copies the disk results into _diskSpaceRemaining,
		/// IsDiskCritical and IsDiskLow. Critical takes precedence over low, both for the prompt
		/// handler called and for the event raised.
		/// </summary>
		public void SetBackgroundLogStart(string logPath)
		{
			var bkgrdLogger = new LpaDbLogger(logPath,_model);
			// The flag must be set before the start, because OnDiskFull reads IsBackgroundLogger
			// to decide between BackgroundLogStop and LogStop.
			bkgrdLogger.IsBackgroundLogger = true;
			int diskSpaceRemaining;
			bool isDiskLow, isDiskCritical;
			_model.BackgroundLogStart(bkgrdLogger, out diskSpaceRemaining, out isDiskLow, out isDiskCritical, false);
			_diskSpaceRemaining = diskSpaceRemaining;
			IsDiskCritical = isDiskCritical;
			IsDiskLow = isDiskLow;
			// The handlers get the model's stored background logger and its path. They act only
			// when the sender is an LpaDbLogger and the form's handle exists.
			if (isDiskCritical)
				this.OnDiskFull(_model.LpaBkgrdLogger, _model.LpaBkgrdLogger.LogPath);
			else if (isDiskLow)
				this.OnDiskSpaceLow(_model.LpaBkgrdLogger, _model.LpaBkgrdLogger.LogPath);
			// throw events
			if (isDiskCritical && Event_DiskSpaceCritical != null)
				Event_DiskSpaceCritical(diskSpaceRemaining);
			else if (isDiskLow && Event_DiskSpaceLow != null)
				Event_DiskSpaceLow(diskSpaceRemaining);
			// don't prompt again until we're free of the current critical state
			if (!isDiskCritical && !isDiskLow)
			{
				// Clearing both flags lets OnDiskSpaceLow and OnDiskFull show their dialogs again
				// the next time the disk gets low or full.
				_isDiskSpaceLowPrompted = false;
				_isDiskFullPrompted = false;
			}
		}

		/// <summary>
		/// Set logging to a file.
		/// </summary>
		/// <param name="path">The path for the file to log to.</param>
		/// <returns>True if successful.</returns>
		public bool SetToLogging(string path)
		{
			// We create the log first
			LpaDbLogger logger = new LpaDbLogger(path, _model);
			// The logger is handed to _model.LogStart, which reports the disk state through the
			// out values.
			int diskSpaceRemaining;
			bool isDiskLow, isDiskCritical;
			bool result = _model.LogStart(logger, out diskSpaceRemaining, out isDiskLow, out isDiskCritical, false);
			// On success only IsDiskLow is updated, and _diskSpaceRemaining and IsDiskCritical
			// keep their old values. Both exits of this branch return the same result; the early
			// return only skips the shared return line below.
			if (result)
			{
				IsDiskLow = isDiskLow;
				if (isDiskLow && Event_DiskSpaceLow != null)
					Event_DiskSpaceLow(diskSpaceRemaining);
				_currentlogpath = path;
				// Program.Paths gets each distinct path once, so logging the same file again does
				// not add a duplicate entry.
				if (!Program.Paths.Contains(path))
				{
					Program.Paths.Add(path);
					return result;
				}
			}
			else
			{
				// On failure all three disk values are recorded, but only the critical event is
				// raised. No low-space event fires on this path.
				_diskSpaceRemaining = diskSpaceRemaining;
				IsDiskCritical = isDiskCritical;
				IsDiskLow = isDiskLow;
				if (isDiskCritical && Event_DiskSpaceCritical != null)
					Event_DiskSpaceCritical(diskSpaceRemaining);
			}

			return result;
		}

		public void OnLogOpen(object sender, EventArgs e)
		{
			// The dialog starts from the last log folder. LogOpen takes the path by ref, so any
			// folder chosen there is written back to the settings whether or not the open
			// succeeded.
			string path = Program.Settings.PreviousPathLogs;
			//We don't really care whether it was successful or not
			Program.LogOpen(ref path, null);
			Program.Settings.PreviousPathLogs = path;
		}

		/// <summary>
		/// Handler for LpaDbLogger... obsolete to use callback functions now.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="value">The value argument of the event.</param>
		private void OnDiskSpaceLow(object sender, object value)
		{
			// Called from LpalogMultiFileMgr on main thread.
			if (sender is LpaDbLogger && this.IsHandleCreated)
			{
				// BeginInvoke needs a window handle, which is why IsHandleCreated is checked
				// first. The flag is tested inside the queued delegate, so several queued calls
				// still show a single message until SetBackgroundLogStart clears the flag.
				this.BeginInvoke((MethodInvoker)delegate
				{
					if (!_isDiskSpaceLowPrompted)
					{
						_isDiskSpaceLowPrompted = true;
						LpaMessages.LowDiskSpace();
					}
				});
			}
		}

		/// <summary>
		/// Stops whichever log raised the condition, chosen by IsBackgroundLogger, and then shows
		/// an error box on the UI thread. The _isDiskFullPrompted flag lets this happen only once
		/// until it is reset.
		/// </summary>
		private void OnDiskFull(object sender, object value)
		{
			// Called from LpalogMultiFileMgr on main thread.
			LpaDbLogger log = sender as LpaDbLogger;
			if (log != null && this.IsHandleCreated)
			{
				this.BeginInvoke((MethodInvoker)delegate
				{
					if (!_isDiskFullPrompted)
					{
						_isDiskFullPrompted = true;
						if (log.LpaModel != null)
						{
							if (log.IsBackgroundLogger)
								log.LpaModel.BackgroundLogStop();
							else
								log.LpaModel.LogStop(false);
						}
						// The message is the critical-space text, a line break, the won't-continue
						// text, then ": " and the value. The callers in this file pass the log
						// path as the value, giving "...: C:\logs\a.lpadb".
						string message = string.Format("{0}{1}{2}{3}",
							Program.RM.GetString("msg_CriticalDiskSpace"), Environment.NewLine,
							Program.RM.GetString("msg_LoggingWontContinue"), ": " + value.ToString());
						MessageBox.Show(this, message, "WireScan3", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				});
			}
		}

				/// <summary>
		/// AutoLogging was selected. Get available COM ports and pass to LogConfig method.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnAutoLogging(object sender, EventArgs e)
		{
			// After the authorization check, the dialog is filled from the registry and settings.
			// If the registry's default path is null or empty, Program._autoLogPath is used
			// instead. Pressing Cancel leaves every value unchanged.
			if (!Program.CheckAuthorization(Program.CurrentUser.AutoLogConfig))
				return;
			using (var logForm = new LogConfigForm())
			{
				logForm.Text = "Configure Auto Logging for " + this.Text;
				logForm.MachineName = _model.Registry.MachineName;
				logForm.AutoLogginEnabled = _model.Registry.AutoLogEnabled;
				logForm.MachineSideID = _model.Registry.MachineSideID;
				if (String.IsNullOrEmpty(_model.Registry.DefaultPath))
				{
					logForm.DefaultPath = Program._autoLogPath;
				}
				else
				{
					logForm.DefaultPath = _model.Registry.DefaultPath;
				}

				logForm.ShiftStartTime = Program.Settings.ShiftStartTime;
				logForm.ShiftEndTime = Program.Settings.ShiftEndTime;

				if (logForm.ShowDialog() == DialogResult.OK)
				{
					_model.Registry.MachineName = logForm.MachineName;
					_model.Registry.AutoLogEnabled = logForm.AutoLogginEnabled;
					_model.Registry.MachineSideID = logForm.MachineSideID;
					_model.Registry.DefaultPath = logForm.DefaultPath;

					// Shift times are kept both on the form and in Program.Settings, so the next
					// time the dialog opens it shows the values chosen now.
					this.ShiftStartTime = logForm.ShiftStartTime;
					this.ShiftEndTime = logForm.ShiftEndTime;
					Program.Settings.ShiftStartTime = this.ShiftStartTime;
					Program.Settings.ShiftEndTime = this.ShiftEndTime;

					// The log dates are cleared before EnableAutoLogTimer and StartNewAutoLogFile
					// run, so both see the reset dates.
					_model.Registry.LogStartDate = DateTime.MinValue;
					_model.Registry.LogEndDate = DateTime.MinValue;
					bool logging = _model.Registry.AutoLogEnabled;
					this.EnableAutoLogTimer(logging);
					if (logging)
					{
						// With auto logging on, a new file starts at once rather than waiting for
						// the timer.
						this.StartNewAutoLogFile();
					}
				}
			}
		}

		private void OnLogStateChanged(object sender, EventArgs e)
		{
			// Only the off text is written here; while logging, the status text set by
			// UpdateLogStatus is left alone.
			if (!_model.State.Logging)
			{
				_tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + Program.RM.GetString("status_LoggingOff");
			}

			// Start-new and append are enabled exactly when no log is running, and stop is enabled
			// exactly when one is, so only one kind of command is usable at a time.
			_tsLogStartAppend.Enabled = !_model.State.Logging;
			_tsLogStartNew.Enabled = !_model.State.Logging;
			_tsStopLog.Enabled = _model.State.Logging;
		}


		private void NotifyStatusBar(string message, int period)
		{
			// The call is marshalled with the synchronous Invoke, so a worker thread waits until
			// the text is shown.
			if (this.InvokeRequired)
			{
				this.Invoke((NotifyStatusBarHandler)NotifyStatusBar, new object[] { message, period });
			}
			else
			{
				_tsStatus.Text = message;
				// Turning the timer off and back on restarts a Windows Forms timer, so each new
				// message gets its full period. With a period of 0 or less the timer stays off and
				// the message remains until replaced. With 5000 the tick handler in
				// InitAnonDelegates clears it after about five seconds.
				_statusTimer.Enabled = false;
				_statusTimer.Enabled = period > 0;
				if (_statusTimer.Enabled)
					_statusTimer.Interval = period;
			}
		}

		/// <summary>
		/// Notifies status bar
		/// </summary>
		/// <param name="message"></param>
		private void NotifyStatusBar(string message)
		{
			// Defaults to a 5000 ms display time.
			NotifyStatusBar(message, 5000);
		}

		/// <summary>
		/// Raised by RefreshCommOptions with CustomName and the list of connections found.
		/// </summary>
		public event PromptToConnect RaiseEvent_PromptToConnect;

		public string CustomName { get; set; }

		/// <summary>
		/// Disconnects communication status of the device.
		/// </summary>
		private void CommOffline()
		{
			// Queued onto the UI thread without waiting. It resets the poll status, disables the
			// popup command, stops logging, and replaces the device info with an all-null record
			// before the menu is rebuilt.
			if (this.InvokeRequired)
			{
				this.BeginInvoke((MethodInvoker)CommOffline);
				return;
			}

			// reset
			_previoustatus = PollStatus.Nonexistent;
			_tsPopup.Enabled = false;

			OnLogStop(null, null);
			_model.LpaDeviceInfo = new LpaDeviceID_Info(null, null, null, null, null, null);
			
			CurrentUser = Program.CurrentUser;

			// While the splash form is visible, the rebuild is deferred until the splash form is
			// disposed; otherwise it runs immediately.
			if (Program.SplashForm != null && Program.SplashForm.Visible)
				Program.SplashForm.Disposed += new EventHandler(OnSplashFormDisposed);
			else
				this.RefreshCommOptions();

			_tsConnectDevice.Image = Resources.connect;
			_tsConnectDevice.Text = Program.RM.GetString("SC_Connect") + "...";
			Program.Container.Text = "WireScan " + _model.ToString();
		}

		/// <summary>
		/// When splash form is closed refresh the status of the communication options.
		/// </summary>
		private void OnSplashFormDisposed(object sender, EventArgs e)
		{
			this.RefreshCommOptions();
		}

		/// <summary>
		/// Refreshes the communication options.
		/// </summary>
		internal void RefreshCommOptions()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke((MethodInvoker)RefreshCommOptions);
				return;
			}

			_tsComm.Text = Program.RM.GetString("status_Connection");
			_tsComm.Image = Resources.disconnect;

            // The disconnect item is reused by the next connect, so it is taken out, not disposed.
            // Each other item is disposed, and disposing removes it from the collection, so index 0
            // always holds the next remaining item until the list is empty.
            _tsComm.DropDownItems.Remove(_tsCommClose);
            while (_tsComm.DropDownItems.Count > 0)
            {
                _tsComm.DropDownItems[0].Dispose();
            }


			// conns lists the same choices as the menu, in the same order: Ethernet first, then
			// USB ports, then serial ports. Separators appear only in the menu. For example, two
			// USB ports and one COM port give six menu items (Ethernet, separator, two USB,
			// separator, COM) but four connections.
			List<CommConnection> conns = new List<CommConnection>();

			ToolStripMenuItem tsComm = new ToolStripMenuItem(Program.RM.GetString("status_ConnectionEthernet"));
			tsComm.Image = Resources.bullet_toggle_plus;
			tsComm.Click += new EventHandler(OnCommEthernet);
			_tsComm.DropDownItems.Add(tsComm);

			CommConnection conn = new CommConnection(tsComm.Text, ConnectionType.Ethernet);
			conns.Add(conn);

			IList<FT_DeviceInfo> ports = Program._usbports;
			if (ports != null && ports.Count > 0)
			{
				_tsComm.DropDownItems.Add(new ToolStripSeparator());
				foreach (var port in ports)
				{
					tsComm = new ToolStripMenuItem(port.ToString());
					// The USB device info is attached to both the menu item and the connection, so
					// OnCommUsb and the prompt handler can read the port from Tag.
					tsComm.Tag = port;
					tsComm.Image = Resources.bullet_toggle_plus;
					tsComm.Click += new EventHandler(OnCommUsb);
					_tsComm.DropDownItems.Add(tsComm);

					conn = new CommConnection(tsComm.Text, ConnectionType.Usb);
					conn.Tag = port;
					conns.Add(conn);
				}
			}

			IList<string> ports232 = Program._comports;
			if (ports232 != null && ports232.Count > 0)
			{
				_tsComm.DropDownItems.Add(new ToolStripSeparator());
				foreach (var port232 in ports232)
				{
					tsComm = new ToolStripMenuItem(port232);
					tsComm.Image = Resources.bullet_toggle_plus;
					tsComm.Click += new EventHandler(OnCommSerial);
					_tsComm.DropDownItems.Add(tsComm);

					conn = new CommConnection(tsComm.Text, ConnectionType.Serial);
					conns.Add(conn);
				}
			}

			lock (_tsComm.DropDownItems)
			{
				// The device id list is read while holding a lock on the menu item collection.
				_registrylist = LpaSettings.GetDeviceIds();
			}

			// The prompt appears only when there is no connection, the user did not disconnect by
			// hand, and the user may add or remove devices. If nothing has subscribed, a default
			// handler is attached first so the call does not hit a null delegate.
			if (LpaModel.ConnectionArgs == null && !_userDisconnected && Program.CurrentUser.AddRemoveDevice)
			{
				if (this.RaiseEvent_PromptToConnect == null)
					this.RaiseEvent_PromptToConnect += new PromptToConnect(ImageForm_RaiseEvent_PromptToConnect);
				this.RaiseEvent_PromptToConnect(this.CustomName, conns);
			}
		}

		private void OnAnalysisChanged(object o, EventArgs e)
		{
			// Marshalled synchronously. Only an LpaSet sender is handled; any other object is
			// ignored.
			if (this.InvokeRequired)
				this.Invoke((EventHandler)OnAnalysisChanged, o, e);
			else
			{
				LpaSet set = o as LpaSet;
				if (set != null)
				{
					Translate(Program.RM, ResourceManager.CultureInfo);
					set.Translate(LpaOps.RM, ResourceManager.CultureInfo);
					// We translate the measurement strings above, and now need to reset the 
					// Tolerances.
					bool[] enabled = set.GetEnabledTolerances();
					set.SetTolerancesEnabled(enabled);
				}
			}
		}

		/// <summary>
		/// Initialize anonymous delegates.
		/// </summary>
		private void InitAnonDelegates()
		{
			_statusTimer.Tick += delegate(object sender, EventArgs e)
			{
				// This tick handler clears the message, which ends the display time started by
				// NotifyStatusBar.
				_tsStatus.Text = "";
			};

			this.VisibleChanged += delegate(object sender, EventArgs e)
			{
				// Each time the form becomes visible with auto-connect enabled, a ConnectionInfo
				// is built from the stored connection type. A missing COM port, IP address or USB
				// serial number returns without connecting, and unlisted types fall back to an
				// empty ConnectionInfo.
				if (this.Visible && _model.Registry.AC.Enabled)
				{
					ConnectionInfo info;
					ConnectionType type = (ConnectionType)_model.Registry.AC.ConnectionType;
					switch (type)
					{
						case ConnectionType.Serial:
							if (_model.Registry.AC.ComPort == null)
								return;
							SerialBaudRate baudRate = GetDeviceBaudRate(_model);
							info = new ConnectionInfo(_model.Registry.AC.ComPort, baudRate);
							break;
						case ConnectionType.Ethernet:
						case ConnectionType.EthernetUdp:
							if (_model.Registry.AC.IPAddress == null)
								return;
							info = new ConnectionInfo(IPAddress.Parse(_model.Registry.AC.IPAddress),
								_model.Registry.AC.TcpPort);
							info.DeviceNumber = _model.Registry.AC.DeviceNumber;
							break;
						case ConnectionType.Usb:
							if (_model.Registry.AC.UsbSerialNumber == null)
								return;
							info = new ConnectionInfo();
							info.UsbSerialNumber = _model.Registry.AC.UsbSerialNumber;
							// The USB rate is a fixed value, not one read from the registry.
							info.UsbBaudRate = 460800;
							break;
						default:
							info = new ConnectionInfo();
							break;
					}

					ConnectEventArgs connArgs = new ConnectEventArgs(type, info, true);
					this.SetConnectionArgs(connArgs, true, Program.CurrentUser);
				}
			};

			// anonymous delegate functions
			_tsLearnBoth.Click += delegate
			{
				// A new two-element array starts with both abort flags false.
				LearnBothWires(Program.CurrentUser, new bool[2]);
			};

			_tsSetAllLearn.Click += delegate(object sender, EventArgs e)
			{
				Program.LearnAllDevices(Program.CurrentUser);
			};
			_tsName.Click += delegate
			{
				if (!Program.CheckAuthorization(Program.CurrentUser.MachineConfig))
					return;
				using (var nameForm = new NameForm(_model.Registry.Name))
				{
					nameForm.StartPosition = FormStartPosition.CenterParent;
					var result = DialogResult.None;
					// The dialog stays open in a loop while the entered name duplicates another
					// device's name. Cancel, or any result other than OK, leaves the loop without
					// saving, because such a result is not None.
					while (result == DialogResult.None)
					{
						result = nameForm.ShowDialog();
						if (result == DialogResult.OK)
						{
							if (Program.IsDuplicateName(nameForm.TheName))
							{
								result = DialogResult.None;
								LpaMessages.NameAlreadyInUse();
							}
							else
							{
								_model.Registry.Name = nameForm.TheName;
								Program.UpdateToolButtonName(this, _model.Registry.Name);
							}
						}
					}
				}
			};

			_tsCommClose.Click += delegate
			{
				if (Program.CheckAuthorization(Program.CurrentUser.AddRemoveDevice))
					_model.ConnectionArgs = null;		// disconnect from device
			};

			_tsClearAll.Click += delegate { OnClearCountsTrends(Program.CurrentUser); };

			// Counter and trend indices 0 and 1 select the first and second wire; the "1" and "2"
			// menu items map to them.
			_tsClearCounter1.Click += delegate { OnClearCounter(Program.CurrentUser, 0); };

			_tsClearCounter2.Click += delegate { OnClearCounter(Program.CurrentUser, 1); };

			_tsClearCounterBoth.Click += delegate { OnClearCounterBoth(Program.CurrentUser); };

			_tsClearTrend1.Click += delegate { OnClearTrend(Program.CurrentUser, 0); };

			_tsClearTrend2.Click += delegate { OnClearTrend(Program.CurrentUser, 1); };

			_tsClearTrendBoth.Click += delegate { OnClearTrendBoth(Program.CurrentUser); };
		}


		/// <summary>
		/// Learn both wires.
		/// </summary>
		/// <param name="user">The LPA user</param>
		/// <param name="abort">True if aborting the operation.</param>
		public void LearnBothWires(LpaUser user, bool[] abort)
		{
			// The send check comes before authorization, so an unauthorized user gets no prompt
			// while the device is busy. The learn is queued on wire index 0 with the caller's
			// abort array.
			if (Program.NotClearToSend(this, _model))
				return;
			if (Program.CheckAuthorization(user.Learn))
			{
				QueueThread(Comm.Learn, _model, 0, abort, true, true, false, user);
			}
		}

		/// <summary>
		/// Clear trends of both wires.
		/// </summary>
		/// <param name="user">The LPA user</param>
		/// <returns>LPA result code.</returns>
		public bool OnClearTrendBoth(LpaUser user)
		{
			// Only authorization is checked here. &= combines the results, so one false makes the
			// total false, yet every wire is still tried. With no wires the result is true.
			if (Program.CheckAuthorization(user.ClearCountersAndTrends))
			{
				bool success = true;
				for (int i = 0; i < _lpas.Count; i++)
				{
					success &= _lpas[i].ClearTrends();
				}
				return success;
			}
			else
				return false;
		}

		/// <summary>
		/// Clear trends of one wire.
		/// </summary>
		/// <param name="user">The LPA user</param>
		/// <param name="index">The index of the trend to clear.</param>
		/// <returns>LPA result code.</returns>
		public LpaResultCode OnClearTrend(LpaUser user, int index)
		{
			// Returns Success after clearing the given wire's trends, InvalidWireIndex when there
			// are no wires or the index is not below the count, and ActionUnauthorized when the
			// right is missing.
			if (Program.CheckAuthorization(user.ClearCountersAndTrends))
			{
				if (_lpas.Count > 0 && index < _lpas.Count)
				{
					_lpas[index].ClearTrends();
				    return LpaResultCode.Success;
				}
				else
					return LpaResultCode.InvalidWireIndex;
			}
			else
				return LpaResultCode.ActionUnauthorized;
		}

		/// <summary>
		/// Clear counter values of both wires.
		/// </summary>
		/// <param name="user">The LPA user</param>
		/// <returns>LPA result code.</returns>
		public bool OnClearCounterBoth(LpaUser user)
		{
			// Sleep pauses the calling thread for 200 ms after each wire. When called from the
			// menu this blocks the UI, for about 400 ms with two wires.
			if (Program.NotClearToSend(this, _model))
				return false;
			if (Program.CheckAuthorization(user.ClearCountersAndTrends))
			{
				bool success = true;
				for (int i = 0; i < _lpas.Count; i++)
				{
					success &= _lpas[i].ClearCounters();
					System.Threading.Thread.Sleep(200); 
				}
				return success;
			}
			else
				return false;
		}

		/// <summary>
		/// Clear counter values of one wire.
		/// </summary>
		/// <param name="user">The LPA user.</param>
		/// <param name="index">The index of the wire to clear values.</param>
		/// <returns>LPA result code.</returns>
		public LpaResultCode OnClearCounter(LpaUser user, int index)
		{
			// The send check maps to Failed here, separate from the authorization and index
			// results below.
			if (Program.NotClearToSend(this, _model))
				return LpaResultCode.Failed;
			if (Program.CheckAuthorization(user.ClearCountersAndTrends))
			{
				if (_lpas.Count > 0 && index < _lpas.Count)
				{
					_lpas[index].ClearCounters();
				    return LpaResultCode.Success;
				}
				else
					return LpaResultCode.InvalidWireIndex;
			}
			else
				return LpaResultCode.ActionUnauthorized;
		}

		/// <summary>
		/// Clear all counters and trends.
		/// </summary>
		/// <param name="user">The LPA user</param>
		/// <returns>LPA result code.</returns>
		public bool OnClearCountsTrends(LpaUser user)
		{
			if (Program.NotClearToSend(this, _model))
				return false;
			if (Program.CheckAuthorization(user.ClearCountersAndTrends))
			{
				bool success = true;
				// Counters and then trends are cleared on each wire. &= does not short-circuit, so
				// every clear still runs after a failure.
				foreach (ILpaControl lpa in _lpas)
				{
					success &= lpa.ClearCounters();
					success &= lpa.ClearTrends();
				}
				return success;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Load settings from the XML settings object to the UI.
		/// </summary>
		private void LoadSettings()
		{
			// None is treated like Left. Any other combined anchor value matches no case and
			// leaves the toolbar where it is.
			switch (_model.Registry.ToolLocation)
			{
				case AnchorStyles.None:
				case AnchorStyles.Left:
					_toolCommand.Parent = _toolContainer.LeftToolStripPanel;
					break;
				case AnchorStyles.Right:
					_toolCommand.Parent = _toolContainer.RightToolStripPanel;
					break;
				case AnchorStyles.Top:
					_toolCommand.Parent = _toolContainer.TopToolStripPanel;
					break;
				case AnchorStyles.Bottom:
					_toolCommand.Parent = _toolContainer.BottomToolStripPanel;
					break;
			}

			// Window state and geometry are applied in Shown, after the form's first display. Size
			// and location are restored only for Normal, so a maximized or minimized window keeps
			// its default bounds.
			this.Shown += delegate
			{
				this.WindowState = _model.Registry.WindowState;
				if (this.WindowState == FormWindowState.Normal)
				{
					this.Width = _model.Registry.Width;
					this.Height = _model.Registry.Height;
					this.Location = _model.Registry.WindowLocation;
				}
			};

			LoadGlobalSettings();
		}

		/// <summary>
		/// Occurs when the Global Default menu item is selected and refreshes the settings.
		/// </summary>
		internal void LoadGlobalSettings()
		{
			// Applies the tolerance display style, the fail-message switch and the tab layout from
			// the global settings.
			SetToleranceDisplay(Program.Settings.ToleranceDisplayStyle);
			LpaSet.ShowFailMessage = Program.Settings.ShowFailMessage;

			OnTabControlChanged(null, null);

			// Trend horizontal scaling now always shows relative time.
			foreach (var set in _model.Sets)
			{
				foreach (TrendGraph graph in set.Trends)
					graph.TrendGraphType = TrendGraphType.TimeRelative;
			}
		}

		/// <summary>
		/// Save settings from the UI to the XML settings object and then save it to disk.
		/// </summary>
		private void SaveSettings()
		{
			// This is the reverse of the mapping in LoadSettings: any panel other than top, bottom
			// or right is saved as Left, so a loaded None comes back as Left.
			Control ts = _toolCommand.Parent;
			if (ts == _toolContainer.TopToolStripPanel)
				_model.Registry.ToolLocation = AnchorStyles.Top;
			else if (ts == _toolContainer.BottomToolStripPanel)
				_model.Registry.ToolLocation = AnchorStyles.Bottom;
			else if (ts == _toolContainer.RightToolStripPanel)
				_model.Registry.ToolLocation = AnchorStyles.Right;
			else
				_model.Registry.ToolLocation = AnchorStyles.Left;

			// These values go only into _model.Registry; nothing here writes them to disk.
			_model.Registry.Width = this.Width;
			_model.Registry.Height = this.Height;
			_model.Registry.WindowLocation = this.Location;
			_model.Registry.WindowState = this.WindowState;
		}


		/// <summary>
		/// Reload popup settings, based on the indices of the Popups enumeration.
		/// </summary>
		private void ReloadPopups()
		{
			if (!_model.Connected)
				return;

			// Set 1 gets a popup only when both the model and the registry have at least two sets
			// and the registry flag is on; otherwise ShowPopup(1, false) is called. Set 0 is
			// handled only when the registry has at least one set.
			bool usePopup = _model.Sets.Count > 1 && _model.Registry.Sets.Count > 1 && _model.Registry.Sets[1].UsePopup;
			ShowPopup(1, usePopup);
			if (_model.Registry.Sets.Count > 0)
				ShowPopup(0, _model.Registry.Sets[0].UsePopup);
		}

		/// <summary>
		/// "Secret" options available when double-clicking the toolstrip.
		/// </summary>
		private void OnSecretOptions(object sender, EventArgs e)
		{			
			var tsCenter = sender as ToolStrip;

			// The menu is built once, on a double-click where CheckSecretCounter passes and no
			// context menu exists yet. If the check fails, the handler stays attached so a later
			// double-click can try again.
			if (tsCenter.ContextMenuStrip== null && Program.CheckSecretCounter())
			{
				// Surface "secret" menu option that allows the memory reader window.
				tsCenter.ContextMenuStrip = new ContextMenuStrip();
				var tsMemoryReader = new ToolStripMenuItem("Memory Reader ...");
				tsMemoryReader.Image = Resources.magnifier;
				tsMemoryReader.Click += delegate
				{
					Program.GenerateMemoryReader(_model).Show();
				};
				tsCenter.ContextMenuStrip.Items.Add(tsMemoryReader);

				// Surface "secret" menu option that allows the dynamic memory reader window.
				tsMemoryReader = new ToolStripMenuItem("Dynamic Memory Reader ...");
				tsMemoryReader.Image = Resources.magnifier;
				tsMemoryReader.Click += delegate
				{
					var reader = new MemoryViewerForm();
					reader.StartPosition = FormStartPosition.CenterParent;
					reader.TopMost = true;
					reader.Show();
				};
				tsCenter.ContextMenuStrip.Items.Add(tsMemoryReader);

				ToolStripMenuItem tsProfilePoints = new ToolStripMenuItem("Width Window");
				tsProfilePoints.DropDownItems.Add("128");
				// Indices 0 and 1 refer to the items just added, so each choice sets every set's
				// profile points to its own value and repaints the image.
				tsProfilePoints.DropDownItems[0].Click += delegate
				{
					foreach (var set in _model.Sets)
					{
						((ScanImageState)set.ScanImage.State).ScanUnits.ProfilePoints = 128;
						set.ScanImage.Invalidate();
					}
				};
				tsProfilePoints.DropDownItems.Add("256");
				tsProfilePoints.DropDownItems[1].Click += delegate
				{
					foreach (var set in _model.Sets)
					{
						((ScanImageState)set.ScanImage.State).ScanUnits.ProfilePoints = 256;
						set.ScanImage.Invalidate();
					}
				};
				tsCenter.ContextMenuStrip.Items.Add(tsProfilePoints);
				
				ToolStripMenuItem tsColorConductor = new ToolStripMenuItem("Color conductor");
				tsColorConductor.CheckOnClick = true;
				// With CheckOnClick, Checked is toggled before Click fires, so the handler applies
				// the new state to every set.
				tsColorConductor.Click += delegate(object o, EventArgs ee)
				{
					ToolStripMenuItem tsColorc = o as ToolStripMenuItem;
					foreach (LpaSet set in _model.Sets)
					{
						set.ScanImage.ColorConductor = tsColorc.Checked;
					}
				};
				tsCenter.ContextMenuStrip.Items.Add(tsColorConductor);

				tsCenter.DoubleClick -= OnSecretOptions;
			}
		}

		/// <summary>
		/// Translates the wire controls and every MiniView, then every menu and status string,
		/// using the given resources and culture.
		/// </summary>
		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			foreach (ILpaControl control in _lpas)
				control.Translate(resources, culture);

			// translate status bar miniview
			foreach (MiniView m in MiniView.Collection)
			{
				m.Translate(resources);
				m.Invalidate();
			}
			
			_tsTransmit.Text = resources.GetString("status_Transmit");
			_tsReceive.Text = resources.GetString("status_Receive");

			// if not online, show the connection status text
			if (!_model.Connected)
				_tsComm.Text = resources.GetString("status_Connection");
			_tsLearn.ToolTipText = resources.GetString("command_Learn");
			_tsProfile.ToolTipText = resources.GetString("command_Profile");
			_tsAnalysisSetup.ToolTipText = resources.GetString("command_Analysis");
			_tsLPA.ToolTipText = resources.GetString("command_LPAConfig");
			_tsLogging.ToolTipText = resources.GetString("command_Logging");
			_tsClear.ToolTipText = resources.GetString("command_Clear");
			_tsMaintenance.ToolTipText = resources.GetString("command_Maintenance");
			_tsPopup.ToolTipText = resources.GetString("command_Popup");
			_tsLearnBoth.Text = resources.GetString("command_LearnBoth");
			_tsSetAllLearn.Text = resources.GetString("command_LearnALL");

			Program.UpdateToolButtonName(this, _model.Registry.Name);

			// if connected, set to "Disconnect"
			if (_model.Connected)
			{
				_tsConnectDevice.Image = Resources.disconnect;
				// Shows the COM port, or the address and port, of the current connection.
				ConnectEventArgs cea = _model.ConnectionArgs;
				_tsConnectDevice.Text = resources.GetString("statis_ConnectionDisconnect") + " (" + 
					(cea.ConnectionType == ConnectionType.TCPIP ? cea.ConnectionInfo.IPAddress + ":" + cea.ConnectionInfo.TcpPort : cea.ConnectionInfo.ComPort) + ")";
			}
			else
			{
				_tsConnectDevice.Text = resources.GetString("SC_Connect") + "...";
				_tsConnectDevice.Image = Resources.connect;
			}

			_tsFirmware.Text = resources.GetString("command_LpaVersion") + "...";
			_tsMachineSetup.Text = resources.GetString("command_Config") + "...";
			_tsCalibrateCCD.Text = resources.GetString("command_Calibrate");
			_tsName.Text = resources.GetString("command_Name");
			_tsFlipHorz.Text = resources.GetString("command_FlipHorz");
			_tsRemoveDevice.Text = resources.GetString("command_RemoveDevice");
			_tsClearCounter1.Text = resources.GetString("command_ClearCounters") + " 1";
			_tsClearCounter2.Text = resources.GetString("command_ClearCounters") + " 2";
			_tsClearCounterBoth.Text = resources.GetString("command_ClearBothCounters");
			_tsClearTrend1.Text = resources.GetString("command_ClearTrends") + " 1";
			_tsClearTrend2.Text = resources.GetString("command_ClearTrends") + " 2";
			_tsClearTrendBoth.Text = resources.GetString("command_ClearBothTrends");
			_tsClearAll.Text = resources.GetString("command_ClearAll");
			_tsLogStartNew.Text = resources.GetString("command_LoggingStartNew");
			_tsLogStartAppend.Text = resources.GetString("command_LoggingStartAppend");
			_tsStopLog.Text = resources.GetString("command_LoggingStop");
			_tsRealTime.Enabled = false;
			_tsRealTime.Text = resources.GetString("command_RealTime");
			_tsGlobalDefaults.Text = resources.GetString("form_Factory");
			_tsMore.Text = resources.GetString("command_More");

			//the below assignments are for determining the correct translaction.

			string[] paths = null;
			// A stored profile file for the current wire is shown again through SetProfileStatus.
			string presentString = _model.Registry.ProfileFileName[WireIndex];
			if (!String.IsNullOrEmpty(presentString))
			{
				SetProfileStatus(presentString, WireIndex);
			}

			// split two values on this string
			if (_tsLogStatus.Text.IndexOf(".lpadb") > -1)
			{
				// Splitting at the first colon only keeps a drive letter intact. For example,
				// "Logging: C:\a.lpadb" gives paths[1] = " C:\a.lpadb", which is then placed after
				// the translated label.
				paths = _tsLogStatus.Text.Split(new[] { ':' }, 2);
				_tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + paths[1];
			}
			else
				_tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + Program.RM.GetString("status_LoggingOff");
		}
	}
}
