/*
 * Handles the image form's side of the device model's events: connecting, shift-based auto
 * logging, log path checks, settings-written notices, the switch between one and two inspection
 * panels, and form closing. A connection picked in the prompt dialog, or a COM port passed to
 * ConnectSerial, is turned into ConnectEventArgs and handed to SetConnectionArgs. When the model's
 * ConnectionArgs changes, the form either goes offline or updates its status strip. CommOnline
 * re-subscribes model and set events, then starts background logging, the auto-log timer and any
 * saved log. On each auto-log timer tick, IsShiftOver decides whether to close the current log or
 * raise a request for a new per-shift log file. Many handlers first move themselves onto the UI
 * thread with Invoke or BeginInvoke, because model events can arrive from other threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using WireScan.Forms;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.PcControls;
using Talrenix.Utilities;
using System.Resources;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;

namespace WireScan
{
    internal partial class ImageForm : Form, ITranslatable
    {
        /// <summary>
        /// Keeps one FormConnectOption in _connDlg, refreshes its list with the offered connections
        /// and shows it modally only when it is not already on screen. If the prompt is raised
        /// again while the dialog is open, only the list is updated. After the dialog returns, OK
        /// or cancel, it is closed, disposed and set to null, so the next prompt builds a new one
        /// with that call's lpaName.
        /// </summary>
        private void ImageForm_RaiseEvent_PromptToConnect(string lpaName, List<CommConnection> connStrings)
        {
            // lpaName is used only when the dialog is created, so a dialog that already exists
            // keeps the name it was built with.
            if (_connDlg == null)
                _connDlg = new FormConnectOption(lpaName);
            _connDlg.UpdateListView(connStrings);
            if (!_connDlg.Visible)
            {
                if (_connDlg.ShowDialog() == DialogResult.OK)
                {
                    // User selected one of the connection strings from dialog
                    ConnectEventArgs connEventArgs = null;
                    // SelectedConnection is read only after OK; its ConnType decides which of the
                    // three connect paths runs, and any other type connects nothing.
                    var key = _connDlg.SelectedConnection;
                    if (key.ConnType == ConnectionType.TCPIP)
                    {
                        //  Pop open the TCPIP control dialog for user to enter IPAddress, PortNumber etc
                        using (TcpIPControl ctlr = new TcpIPControl())
                        {
                            // A TCP/IP list entry carries no address or port, so a second dialog
                            // collects them. Cancelling that dialog leaves _userDisconnected as it
                            // was and makes no connection.
                            ctlr.StartPosition = FormStartPosition.CenterParent;
                            if (ctlr.ShowDialog() == DialogResult.OK)
                            {
                                SetConnectionArgs(ctlr.ConnectionArgs);
                                _userDisconnected = false;
                            }
                        }
                    }
                    else if (key.ConnType == ConnectionType.FTDI)
                    {
                        // For FTDI entries the Tag is expected to hold the device info. The cast
                        // throws if Tag holds any other type. The device serial number and a fixed
                        // rate value go into ConnectionInfo.
                        FT_DeviceInfo di = (FT_DeviceInfo)key.Tag;
                        connEventArgs = new ConnectEventArgs(ConnectionType.FTDI, new ConnectionInfo(di.SerialNumber, 460800), _model.Registry.AC.Enabled);
                        SetConnectionArgs(connEventArgs);
                        _userDisconnected = false;
                    }
                    else if (key.ConnType == ConnectionType.COM)
                    {
                        // COM entries go through ConnectSerial, which takes the rate from the
                        // model rather than using a fixed value.
                        ConnectSerial(key.ConnString);
                    }
                }
                else
                {
                    // User cancelled the commm dialog
                    _userDisconnected = true;
                    // Cancelling marks the disconnect as user-chosen before the device is purged
                    // with this reason text and the current user.
                    string noconnection = "NoCommSelected";
                    PurgeDevice(noconnection, Program.CurrentUser);
                }
                // This cleanup runs on both the OK and the cancel path, but only when the dialog
                // was not already visible on entry.
                if (_connDlg != null)
                {
                    _connDlg.Close();
                    _connDlg.Dispose();
                    _connDlg = null;
                }
            }
        }

        internal void ConnectSerial(string comport)
        {
            ConnectSerial(comport, Program.CurrentUser);
        }


        /// <summary>
        /// When called off the UI thread, it re-runs itself synchronously through Invoke and
        /// returns, so the connection args are always built and set on the UI thread.
        /// </summary>
        internal void ConnectSerial(string comport, LpaUser user)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ConnectSerial(comport, user)));
                return;
            }
            ConnectEventArgs connEventArgs = null;
            // The rate comes from GetDeviceBaudRate for this model. The AC enabled flag from the
            // registry is carried into the args unchanged.
            var baud = GetDeviceBaudRate(_model);
            connEventArgs = new ConnectEventArgs(ConnectionType.COM,
                new ConnectionInfo(comport, baud), _model.Registry.AC.Enabled);
            SetConnectionArgs(connEventArgs, false, user);
            _userDisconnected = false;
        }

        private void _tsComm_DropDownOpening(object sender, EventArgs e)
        {
            // Re-checks the available ports each time the comm drop-down opens, so its entries
            // reflect ports added or removed since the last look.
            PortPoller.CheckForChanges();
        }



        /// <summary>
        /// Does nothing unless Program._enableUpg45292_H is set. Otherwise it first marks the log
        /// status as a path error, then queues the warning dialog with BeginInvoke so the code
        /// raising the event is not blocked.
        /// </summary>
        private void State_RaiseEvent_PathMissing(string filePath)
        {
            if (!Program._enableUpg45292_H)
            {
                return;
            }
            UpdateLogStatus(false, filePath);
            BeginInvoke(new MethodInvoker(delegate
            {
                // The message is built from three resource strings, with the missing path placed
                // between the second and third.
                StringBuilder msgText = new StringBuilder();
                msgText.Append(Program.RM.GetString("msg_PathMissingError1"));
                msgText.Append(Environment.NewLine);
                msgText.Append(Program.RM.GetString("msg_PathMissingError2"));
                msgText.Append(filePath);
                msgText.Append(Program.RM.GetString("msg_PathMissingError3"));

                DialogResult result = DialogResult.Cancel;

                // The loop keeps showing the warning until a login succeeds for a user with
                // LogFileAccess. A cancelled login or an unauthorized user sets result back to
                // Cancel, and the warning shows again.
                while (result == DialogResult.Cancel)
                {
                    result = MessageBox.Show(msgText.ToString(), "Log File Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                    if (result == DialogResult.OK)
                    {
                        // The box is shown with DefaultDesktopOnly, so the parent window is
                        // brought to the front before the login dialog opens over this form.
                        Program.SetForegroundWindow(ParentForm.Handle);

                        DialogResult loginOut = Program.Login.ShowDialog(this);

                        if (loginOut == DialogResult.OK)
                        {
                            if (!Program.CurrentUser.LogFileAccess)
                            {
                                Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                                result = DialogResult.Cancel;
                            }
                            else
                            {
                                // Acknowledging the missing path is only possible after a login by
                                // a user who has log file access.
                                _model.State.PathMissingAck = true;
                            }
                        }
                        else
                        {
                            result = DialogResult.Cancel;
                        }
                    }
                }
            }));
        }


        /// <summary>
        /// Does nothing unless Program._enableUpg45292_H is set. Otherwise it fills EmailData from
        /// the first set's profile and counters and passes it to Program.SendEmailProfileAlert.
        /// </summary>
        private void ImageForm_RaiseEvent_CreateProfileAlert(bool disabled, string userName)
        {
            if (!Program._enableUpg45292_H)
            {
                return;
            }
            EmailData data = new EmailData
            {
                User = userName,
                MachineName = MachineName,
                MachineSideID = MachineSideID
                
            };
            if (disabled)
            {
                // When disabled, the profile name is this fixed text instead of the first set's
                // ProfileName.
                data.ProfileName = "DISABLED";
            }
            else
            {
                data.ProfileName = _model.Sets[0].ProfileName;
            }
            data.TimeStamp = DateTime.Now.TimeOfDay.ToString();
            // Date.ToString() uses the default culture format, so DateStamp also carries a zero
            // time-of-day part.
            data.DateStamp = DateTime.Now.Date.ToString();

            double prodScrap = 0.0;
            int pass = _model.Sets[0].Counters.TotalPass;
            int fail = _model.Sets[0].Counters.TotalFail;
            int total = pass + fail;
            // The scrap rate stays 0.0 when no parts were counted, so there is no division by
            // zero. Example: pass 95 and fail 5 give total 100, and 5/100 = 0.05 is formatted as
            // "5.00%".
            if(total > 0)
            {
                prodScrap = (double)fail / total;
            }
            data.ProdTotal = total.ToString();
            data.ProdPass = pass.ToString();
            data.ProdFail = fail.ToString();
            data.ProdScrap = string.Format("{0:0.00%}", prodScrap);
            
            Program.SendEmailProfileAlert(data);
            
        }

        

        /// <summary>
        /// Acts only when not already logging. For a valid path that differs from the registry
        /// LogPath, it stores the path and starts logging. For the same non-empty path, it appends
        /// to the existing file. UpdateLogStatus only shows something if one of those calls turned
        /// logging on, because it returns early when not logging.
        /// </summary>
        private void ImageForm_RaiseEvent_StartNewLogFile(string autoLogPath)
        {
            if (!_model.State.Logging)
            {
                bool isPathValid = IsDirectoryPathValid(autoLogPath);
                if (isPathValid)
                {
                    if (_model.Registry.LogPath != autoLogPath)
                    {
                        _model.Registry.LogPath = autoLogPath;
                        SetToLogging(autoLogPath);
                    }
                    else if (!string.IsNullOrEmpty(autoLogPath))
                    {
                        AppendLog(autoLogPath);
                    }
                }
                UpdateLogStatus(isPathValid, autoLogPath);
            }
        }

        /// <summary>
        /// Checks only the file's parent directory, not the file itself. _isPathLostAlert latches
        /// after the first failure, so PathError is raised once per loss and raised again only
        /// after the directory has been seen again.
        /// </summary>
        public bool IsDirectoryPathValid(string path)
        {
            bool isPathValid = Directory.Exists(Path.GetDirectoryName(path));
            if (!isPathValid && !_isPathLostAlert)
            {
                _isPathLostAlert = true;
                _model.State.PathError(path);
            }
            else if (isPathValid)
            {
                _isPathLostAlert = false;
            }
            return isPathValid;
        }


        /// <summary>
        /// Does nothing when not logging. The label update is queued with BeginInvoke, so it can be
        /// called from any thread once the form's handle exists.
        /// </summary>
        internal void UpdateLogStatus(bool isPathValid, string path)
        {
            if (!_model.State.Logging)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() => 
            { 
                if (isPathValid)
                {
                    // The label shows only the file name; the full path goes into the tooltip.
                    _tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + LpaOps.GetFilename(path);
                    _tsLogStatus.ForeColor = SystemColors.ControlText;
                    _tsLogStatus.ToolTipText = path;
                }
                else
                {
                    _tsLogStatus.Text = Program.RM.GetString("status_PathError");
                    _tsLogStatus.ForeColor = Color.Red;
                    _tsLogStatus.ToolTipText = Program.RM.GetString("status_PathErrTip");
                }
            }));
        }


        /// <summary>
        /// Does nothing when no timer exists.
        /// </summary>
        public void EnableAutoLogTimer(bool fEnable)
        {
            if (_timerAutoLog != null)
            {
                _timerAutoLog.Enabled = fEnable;

            }
           

        }


        private void _timerAutoLog_Tick(object sender, EventArgs e)
        {
            StartNewAutoLogFile();
        }

        /// <summary>
        /// On each tick, a finished shift closes the running log. Inside a shift, a new log is
        /// started when no end date is recorded or nothing is logging, and any running log has its
        /// status refreshed.
        /// </summary>
        private void StartNewAutoLogFile()
        {
            DateTime shiftStartDate;

            bool isShiftOver = IsShiftOver(out shiftStartDate);

            if (isShiftOver)
            {
                if (_model.State.Logging)
                {
                    OnLogStop(true, null); // End shift log
                }
            }
            else
            {
                // A MinValue LogEndDate means no shift end has been recorded. A stopped log also
                // forces a new file for the current shift.
                if (_model.Registry.LogEndDate == DateTime.MinValue || !_model.State.Logging)
                {
                    if (_model.State.Logging)
                    {
                        OnLogStop(true, null); // End previous shift log
                    }
                    DateTime startTime;
                    DateTime endTime;
                    // If ShiftEndTime fails to parse, TryParse leaves endTime at DateTime.MinValue
                    // and that value is stored. If only ShiftStartTime fails, endTime keeps
                    // today's parsed end time without the next-day adjustment.
                    if (DateTime.TryParse(Program.Settings.ShiftEndTime, out endTime) &&
                        DateTime.TryParse(Program.Settings.ShiftStartTime, out startTime))
                    {
                        // Parsing a time-only string gives today's date. Example: start 22:00 and
                        // end 06:00 means the end is earlier in the day, so the log end becomes
                        // 06:00 tomorrow.
                        if (TimeSpan.Compare(endTime.TimeOfDay, startTime.TimeOfDay) < 0)
                        {
                            // Since end shift is before the start shift then add a date to end shift
                            endTime = endTime.AddDays(1);
                        }
                    }
                    _model.Registry.LogEndDate = endTime;

                    StringBuilder sbr = new StringBuilder();
                    // The name is DefaultPath, a backslash, MachineName, an underscore,
                    // MachineSideID, then an underscore and the eight-digit date, with the .lpadb
                    // extension. The date comes from shiftStartDate, which IsShiftOver sets to the
                    // current time.
                    sbr.Append(_model.Registry.DefaultPath); // Root logging path for WireScan
                    sbr.Append(@"\");
                    sbr.Append(_model.Registry.MachineName); // MachineName_MachineSide_YYYMMDD.lpadb
                    sbr.Append("_");
                    sbr.Append(_model.Registry.MachineSideID);
                    sbr.Append(shiftStartDate.ToString("_yyyyMMdd"));
                    sbr.Append(".lpadb");

                    string autoLogPath = sbr.ToString();

                    // The path is not checked here; the handler of this event validates it before
                    // logging starts.
                    RaiseEvent_StartNewLogFile(autoLogPath);
                }
                // Update the auto log status icon
                if (_model.State.Logging)
                {
                    // Uses the validity the model state already holds instead of checking the
                    // directory again on every tick.
                    string path = LogFilePath;
                    bool isPathValid = _model.State.IsPathValid;
                    UpdateLogStatus(isPathValid, path);
                }
            }
        }

        /// <summary>
        /// Returns false only when the current time lies inside the shift window and either no end
        /// date is recorded or the recorded end is still ahead. In every other case it returns
        /// true, including when either shift setting fails to parse. Example with shift 08:00 to
        /// 16:00: 17:00 gives true; 10:00 with the end date at 16:00 today gives false; 10:00 with
        /// the end date at 16:00 yesterday gives true.
        /// </summary>
        private bool IsShiftOver(out DateTime startDate)
        {
            DateTime logEndDate = _model.Registry.LogEndDate; // Date and time to close log
            DateTime currDateTime = DateTime.Now; // Current Date and Time
            // startDate is always the current date and time; callers use only its date part for
            // the log name.
            startDate = currDateTime; // Date for start of shift 

            DateTime endShift;
            DateTime startShift;
            if(DateTime.TryParse(Program.Settings.ShiftEndTime, out endShift) && DateTime.TryParse(Program.Settings.ShiftStartTime, out startShift))
            {
                startDate = currDateTime;
                bool isInsideShift = false;
                bool wrapsMidnight = false;

                // Equal start and end times do not count as wrapping. The non-wrapping window is
                // then empty, so the shift always reads as over.
                if (TimeSpan.Compare(endShift.TimeOfDay, startShift.TimeOfDay) < 0)
                {
                    //For shift that ends before day ends due to spans a midnight 
                    wrapsMidnight = true;
                }

                if (!wrapsMidnight)
                {
                    // The window is half-open: the start time counts as inside and the end time as
                    // outside.
                    if(TimeSpan.Compare(currDateTime.TimeOfDay, endShift.TimeOfDay) < 0 &&
                        TimeSpan.Compare(currDateTime.TimeOfDay, startShift.TimeOfDay) >= 0)
                    {
                        isInsideShift = true;
                    }
                }
                else
                {
                    // For a wrapped shift such as 22:00 to 06:00, 23:00 and 03:00 are inside
                    // (after the start, or before the end), while 12:00 is outside.
                    if(TimeSpan.Compare(currDateTime.TimeOfDay, endShift.TimeOfDay) < 0 || 
                        TimeSpan.Compare(currDateTime.TimeOfDay, startShift.TimeOfDay) >= 0)
                    {
                        isInsideShift = true;
                    }                    
                }
                if(isInsideShift)
                {
                    if (logEndDate != DateTime.MinValue)
                    {
                        if (DateTime.Compare(currDateTime, logEndDate) < 0)
                        {
                            // If log already exists and not past the date necessary to start new log
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Closing is delegated with the current user, so the permission checks in ImageFormClosing
        /// apply to every close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            ImageFormClosing(Program.CurrentUser, e);
        }

        /// <summary>
        /// When the MDI parent closes, the user needs AppShutdown permission or the close is
        /// cancelled. A user close needs AddRemoveDevice permission and runs the full teardown;
        /// without it the close is cancelled. Any other close reason passes through without this
        /// teardown.
        /// </summary>
        internal void ImageFormClosing(LpaUser user, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.MdiFormClosing && !Program.CheckAuthorization(user.AppShutdown))
            {
                e.Cancel = true;
                return;
            }

            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (Program.CheckAuthorization(user.AddRemoveDevice))
                {
                    // The profile handler is unhooked, popups are ended and the auto-log timer is
                    // stopped before the model is disposed, so later server events or ticks do not
                    // reach a disposed model.
                    Server.ProfileReceived -= OnServerProfileReceived;
                    Server.Remove(_model);
                    // Empty popup slots are skipped; every live popup is told to Terminate with
                    // false.
                    for (int popup = 0; popup < _popups.Length; popup++)
                        if (_popups[popup] != null) _popups[popup].Terminate(false);
                    EnableAutoLogTimer(false);
                    SaveSettings();
                    Program.RemoveFromStripTool(this);
                    _model.Dispose();

                    _rc.Exit();

                    base.OnFormClosing(e);
                }
                else
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// When called off the UI thread, it posts itself to the UI thread with the same sender and
        /// args and returns, so LpaMessages.ProcessError always runs on the UI thread.
        /// </summary>
        private void OnProcessError(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnProcessError), new[] { sender, e });
                return;
            }
            LpaMessages.ProcessError();
        }

        public override string ToString()
        {
            return _model.ToString();
        }

        /// <summary>
        /// Indexes outside the panel's control range are ignored; only the stored tab index changes
        /// here.
        /// </summary>
        internal void SetTab(int index)
        {
            if (index < _panContainer.Controls.Count && index > -1)
                _model.Registry.SelectedTabIndex = index;
        }

        /// <summary>
        /// Runs synchronously on the UI thread and expects sender to be an LpaSet. WireNumber is
        /// 1-based, so wire 1 maps to index 0 in the registry's profile array.
        /// </summary>
        public void OnTolerancesWritten(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(OnTolerancesWritten), new[] { sender, e });
                return;
            }
            var set = sender as LpaSet;
            // When settings were applied but changes are still pending, _resetProfileName is true
            // and OnSettingsWritten clears the profile shown for this wire.
            _resetProfileName = set.AnalysisSettingApplied && set.SettingChangesPending;

            // A clean apply shows the stored profile file name for the wire instead.
            if (set.AnalysisSettingApplied && !set.SettingChangesPending)
            {
                string name = _model.Registry.ProfileFileName[set.WireNumber - 1];
                SetProfileStatus(name, set.WireNumber - 1);
            }

            SystemEventData telemData = new SystemEventData
            {
                DeviceId = LpaModel.Id,
                WireIndex = set.WireNumber - 1,
                AnalysisMode = (int)set.AnalysisMode
            };

            // Telemetry is sent only when a measurement snapshot exists, and not when its mode is
            // Gauge or Optical.
            if (set.MemoryPeek.Measurements != null)
            {
                Modes modeFlag = set.MemoryPeek.Measurements.Settings.ModeFlag;
                switch (modeFlag)
                {
                    case Modes.Gauge:
                    case Modes.Optical:
                        break;
                    default:
                        InteropNotifyEvent(LpaSystemEvents.AnalysisSettingChanged, telemData);
                        break;
                }

            }

            OnSettingsWritten(sender, "msg_ToleranceWritten", _resetProfileName);

            // With a single set, or after the second wire's write, _resetProfileName is left true
            // once the current write is handled.
            if (_model.Sets.Count == 1 || set.WireNumber == 2)
            {
                _resetProfileName = true;
            }
            foreach (var s in _model.Sets)
            {
                // Whether tolerances can be dragged on every set follows the current user's
                // Analysis permission.
                s.SetTolerancesDraggable(CurrentUser.Analysis);
            }
            // Clearing the flag means a later write without a new apply does not show the profile
            // name.
            set.AnalysisSettingApplied = false;
        }

        private void OnCcdSettingsWritten(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(OnCcdSettingsWritten), new[] { sender, e });
                return;
            }

            OnSettingsWritten(sender, "msg_CcdWritten");
        }

        /// <summary>
        /// Calls Interop directly without the interop gate; CommOnline subscribes this handler only
        /// when interop is enabled.
        /// </summary>
        private void OnInputSettingsWritten(object sender, EventArgs eventArgs)
        {
            Interop.NotifySystemEvent(LpaSystemEvents.DeviceInputSettingChanged, new SystemEventData
            {
                DeviceId = LpaModel.Id,
            });
        }

        private void OnGlobalSettingsWritten(object sender, EventArgs eventArgs)
        {
            Interop.NotifySystemEvent(LpaSystemEvents.DeviceGlobalSettingChanged, new SystemEventData
            {
                DeviceId = LpaModel.Id,
            });
        }

        /// <summary>
        /// Sends the output-setting telemetry through the gated helper before the status bar
        /// notice.
        /// </summary>
        private void OnInterfaceSettingsWritten(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(OnInterfaceSettingsWritten), new[] { sender, e });
                return;
            }

            InteropNotifyEvent(LpaSystemEvents.DeviceOutputSettingChanged, new SystemEventData
            {
                DeviceId = LpaModel.Id,
            });

            OnSettingsWritten(sender, "msg_InterfaceWritten");
        }

        /// <summary>
        /// Shows the resource text for statusbarkey on the status bar. When resetProfName is set
        /// and the device is not disabled, it also clears the profile label and the stored profile
        /// file name for the sender's wire. The work runs synchronously on the UI thread.
        /// </summary>
        private void OnSettingsWritten(object sender, string statusbarkey, bool resetProfName = false)
        {
            MethodInvoker uiUpdate = delegate
            {
                NotifyStatusBar(Program.RM.GetString(statusbarkey));
                if (resetProfName && !_model.Registry.Disabled)
                {
                    LpaSet set = sender as LpaSet;

                    SetProfileStatus("", set.WireNumber - 1);
                    _model.Registry.ProfileFileName[set.WireNumber - 1] = null;
                }
            };
            if (InvokeRequired)
            {
                Invoke(uiUpdate);
                return;
            }
            uiUpdate();
        }

        /// <summary>
        /// Rebuilds the inspection panels for the current single or double mode: extra controls are
        /// removed, controls for the other wires are created, then the tool button, popups and
        /// learn/clear menu items are updated to match.
        /// </summary>
        private void OnDoubleInspectionChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(OnDoubleInspectionChanged), new[] { sender, e });
                return;
            }

            // Disposing a control removes it from its parent's Controls, and that is what shortens
            // the collection and ends this loop.
            while (_panContainer.Controls.Count > 1)
            {
                ILpaControl ctrl;
                // The wire-2 control is removed wherever it sits. If the control at index 1 is not
                // wire 2, the one at index 0 is, so the wire-1 control is the one that remains.
                if (((ILpaControl)_panContainer.Controls[1]).GetLPASet().WireNumber == 2)
                    ctrl = (ILpaControl)_panContainer.Controls[1];
                else
                    ctrl = (ILpaControl)_panContainer.Controls[0];
                Program.RemoveFromStripTool(ctrl);
                ctrl.Dispose();
            }


            int n_set = _model.DoubleInspection ? 2 : 1;

            // Only runs when DoubleInspection is set: i = 1 creates the control for wire 2.
            for (int i = 1; i < n_set; i++)
            {
                Control lpa = GenerateLpaControl(i + 1) as Control;
                _panContainer.Controls.Add(lpa);
                // Names the control from the count after the add, for example "LPA2 " with its
                // trailing space.
                lpa.Name = "LPA" + (_panContainer.Controls.Count).ToString() + " ";
                EventHandler onResize = delegate (object panel, EventArgs args)
                {
                    lpa.Parent = _panContainer;
                    lpa.Refresh();
                };
                _panContainer.Resize += onResize;
                // The resize handler is removed when the control is disposed, so the panel does
                // not keep a disposed control alive through its Resize event.
                lpa.Disposed += (object s, EventArgs a) => _panContainer.Resize -= onResize;
            }
            if (_model.DoubleInspection)
            {
                Program.OnAddLPAToolButton(this, true);
                Program.UpdateToolButtonName(this, _model.Registry.Name);
                Program.ActivateLastForm();
            }
            else if ((String.Compare(_model.Registry.Name, "LPA") != 0))
            {
                Program.UpdateToolButtonName(this, _model.Registry.Name);
            }

            foreach (LpaSet lpaSet in _model.Sets)
            {
                // Removing the handler before adding it keeps exactly one subscription per set,
                // however often this runs.
                lpaSet.ClearPartNumber -= OnClearPartNumber;
                lpaSet.ClearPartNumber += OnClearPartNumber;
            }

            ReloadPopups();

            // The second-wire and "both" items are inserted at fixed positions among the existing
            // menu entries; the else branch removes the same five items.
            if (_model.DoubleInspection)
            {
                _tsLearn.DropDownItems.Insert(0, _tsLearnBoth);
                _tsClear.DropDownItems.Insert(1, _tsClearCounter2);
                _tsClear.DropDownItems.Insert(2, _tsClearCounterBoth);
                _tsClear.DropDownItems.Insert(5, _tsClearTrend2);
                _tsClear.DropDownItems.Insert(6, _tsClearTrendBoth);
            }
            else
            {
                _tsLearn.DropDownItems.Remove(_tsLearnBoth);
                _tsClear.DropDownItems.Remove(_tsClearCounter2);
                _tsClear.DropDownItems.Remove(_tsClearCounterBoth);
                _tsClear.DropDownItems.Remove(_tsClearTrend2);
                _tsClear.DropDownItems.Remove(_tsClearTrendBoth);
            }
        }

        /// <summary>
        /// wirenumber is 1-based and picks both the set and the reverse-plot flag: wire 1 uses
        /// ReversePlot1 and any other wire uses ReversePlot2. The touch-mode flag picks the compact
        /// or the full control. The control is tracked in _lpas and drops itself from that list
        /// when disposed.
        /// </summary>
        private ILpaControl GenerateLpaControl(int wirenumber)
        {
            ScanImage image;
            TrendGraph[] trends;
            ILpaControl lpa;

            if (Program.UseTouchMode)
            {
                lpa = new LpaControlMini();
            }
            else
            {
                lpa = new LpaControl();
            }

            lpa.GetControls(out image, out trends);
            if (wirenumber == 1)
                image.ReversePlot = _model.Registry.ReversePlot1;
            else
                image.ReversePlot = _model.Registry.ReversePlot2;
            LpaSet set = _model.Sets[wirenumber - 1];
            set.InitializeImageAndTrends(image, trends);

            set.DoneParsing += OnDoneParsing;
            set.AnalysisChanged += OnAnalysisChanged;

            // Expects the set's image state to be a ScanImageState; fixed fonts are then set for
            // the normal, learn, missing and legend text.
            ScanImageState state = set.ScanImage.State as ScanImageState;

            state.Fonts.Normal = new Font("Verdana", 8, FontStyle.Bold);
            state.Fonts.Learn = new Font("Verdana", 16, FontStyle.Bold);
            state.Fonts.Missing = new Font("Verdana", 16, FontStyle.Bold);
            state.Fonts.Legend = new Font("Verdana", 10, FontStyle.Regular);

            lpa.Initialize(_model, set);
            lpa.Dock = DockStyle.Fill;

            (lpa as Control).Disposed += (object sender, EventArgs e) => _lpas.Remove(sender as ILpaControl);
            _lpas.Add(lpa);
            return lpa;
        }

        /// <summary>
        /// Parsed data without measurements is ignored. A new analysis mode re-syncs the enabled
        /// tolerances and redraws the whole image. Otherwise only this set's image is invalidated.
        /// </summary>
        private void OnDoneParsing(object sender, ParsedEventArgs e)
        {
            var set = sender as LpaSet;
            if (set != null && e.ScanData.Measurements != null)
            {
                if (set.Syncer.Mode != e.ScanData.Measurements.AnalysisMode)
                {
                    set.Syncer.SetFrom(set.GetEnabledTolerances());
                    set.Syncer.Mode = e.ScanData.Measurements.AnalysisMode;
                    RedrawImage();
                }
                else set.ScanImage.Invalidate();
            }
        }

        /// <summary>
        /// When called off the UI thread, it posts itself to the UI thread and returns. The -= and
        /// += pairs keep repeated calls from stacking handlers. Input and global setting events are
        /// hooked only when interop is enabled in the registry or the options.
        /// </summary>
        private void CommOnline()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(CommOnline));
                return;
            }
            ConnectEventArgs args = _model.ConnectionArgs;
            _model.Registry.AC.Enabled = true;
            _tsPopup.Enabled = true;
            _model.OutputSettingsWritten -= OnInterfaceSettingsWritten;
            _model.OutputSettingsWritten += OnInterfaceSettingsWritten;
            if (LpaRegistry.Interop || LpaOptions.Interop)
            {
                _model.InputSettingsWritten -= OnInputSettingsWritten;
                _model.InputSettingsWritten += OnInputSettingsWritten;
                _model.GlobalSettingsWritten -= OnGlobalSettingsWritten;
                _model.GlobalSettingsWritten += OnGlobalSettingsWritten;
            }

            foreach (LpaSet set in _model.Sets)
            {
                set.MeasurementsWritten -= OnTolerancesWritten;
                set.MeasurementsWritten += OnTolerancesWritten;
                set.Learned -= OnSetLearned;
                set.Learned += OnSetLearned;
                set.Learning -= OnSetLearning;
                set.Learning += OnSetLearning;
            }
            CurrentUser = Program.CurrentUser;
            Program.Container.Text = $@"WireScan {_model}";

            // Brings each set's analysis view, tolerance syncer, drag permission and trend targets
            // in line with the device's current state.
            foreach (LpaSet set in _model.Sets)
            {
                OnAnalysisChanged(set, null);
                set.Syncer.SetFrom(set.GetEnabledTolerances());
                set.Syncer.Mode = set.AnalysisMode;
                set.SetTolerancesDraggable(CurrentUser.Analysis);
                if (set.MemoryPeek.Measurements != null)
                    set.SetTrendTargets(set.MemoryPeek.Measurements.Settings);
            }
            ReloadPopups();
            string reason;
            // A passing check with a reason shows a warning. A failing check shows an error,
            // resets _connFailPromptIssued and clears ConnectionArgs; the logging steps below
            // still run.
            if (Compatibility.Check(_model, out reason))
            {
                if (reason != null)
                    MessageBox.Show(string.Format("There appears to be a firmware/software incompatibility. {0}", reason), @"WireScan.NET",
              MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(string.Format("There appears to be a firmware/software incompatibility. Firmware version was not received."), @"WireScan.NET",
              MessageBoxButtons.OK, MessageBoxIcon.Error);
                _connFailPromptIssued = false;
                _model.ConnectionArgs = null;
            }

            BackgroundLogAppend();
            bool autoLogEnabled = _model.Registry.AutoLogEnabled;
            // When Program._enableUpg45292_H is not set, the auto-log timer stays off whatever the
            // registry says.
            if (!Program._enableUpg45292_H)
            {
                autoLogEnabled = false;
            }
            EnableAutoLogTimer(autoLogEnabled);

            var logPath = _model.Registry.LogPath;
            if (!string.IsNullOrEmpty(logPath))
            {
                // For an existing saved log, auto logging goes through the start-new-log event.
                // Otherwise only a user with LogFileAccess resumes appending to it directly.
                if (File.Exists(logPath))
                {
                    if (_model.Registry.AutoLogEnabled)
                    {
                        RaiseEvent_StartNewLogFile(logPath);
                    }
                    else if (Program.CurrentUser.LogFileAccess)
                    {
                        AppendLog(logPath);
                        UpdateLogStatus(true, logPath);
                    }
                }
            }
            if (_model.Connection != null)
                _model.Connection.ObjectParsed += ConnectionOnObjectParsed;
        }

        /// <summary>
        /// The background log path comes from the settings directory and the model. Its directory
        /// is created if missing. A new file goes through SetBackgroundLogStart, and an existing
        /// file goes through the append path.
        /// </summary>
        public void BackgroundLogAppend()
        {
            string location = Program.Settings.DirectoryPathBakgndLogs;
            string dbpath = _model.GetBackgroundLogName(location);
            string dir = Path.GetDirectoryName(dbpath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            if (!File.Exists(dbpath))
            {
                SetBackgroundLogStart(dbpath);
            }
            else
            {
                AppendBackroundLog(dbpath);
            }
        }

        private void AppendBackroundLog(string backgroundLogFile)
        {
            // Uses parent class to avoid event handler linkings
            var dbLogger = new LpaDbLogger(backgroundLogFile, _model);
            SetBackgroundLogStart(backgroundLogFile);
        }


        /// <summary>
        /// Forwards the event to Interop only when the registry or the options enable interop;
        /// otherwise the event is dropped.
        /// </summary>
        private void InteropNotifyEvent(LpaSystemEvents eventCode, SystemEventData data) 
        {
            if (LpaRegistry.Interop || LpaOptions.Interop)
            {
                Interop.NotifySystemEvent(eventCode, data);
            }
        }

        /// <summary>
        /// Learning and Learned send the same device, wire index and mode payload and differ only
        /// in the event code.
        /// </summary>
        private void OnSetLearning(object sender, EventArgs eventArgs)
        {
            LpaSet set = sender as LpaSet;
            if (set != null)
            {

                SystemEventData telemData = new SystemEventData
                {
                    DeviceId = LpaModel.Id,
                    WireIndex = set.WireNumber - 1,
                    AnalysisMode = (int)set.AnalysisMode
                };

                InteropNotifyEvent(LpaSystemEvents.Learning, telemData);
            }

        }

        private void OnSetLearned(object sender, EventArgs eventArgs)
        {
            LpaSet set = sender as LpaSet;
            if (set != null)
            {

                SystemEventData telemData = new SystemEventData
                {
                    DeviceId = LpaModel.Id,
                    WireIndex = set.WireNumber - 1,
                    AnalysisMode = (int)set.AnalysisMode
                };

                InteropNotifyEvent(LpaSystemEvents.Learned, telemData);
            }

        }

        /// <summary>
        /// numDays is the number of whole days from the fixed reference date in the code to today,
        /// minus the device's stored CCD timestamp. Calibration is required when that is negative
        /// or greater than _maxDaysToCalib. Example: a stamp 10 days old with a limit of 30 gives
        /// numDays 10 and returns false. Exceptions from reading the settings reach the caller.
        /// </summary>
        private bool IsCCDcalibrationRequired(out int numDays)
        {
            numDays = 0;
            try
            {
                int tsCode = _model.MemoryPeek.GlobalSettings.Settings.CCDTimeStamp;

                DateTime startDt = new DateTime(2000, 01, 01);
                TimeSpan tsCurrentTime = DateTime.Now.Date - startDt;
                numDays = tsCurrentTime.Days - tsCode;
                if (numDays < 0 || numDays > _maxDaysToCalib)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return false;
        }

        /// <summary>
        /// A null ConnectionArgs takes the form offline. Otherwise the label and button updates are
        /// queued with BeginInvoke, while the drop-down is rebuilt immediately on the calling
        /// thread, before those queued updates run.
        /// </summary>
        private void OnModelConnectionArgsChanged(object sender, EventArgs e)
        {
            var cea = _model.ConnectionArgs;
            if (cea == null)
            {
                CommOffline();
            }
            else
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    // Once the device identity is known, both the comm label and the firmware
                    // label show its ProductID. Until then the comm label shows the connection
                    // address for its type.
                    if (_model.MemoryPeek.IdRequest != null)
                    {
                        _tsComm.Text = _model.MemoryPeek.IdRequest.ProductID;
                        _tsFirmVersion.Text = "FW: " + _model.MemoryPeek.IdRequest.ProductID;
                    }
                    else
                    {
                        switch (cea.ConnectionType)
                        {
                            case ConnectionType.TCPIP:
                                _tsComm.Text = cea.ConnectionInfo.IPAddress.ToString();
                                break;
                            case ConnectionType.COM:
                                _tsComm.Text = cea.ConnectionInfo.ComPort;
                                break;
                            case ConnectionType.FTDI:
                                _tsComm.Text = @"USB-" + cea.ConnectionInfo.UsbSerialNumber;
                                break;
                        }
                    }
                    _tsConnectDevice.Image = global::WireScan.Properties.Resources.disconnect;
                    // The disconnect text shows IP and port for TCP/IP and the ComPort field for
                    // every other connection type.
                    _tsConnectDevice.Text =  Program.RM.GetString("statis_ConnectionDisconnect") + " (" + (cea.ConnectionType == ConnectionType.TCPIP ? cea.ConnectionInfo.IPAddress + ":" + cea.ConnectionInfo.TcpPort : cea.ConnectionInfo.ComPort) + ")";
                    _tsComm.Image = global::WireScan.Properties.Resources.connect;
                    
                }));
                _tsComm.DropDownItems.Clear();
                _tsComm.DropDownItems.Add(_tsCommClose);
            }
        }
    }
}
