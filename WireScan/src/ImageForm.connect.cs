/*
 * Connects this form to its device model and keeps the display in step with it. Connection state
 * changes arrive from the model and are moved onto the UI thread. Failures there show or refresh a
 * single status box, with a shared retry count for some errors, and going online starts a
 * background read of version info. Ethernet, serial and USB menu handlers build connection
 * arguments and pass them through SetConnectionArgs, which checks other registered devices for
 * port clashes before giving them to the model. Profiles are loaded from and saved to XML, which
 * updates part colors, status labels and interop events, and a tile view lays out every image
 * form's sets.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

using Talrenix.PcControls;
using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Interop.DataTypes;
using ConnectionState = Talrenix.Communications.ConnectionState;

using WireScan.Settings;

namespace WireScan
{
	/// <summary>
	/// Connectivity Methods for the ImageForm
	/// </summary>
	partial class ImageForm : Form, ITranslatable
	{
		/// <summary>
		/// This can run on the thread that raised the event, so it first re-posts itself to the UI
		/// thread with BeginInvoke and returns. All later status-box and control work then happens
		/// on the UI thread. Senders that are not an LpaModel are ignored.
		/// </summary>
		private void OnModelConnectionStateChanged(Object sender, ConnectionStateEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new TypedEventHandler<ConnectionStateEventArgs>(OnModelConnectionStateChanged), sender, e);
				return;
			}

			LpaModel model;
			if ((model = sender as LpaModel) == null)
				return;

			// Notify optional elements of State Change.
			InteropNotifyEvent(LpaSystemEvents.DeviceStatusChanged, new SystemEventData { DeviceId = model.Id, ConnectionState = Interop.ToInterop(e.ConnectionState)});

			// ClearConnectionArgs sets this to null. PromptCommFailStatusBox then does nothing, so
			// no failure box appears after a user disconnect.
			ConnectEventArgs ea = model.ConnectionArgs;

			switch (e.ConnectionState)
			{
				case ConnectionState.ConnectError:
					switch (e.ConnectError)
					{
						case ConnectError.UnauthorizedAccess:
						{
							// _connTrys keeps its count between calls. The message only appears
							// once the count passes TimeoutHelper.CONNECT_TRIES_ALT, and the count
							// is then reset so the next run of failures starts from zero.
							_connTrys++;
							if (_connTrys <= TimeoutHelper.CONNECT_TRIES_ALT) break;

							String s = Program.RM.GetString("msg_AlreadyInUse");
							PromptCommFailStatusBox(ea, s);
							_connTrys = 0;
							break;
						}
						case ConnectError.InvalidArgument:
						{
							_connTrys++;
							if (_connTrys <= TimeoutHelper.CONNECT_TRIES_ALT) break;

							String s = Program.RM.GetString("msg_ConnectionInvalid");
							PromptCommFailStatusBox(ea, s);
							_connTrys = 0;
							break;
						}
						// FileNotFound is prompted at once, without counting attempts.
						case ConnectError.FileNotFound:
						{
							String s = Program.RM.GetString("msg_ConnectionInvalid");
							PromptCommFailStatusBox(ea, s);
							break;
						}
						// A Timeout error here changes nothing. A Timeout arriving with an
						// Offline, Connecting or Disconnected state is handled further down.
						case ConnectError.Timeout:
						{
							break;
						}
					}

					break;

				case ConnectionState.Online:
				{
					// Resetting the count and the prompt flag lets a later failure be counted and
					// prompted afresh. DestroyStatusBox removes any failure box still open.
					_connTrys = 0;
					_connFailPromptIssued = false;
					Program.DestroyStatusBox(this);
					CommOnline();

					// The five version reads are device requests made one after another, so they
					// run on a background thread instead of the UI thread. IsBackground lets the
					// process exit without waiting for them.
					Thread response = new Thread(() => GetMoreDeviceInfo()) { IsBackground = true };
					response.Start();
					break;
				}

				case ConnectionState.Offline:
				case ConnectionState.Connecting:
				case ConnectionState.Disconnected:
				{
					// DetectingDevice and Timeout show the waiting-for-config text, and None shows
					// the not-responding text. Any other error on these states leaves the display
					// unchanged.
					if (e.ConnectError == ConnectError.DetectingDevice || e.ConnectError == ConnectError.Timeout)
					{
						String s = String.Concat(Program.RM.GetString("msg_WaitingForConfig"), "...");
						PromptCommFailStatusBox(ea, s);
						break;
					}

					if (e.ConnectError == ConnectError.None)
					{
						String s = Program.RM.GetString("msg_NotResponding");
						PromptCommFailStatusBox(ea, s);
						break;
					}

					break;
				}
			}
		}

		/// <summary>
		/// Each read keeps VersionInfo only when ReadId succeeds and returns a
		/// VersionRequestResponse, so a failed read leaves that field as an empty string. The reads
		/// go through LpaModel, and the results replace _model.LpaDeviceInfo as one new object at
		/// the end. The constructor takes the values in a different order from the reads: app,
		/// ESAT, RFCD, kernel, then calibration.
		/// </summary>
		private void GetMoreDeviceInfo()
		{
			Object obj;
			String appVersion = "";
			String kernelVersion = "";
			String calVersion = "";
			String rfcdVersion = "";
			String esatVersion = "";

			// App Version
			if (LpaModel.ReadId(ReadIDType.Board_Rev, out obj) && (obj as VersionRequestResponse) != null)
				appVersion = (obj as VersionRequestResponse).VersionInfo;

			// Kernel Version
			if (LpaModel.ReadId(ReadIDType.Bootloader_FPGA_Rev, out obj) && (obj as VersionRequestResponse) != null)
				kernelVersion = (obj as VersionRequestResponse).VersionInfo;

			// Calibration file
			if (LpaModel.ReadId(ReadIDType.Bootloader_Rev, out obj) && (obj as VersionRequestResponse) != null)
				calVersion = (obj as VersionRequestResponse).VersionInfo;

			// RFCD version
			if (LpaModel.ReadId(ReadIDType.Firmw_Rev, out obj) && (obj as VersionRequestResponse) != null)
				rfcdVersion = (obj as VersionRequestResponse).VersionInfo;

			// ESAT version
			if (LpaModel.ReadId(ReadIDType.FW_FPGA_Rev, out obj) && (obj as VersionRequestResponse) != null)
				esatVersion = (obj as VersionRequestResponse).VersionInfo;

			// Update DeviceInfo within LpaModel.
			_model.LpaDeviceInfo = new LpaDeviceID_Info(_model.ProductID, appVersion, esatVersion, rfcdVersion, kernelVersion, calVersion);
		}

		// This method allows the ConnectionArgs (of the LpaModel) to be cleared.
		private void PromptCommFailStatusBox(ConnectEventArgs cea, String status)
		{
			if (cea != null)
			{
				if (!_connFailPromptIssued)
				{
					// The Status Text is composed based on the Connection Type.
					String tmpStatus = _model.Registry.Name + ": ";
					String ident = "";

					if (!String.IsNullOrEmpty(cea.ConnectionInfo.ComPort))
						ident = cea.ConnectionInfo.ComPort;
					else if (!String.IsNullOrEmpty(cea.ConnectionInfo.UsbSerialNumber))
						ident = cea.ConnectionInfo.UsbSerialNumber;
					else if (!String.IsNullOrEmpty(cea.ConnectionInfo.IPAddress.ToString()))
						ident = cea.ConnectionInfo.IPAddress.ToString();

					if (!String.IsNullOrEmpty(ident))
						ident = " [" + ident + "]";

					_connFailPromptIssued = Program.ShowStatusBox(this, tmpStatus + status + ident, false);
				}

				// Refresh connection fail prompt box
				// - This may occur when connection is lost (false) and/or gained (true) asynch
				if (_connFailPromptIssued)
					Program.RepromptMsgBox(this);
			}
		}

		/// <summary>
		/// Without AddRemoveDevice authorization nothing changes. Clearing the prompt flag lets the
		/// next failure show a new box.
		/// </summary>
		public void ClearConnectionArgs(LpaUser user)
		{
			if (!Program.CheckAuthorization(user.AddRemoveDevice)) return;

			if (_model != null)
			{
				_userDisconnected = true;
				_connFailPromptIssued = false;

				// Set ConnectionArgs to null to prevent LpaModel reconnecting until new ConenctionArgs are set.
				_model.ConnectionArgs = null;
			}
		}

		/// <summary>
		/// Handlers are re-attached only when the poll status changes, which also hooks a
		/// connection the model has rebuilt. Removing before adding keeps exactly one subscription
		/// per handler even when the same connection is seen again.
		/// </summary>
		private void OnModelStatusPoll(Object sender, PollStatus status)
		{
			// To hook into events, find the connection that was built and put hooks into it:
			if (_previoustatus != status)
			{
				Connection connection = _model.Connection;
				if (connection != null)
				{
					connection.RawDataReceived -= OnRawDataReceived;
					connection.RawDataSent -= OnRawDataSent;

					connection.RawDataReceived += OnRawDataReceived;
					connection.RawDataSent += OnRawDataSent;
				}
			}
			// The status is stored on every call, so the comparison above reacts only to the next
			// change.
			_previoustatus = status;

			// The label update is posted with BeginInvoke so it runs on the UI thread.
			if (status == PollStatus.StatusDetected)
				BeginInvoke(new MethodInvoker(PollStatusOnlineInvoked));
		}

		private void PollStatusOnlineInvoked()
		{
			// Use the ProductID acquired from a Poll's response
			if (_model.MemoryPeek.IdRequest != null)
			{
				_tsComm.Text = _model.MemoryPeek.IdRequest.ProductID;
				_tsFirmVersion.Text = "FW: " + _model.MemoryPeek.IdRequest.ProductID;
			}
		}

		/// <summary>
		/// Stop then Start restarts the timer on every received buffer, so its interval counts from
		/// the latest traffic. The posted call can run after the form's parts have been disposed
		/// while closing, which is why ObjectDisposedException is swallowed.
		/// </summary>
		private void OnRawDataReceivedInvoked()
		{
			try
			{
				_timerReceive.Stop();
				_timerReceive.Start();
				_tsReceive.Image = _bulletRed;
			} 
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// The IsHandleCreated check avoids calling BeginInvoke before the window handle exists.
		/// The stored worker delegate is reused for each buffer.
		/// </summary>
		private void OnRawDataReceived(Object sender, BufferEventArgs e)
		{
			// display arrows for rx traffic.
			if (IsHandleCreated) BeginInvoke(_rawDataReceivedWorker);
		}

		/// <summary>
		/// This is the transmit counterpart of the receive indicator: the timer is restarted on
		/// every sent buffer and the bullet turns green.
		/// </summary>
		private void OnRawDataSentInvoked()
		{
			_timerTransmit.Stop();
			_timerTransmit.Start();
			_tsTransmit.Image = _bulletGreen;
		}

		private void OnRawDataSent(Object sender, BufferEventArgs e)
		{
			// display arrows for tx traffic.
			if (IsHandleCreated) BeginInvoke(_rawDataSentWorker);
		}

		/// <summary>
		/// Returns InternalError when the model, the set or the measurement copy is missing, and
		/// InvalidWireIndex when wireIdx is not below the set count. The tolerance controllers,
		/// stored in _baseControllers, and the learn configuration are applied before
		/// GetMeasurementsQueue is called. The measurement copy is therefore taken after those
		/// applies.
		/// </summary>
		public LpaResultCode SaveProfile(String profileFile, int wireIdx, bool saveTargets)
		{
			if (LpaModel == null) return LpaResultCode.InternalError;
			if (wireIdx >= LpaModel.Sets.Count) return LpaResultCode.InvalidWireIndex;

			LpaSet lpaSet = LpaModel.Sets[wireIdx];
			if (lpaSet == null) return LpaResultCode.InternalError;

			_baseControllers = ControlGenerator.Tolerances(_model).Controls;

			foreach (ILpaController controller in _baseControllers)
				controller.Controller.Apply(false, true);

			#region Learn Configuration Settings

			// Apply Learn Configuration
			var lcc = new LearnConfigurationControl(lpaSet);
			new LearnConfigurationController(lpaSet, lcc).Apply(false, true);

			// Learn Tolerances			
			MeasurementsSettings copy = lpaSet.GetMeasurementsQueue();
			if (copy == null) return LpaResultCode.InternalError;

			LearnSettingsData learnSettings = null;
			// With saveTargets set and learn data present, the three targets from the copy are
			// written into the set's own LearnDataSettings, and that object is then saved.
			// Otherwise null learn settings are passed to the save.
			if (saveTargets && (lpaSet.LearnDataSettings != null))
			{
				lpaSet.LearnDataSettings.SealPositionTarget = copy.SealPositionTarget;
				lpaSet.LearnDataSettings.StripLengthTarget = copy.StripLengthTarget;
				lpaSet.LearnDataSettings.WirePositionTarget = copy.WirePositionTarget;
				learnSettings = lpaSet.LearnDataSettings;
			}
			// The overwrite flag is false, so an existing file triggers a Yes/No prompt. Declining
			// returns Failed.
			if (OnConfigSettingsSave(profileFile, lpaSet.ColoredParts, null, null, null, copy, learnSettings, false))
				return LpaResultCode.Success;

			return LpaResultCode.Failed;
			#endregion
		}

		/// <summary>
		/// Copies only the seal, wire and stripe colors from a profile into the set at WireIndex.
		/// It also rebuilds the matching scan-image brushes so drawing uses the new colors. A null
		/// profile or null ColoredParts changes nothing, and exceptions reach the caller.
		/// </summary>
		public void ReadProfileWireColors(String profileFile)
		{
			try
			{
				bool invalidXml;
				ILpaProfile lpaProfile = LpaXmlConfig.LoadFromXml(profileFile, out invalidXml);

				if (lpaProfile != null)
				{
					if (lpaProfile.ColoredParts != null)
					{
						LpaSet m = _model.Sets[WireIndex];
						// PartColors is created when absent so the three assignments below have a
						// target.
						if ((m.ColoredParts == null)) m.ColoredParts = new PartColors();

						m.ColoredParts.Seal = lpaProfile.ColoredParts.Seal;
						((ScanImageState)m.ScanImage.State).Brushes.Seal = new SolidBrush(m.ColoredParts.Seal);

						m.ColoredParts.Wire = lpaProfile.ColoredParts.Wire;
						((ScanImageState)m.ScanImage.State).Brushes.Conductor = new SolidBrush(m.ColoredParts.Wire);

						m.ColoredParts.Stripe = lpaProfile.ColoredParts.Stripe;
						((ScanImageState)m.ScanImage.State).Brushes.Stripe = new SolidBrush(m.ColoredParts.Stripe);
					}

				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Validation comes first: the file, then the wire index, then the tolerances. Next comes
		/// an optional mode-change prompt, then colors, then either the dialog or a quiet apply.
		/// Apart from the quiet-missing-file false, each failure is thrown as an LpaErrorException
		/// carrying its result code.
		/// </summary>
		public bool LoadProfile(string profileFile, bool loadQuietly, int wireIdx, Boolean isCallFromInterop = false, Boolean alertModeChange = true)
		{
			bool invalidXML;
			ILpaProfile lpaProfile = LpaXmlConfig.LoadFromXml(profileFile, out invalidXML);

			// A missing file returns false quietly. A file that exists but is malformed is
			// reported and thrown as FileParsingError.
			if (lpaProfile == null)
			{
				if (invalidXML)
				{
					LpaMessages.InvalidProfile();
					Program.PromptXmlFileError(profileFile);
					throw new LpaErrorException(LpaResultCode.FileParsingError);
				}
				return false;
			}

			if (wireIdx >= _model.Sets.Count)
				throw new LpaErrorException(LpaResultCode.InvalidWireIndex);


			LpaSet set = _model.Sets[wireIdx];
			MeasurementsSettings msettings = lpaProfile.Tolerances;

			if (msettings == null)
				throw new LpaErrorException(LpaResultCode.FileParsingError);

			// The prompt only appears when alertModeChange is true, the call is not from interop
			// and the analysis modes differ. Any answer but OK aborts before the set has been
			// changed.
			if (alertModeChange && (set.AnalysisMode != msettings.AnalysisMode) && !isCallFromInterop)
			{
				if (ModeChangeAlert(set, msettings.AnalysisMode, lpaProfile.ColoredParts) != DialogResult.OK)
					throw new LpaErrorException(LpaResultCode.Failed);
			}

			if (lpaProfile.ColoredParts != null)
			{
				if ((set.ColoredParts == null)) set.ColoredParts = new PartColors();
				
				set.ColoredParts.Seal = lpaProfile.ColoredParts.Seal;
				((ScanImageState)set.ScanImage.State).Brushes.Seal = new SolidBrush(set.ColoredParts.Seal);

				set.ColoredParts.Wire = lpaProfile.ColoredParts.Wire;
				((ScanImageState)set.ScanImage.State).Brushes.Conductor = new SolidBrush(set.ColoredParts.Wire);

				set.ColoredParts.Stripe = lpaProfile.ColoredParts.Stripe;
				((ScanImageState)set.ScanImage.State).Brushes.Stripe = new SolidBrush(set.ColoredParts.Stripe);
			}
			else
			{
				// When the profile has no colors, the set's colors are cleared and the brushes are
				// reset from the scan image's own colors.
				set.ColoredParts = null;

				((ScanImageState)set.ScanImage.State).Brushes.ReinitializePartColors(((ScanImageState)set.ScanImage.State).Colors);
			}

			// The event data is built once so both load paths raise the same payload, carrying the
			// profile's analysis mode as an integer.
			SystemEventData data = new SystemEventData
			{
				DeviceId = LpaModel.Id,
				WireIndex = wireIdx,
				AnalysisMode = (Int32)msettings.AnalysisMode
			};

			// The using block disposes the load form on every path, including the throws.
			using (ProfileLoadForm pf = new ProfileLoadForm(_model, lpaProfile, profileFile))
			{
				// Interactive load: a cancelled dialog throws Failed. On OK, the status, registry
				// file name and event are updated here.
				if (!loadQuietly)
				{
					pf.StartPosition = FormStartPosition.CenterParent;
					Program.SetIcon(pf, Properties.Resources.page_green);

					if (pf.ShowDialog() == DialogResult.OK)
					{
						SetProfileStatus(pf.LoadedFilename, wireIdx);
						_model.Registry.ProfileFileName[wireIdx] = profileFile;

						LpaMessages.ProfileLoaded();
						InteropNotifyEvent(LpaSystemEvents.AnalysisSettingChanged, data);
						return true;
					}

					throw new LpaErrorException(LpaResultCode.Failed);
				}

				// In a quiet load the form stays hidden. Removing then adding the handler keeps a
				// single OnProfileLoaded subscription before ApplyProfile runs.
				var controller = pf.Controller as ProfileLoaderController;
				controller.RaiseEvent_ProfileLoaded -= OnProfileLoaded;
				controller.RaiseEvent_ProfileLoaded += OnProfileLoaded;
				pf.Visible = false;
				controller.ApplyProfile(wireIdx);

				// In a quiet load only .lxa files update the status label and the registry file
				// name. Other files are still applied and still raise the event. The extension is
				// lowercased, so ".LXA" also matches.
				if (Path.GetExtension(pf.LoadedFilename).ToLower() == ".lxa")
				{
					SetProfileStatus(pf.LoadedFilename, wireIdx);
					_model.Registry.ProfileFileName[wireIdx] = profileFile;
				}

				InteropNotifyEvent(LpaSystemEvents.AnalysisSettingChanged, data);
				return true;
			}
		}

		/// <summary>
		/// Snapshots IsSoADLoaded for wire 0, and for wire 1 only when there are two sets;
		/// otherwise that entry stays false. The user name is captured before the post. On the UI
		/// thread, a Learn is queued for the wire unless a relearn is waiting, in which case the
		/// learn button handler runs instead.
		/// </summary>
		public void OnProfileLoaded(Int32 wireIdx)
		{
			Boolean[] abortLearn = new Boolean[2];
			_model.Registry.Disabled = false;

			// This update a group of global variables that track
			// LearnAbort Reasons. At this point in the Learn process
			// anytime the target is changed, the ProfileLoaded signal
			// fires and results in some additional Learn Abort Reasoning.
			abortLearn[0] = _model.IsSoADLoaded[0];
			if (_model.Sets.Count > 1) abortLearn[1] = _model.IsSoADLoaded[1];

			String userName = UserNameOverride;

			UpdateDisableButton(false);

			BeginInvoke(new MethodInvoker(() =>
			{
				if (!_isProfileLoadRelearnWaiting)
				{
					QueueThread(Comm.Learn, _model, wireIdx, abortLearn);
				}
				else
				{
					OnLearnSet(_tsLearn, null);
				}

				RaiseEvent_CreateProfileAlert(false, userName);
			}));
		}

		private void OnServerProfileReceived(object sender, ProfileReceivedEventArgs e)
		{
			// Identify the LpaModel who's profile was changed...
			foreach (LpaSet set in _model.Sets)
			{
				// Sets are matched by reference. WireNumber is 1-based, so wire 1 updates index 0.
				if (set == e.Set)
				{
					// Alert the user...
					NotifyStatusBar(Program.RM.GetString("msg_ProfileLoaded"));

					// Update Profile Name
					SetProfileStatus(e.Name, set.WireNumber-1);
					set.ProfileName = e.Name;
				}
			}
		}

		/// <summary>
		/// A null, empty or non-string name shows the "none" text and passes an empty name with
		/// isLoaded false. Each target is bounds-checked on its own, so an index outside one list
		/// still updates the others.
		/// </summary>
		public void SetProfileStatus(Object name, int wireIdx)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => SetProfileStatus(name, wireIdx)));
				return;
			}

			bool isLoaded = true;

			// Update MainWindow controls
			String s;
			if (!String.IsNullOrEmpty(name as string))
			{
				s = System.IO.Path.GetFileNameWithoutExtension(name as string);					// Trim the name in case it is a file path
				// ToolStrip text treats '&' as a mnemonic prefix, so it is doubled. For example,
				// "C:\p\A&B.lxa" becomes "A&&B" and displays as "A&B".
				_tsCurrentProfile.Text = Program.RM.GetString("status_CurrentProfile") + ": " + s.Replace("&", "&&");
			}
			else
			{
				s = "";
				_tsCurrentProfile.Text = Program.RM.GetString("status_CurrentProfileNone");
				isLoaded = false;
			}

			if (wireIdx < _lpas.Count && _lpas[wireIdx] != null)
				_lpas[wireIdx].SetProfileLabel(s, isLoaded);

			// Update WireScan.LpaSet
			if (wireIdx < _model.Sets.Count && _model.Sets[wireIdx] != null)
				_model.Sets[wireIdx].ProfileName = s;

			// Update the Setup Popups
			if (wireIdx < _popups.Length && _popups[wireIdx] != null)
			{
				_popups[wireIdx].Text = _model.Registry.Name + " - " + s;
			}

			// Only the first tiled container holding this set gets its title updated; the method
			// returns there.
			if (_tableTiled.Controls.Count > 0)
			{
				if (wireIdx < _model.Sets.Count && _model.Sets[wireIdx] != null)
				{
					foreach (HorizontalContainer hc in _tableTiled.Controls)
					{
						if (hc.LpaSet == _model.Sets[wireIdx])
						{
							hc.UpdatedPartNumberTitle(_model.Sets[wireIdx].AnalysisMode, s, isLoaded);
							return;
						}
					}
				}
			}			
		}

		/// <summary>
		/// Handles "Save" controller event to save all settings changed.
		/// </summary>
		public bool OnConfigSettingsSave(String saveFile, PartColors partColors, GlobalSettings gs, 
			InputSettings[] ins, OutputSettings[] os, MeasurementsSettings ms, LearnSettingsData ld, bool overwrite = false)
		{
			// An empty path returns true without saving anything.
			if (String.IsNullOrEmpty(saveFile)) return true;

			// If file exists, this methods asks user to overwrite.
			String confirm = Program.RM.GetString("msg_FileExist");
			String save = Program.RM.GetString("UM_Save");

			// The prompt defaults to No, and answering No returns false before anything is
			// written.
			if (System.IO.File.Exists(saveFile) && !overwrite)
			{
				if (MessageBox.Show(confirm, save, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
					MessageBoxDefaultButton.Button2) == DialogResult.No)
					return false;
			}

			confirm = Program.RM.GetString("msg_FileExist");

			// LpaXmlConfig.LastError (class property) is updated if any errors are experienced.
			if (!LpaXmlConfig.SaveToXml(saveFile, _model, partColors, gs, ins, os, ms, ld))
			{
				if (LpaXmlConfig.LastXmlError != null)
					LpaMessages.ErrorMessage(LpaXmlConfig.LastXmlError.Message);
				else if (LpaXmlConfig.LastError != null)
					LpaMessages.ErrorMessage(LpaXmlConfig.LastError.Message);
				return false;
			}

			// The saved message is shown only for saves that did not pass overwrite.
			if (!overwrite)
			{
				LpaMessages.ProfileSaved();
			}

			return true;
		}

		/// <summary>
		/// Acts on the active MDI child rather than on this form, and shows the no-windows message
		/// when there is none.
		/// </summary>
		private void OnInterfaceSettings(Object sender, EventArgs e)
		{
			ImageForm mc = ActiveMdiChild as ImageForm;
			if (mc != null)
				mc.Communicate(Comm.Interface);
			else
				LpaMessages.NoWindows();
		}

		/// <summary>
		/// For Setup, the setup button is disabled through a post to the UI thread. The request is
		/// queued with no model, the current WireIndex and a new all-false abortLearn array.
		/// </summary>
		internal void Communicate(Comm c, bool isTopMost = false, LpaUser user = null)
		{
			BeginInvoke(new MethodInvoker(() =>	{ if (c == Comm.Setup) _tsAnalysisSetup.Enabled = false; }));

			bool[] abortLearn = new bool[2];
			QueueThread(c, null, WireIndex, abortLearn, false, false, isTopMost, user);
		}

		// Opens another connection (Ethernet or Serial) for this mainForm window.
		private void SetConnectionArgs(ConnectEventArgs e)
		{
			SetConnectionArgs(e, false, Program.CurrentUser);
		}

		/// <summary>
		/// Null arguments are ignored. With autoconnect, the arguments go straight to the model
		/// without the authorization or clash checks. Otherwise AddRemoveDevice authorization is
		/// required.
		/// </summary>
		private void SetConnectionArgs(ConnectEventArgs e, bool autoconnect, LpaUser user)
		{
			if (e == null) return;

			// To Hook into events, find the connection that was built and put hooks into it:
			CommHandlers.ImageRxComplete += OnImageRxComplete;
			CommHandlers.ImageRxStarting += OnImageRxStarting;
			_model.StartConnPolling();

			if (autoconnect)
			{
				_model.ConnectionArgs = e;
				return;
			}

			if (Program.CheckAuthorization(user.AddRemoveDevice))
			{
				lock (_tsComm.DropDownItems)
				{
					foreach (LpaSettings lpaSettings in _registrylist)
					{
						// Other enabled devices (Id below 255) with the same connection type are
						// checked for the same COM port, or the same IP address and TCP port.
						if ((lpaSettings.Id < 255) &&
								(lpaSettings.Id != _model.Id) &&
								(lpaSettings.AC.Enabled) &&
								(lpaSettings.AC.ConnectionType == (int)e.ConnectionType))
						{
							// A clash with an interop setting disables the other device without
							// asking. When the user answers No, the return leaves the model's
							// arguments unchanged. The break stops the scan at the first clash, so
							// later entries are not checked.
							if ((e.ConnectionInfo.ComPort != null && lpaSettings.AC.ComPort == e.ConnectionInfo.ComPort) ||
								((lpaSettings.AC.IPAddress != null) && Object.Equals(lpaSettings.AC.IPAddress, System.Convert.ToString(e.ConnectionInfo.IPAddress)) && lpaSettings.AC.TcpPort == e.ConnectionInfo.TcpPort))
							{
								String s = Program.RM.GetString("msg_PortAlreadyAssigned");
								if (LpaRegistry.Interop || LpaOptions.Interop || MessageBox.Show(s, "WireScan3", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
								{
									lpaSettings.AC.Enabled = false;
									lpaSettings.Save();
									break;
								}
								return;
							}
						}
					}

					_model.ConnectionArgs = e;
				}
			}
		}

		/// <summary>
		/// Handles image transmission complete notification.
		/// </summary>
		private void OnImageRxComplete(Object sender, EventArgs e)
		{
			// The event is created signalled when it is not valid and then Set, so anything
			// waiting on it is released when a transfer ends.
			if (!_model.IsManualResetValid())
				_model.ManualResetEvt = new ManualResetEvent(true);

			if (_model.IsManualResetValid())
				_model.ManualResetEvt.Set();

			IsReceivingImages = false;
			Program.DestroyWaitStatusBox();
		}

		/// <summary>
		/// Handles image transmission start notification.
		/// We are expecting a large amount of images to come in succession...
		/// </summary>
		private void OnImageRxStarting(Object sender, EventArgs e)
		{

			// The rest only runs once a ProductID is known. The first start of a burst resets the
			// event so waiters block until completion. Polling stops, and the idle timer restarts
			// on each start so it counts from the latest one.
			if (!_model.IsManualResetValid())
				_model.ManualResetEvt = new ManualResetEvent(true);			

			if (_model.LpaDeviceInfo.ProductID != null)
			{
				if (!IsReceivingImages)
				{
					IsReceivingImages = true;
					if (_model.IsManualResetValid())
						_model.ManualResetEvt.Reset();
				}

				_model.StopConnPolling();

				_timerIdle.Stop();
				_timerIdle.Start();
			}
		}

		private void OnCommEthernet(Object sender, EventArgs e)
		{
			if (Program.CheckAuthorization(Program.CurrentUser.AddRemoveDevice))
			{
				using (TcpIPControl ethernet = new TcpIPControl())
				{
					ethernet.StartPosition = FormStartPosition.CenterParent;

					// Only an OK result passes the dialog's arguments on, and the dialog is
					// disposed in every case.
					if (ethernet.ShowDialog() == DialogResult.OK)
					{
						SetConnectionArgs(ethernet.ConnectionArgs);
					}
				}
			}
		}

		private void OnCommSerial(Object o, EventArgs e)
		{
			if (Program.CheckAuthorization(Program.CurrentUser.AddRemoveDevice))
			{
				// The clicked item's text is used as the port name at 115200 baud, and the enabled
				// flag is taken from the registry.
				var connInfo = new ConnectionInfo((o as ToolStripDropDownItem).Text, SerialBaudRate.BAUD_115200);
				var args = new ConnectEventArgs(ConnectionType.Serial, connInfo, _model.Registry.AC.Enabled);
				SetConnectionArgs(args);
			}
		}
		
		private void OnCommUsb(Object o, EventArgs e)
		{
			if (Program.CheckAuthorization(Program.CurrentUser.AddRemoveDevice))
			{
				// The item's Tag must hold an FT_DeviceInfo; its serial number identifies the
				// device at 460800 baud.
				var deviceInfo = (FT_DeviceInfo)(o as ToolStripItem).Tag;
				var connInfo = new ConnectionInfo(deviceInfo.SerialNumber, 460800u);
				var args = new ConnectEventArgs(ConnectionType.Usb, connInfo, _model.Registry.AC.Enabled);
				SetConnectionArgs(args);
			}
		}

		private void OnTabControlChanged(Object sender, EventArgs e)
		{

		}

		#region Tile View Setup

		internal void InitializeTileView()
		{
			int count = Program.GetChannelCount();

			// Above four channels, each set of every image form gets a scrolling MiniView. For set
			// i, the reverse plot and the profile name come from this form's _model.Registry. When
			// that name is empty, the current profile label is used with the doubled ampersands
			// undone.
			if (count > 4)
			{
				_tableTiled.AutoScroll = true;
				foreach (ImageForm f in Program.GetAllImageForms())
				{
					for (int i = 0; i < f.LpaModel.Sets.Count; i++)
					{
						MiniView mv = new MiniView(f.LpaModel.Sets[i]);
						mv.Expanded += OnMiniViewExpanded;

						if (i == 0)
							mv.ScanImage.ReversePlot = _model.Registry.ReversePlot1;
						else
							mv.ScanImage.ReversePlot = _model.Registry.ReversePlot2;

						if (!String.IsNullOrEmpty(_model.Registry.ProfileFileName[i]))
						{
							mv.SetProfileName(Path.GetFileNameWithoutExtension(_model.Registry.ProfileFileName[i]));
						}
						else
						{
							mv.SetProfileName(_tsCurrentProfile.Text.Replace("&&", "&"));
						}	

						_tableTiled.Controls.Add(mv);
						mv.RedrawImage();
					}
				}
			}
			else
			{
				// Currently set for 2-channel
				_tableTiled.AutoScroll = false;
				// Each form gets one HorizontalContainer, or two when it has two sets, tagged with
				// the owning form. Every form's IsTileMode is cleared and then only this form's is
				// set, so the loop below hides every other form.
				foreach (ImageForm f in Program.GetAllImageForms())
				{
					f.IsTileMode = false;
					var c = new HorizontalContainer(f.LpaModel.Sets[0]);
					_tableTiled.Controls.Add(c);
					c.Tag = f;

					if (f.LpaModel.Sets.Count > 1)
					{
						c = new HorizontalContainer(f.LpaModel.Sets[1]);
						_tableTiled.Controls.Add(c);
						c.Tag = f;
					}
				}

				IsTileMode = true;

				// Make sure all the other (maximized state) windows are hidden
				foreach (ImageForm f in Program.GetAllImageForms())
				{
					if (!f.IsTileMode)
					{
						f.Visible = false;
					}
				}
			}

			// Disable non-applicable buttons
			EnableLPAControls(false);

			// Sizes the children once before the table is shown.
			OnTableTiledResized(null, null);
			_tableTiled.Visible = true;
			_tableTiled.Dock = DockStyle.Fill; 
		}

		private void  EnableLPAControls(bool enable = true)
		{
			_tsProfile.Enabled = enable;
			_tsAnalysisSetup.Enabled = enable;
			_tsLogging.Enabled = enable;			
			_tsLPA.Enabled = enable;
			_tsPopup.Enabled = enable;

			_tsLearnBoth.Visible = enable;

			_tsClearCounter1.Visible = enable;
			_tsClearCounter2.Visible = enable;
			_tsClearCounterBoth.Visible = enable;

			_tsClearTrend1.Visible = enable;
			_tsClearTrend2.Visible = enable;
			_tsClearTrendBoth.Visible = enable;

			toolStripSeparator10.Visible = enable;
			toolStripSeparator11.Visible = enable;

			_tsMaintenance.Enabled = enable;

			// Disabling shows the set-all-learn button; enabling leaves the learn buttons to
			// Program.SetLearnAllButtons.
			if (!enable)
				_tsSetAllLearn.Visible = true;
			else
				Program.SetLearnAllButtons();
		}

		private void OnTableTiledResized(Object sender, EventArgs e)
		{
			// Several children are resized only when the first is a HorizontalContainer, each
			// getting full width and an equal share of height. For example, a height of 600 with
			// three containers gives 200 each. A single child gets half the height, and an empty
			// table is left alone.
			if (_tableTiled.Controls.Count > 1)
			{
				if (_tableTiled.Controls[0] is HorizontalContainer)
				{
					foreach (var control in _tableTiled.Controls)
						(control as Control).Size = new Size(_tableTiled.Width, _tableTiled.Height/_tableTiled.Controls.Count);
				}
			}
			else if (_tableTiled.Controls.Count == 1)
				_tableTiled.Controls[0].Size = new Size(_tableTiled.Width, _tableTiled.Height/2);
		}

		#endregion	// Tile View Setup

	}
}
