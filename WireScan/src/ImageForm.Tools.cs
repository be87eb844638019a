/*
 * Handles the image form's tool commands: leaving tile view, resetting wire and machine defaults,
 * disabling and re-enabling inspection, popup mini views, device removal, and opening the setup,
 * realtime, calibration, analysis and profile dialogs. Many commands first pass
 * Program.NotClearToSend and/or Program.CheckAuthorization and return silently when either fails.
 * ResetDefaults and ReloadWireDefaults share one pattern: load an XML file into _model, or, when
 * the load yields null and the file is not flagged to move aside, apply built-in defaults and
 * write them back out. Background work in OpenMachineSetup and OnProfile is bracketed by _rc.Enter
 * and _rc.Exit, and dialogs are shown back on the UI thread through BeginInvoke.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Talrenix.Utilities;
using Talrenix.Lpa.Protocol;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using WireScan.Settings;
using WireScan.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;

using Talrenix.PcControls;

using Timer = System.Threading.Timer;
#endregion Using Directives


namespace WireScan
{
	internal partial class ImageForm : Form, ITranslatable
	{
		#region Methods

        /// <summary>
        /// Reverses tile mode. Each HorizontalContainer has its scan image and trends moved back to
        /// the parents it recorded, and the ImageForm held in its Tag is shown maximized again.
        /// Each MiniView is unhooked from OnMiniViewExpanded and disposed. The table itself is
        /// cleared only after the loop.
        /// </summary>
        internal void UndoTileView()
        {
            foreach (Control c in _tableTiled.Controls)
            {
                // The check compares exact types, so a subclass of HorizontalContainer or MiniView
                // matches neither branch and is only removed by the Clear below.
                if (c.GetType() == typeof(HorizontalContainer))
                {
                    ImageForm prev = (ImageForm)c.Tag;
                    if (prev != null)
                    {
                        // The height is read from the restored form's first LPA control before
                        // reparenting, so the scan image gets a concrete height back; anchoring on
                        // all four sides then lets it stretch with its old parent.
                        int imageSize = prev.LpaControls[0].GetScanImageHeight();
                        LpaSet set = ((HorizontalContainer)c).LpaSet;
                        set.ScanImage.Parent = ((HorizontalContainer)c).PreviousImageParent;
                        set.ScanImage.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
                        set.ScanImage.Height = imageSize;
                        Control[] prevTrends = ((HorizontalContainer)c).PreviousTrendParents;
                        // Trend i goes into column 1, row i of the i-th recorded panel, so
                        // PreviousTrendParents and set.Trends must be index-aligned, and Trends
                        // must be at least as long.
                        for (int i = 0; i < prevTrends.Length; i++)
                            ((TableLayoutPanel)prevTrends[i]).Controls.Add(set.Trends[i], 1, i);
                        prev.Visible = true;
                        prev.WindowState = FormWindowState.Maximized;
                        prev.IsTileMode = false;
                    }
                }
                else if (c.GetType() == typeof(MiniView))
                {
                    ((MiniView)c).Expanded -= OnMiniViewExpanded;
                    ((MiniView)c).Dispose();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
            // Hiding, clearing and undocking the table, then re-enabling the LPA controls, returns
            // this form to its single view.
            _tableTiled.Visible = false;
            _tableTiled.Controls.Clear();
            _tableTiled.Dock = DockStyle.None;
            IsTileMode = false;
            EnableLPAControls(true);
        }

        /// <summary>
        /// A null control is ignored. Otherwise the control reattaches to its own parents, moves to
        /// the top of the z-order, and index becomes the registry's selected tab.
        /// </summary>
        public void ViewLpaControl(int index, ILpaControl lpaCtrl)
        {
            if (lpaCtrl != null)
            {
                lpaCtrl.RestoreParents();
                (lpaCtrl as Control).BringToFront();
                _model.Registry.SelectedTabIndex = index;
            }
        }

        /// <summary>
        /// Requires clear-to-send, FactoryDefaults rights, a connection and a Yes answer; without a
        /// connection it reports NoConnection. Wire 1 defaults always reload, and wire 2 defaults
        /// reload only on a normal reset with two sets. The UI is then refreshed, and a normal
        /// reset also resets the machine config. eError is reassigned at each step, so the success
        /// message depends only on the last step's code.
        /// </summary>
        internal void ResetDefaults(LpaUser user, bool isFactoryReset=false)
		{
			if (Program.NotClearToSend(this, LpaModel))
				return;
				
			if(!Program.CheckAuthorization(user.FactoryDefaults))
				return;

			if(LpaModel.Connected)
			{
				if (MessageBox.Show(LpaOps.RM.GetString("msg_ResetGlobalDefaults"), "WireScan.NET", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					ErrorCode eError = ErrorCode.None;

					//Load wire1 defaults
					int geometryIndex = 0;
					// The defaults file is chosen from the wire's analysis mode and index, so each
					// mode keeps a separate defaults file per wire.
					string defaultFile = Program.GetDefaultFileName(LpaModel.Sets[geometryIndex].AnalysisMode, geometryIndex);
					eError = ReloadWireDefaults(defaultFile, geometryIndex, isFactoryReset);

					// On a factory reset, wire 2 is not touched here, and wire 1 is reset with
					// isFactoryReset true, so its file is neither read nor written.
					if (!isFactoryReset && LpaModel.Sets.Count > 1)
					{
						//Load wire2 defaults if 2D
						geometryIndex = 1;
						defaultFile = Program.GetDefaultFileName(LpaModel.Sets[geometryIndex].AnalysisMode, geometryIndex);
						eError = ReloadWireDefaults(defaultFile, geometryIndex, false);
					}

					//Refresh after loading defaults
					RefreshAfterLoadingDefaults();

					//if not wiping out books/lp#, read in machine cfg defaults...
					if (!isFactoryReset)
					{
						//Load machine config defaults
						ILpaProfile model = null;
						// A null model with moveAside set means the file was found but could not
						// be used, which is reported. A null model without it falls through to the
						// built-in defaults.
						model = LpaXmlConfig.LoadFromXml(Program._defaultMachPath, out bool moveAside);

						if (model != null)  //use user created file
						{
							eError = _model.ResetDefaults(model, null);
						}
						else if (moveAside) //Error: read overly new defailts file
						{
							LpaMessages.InvalidMachineCfg();
							Program.PromptXmlFileError(Program._defaultMachPath);
							// Returning here skips the success message, although the wire defaults
							// were already reloaded and refreshed above.
							return;
						}
						else //otherwise, reset to founds app defaults
						{
							// With no usable machine file, built-in defaults go to the model and
							// are then saved, so the next reset finds a file to load.
							eError = _model.ResetDefaults((ILpaProfile)null);

							string docDefaultPath = Path.GetDirectoryName(Program._defaultMachPath);
							if (!Directory.Exists(docDefaultPath))
								Directory.CreateDirectory(docDefaultPath);

							GlobalSettings global = new GlobalSettings(new StringBuilder());
							LpaDefaults.GetGlobalDefaults(out global);
							// Two input and two output slots are filled. Inputs are fetched by
							// InputNumber 0 and 1, and outputs by numbers 1 and 2, each matching
							// its own call's numbering.
							InputSettings[] inputs = new InputSettings[2];
							InputSettings _input = default(InputSettings);
							for (int i = 0; i < inputs.Length; i++)
							{
								LpaDefaults.GetInputDefaults((InputNumber)i, out _input);
								inputs[i] = _input;
							}
							OutputSettings[] outputs = new OutputSettings[2];
							OutputSettings _output = default(OutputSettings);
							for (int i = 0; i < outputs.Length; i++)
							{
								LpaDefaults.GetOutputDefaults(i + 1, out _output);
								outputs[i] = _output;
							}

							LpaXmlConfig.SaveToXml(Program._defaultMachPath, _model, null, global, inputs, outputs);
						}
					}

					// The enum's zero value is treated as success.
					if (eError == 0)
						LpaMessages.ResetAllSuccess();
				}
			}
			else
				Program.AnalyzeErrorCode(ErrorCode.NoConnection);
		}

		/// <summary>
		/// Re-reads measurements, global, input and output settings from the device. Then, for each
		/// set, it reruns the analysis-change handling, syncs tolerances and the mode, updates
		/// trend targets and rereads the scan image. Decorators are cleared only when the syncer's
		/// old mode differs from the new analysis mode, so that test must run before Syncer.Mode is
		/// assigned.
		/// </summary>
		internal void RefreshAfterLoadingDefaults()
		{
			//Read machine scan settings
			Program.AnalyzeReadMeasurements(_model, true);
			Program.AnalyzeReadGlobalSettings(_model);
			Program.AnalyzeReadInputSettings(_model);
			Program.AnalyzeReadOutputSettings(_model);

			foreach (LpaSet lpaset in _model.Sets)
			{
				OnAnalysisChanged(lpaset, null);
				if (lpaset.Syncer.Mode != lpaset.AnalysisMode)
					lpaset.ClearImageDecorators();
				lpaset.Syncer.SetFrom(lpaset.GetEnabledTolerances());
				lpaset.Syncer.Mode = lpaset.AnalysisMode;
				lpaset.SetTrendTargets(lpaset.MemoryPeek.Measurements.Settings);
				lpaset.ReadScanImage();
				//old profile name MUST be cleared due to it is no longer part of defaults...
				_model.Registry.ProfileFileName[lpaset.WireNumber - 1] = null;
				SetProfileStatus("", lpaset.WireNumber - 1);
			}
		}

		/// <summary>
		/// This handler always runs a factory reset for the current user.
		/// </summary>
		internal void OnResetDefaults(object sender, EventArgs e)
		{
			ResetDefaults(Program.CurrentUser, true);
		}

		/// <summary>
		/// Returns Unauthorized without FactoryDefaults rights. On a normal reset it loads
		/// defaultFile and applies it when the load succeeds. Otherwise it applies built-in
		/// defaults for the wire, and on a normal reset saves them to defaultFile, creating the
		/// folder if needed. A factory reset never reads or writes the file.
		/// </summary>
		internal ErrorCode ReloadWireDefaults(string defaultFile, int wireIndex, bool isFactoryReset = false)
		{
			ErrorCode eError = ErrorCode.None;

			if (!Program.CheckAuthorization(CurrentUser.FactoryDefaults))
			{
				return ErrorCode.Unauthorized;
			}

			bool moveAside = false;
			ILpaProfile model = null;
			if (!isFactoryReset)
				model = LpaXmlConfig.LoadFromXml(defaultFile, out moveAside);

			if (model != null)
			{
				eError = _model.ResetDefaults(model, wireIndex, false);
			}
			else
			{
				// A file that exists but cannot be read is reported and returns Unauthorized
				// without changing the wire.
				if (!isFactoryReset & moveAside)
				{
					LpaMessages.InvalidProfile();
					Program.PromptXmlFileError(defaultFile);
					return ErrorCode.Unauthorized;
				}

				eError = _model.ResetDefaults(null, wireIndex, isFactoryReset);


				if (!isFactoryReset)
				{
					string docDefaultPath = Path.GetDirectoryName(defaultFile);
					if (!Directory.Exists(docDefaultPath))
						Directory.CreateDirectory(docDefaultPath);
					// The file is written from the wire's colored parts, measurement settings and
					// learn data, so it mirrors what was just applied.
					LpaXmlConfig.SaveToXml(defaultFile, _model, _model.Sets[wireIndex].ColoredParts, _model.Sets[wireIndex].MemoryPeek.Measurements.Settings, _model.Sets[wireIndex].LearnDataSettings);
				}

			}
			return eError;
		}

		public void SetToolStripFocus()
		{
			_toolCommand.Focus();
			// The strip takes focus first, then the learn button is selected within it.
			_tsLearn.Select();
		}

		public void ShowLearnAllButton(bool show=true)
		{
			_tsSetAllLearn.Visible = show;
			// show affects only the learn-all button; the separator is hidden in both cases.
			toolStripSeparator6.Visible = false;
		}

		public void SetConnectionFocus()
		{
			_toolStripBottom.Focus();
			_tsComm.Select();
		}

		#region Popup

		/// <summary>
		/// Returns the live array, in which a closed popup's slot is null; ShowPopup fills slots,
		/// and the Disposed handler and PopupTerminate clear them.
		/// </summary>
		public PopupForm[] GetPopups()
		{
			return _popups;
		}

		public void OnPopup(object sender, EventArgs e)
		{
			Program.WindowStateMinimize();
		}

		public bool SwitchToPopup()
		{
			// Every index in _lpas is shown; ShowPopup skips indexes that already have a popup or
			// exceed the model's sets.
			for (int i = 0; i < _lpas.Count; i++)
				ShowPopup(i, true);
			return true;
		}
		
		/// <summary>
		/// Shows/hides a popupform for specified analyzer.
		/// </summary>
		internal void ShowPopup(int index, bool show)
		{
			if (_model.Registry.Sets.Count == 0) return;

			if (index >= _model.Sets.Count) return;

			if (show)
			{
				// At most one popup exists per wire.
				if (_popups[index] != null)    //if popupform already open, just return
					return;

				MiniView mini = new MiniView(_model.Sets[index]);

				// Index 0 uses ReversePlot1, and every other index uses ReversePlot2.
				if (index == 0)
					mini.ScanImage.ReversePlot = _model.Registry.ReversePlot1;
				else
					mini.ScanImage.ReversePlot = _model.Registry.ReversePlot2;

				if (!string.IsNullOrEmpty(_model.Registry.ProfileFileName[index]))
					mini.SetProfileName(Path.GetFileNameWithoutExtension(_model.Registry.ProfileFileName[index]));
				else
				{
					// Tool strip text escapes an ampersand as "&&", so it is turned back into a
					// single "&" for the mini view title.
					string name = _tsCurrentProfile.Text.Replace("&&", "&");
					mini.SetProfileName(name);
				}

				// The registry set carries the double-inspection flag and opacity that the
				// PopupForm receives along with it.
				_model.Registry.Sets[index].IsDoubles = _model.DoubleInspection;
				_model.Registry.Sets[index].PopupOpacity = (double)Program.Settings.PopupOpacity;
				_popups[index] = new PopupForm(mini, _model.Registry.Sets[index], OnMiniViewExpanded);
				// Point.Empty means no saved location, so the default start position is kept.
				if (_model.Registry.Sets[index].PopupLocation != Point.Empty)
				{
					_popups[index].StartPosition = FormStartPosition.Manual;
					_popups[index].Location = _model.Registry.Sets[index].PopupLocation;
				}
				_popups[index].ControlBox = false;
				_popups[index].Size = _model.Registry.Sets[index].PopupSize;

				// However a popup is disposed, its slot is cleared, so a later ShowPopup creates a
				// fresh one.
				_popups[index].Disposed += (sender, e) =>
					{
						for (int j = 0; j < _popups.Length; j++)
						{
							if (sender == _popups[j])
								_popups[j] = null;
						}
					};

				mini.RedrawImage();
				_popups[index].Show();
			}
			else
			{
				if (_popups[index] == null)   //if popupform already closed, just return
					return;
				// Hiding does not close the popup; the analyzer's window is restored through
				// Program instead.
				Program.WindowStateRestore(_lpas[index]);
			}
		}

		private void OnMiniViewExpanded(object o, EventArgs e)
		{
			MiniView mv = o as MiniView;
			// Unless tab 2 is selected, the tab switches to the wire whose set the mini view
			// shows. For example, with tab 0 selected and the mini view on Sets[1], the tab
			// becomes 1.
			if (_model.Registry.SelectedTabIndex != 2)
			{
				for (int i = 0; i < _model.Sets.Count; i++)
				{
					if (mv.LpaSet == _model.Sets[i])
						_model.Registry.SelectedTabIndex = i;
				}
			}
			this.BringToFront();
		}

		public void PopupTerminate()
		{
			for (int i = 0; i < _popups.Length; i++)
			{
				if (_popups[i] != null)
				{
					// The slot is cleared here directly rather than left to the Disposed handler.
					_popups[i].Terminate(true);
					_popups[i] = null;
				}
			}
		}
		#endregion Popup

		#region Tools
		//DisableLPA
		private void OnDisableLPA(object sender, EventArgs e)
		{
			ToggleDisableLPA(0);
		}

		/// <summary>
		/// imgCount 0 shows the login, requires EnableLPA rights, and records the user in
		/// UserNameOverride. A failed check empties UserNameOverride. A nonzero imgCount instead
		/// relies on an earlier login still held there. Both wires in use must have a profile name
		/// before the state can toggle.
		/// </summary>
		public void ToggleDisableLPA(int imgCount)
		{
			if (Program.NotClearToSend(this, _model))
				return;

			if (imgCount==0)
			{
				if (Program.Login.ShowDialog() == DialogResult.OK)
				{
					if (!Program.CheckAuthorization(Program.CurrentUser.EnableLPA))
					{
						UserNameOverride = "";
						return;
					}
					else
						UserNameOverride = Program.CurrentUser.Username;
				}
				else return;
			}
			else
			{
				if (UserNameOverride == "")
					return;
			}

			//Do not allow user to disable if LPA does not have a profile loaded for both "Single" and "Double",
			//otherwise, set up would be ambiguous
			if (_model.Registry.ProfileFileName[0] == null || _model.Registry.ProfileFileName[0] == "")
			{
				LpaMessages.ProfileNotFound();
				return;
			}
			if (_model.Sets.Count > 1)
			{
				if (_model.Registry.ProfileFileName[1] == null || _model.Registry.ProfileFileName[1] == "")
				{
					LpaMessages.ProfileNotFound();
					return;
				}
			}
			// The flag is flipped first so DisableLPA receives the new state, and it is flipped
			// back when that call returns false. Example: Disabled false becomes true,
			// DisableLPA(true) returns true, the flag stays true, and the alert is raised with the
			// user name.
			_model.Registry.Disabled = !_model.Registry.Disabled;
			bool _disable = _model.Registry.Disabled;
			bool enabled = DisableLPA(_disable);
			if (!enabled)
				_model.Registry.Disabled = !_model.Registry.Disabled;
			if(_model.Registry.Disabled)
				RaiseEvent_CreateProfileAlert(true, UserNameOverride);
			// Each toggle that gets this far drops back to the database default user, so the login
			// above covers one toggle.
			Program.CurrentUser = Program.UserDatabase.DefaultUser;
			if (_model.Connected && _model.Registry.Disabled)
				CommOnline();
		}

		/// <summary>
		/// Disabling switches off seal position, strip length, wire position and conductor area
		/// checks and auto learn for every tolerance controller's sets that have measurements. It
		/// marks those sets TempIgnore, refreshes and applies them, and always returns true.
		/// Enabling requires a wire 1 profile name and, when initLoad is set, reloads the wire 1
		/// and wire 2 profiles. Any failed load or exception returns false and leaves the button as
		/// it was.
		/// </summary>
		private bool DisableLPA(bool disable)
		{
			if (disable)
			{
				//lpa disable
				_baseControllers = ControlGenerator.Tolerances(_model).Controls;
				foreach(ILpaController _baseController in _baseControllers)
				{
					int sets = _baseController.Controller.LpaModel.Sets.Count;
					for (int i = 0; i < sets; i++)
					{
					    if (_baseController.Controller.LpaModel.Sets[i].MemoryPeek.Measurements != null)
					    {
					        _baseController.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.SealPosition = false;
					        _baseController.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.StripLength = false;
					        _baseController.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.WirePosition = false;
					        _baseController.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.ConductorArea = false;
					        _baseController.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.OtherBits.AutoLearnEnable = false;
					        _baseController.Controller.LpaModel.Sets[i].TempIgnore = true;
					        _baseController.Controller.RefreshData();
					        _baseController.Controller.Apply(false, false);
					    }
					}
				}
				_tsDisableLPA.Text = Program.RM.GetString("command_Enable");
				_tsDisableLPA.Image = Properties.Resources.tick;
				// initLoad is set by every disable and every successful enable here, so only an
				// enable before either of those skips the reload.
				initLoad = true;
			}
			else //enable LPA
			{

				string defaultFile = _model.Registry.ProfileFileName[0];
				if (!string.IsNullOrEmpty(defaultFile))
				{
                    //Load wire1 defaults
                    if (initLoad)   //No need to reload default profile if program is just starting up; just enable LPA & ImageForms
                    {
                        _model.Sets[0].TempIgnore = true;
                        try
                        {
                            if (LoadProfile(defaultFile, true, 0, false, true))
                            {
					            if (_model.Sets.Count > 1)
					            {
					                //Load wire2 defaults if 2D
						            _model.Sets[1].TempIgnore = true;
						            defaultFile = _model.Registry.ProfileFileName[1];
						            if (!string.IsNullOrEmpty(defaultFile))
						            {
						                if(!LoadProfile(defaultFile, true, 1, false, true))
									            return false;
						            }
						        }
					        }
					        else
                                return false;
                        }
				        catch (Exception)
				        {
					        return false;
				        }
                    }

					initLoad = true;
					_tsDisableLPA.Text = Program.RM.GetString("command_Disable");
					_tsDisableLPA.Image = Properties.Resources.stop;
					return true;
				}
				else
					return false;
			}

			return true;
		}

		/// <summary>
		/// Updates the state of the DisableLPA button.
		/// </summary>
		public void UpdateDisableButton(bool disabled)
		{
			// BeginInvoke posts the change to the UI thread, so it may be called from any thread,
			// but it takes effect after this method returns.
			this.BeginInvoke( new MethodInvoker(
				delegate
				{
					if (disabled)
					{
						_tsDisableLPA.Text = Program.RM.GetString("command_Enable");
						_tsDisableLPA.Image = Properties.Resources.tick;
					}
					else
					{
						_tsDisableLPA.Text = Program.RM.GetString("command_Disable");
						_tsDisableLPA.Image = Properties.Resources.stop;
					}
				}
			));
		}

		#endregion Tools

		internal void OnPurgeDevice(object sender, EventArgs e)
		{
            // sender carries a status string rather than a control; a non-string sender gives
            // null, which leads to the normal purge prompt.
            string commStatus = sender as string;
            PurgeDevice(commStatus, CurrentUser);
		}

		/// <summary>
		/// Returns false without AddRemoveDevice rights, otherwise true, even if the user answers
		/// No. "NoCommSelected" resets learn-all buttons and stops polling without deleting.
		/// "RemoveDevice" also closes the form. Any other status asks first, and on Yes deletes the
		/// registry entry and then proceeds as a removal.
		/// </summary>
		public bool PurgeDevice(string commStatus,LpaUser user)
		{
            bool noCommunicationRemoveClicked = false;

            bool isRemoveDeviceClick = false;

			if(Program.CheckAuthorization(user.AddRemoveDevice))
			{
                if(!string.IsNullOrEmpty(commStatus))
                {
                    noCommunicationRemoveClicked = commStatus == "NoCommSelected";
                    isRemoveDeviceClick = commStatus == "RemoveDevice";
                }

				if (!noCommunicationRemoveClicked && !isRemoveDeviceClick && LpaMessages.SurePurgeDevice() == DialogResult.Yes)
				{
					LpaModel.Registry.Delete();
					isRemoveDeviceClick = true;
				}
				if (noCommunicationRemoveClicked | isRemoveDeviceClick)
				{
					Program.SetLearnAllButtons();
					Program.StopPolling();
				}
				if (isRemoveDeviceClick)
				{
					// The caller's user is current while the form closes. Invoke is synchronous,
					// so the previous user is restored only after Close and Dispose finish.
					LpaUser prevUser = Program.CurrentUser;
					Program.CurrentUser = user;
					Invoke(new MethodInvoker(() => { Close(); Dispose(); }));
					Program.CurrentUser = prevUser;

					InteropNotifyEvent(LpaSystemEvents.DeviceRemoved, new SystemEventData() { DeviceId = this._model.Id });
				}
					
				return true;
			}

			return false;
		}

		private void OnSetupTool(object sender, EventArgs e)
		{
			if (LpaModel.Connected)
			{
				// The setup dialog is built for the first set only.
				using (WireScan.Realtime.SetupForm dialog = new WireScan.Realtime.SetupForm(LpaModel.Sets[0]))
					dialog.ShowDialog();
			}
			else
				Program.AnalyzeErrorCode(ErrorCode.NoConnection);
		}

		public void OnRealtimeTool(object sender, EventArgs e)
		{
			if (!Program.CheckAuthorization(Program.CurrentUser.Maintenance))
				return;

			// A missing connection is reported, but the realtime dialog still opens.
			if (!LpaModel.Connected)
				Program.AnalyzeErrorCode(ErrorCode.NoConnection);
			using (WireScan.Realtime.RealtimeForm dialog = new WireScan.Realtime.RealtimeForm(this.LpaModel))
				dialog.ShowDialog();
		}

		internal void OpenMachineSetup(LpaModel model, bool isTopMost = false)
		{
			OpenMachineSetup(model, Program.CurrentUser, isTopMost);
		}
		internal void OpenMachineSetup(LpaModel model, LpaUser user, bool isTopMost = false)
		{
			// Called off the UI thread, the method reposts itself, so _rc.Enter below always runs
			// on the UI thread.
			if (InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(() => { OpenMachineSetup(model, user, isTopMost); }));
				return;
			}

			_rc.Enter();
			// The authorization check runs on a pool thread with user made current. Every path
			// ends with _rc.Exit on the UI thread, either after a failed check or once the dialog
			// closes, and restores the previous user.
			ThreadPool.QueueUserWorkItem(e =>
			{
				LpaUser prevUser = Program.CurrentUser;
				Program.CurrentUser = user;
				if (!Program.CheckAuthorization(Program.CurrentUser.MachineConfig))
				{
					Program.CurrentUser = prevUser;
					this.BeginInvoke(new MethodInvoker(() => { _rc.Exit(); }));
					return;
				}
				if (!LpaModel.Connected)
					Program.AnalyzeErrorCode(ErrorCode.NoConnection);

				IsMachCfgOpen = true;
				this.BeginInvoke(new MethodInvoker(() =>
				{
					using (SettingsForm dialog = new SettingsForm(Program.Container, model))
					{
						dialog.StartPosition = FormStartPosition.CenterParent;
						dialog.TopMost = isTopMost;
						if (dialog.ShowDialog() == DialogResult.OK)
						{
							if (LpaModel.Connected)
								OnSettingsWritten(model, "msg_MachineWritten");
						}

                        // After a switch to doubles with two sets, wire 2 defaults reload from the
                        // file for its current analysis mode.
                        if (dialog.UserSwitchedToDoubles)
                        {
                            if (LpaModel.Sets.Count > 1)
                            {
                                int geometryIndex = 1;
                                string defaultFile = Program.GetDefaultFileName(LpaModel.Sets[geometryIndex].AnalysisMode, geometryIndex);
                                ReloadWireDefaults(defaultFile, geometryIndex, false);
                            }
                        }                    

                    }
                    Program.CurrentUser = prevUser;
					IsMachCfgOpen = false;
					_rc.Exit();
				}));
			});
		}

		private void OnMachSetup(object sender, EventArgs e)
		{
			OpenMachineSetup(LpaModel);
		}

		private void OnCalibrateCCD(object sender, EventArgs e)
		{
			if (Program.NotClearToSend(this, LpaModel))
				return;

			if(!Program.CheckAuthorization(Program.CurrentUser.Maintenance))
				return;

			if (!LpaModel.Connected)
			{
				Program.AnalyzeErrorCode(ErrorCode.NoConnection);
				return;
			}

			// The CCD calibration is sent only after clear-to-send, Maintenance rights and a
			// connection all pass.
			this.Communicate(Comm.Ccd);
		}

		private void OnAnalysis(object sender, EventArgs e)
		{
			AnalysisSetup(Program.CurrentUser);
		}

		public void AnalysisSetup(LpaUser user)
		{
			if (!Program.CheckAuthorization(user.Analysis))
				return;
			
			if (!LpaModel.Connected)
				Program.AnalyzeErrorCode(ErrorCode.NoConnection);
			
			// The button is disabled through the UI thread before the setup exchange starts.
			this.BeginInvoke(new MethodInvoker(() => { _tsAnalysisSetup.Enabled=false; }));
			Communicate(Comm.Setup, true, Program.CurrentUser);
		}

		private void OnFlipHorizontal(object sender, EventArgs e)
		{
			// Tab 0 toggles ReversePlot1 on set 0. Any positive tab with two sets toggles
			// ReversePlot2 on set 1, so tab 2 also flips wire 2. The redraw happens either way.
			int wireIndex = _model.Registry.SelectedTabIndex;
			if (wireIndex == 0)
			{
				_model.Settings.ReversePlot1 = !_model.Settings.ReversePlot1;
				_model.Sets[wireIndex].ScanImage.ReversePlot = _model.Settings.ReversePlot1;
			}
			else if (_model.Sets.Count > 1 && wireIndex > 0)
			{
				_model.Settings.ReversePlot2 = !_model.Settings.ReversePlot2;
				_model.Sets[1].ScanImage.ReversePlot = _model.Settings.ReversePlot2;
			}
			RedrawImage();
		}

		private void RedrawImage()
		{
			// Scan data is rebuilt from each set's memory and learned values and passed through
			// OnDoneParsing as if it had just been parsed.
			OnDoneParsing(_model.Sets[0], new ParsedEventArgs(LpaOps.GetScanData(_model.Sets[0].MemoryPeek, _model.Sets[0].WidthAvgLearned, _model.Sets[0].LineScansLearned)));
			if (_model.Sets.Count > 1)
				OnDoneParsing(_model.Sets[1], new ParsedEventArgs(LpaOps.GetScanData(_model.Sets[1].MemoryPeek, _model.Sets[1].WidthAvgLearned, _model.Sets[1].LineScansLearned)));
		}

		public void OnProfile(object sender, EventArgs e)
		{
			if (Program.NotClearToSend(this, _model))
				return;
				
			if (!Program.CheckAuthorization(Program.CurrentUser.PartNumLoad))
				return;

			using (ProfileSelectionForm dialog = new ProfileSelectionForm(Program.Container, Program.Settings.FilterProfile, ProfileMode.Load, false))
			{
				PopupForm popup = sender as PopupForm;
				if (popup != null)
				{
					Point location = dialog.Location;
					// The dialog is placed left of the popup by half its width plus 70 pixels, or
					// 10 pixels right of it when that would go negative. Example: popup X 100 and
					// dialog width 400 give 100 - 200 - 70 = -170, so the dialog goes to
					// popup.Right + 10.
					location.X = popup.Location.X - dialog.Width / 2 - 70;
					if (location.X < 0)
						location.X = popup.Right + 10;
					dialog.Location = location;
				}
				dialog.TopMost = true;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					if (!LpaModel.Connected)
					{
						Program.AnalyzeErrorCode(ErrorCode.NoConnection);
						return;
					}

					if (!string.IsNullOrEmpty(dialog.ProfilePath))
					{
						try
						{
                            //if profile is partial (no learn data), do nothing
                            bool applyLearn = false;
                            // Learn data is applied unless the request came from the learn button
                            // or the popup's learn button.
                            ToolStripSplitButton btn = sender as ToolStripSplitButton;
                            if (btn != null && (string)btn.Tag == "LearnBtn")
                                applyLearn = false;
                            else if (popup != null && (string)popup.Tag == "PopupLearnBtn")
                                applyLearn = false;
                            else
                                applyLearn = true;



							// A failed or throwing load sets _resetProfileName, which skips the
							// background refresh.
							_resetProfileName = !LoadProfile(dialog.ProfilePath, true, WireIndex, false, applyLearn);
						}
						catch (Exception)
						{
							_resetProfileName = true;
						}
                        
						if (!_resetProfileName)
						{
							_rc.Enter();
							// Measurements are read at most once, when any set lacks them. Then
							// each set repeats the sync from RefreshAfterLoadingDefaults, without
							// rereading the scan image or clearing the profile name.
							ThreadPool.QueueUserWorkItem(e2 =>
								{
									//don't want to write ANY changes to the analyzer, including geometry.

									//if CCD machine cfg has not yet been read (happens on app start),
									//refresh the cached values with what is on the analyzer.
									if (LpaModel.Connected)
									{
										foreach (LpaSet lpaset in _model.Sets)
										{
											if (lpaset.MemoryPeek.Measurements == null)
											{
												//read machine scans (pixel positions and tolerances)
												Program.AnalyzeReadMeasurements(_model, true);
												break;
											}
										}
									}
									int i = 0;
									foreach (LpaSet lpaset in _model.Sets)
									{
										OnAnalysisChanged(lpaset, null);
										if (lpaset.Syncer.Mode != lpaset.AnalysisMode)
											lpaset.ClearImageDecorators();
										lpaset.Syncer.SetFrom(lpaset.GetEnabledTolerances());
										lpaset.Syncer.Mode = lpaset.AnalysisMode;
										lpaset.SetTrendTargets(lpaset.MemoryPeek.Measurements.Settings);
										i++;
									}
									_rc.Exit();
								});
						}
					}
				}
			}
		}

		public static DialogResult ModeChangeAlert(LpaSet set, AnalysisMode newMode, PartColors partColors)
		{
			int wire_num = set.WireNumber;
			string wireTitle, title;
			// Both titles are set to the registry name, the wire label and the wire number.
			wireTitle = title = set.LpaModel.Registry.Name + " - " + LpaOps.RM.GetString("LPA_Wire") + wire_num.ToString();
			string msg = null;
			switch (newMode)
			{
				case AnalysisMode.OverLength:
					msg = LpaOps.RM.GetString("IR_OverLength");
					break;
				case AnalysisMode.Seal:
					msg = LpaOps.RM.GetString("IR_SealOnly");
					break;
				case AnalysisMode.SealStrip:
					msg = LpaOps.RM.GetString("IR_SealStrip");
					break;
				case AnalysisMode.Strip:
					msg = LpaOps.RM.GetString("IR_StripOnly");
					break;
				case AnalysisMode.StripSlug:
					msg = LpaOps.RM.GetString("IR_PartialStrip");
					break;
				case AnalysisMode.NoStrip:
					msg = LpaOps.RM.GetString("IR_NoStrip");
					break;
				case AnalysisMode.SealNoStrip:
					msg = LpaOps.RM.GetString("IR_SealNoStrip");
					break;
				case AnalysisMode.BigSeal:
					msg = LpaOps.RM.GetString("IR_BigSeal");
					break;
			}
			// A mode without a case leaves msg null, so the text becomes just the title, a newline
			// and "?".
			msg = title + Environment.NewLine + msg + "?";
			using (FormMsgBox dialog = new FormMsgBox(wireTitle, msg, newMode, false, partColors))
			{
				return dialog.ShowDialog();
			}
		}
		#endregion Methods

		private void OnImageFormLoad(object sender, EventArgs e)
		{
			// The connection event handlers are attached when the form loads.
			_model.ConnectionStateChanged += OnModelConnectionStateChanged;
			_model.ConnectionArgsChanged += OnModelConnectionArgsChanged;
		}

		private void OnImageFormClosing(object sender, FormClosingEventArgs e)
		{
			// The form's status box is destroyed as the form closes.
			Program.DestroyStatusBox(this);
		}

		private void OnDeviceConnect(object sender, EventArgs e)
		{
			DeviceConnect(Program.CurrentUser);
		}

		private void DeviceConnect(LpaUser user)
		{
			// Existing connection args mean the command acts as disconnect: on Yes, the status box
			// goes and the args are cleared for user. Otherwise the user-disconnected flag is
			// reset and the comm options are refreshed.
			if (_model.ConnectionArgs != null)
			{
				if (LpaMessages.DisconnectLPA(this.ParentForm) == DialogResult.Yes)
				{
					Program.DestroyStatusBox(this);
					ClearConnectionArgs(user);
				}
			}
			else
			{
				_userDisconnected = false;
				RefreshCommOptions();
			}
		}

		private void OnChildActivated(object sender, EventArgs e)
		{
		}
	}
}
