/*
 * Hosts the tolerance settings dialog for each wire set of an LPA model: one tab per set holds
 * that set's tolerance control, and the "Advanced" group holds a learn-configuration control whose
 * controller is stored in the tab's Tag. The constructor builds every control once through
 * ReloadControls; ShowDialog(wireNo) then picks the active wire, and from then on _wireNumber
 * (1-based) decides which set the load, save, reset, colour and inspection handlers act on. Part
 * colours chosen in the three pickers are cached per wire index, previewed through
 * UpdatePartColors, and written into the sets only by OnApplySettings. Loading a profile replaces
 * that wire's controller, rebuilds its tab and refreshes the data, in that order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using WireScan.Forms;
using WireScan.Settings;
using Label = System.Windows.Forms.Label;

namespace WireScan
{
	partial class AnalysisForm : Form, ITranslatable
	{
		private SettingsControlInfo[] _info;
		/// <summary>
		/// Tolerance controllers, indexed by wire index (wire number minus one); each entry is also
		/// a Control placed on the matching tab page.
		/// </summary>
		private ILpaController[] _baseControllers;
        /// <summary>
        /// Set only when the constructor gets a parent form and no model; it receives the
        /// profile-loaded event and performs the profile save.
        /// </summary>
        private ImageForm _parent;
		/// <summary>
		/// 1-based wire number of the set being edited; set by ShowDialog, by RefreshControlData
		/// when given a wire, and by a tab change.
		/// </summary>
		private int _wireNumber;
		private LpaModel _model;
		/// <summary>
		/// Created on the first ReloadControls call and docked into _panel; its tab index equals
		/// the wire index.
		/// </summary>
		private TabControl _tcsets;
		/// <summary>
		/// Picker selections cached per wire index; a null slot means no colour was chosen for that
		/// wire, and both UpdatePartColors and OnApplySettings skip it.
		/// </summary>
		private ColorPicker.ColorInfo[] _partColorInfoSeal;
		private ColorPicker.ColorInfo[] _partColorInfoWire;
		private ColorPicker.ColorInfo[] _partColorInfoStripe;
		/// <summary>
		/// Path of the profile last loaded or saved; written to the registry for the current wire
		/// unless factory defaults were loaded for it.
		/// </summary>
		private string _tempProfileLoaded;
		/// <summary>
		/// These three flag arrays hold one entry per set, indexed by wire number minus one.
		/// </summary>
		private bool[] _isDefaultsLoaded;
		private bool[] _isControlChangesPending;
		/// <summary>
		/// Analysis mode of the current wire, used for previews and to choose the default profile
		/// file.
		/// </summary>
		private AnalysisMode _selAnalysisMode;
		private bool[] _isSoADLoaded;
		private ToolTip _colorTips = new ToolTip();
		/// <summary>
		/// One shared preview colour set; UpdatePartColors overwrites only the parts whose slot is
		/// non-null, so other parts keep their last value.
		/// </summary>
		private PartColors _partColors = new PartColors();

		#region Event Handlers Delegates

		/// <summary>
		/// Static, so every form instance subscribes the same delegate; ShowDialog adds it to each
		/// controller for the modal run and removes it afterwards.
		/// </summary>
		internal static EventHandler<ErrorCodeEventArgs> _onControllerErrorCodeOnApply =
			delegate(object o, ErrorCodeEventArgs e) {  Program.AnalyzeErrorCode(e.ErrorCode); };

		#endregion Related

		/// <summary>
		///     Creates an instance for displaying tolerance form.
		/// </summary>
		/// <param name="parent"> Parent form to pass profile info back</param>
		/// <param name="model"> Model to use when no parent is given</param>
		public AnalysisForm(Form parent, LpaModel model=null)
		{
			// Must run first: everything below uses the designer-created controls.
			InitializeComponent();

			// With a parent and no model, the parent's active MDI child is taken as the ImageForm
			// and supplies the model; Dispose removes the event handler added here.
			if (parent != null && model == null)
			{
			    _parent = (ImageForm) parent.ActiveMdiChild;
                _parent.RaiseEvent_CreateProfileAlert += new ImageForm.CreateProfileAlert(OnProfileLoaded);
			    Owner = _parent;
				_model = _parent.LpaModel;
			}else if (model != null)
			{
				_model = model;
			}

			// Without a model the form keeps only its designer controls; the flag arrays,
			// controllers and tabs stay unset.
			if (_model == null)
			{
				return;
			}

			// Apply and factory defaults need a live device connection.
			this._btnApply.Enabled = _model.Connected;
			this._btnDefaults.Enabled = _model.Connected;

			// Each flag array gets one slot per set, so wire N uses slot N-1.
			this._isSoADLoaded = new bool[_model.Sets.Count];
			this._isDefaultsLoaded = new bool[_model.Sets.Count];
			this._isControlChangesPending = new bool[_model.Sets.Count];

			// Generates the tolerance controls for all sets; LoadProfile and OnIspectionMode
			// regenerate them and replace just one slot.
			SettingsControlInfo info = Settings.ControlGenerator.Tolerances(_model);
		    this._baseControllers = info.Controls;
		    // Each controller can request inspection mode; the request is forwarded to
		    // OnIspectionMode. LoadProfile unsubscribes and resubscribes these handlers whenever
		    // it swaps a controller.
		    foreach (ILpaController controller in this._baseControllers)
		    {
		        controller.Controller.DisplayInspectionModeEvent += Controller_DisplayInspectionModeEvent;
		    }

            // The Advanced button is offered only to users with the advanced-analysis right.
            if (Program.CurrentUser.AdvAnalysis)
			{
				_btnAdvanced.Visible = true;
			}
			
            //create controls with no selection
			this.ReloadControls(info, -1);
		
            //initialize color picker controls
            this._partColorInfoSeal = new ColorPicker.ColorInfo[2];
            // Like the seal array, these hold two slots, for wire indexes 0 and 1.
            this._partColorInfoWire = new ColorPicker.ColorInfo[2];
            this._partColorInfoStripe = new ColorPicker.ColorInfo[2];

            // The seal picker takes its default from the wire picker's DefaultSealColor property;
            // it shows colours without text.
            this._lstColorSeal.AddStandardColors(false);
            this._lstColorSeal.IncludeText = false;
            this._lstColorSeal.SelectedValue = this._lstColorWire.DefaultSealColor;

            this._lstColorWire.AddStandardColors(false);
            this._lstColorWire.IncludeText = false;
            this._lstColorWire.SelectedValue = this._lstColorWire.DefaultWireColor;

            // The stripe picker starts at Transparent, the same value RefreshControlData sets when
            // a profile carries no part colours.
            this._lstColorStripe.AddStandardColors(true);
            this._lstColorStripe.SelectedValue = Color.Transparent;	

			// The handlers are attached only after the initial selections, while _wireNumber is
			// still 0; an earlier attachment would index slot -1. Removing before adding keeps a
			// single subscription.
			this._lstColorSeal.SelectedIndexChanged -= this.OnSelectedSealColorChanged;
			this._lstColorWire.SelectedIndexChanged -= this.OnSelectedWireColorChanged;
			this._lstColorStripe.SelectedIndexChanged -= this.OnSelectedStripeColorChanged;

			this._lstColorSeal.SelectedIndexChanged += new EventHandler(this.OnSelectedSealColorChanged);
			this._lstColorWire.SelectedIndexChanged += new EventHandler(this.OnSelectedWireColorChanged);
			this._lstColorStripe.SelectedIndexChanged += new EventHandler(this.OnSelectedStripeColorChanged);
        }

		#region Tolerance Settings Routines

		/// <summary>
		/// Runs when any picker's drop-down closes and copies all three current selections into the
		/// current wire's slots, without updating the preview.
		/// </summary>
		private void OnColorSelected(object sender, EventArgs e)
		{
			var colorInfo = this._lstColorSeal.SelectedItem;
			this._partColorInfoSeal[this._wireNumber - 1] = colorInfo;

			colorInfo = this._lstColorWire.SelectedItem;
			this._partColorInfoWire[this._wireNumber - 1] = colorInfo;

			colorInfo = this._lstColorStripe.SelectedItem;
			this._partColorInfoStripe[this._wireNumber - 1] = colorInfo;
		}

        /// <summary>
        /// Stores the new seal selection for the current wire and refreshes the preview on every
        /// controller.
        /// </summary>
        private void OnSelectedSealColorChanged(object sender, EventArgs e)
        {
			// The handlers are attached only to ColorPicker controls; this check just guards the
			// cast.
			var box = sender as ColorPicker;
			if (box == null)
			{
				return;
			}

			var colorInfo = box.SelectedItem;
			this._partColorInfoSeal[this._wireNumber - 1] = colorInfo;

			this.UpdatePartColors(this._wireNumber - 1);
        }

        private void OnSelectedWireColorChanged(object sender, EventArgs e)
        {
			var box = sender as ColorPicker;
			if (box == null)
			{
				return;
			}

			var colorInfo = box.SelectedItem;
			this._partColorInfoWire[this._wireNumber - 1] = colorInfo;

			this.UpdatePartColors(this._wireNumber - 1);
        }

        private void OnSelectedStripeColorChanged(object sender, EventArgs e)
        {
			var box = sender as ColorPicker;
			if (box == null)
			{
				return;
			}

			var colorInfo = box.SelectedItem;
			this._partColorInfoStripe[this._wireNumber - 1] = colorInfo;

			this.UpdatePartColors(this._wireNumber - 1);
		}

		/// <summary>
		/// Merges the non-null cached colours of wireIndex into _partColors, then redraws every
		/// controller's analysis image using the current mode, not only the one for this wire.
		/// </summary>
		private void UpdatePartColors(int wireIndex)
		{
			if (this._partColorInfoSeal[wireIndex] != null)
			{
				this._partColors.Seal = this._partColorInfoSeal[wireIndex].Color;
			}

			if (this._partColorInfoWire[wireIndex] != null)
			{
				this._partColors.Wire = this._partColorInfoWire[wireIndex].Color;
			}

			if (this._partColorInfoStripe[wireIndex] != null)
			{
				this._partColors.Stripe = this._partColorInfoStripe[wireIndex].Color;
			}

			foreach (var controller in _baseControllers)
			{
			    controller.Controller.UpdateAnalysisModeImage(this._selAnalysisMode, this._partColors);
			}
		}

		#endregion

		#region Controller Methods

		/// <summary>
		/// wireNo -1 keeps the current _wireNumber. When profile is given, colours and data come
		/// from it; otherwise they come from the model's set.
		/// </summary>
		private void RefreshControlData(int wireNo = -1, ILpaProfile profile = null)
		{
			if (wireNo != -1)
			{
				this._wireNumber = wireNo;
			}

			// idx follows the argument, while the mode lookup below uses _wireNumber; every caller
			// in this form passes an explicit wire number, so both agree.
			var idx = wireNo - 1;
			this._selAnalysisMode = _model.Sets[_wireNumber - 1].AnalysisMode;

			// Only the modes with a seal show the seal picker.
			var isSeal = (this._selAnalysisMode == AnalysisMode.Seal ||
						this._selAnalysisMode == AnalysisMode.SealStrip ||
						this._selAnalysisMode == AnalysisMode.SealNoStrip ||
						this._selAnalysisMode == AnalysisMode.BigSeal);

			// The seal colour picker and its label are shown only for the four seal modes listed
			// above.
			this._lstColorSeal.Visible = isSeal;
			this._lblColorSeal.Visible = isSeal;

			// A picker is changed only if a list item's colour equals the profile's; with no
			// match, the picker keeps its previous selection.
			if (profile != null)
			{
				if (profile.ColoredParts != null)
				{
					foreach (var item in this._lstColorSeal.Items)
					{
						var colorInfo = item as ColorPicker.ColorInfo;
						if (colorInfo != null && colorInfo.Color == profile.ColoredParts.Seal)
						{
							this._lstColorSeal.SelectedValue = colorInfo.Color;
							break;
						}
					}

					foreach (var item in this._lstColorWire.Items)
					{
						var colorInfo = item as ColorPicker.ColorInfo;
						if (colorInfo != null && colorInfo.Color == profile.ColoredParts.Wire)
						{
							this._lstColorWire.SelectedValue = colorInfo.Color;
							break;
						}
					}

					foreach (var item in this._lstColorStripe.Items)
					{
						var colorInfo = item as ColorPicker.ColorInfo;
						if (colorInfo != null && colorInfo.Color == profile.ColoredParts.Stripe)
						{
							this._lstColorStripe.SelectedValue = colorInfo.Color;
							break;
						}
					}
				}
				else
				{
					// The profile has no part colours, so the pickers go back to White, White and
					// Transparent. The cached slots are cleared after that, so UpdatePartColors
					// and OnApplySettings ignore this wire's colours.
					this._lstColorSeal.SelectedValue = Color.White;
					this._lstColorWire.SelectedValue = Color.White;
					this._lstColorStripe.SelectedValue = Color.Transparent;	

					this._partColorInfoSeal[idx] = null;
					this._partColorInfoWire[idx] = null;
					this._partColorInfoStripe[idx] = null;
				}
			}
			else if (_model.Sets[_wireNumber - 1].ColoredParts != null)
			{
				this._lstColorSeal.SelectedValue = _model.Sets[idx].ColoredParts.Seal;
				this._lstColorWire.SelectedValue = _model.Sets[idx].ColoredParts.Wire;
				this._lstColorStripe.SelectedValue = _model.Sets[idx].ColoredParts.Stripe;

				this._partColorInfoSeal[idx] = this._lstColorSeal.SelectedItem;
				this._partColorInfoWire[idx] = this._lstColorWire.SelectedItem;
				this._partColorInfoStripe[idx] = this._lstColorStripe.SelectedItem;
			}

			// Re-shows the toolbar buttons each time the wire data is refreshed.
			_btnDefaults.Visible = true;
			_btnProfManager.Visible = true;
			_btnApply.Visible = true;
			_btnSave.Visible = true;
			_btnLoad.Visible = true;
			_btnHelp.Visible = true;

			// With no profile, every controller reloads from the model; with a profile, only the
			// controller for wireNo takes it. The learn controller stored in that controller's tab
			// Tag is refreshed the same way.
			foreach (ILpaController controller in this._baseControllers)
			{
				if (profile == null || controller.Controller.LpaSet.WireNumber == wireNo)
				{
					controller.Controller.RefreshData(profile);
					
					var tabPage = this.GetTabPage(controller.Controller.Control);
					if (tabPage != null)
					{
						((LearnConfigurationController) tabPage.Tag).RefreshData(profile);
					}

					// For the chosen wire, its tab is selected and its learn control in the
					// Advanced group is raised above the other wires' learn controls.
					if (controller.Controller.WireIndex == wireNo - 1)
					{
						tabPage = this.GetTabPage(controller.Controller.Control);
					    if (tabPage != null)
					    {
                            var tabControl = tabPage.Parent as TabControl;
					        if (tabControl != null)
					        {
					            tabControl.SelectedTab = tabPage;
					            ((LearnConfigurationController) tabPage.Tag).Control.BringToFront();
					        }
					    }
					}
				}
			}
		}

		/// <summary>
		/// creates the tabbed controls for each set on the first call; afterwards the controls
		/// of the set with the given wire number are replaced and its tab page is selected.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="wireNo"></param>
		private void ReloadControls(SettingsControlInfo info, int wireNo=-1)
		{
		    // idx counts sets during control creation; the tolerance controls are indexed in step
		    // with info.Model.Sets.
		    var idx = 0;
            // Only wire settings use the tab layout; the CCD panel is hidden and sent behind
            // _panel.
            if (info.IsWireSetting)
			{
                _panCCD.Visible = false;
		        _panCCD.SendToBack();

                // Wire number turned into a tab index, e.g. wireNo 2 gives 1; with -1 the update
                // branch below is skipped.
                var controlIndex = wireNo - 1;

				// First call: one tab per set, but only for sets that have a controller (idx <
				// controller count).
				if (this._tcsets == null) //control creation
				{	
					this._tcsets = new TabControl();
					this._tcsets.Dock = DockStyle.Fill;
					this._tcsets.Parent = _panel;
					this._tcsets.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold);

					foreach (var set in info.Model.Sets)
					{
						if (idx < this._baseControllers.Length)
						{
						    string tabText;
                            // Tab caption is the translated "Wire" text, with the wire number
                            // appended only when there are two or more sets, e.g. "Wire2".
                            if (info.Model.Sets.Count > 1)
						    {
						        tabText = Program.RM.GetString("image_Wire") + set.WireNumber;
						    }
						    else
						    {
							    tabText = Program.RM.GetString("image_Wire");
						    }

                            var tabPage = new TabPage(tabText);
							tabPage.ImageIndex = 0;
							tabPage.Parent = this._tcsets;

							// The controllers double as Controls; each is docked into its own tab
							// page.
							var control = this._baseControllers[idx] as Control;
							control.Dock = DockStyle.Fill;
							control.Padding = new Padding(5);
							control.Parent = tabPage;
							((ILpaController) control).Controller.DisplayInspectionMode();
			
							// Each set gets a learn control; all of them are stacked in the
							// Advanced group and BringToFront shows the current wire's. The tab
							// Tag keeps its controller, which the rest of the form reads back with
							// a cast.
							var tabControl = new LearnConfigurationControl(set);
                            tabControl._chkAutoLrn.CheckedChanged += OnAutoLrn_CheckedChanged;
							tabPage.Tag = tabControl.Controller;
							tabControl.Dock = DockStyle.Fill;
							tabControl.Padding = new Padding(2);
							tabControl.Parent = this._grpAdvanced;
						}

						idx++;
					}
				}
                else if (controlIndex >= 0 && controlIndex < info.Model.Sets.Count) //control update with dataset
				{
					// Later calls swap only this wire's tab content for the newly generated
					// controller.
					var set = info.Model.Sets[controlIndex];
					if (controlIndex < this._baseControllers.Length)
					{
						var control = this._baseControllers[controlIndex] as Control;
						control.Dock = DockStyle.Fill;
						control.Padding = new Padding(5);

						this._tcsets.TabPages[controlIndex].Controls.Clear();
						this._tcsets.TabPages[controlIndex].Controls.Add((Control)control);
						((ILpaController) control).Controller.DisplayInspectionMode();
					}
                }

                // Removing first keeps exactly one handler however often this method runs.
                this._tcsets.SelectedIndexChanged -= this.tcsets_SelectedIndexChanged;
                this._tcsets.SelectedIndexChanged += this.tcsets_SelectedIndexChanged;
                // Selecting the tab raises SelectedIndexChanged, which sets _wireNumber back to
                // wireNo (index 1 gives wire 2).
                if (this._tcsets.TabPages.Count > 1 && wireNo > 0)
                {
                    this._tcsets.SelectedIndex = wireNo - 1;
                }
            }
                
            // Title and captions are set on every reload, so a regenerated control set is also
            // re-translated.
            this.Text = info.Title;
            this.Translate(Program.RM, ResourceManager.CultureInfo);

			// With a single controller, its own buttons are hidden.
			if (this._baseControllers.Length == 1)
			{
				this._baseControllers[0].Controller.ShowButtons = false;
			}
        }

        /// <summary>
        /// Shows or hides the auto label on the tolerance control whose wire matches the learn
        /// control that owns the toggled checkbox.
        /// </summary>
        private void OnAutoLrn_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox box = sender as CheckBox;
            if (box != null)
            {
                var control = box.Parent as LearnConfigurationControl;
                if (control != null)
                {
                    // The learn control's set gives the wire index, e.g. wire 1 gives index 0,
                    // compared with each tolerance control's wire index.
                    int wireIndex = control.Controller.LpaSet.WireNumber - 1;
                    foreach (Control ctrl in this._baseControllers)
                    {
                        var toleranceControl = ctrl as WireToleranceControl;
						if (toleranceControl != null && wireIndex == ((WireToleranceControl)(ctrl)).Controller.LpaSet.WireNumber - 1)
                        {
                            ((WireToleranceController) ((WireToleranceControl) (ctrl)).Controller).ShowAutoLabel(box.Checked);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// A controller's inspection-mode request is handled exactly like the Inspection Mode
		/// button.
		/// </summary>
		private void Controller_DisplayInspectionModeEvent(object sender, EventArgs e)
		{
		    this.OnIspectionMode(sender, e);
		}

		/// <summary>
		/// Keeps the visible learn control and _wireNumber in step with the selected tab, e.g. tab
		/// 0 gives wire 1.
		/// </summary>
		private void tcsets_SelectedIndexChanged(object sender, EventArgs e)
		{
			var tabControl = sender as TabControl;
			if (tabControl != null && tabControl.TabCount > 0)
			{
				((LearnConfigurationController)tabControl.SelectedTab.Tag).Control.BringToFront();
				this._wireNumber = tabControl.SelectedIndex + 1;
			}
		}

		#endregion

        /// <summary>
        /// Raised by the parent ImageForm; every controller reloads from the model because no
        /// profile object is passed.
        /// </summary>
        private void OnProfileLoaded(bool disabled, string userName)
        {
            foreach (ILpaController controller in _baseControllers)
            {
                controller.Controller.RefreshData(null);
            }
        }

		/// <summary>
		/// Indexed by wire number minus one; ShowDialog clears the current wire's entry before
		/// showing.
		/// </summary>
		public bool[] IsDefaultsLoaded
		{
			get { return this._isDefaultsLoaded; }
			set { this._isDefaultsLoaded = value; }
		}

		public bool[] IsControlChangesPending
		{
			get { return this._isControlChangesPending; }
			set { this._isControlChangesPending = value; }
		}

		public bool[] IsSoADLoaded
		{
			get { return this._isSoADLoaded; }
			set { this._isSoADLoaded = value; }
		}

		#region Controller Mechanics

		/// <summary>
		///     Shows form for specific wirenumber
		/// </summary>
		/// <returns>DialogResult</returns>
		public DialogResult ShowDialog(int wireNo)
		{
			// Any exception, such as a wireNo outside 1..set count, ends in an "invalid
			// parameters" message and DialogResult.Abort.
			try
			{
				// Clears the defaults flag of the wire being opened, then loads that wire's data
				// and selects its tab.
				this._isDefaultsLoaded[wireNo - 1] = false;
				this.RefreshControlData(wireNo);

				// Change notifications are received only while this dialog runs modally and are
				// removed once base.ShowDialog returns.
				Controller.ControllerSettingChanged += OnControllerSettingChanged;
				
				foreach (var controller in _baseControllers)
				{
					controller.Controller.ErrorCodeOnApply += _onControllerErrorCodeOnApply;
				}

				DialogResult result = base.ShowDialog();
				Controller.ControllerSettingChanged -= OnControllerSettingChanged;

				foreach (var controller in _baseControllers)
				{
					controller.Controller.ErrorCodeOnApply -= _onControllerErrorCodeOnApply;
				}
				return result;
			}
			catch (Exception)
			{
				LpaMessages.InvalidParameters();
				return DialogResult.Abort;
			}
		}

		/// <summary>
		/// wireIdx is 0-based; the flag is read by Apply and Save and cleared after a successful
		/// save.
		/// </summary>
		private void OnControllerSettingChanged(int wireIdx,  EventArgs e)
		{
			this._isControlChangesPending[wireIdx] = true;
		}

		#endregion Controller

		#region Support Routines

		/// <summary>
		/// Walks up the parent chain recursively and returns the first TabPage, or null when the
		/// control is not inside a tab.
		/// </summary>
		private TabPage GetTabPage(Control c)
		{
			if (c.Parent != null)
			{
				var page = c.Parent as TabPage;
				return page ?? GetTabPage(c.Parent);
			}
			return null;
		}
		#endregion Support Routines

		#region Event Handlers

		/// <summary>
		/// Replaces the designer captions with strings from the resource manager; the culture
		/// argument is not used here.
		/// </summary>
		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			this._btnCancel.Text = resources.GetString("form_Cancel");
			this._btnSave.Text = resources.GetString("form_Save");
			this._btnLoad.Text = resources.GetString("form_Load");
			this._btnProfManager.Text = resources.GetString("form_ProfileManager");
			this._btnInspection.Text = resources.GetString("dialog_InspectionMode");
			this._btnAdvanced.Text = resources.GetString("i_Advanced");			
			this._btnHelp.Text = resources.GetString("i_Help");
			this._btnDefaults.Text = resources.GetString("cmd_AnalysisDefaults");
			this._btnApply.Text = resources.GetString("dialog_Apply");
            
            this._lblColorSeal.Text = resources.GetString("color_Seal");
            this._lblColorWire.Text = resources.GetString("color_Wire");
            this._lblColorStripe.Text = resources.GetString("color_Stripe");
			return;
		}

		/// <summary>
		/// reset tolerance control and LPA analysis immediately 
		/// to last defaults loaded
		/// </summary>
		private void OnResetDefaults(object sender, EventArgs e)
		{
			// Any controller refusing authorization stops the reset.
			if (!this.HasPrivileges()) return;

			if (this.ResetToleranceCheck())
			{
				// After a confirmed reset, slot 0 is marked as defaults, and slot 1 too when the
				// model has more than one set.
				this._isDefaultsLoaded[0] = true;

				if (_model.Sets.Count > 1)
					this._isDefaultsLoaded[1] = true;
			}
		}

		/// <summary>
		/// summons confirm dialog and if yes, resets currently selecded set(s)
		/// </summary>
		/// <returns>if reset has been performed, true otherwise false</returns>
		private bool ResetToleranceCheck()
		{
			bool res = false;
			// No is the default button; only Yes reloads the default profile for the current mode
			// and wire, creating it when no file exists.
			if (MessageBox.Show(LpaOps.RM.GetString("i_MsgDefaults"), "WireScan.NET",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				var idx = this._wireNumber - 1;
				string fileName = Program.GetDefaultFileName(_selAnalysisMode, idx);
				if (this.LoadProfile(fileName, true, idx))
				{
					LpaMessages.ResetAllSuccess();
					res = true;
				}
			}

			return res;
		}

		/// <summary>
		/// Applys parameter settings to LPA device and update LPA
		/// </summary>
		private void OnApplySettings(object sender, EventArgs e)
		{
			// Applies cached colours, mode changes and every controller's settings to the model's
			// sets, then clears each set's write queue.
			if (!this.HasPrivileges()) return;
            
			this.Cursor = Cursors.WaitCursor;

			// Returns here when the device is not ready to receive data.
			if (Program.NotClearToSend(this, _model))
				return;

			// A profile loaded or saved in this dialog becomes the registry's profile for the
			// current wire, unless defaults were loaded for it.
			if (!this.IsDefaultsLoaded[this._wireNumber - 1] && !String.IsNullOrEmpty(this._tempProfileLoaded))
			{
				_model.Registry.ProfileFileName[this._wireNumber - 1] = this._tempProfileLoaded;
			}

			// idx runs in step with the sets so each set reads its own colour slots; a missing
			// PartColors is created before its first colour is set.
			var idx = 0;
			foreach (LpaSet set in _model.Sets)
			{
				if (this._partColorInfoSeal[idx] != null)
				{
					if (set.ColoredParts == null)
						set.ColoredParts = new PartColors();

					set.ColoredParts.Seal = this._partColorInfoSeal[idx].Color;
					((ScanImageState)set.ScanImage.State).Brushes.Seal = new SolidBrush(set.ColoredParts.Seal);
				}

				if (this._partColorInfoWire[idx] != null)
				{
					if (set.ColoredParts == null)
						set.ColoredParts = new PartColors();

					set.ColoredParts.Wire = this._partColorInfoWire[idx].Color;
					((ScanImageState)set.ScanImage.State).Brushes.Conductor = new SolidBrush(set.ColoredParts.Wire);
				}

				if (this._partColorInfoStripe[idx] != null)
				{
					if (set.ColoredParts == null)
						set.ColoredParts = new PartColors();

					set.ColoredParts.Stripe = this._partColorInfoStripe[idx].Color;
					((ScanImageState)set.ScanImage.State).Brushes.Stripe = new SolidBrush(set.ColoredParts.Stripe);
				}

				idx++;

				// Marks the settings as applied and copies that wire's pending-change flag into
				// the set.
				set.AnalysisSettingApplied = true;
				set.SettingChangesPending = this.IsControlChangesPending[set.WireNumber - 1];

				// A changed mode is queued for writing once and then cleared, so the next Apply
				// does not queue it again.
				if (set.AnalysisModeChanged)
				{
					set.AnalysisModeChanged = false;
					MeasurementsSettings mset = set.MemoryPeek.Measurements.Settings.Duplicate();
                    set.QueueWrite(mset.AnalysisMode);
				}
			}

			foreach (var controller in _baseControllers)
			{
				// Tolerance controllers apply first, then each tab's learn controller; the queues
				// are cleared only after both.
				controller.Controller.Apply(false, true);
			}

			foreach (TabPage page in _tcsets.TabPages)
			{
				((LearnConfigurationController)page.Tag).Apply(false, false);
			}

			foreach (LpaSet set in _model.Sets)
			{
				set.ClearQueue();
			}

			var button = sender as Button;
			// Only the Apply button, tagged "ApplyToDevice", closes the dialog with OK;
			// OnSaveProfile calls this with the Save button, whose tag is "Save", so the form
			// stays open.
			if (button != null && (string)button.Tag == "ApplyToDevice")
			{
				this.DialogResult = DialogResult.OK;
			}

			this.Cursor = Cursors.Default;
		}

		private bool HasPrivileges()
		{
			// Stops at the first controller whose privileges are not authorized.
			foreach (var controller in _baseControllers)
			{
				if (!Program.CheckAuthorization(controller.Controller.HasPrivileges)) return false;
			}

			return true;
		}

		/// <summary>
		/// summons the profile selection dialog and provides possibility to load a PLF file
		/// </summary>
		private  void OnLoadProfile(object sender, EventArgs e)
		{
			// Loading needs a connected device and authorization.
			if (!_model.Connected) return;
			if (!this.HasPrivileges()) return;

		    // TopMost is turned off while the selection dialog is shown and restored afterwards.
		    bool orgTopMost = this.TopMost;

			using (var loader = new ProfileSelectionForm(Program.Container, Program.Settings.FilterProfile, ProfileMode.Modify, false))
			{
			    this.TopMost = false;
				if (loader.ShowDialog() == DialogResult.OK)
				{
					var idx = this._wireNumber - 1;
					if (this.LoadProfile(loader.ProfilePath, false, idx))
					{
						// Only files with the profile filter's extension become the temporary
						// profile.
						if (Path.GetExtension(loader.ProfilePath) == Program.Settings.FilterProfile)
						{
							this._tempProfileLoaded = loader.ProfilePath;

							if (!(this.IsDefaultsLoaded[idx]) && !String.IsNullOrEmpty(this._tempProfileLoaded))
							{
								_model.Registry.ProfileFileName[idx] = this._tempProfileLoaded;
							}
						}

						LpaMessages.ProfileLoaded();
					}
				}
			}
		    this.TopMost = orgTopMost;
		}

		/// <summary>
		/// A readable file supplies tolerances and targets. A missing default file (no load error,
		/// isDefault) is created from reset defaults for the set's mode. Anything else returns
		/// false, showing an error unless it was an unreadable non-default file with no load error.
		/// </summary>
		private bool LoadProfile(string filePath, bool isDefault, int wireIndex)
		{
			MeasurementsSettings settings = null;
			LearnSettingsData sot = null;

			var set = _model.Sets[wireIndex];
			bool loadError;
            ILpaProfile profile = LpaXmlConfig.LoadFromXml(filePath, out loadError);
			if (profile != null)
			{
				settings = profile.Tolerances;
			}
			else if (!loadError && isDefault)
			{
				settings = new MeasurementsSettings(new StringBuilder());
				settings.ResetDefaults();
				settings.AnalysisMode = set.AnalysisMode; // the defaults of the set's (new) mode
				var directory = Path.GetDirectoryName(filePath);
				// Creates the default-profile folder on first use.
				if (!Directory.Exists(directory))
				{
					Directory.CreateDirectory(directory); // if there isn't any profile, create DefaultProfiles
				}
				LpaXmlConfig.SaveToXml(filePath, set.LpaModel, null, settings, set.LearnDataSettings);
			}
			else
			{
				if (!loadError && !isDefault)
				{
					return false;
				}

				LpaMessages.InvalidProfile();
				Program.PromptXmlFileError(filePath);
				return false;
			}

			if (settings != null) //update model settings
			{
				// Loaded tolerances are always marked as protocol version Oct17_17.
				settings.Version = Talrenix.Lpa.Protocol.Version.Oct17_17;

				//create mode change dialog here
				if (set.AnalysisMode != settings.AnalysisMode)
				{
					var colors = profile != null ? profile.ColoredParts : null;
					var result = ImageForm.ModeChangeAlert(set, settings.AnalysisMode, colors);
					if (result != DialogResult.OK)
						return false;

					set.AnalysisMode = settings.AnalysisMode;
					set.AnalysisModeChanged = true;
				}

				// Settings carry a 1-based wire number, e.g. index 0 gives wire 1.
				settings.WireNumber = wireIndex + 1;
				set.MemoryPeek.Measurements.Settings = settings.Duplicate();
			}

			if (profile != null)
			{
				sot = profile.Targets;
			}

			// Targets from the profile replace the set's. Otherwise the four existing targets are
			// zeroed, so old targets are not kept for the new tolerances.
			if (sot != null) //update SoT settings
			{
				sot.WireNumber = this._wireNumber;
				set.LearnDataSettings = sot;
				this._isSoADLoaded[wireIndex] = true;
			}
			else if (set.LearnDataSettings != null)
			{
				set.LearnDataSettings.ConductorAreaTarget = 0;
				set.LearnDataSettings.SealPositionTarget = 0;
				set.LearnDataSettings.StripLengthTarget = 0;
				set.LearnDataSettings.WirePositionTarget = 0;
			}

			// Handlers are removed before the controller swap and re-added to all controllers, so
			// the new one is subscribed and the others are not subscribed twice.
			foreach (var controller in _baseControllers)
			{
				controller.Controller.DisplayInspectionModeEvent -= Controller_DisplayInspectionModeEvent;
			}

			// A full set of controls is generated, but only this wire's slot is replaced.
			SettingsControlInfo info = Settings.ControlGenerator.Tolerances(this._model);
			this._baseControllers[wireIndex] = info.Controls[wireIndex];

			foreach (var controller in _baseControllers)
			{
				controller.Controller.DisplayInspectionModeEvent += Controller_DisplayInspectionModeEvent;
			}

			// Controls.Owner is the tab page itself; its Tag learn controller switches inspection
			// mode when the analysis mode changed.
			if (this._tcsets.TabPages[wireIndex].Controls.Owner != null && set.AnalysisModeChanged)
			{
				var controller = this._tcsets.TabPages[wireIndex].Controls.Owner.Tag as LearnConfigurationController;
				if (controller != null)
				{
					controller.ChangeInspectionMode();
				}
			}

			var param = this._wireNumber;

			// The new controller must be placed in its tab before RefreshControlData pushes the
			// profile data and colours into it.
			this.ReloadControls(info, param);
			this.RefreshControlData(param, profile);
			// The defaults flag is set only after a successful load.
			this._isDefaultsLoaded[wireIndex] = isDefault;         

			return true;
		}

		private void OnSaveProfile(object sender, EventArgs e)
		{
			if (!this.HasPrivileges()) return;

			DialogResult result = DialogResult.None;

            bool orgTopMost = this.TopMost;
			// The save dialog is told whether the current wire has unapplied control changes.
			using (var saveForm = new ProfileSelectionForm(Program.Container, Program.Settings.FilterProfile, ProfileMode.Save, this._isControlChangesPending[this._wireNumber - 1]))
			{
                this.TopMost = false;
                result = saveForm.ShowDialog();
				
				// Cancel becomes None, which keeps this modal form open when assigned below.
				if (result == DialogResult.Cancel)
					result = DialogResult.None;

				if (result == DialogResult.OK || result == DialogResult.Yes)
				{
					// Every controller and its learn controller are applied before saving (the two
					// true/false arguments match OnApplySettings' tolerance call).
					foreach (var controller in _baseControllers)
					{
						controller.Controller.Apply(false, true);

						var page = this.GetTabPage(controller.Controller.Control);
						if (page != null)
						{
							var learnController = (LearnConfigurationController)page.Tag;
							if (learnController != null)
							{
								learnController.Apply(false, true);
							}
						}
					}

					var idx = this._wireNumber - 1;
					var set = _model.Sets[idx];
					var queue = set.GetMeasurementsQueue();
					LearnSettingsData soad = null;

					// Targets are taken from the queue only when the user asked for them, both
					// sources exist and no control changes are pending; otherwise soad stays null.
					if (saveForm.SaveTargets && set.LearnDataSettings != null && queue != null && !this.IsControlChangesPending[idx])
					{
						set.LearnDataSettings.SealPositionTarget = queue.SealPositionTarget;
						set.LearnDataSettings.StripLengthTarget = queue.StripLengthTarget;
						set.LearnDataSettings.WirePositionTarget = queue.WirePositionTarget;
						soad = set.LearnDataSettings;
					}

					this._tempProfileLoaded = saveForm.ProfilePath;

					if (!(this.IsDefaultsLoaded[idx]) && !String.IsNullOrEmpty(this._tempProfileLoaded))
					{
						_model.Registry.ProfileFileName[idx] = this._tempProfileLoaded;
					}

					// Brings _partColors up to date with the current wire's cached colours before
					// they are saved.
					UpdatePartColors(idx);

					// If the save fails, the result is None and the dialog stays open. Without a parent
					// (the log viewer's form) the profile is written from this form's model.
					if (!(this._parent != null
						? this._parent.OnConfigSettingsSave(this._tempProfileLoaded, this._partColors, null, null, null, queue, soad, false)
						: LpaXmlConfig.SaveToXml(this._tempProfileLoaded, _model, this._partColors, null, null, null, queue, soad)))
					{
						result = DialogResult.None;
					}

					// Only an OK save on a connected device commits the queue to the set, applies
					// it, waits 100 ms and reads measurements back; a Yes or failed save ends as
					// None.
					if (result == DialogResult.OK && _model.Connected)
					{
						set.MemoryPeek.Measurements.Settings = queue;
						this.IsDefaultsLoaded[idx] = false;
						this.IsControlChangesPending[idx] = false;

						this.OnApplySettings(sender, e);
						Thread.Sleep(100);

						Program.AnalyzeReadMeasurements(_model, true);
						// Cleared again after the read-back, in case OnControllerSettingChanged
						// marked the wire during the apply.
						IsControlChangesPending[idx] = false;
					}
					else
					{
						result = DialogResult.None;
					}
				}

				// OK closes the dialog; None keeps it open.
				this.DialogResult = result;
			}

            this.TopMost = orgTopMost;
        }

		/// <summary>
		/// Summon export dialog and query file path
		/// </summary>
		private void OnImportExport(object sender, EventArgs e)
		{
			// The profile manager is opened with TopMost off so it can appear above this form.
			if (!this.HasPrivileges()) return;

			using (var importForm = new ProfileSelectionForm(Program.Container, Program.Settings.FilterProfile, ProfileMode.Advanced, false))
			{
                bool orgTopMost = this.TopMost;
                this.TopMost = false;
				importForm.ShowDialog();
                this.TopMost = orgTopMost;
			}
		}

		/// <summary>
		/// Open and close Inspection Mode
		/// </summary>
		public void OnIspectionMode(object sender, EventArgs e)
		{
			// Acts only on the set of the current wire; on OK its controller is regenerated, the
			// mode is taken from the device memory settings, and the default profile for that mode
			// is loaded.
			foreach (LpaSet set in _model.Sets)
			{
				if (set.WireNumber == this._wireNumber)
				{
					using (var context = new InspectionModeForm(set))
					{
						context.StartPosition = FormStartPosition.CenterParent;
					    var orgTopMost = this.TopMost;
					    // TopMost is lowered only if it was on, so the inspection dialog can show
					    // above this form.
					    if (orgTopMost)
					    {
                            this.TopMost = false;
                        }
						if (context.ShowDialog(this) == DialogResult.OK)
						{
							this.TopMost = orgTopMost;
						    foreach (var controller in _baseControllers)
						    {
						        controller.Controller.DisplayInspectionModeEvent -= Controller_DisplayInspectionModeEvent;
						    }

						    SettingsControlInfo info = Settings.ControlGenerator.Tolerances(this._model);
						    this._baseControllers[this._wireNumber - 1] = info.Controls[this._wireNumber - 1];

							// Marking the mode as changed makes LoadProfile switch the learn
							// controller's inspection mode and lets the next Apply queue the mode
							// write.
							set.AnalysisModeChanged = true;

							this._selAnalysisMode = set.MemoryPeek.Measurements.Settings.AnalysisMode;
							set.AnalysisMode = set.MemoryPeek.Measurements.Settings.AnalysisMode;

							var idx = this._wireNumber - 1;
							string fileName = Program.GetDefaultFileName(_selAnalysisMode, idx);

							this.LoadProfile(fileName, true, idx);
							// Stops after the matching set has been handled.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// open help manual window
		/// </summary>
		private void OnHelp(object sender, EventArgs e)
		{
			Program.OpenHelpManual();
		}

		/// <summary>
		/// Shows the Advanced group and moves focus to the first tab stop inside it.
		/// </summary>
		public void OnShowAdvancedPanel(bool showAdv = true)
		{
			this._grpAdvanced.Visible = showAdv;
			if (this._grpAdvanced.Controls.Count > 0)
			{
				this._grpAdvanced.Controls[0].SelectNextControl(null, true, true, true, true);
			}
		}

		#endregion Event Handlers

		/// <summary>
		/// display advanced panel
		/// </summary>
		private void _btnAdvanced_Click(object sender, EventArgs e)
		{
			// The Advanced button hides itself; this form has no control that shows it again.
			this._btnAdvanced.Visible = false;
			this.OnShowAdvancedPanel();
		}

		/// <summary>
		/// Close sets Cancel, which ends the modal dialog.
		/// </summary>
		private void _btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void OnShown(object sender, EventArgs e)
		{
            // Raises the form after it is first shown.
            this.BringToFront();
		   
            return;
		}
	}
}
