/*
 * Builds a configuration dialog from input, output and machine settings controllers that come from
 * the model. It docks each controller's control into one of three group boxes and lets the user
 * refresh them from the device, apply them all, save or load XML profiles, and restore factory
 * defaults. Every handler walks the shared _info array. OnReload fills that array, and the
 * constructor calls it before anything else can run. Profile alerts from the active ImageForm
 * trigger a refresh, and Dispose removes that subscription. FileList splits one path into its
 * display parts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

using WireScan.Settings;

namespace WireScan.Forms
{
    /// <summary>
    /// Holds one profile path with its file name and its name without extension; the parameterless
    /// constructor leaves all three null.
    /// </summary>
    public class FileList
    {
        public string ProfileFile { get; private set; }
        public string ProfileName { get; private set; }
        public string ProfilePath { get; private set; }

        public FileList() { }

        /// <summary>
        /// For a path ending in "line1.xml", ProfileFile is "line1.xml" and ProfileName is "line1".
        /// </summary>
        public FileList(string file)
        {
            ProfilePath = file;
            ProfileName = Path.GetFileNameWithoutExtension(file);
            ProfileFile = Path.GetFileName(file);
        }
    }

    public class SettingsForm : Form, Talrenix.Utilities.ITranslatable
    {
        #region "Private fields"
        /// <summary>
        /// Three entries (machine type, outputs, inputs), replaced on each OnReload; refresh,
        /// apply, save, load and privilege checks all iterate it.
        /// </summary>
        private SettingsControlInfo[] _info = null;
        private LpaModel _model = null;
        private ImageForm _parent = null;
        /// <summary>
        /// Remembers the list box item last selected in OnSelectedIndexChanged.
        /// </summary>
        private SettingsControlInfo _previousControl = null;
        #endregion

        #region "Properties"
        /// <summary>
        /// Set by LoadProfile to its isDefault argument whenever it reaches the end, set true after
        /// a confirmed factory reset, and cleared after a save that was applied to a connected
        /// device.
        /// </summary>
        public bool IsDefaultsLoaded { get; set; }
        /// <summary>
        /// True only when the last OnApplyAll began with DoubleInspection off and ended with it on.
        /// </summary>
        public bool UserSwitchedToDoubles { get; set; }
        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsForm(Form parent, LpaModel model)
        {
            InitializeComponent();
            IsDefaultsLoaded = false;
            // The parent's active MDI child must be an ImageForm; otherwise the cast throws
            // InvalidCastException.
            _parent = (ImageForm)parent.ActiveMdiChild;
            _parent.RaiseEvent_CreateProfileAlert += new ImageForm.CreateProfileAlert(OnProfileLoaded);
            this.Owner = _parent;
            Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
            _model = model;
            // Apply All can only be used while the model reports a connection at construction
            // time.
            _btnApplyAll.Enabled = model.Connected;
            // OnReload must come before OnRefresh, because refreshing walks _info, which OnReload
            // creates.
            OnReload(null, null);            
            if (model.Connected)
                OnRefresh(null, null);
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Both arguments are ignored; any profile alert from the parent simply re-reads every
        /// controller.
        /// </summary>
        private void OnProfileLoaded(bool disabled, string userName)
        {
            OnRefresh(null, null);
        }
        /// <summary>
        /// Builds fresh controllers on each call and places each control by controller type: inputs
        /// top left, outputs top right, machine bottom left. Controllers of any other type are kept
        /// in _info but not shown.
        /// </summary>
        private void OnReload(object sender, EventArgs e)
        {
            _info = new SettingsControlInfo[] { 
                ControlGenerator.MachineType(_model),
                ControlGenerator.Outputs(_model),
                ControlGenerator.Inputs(_model)
            };
            foreach (SettingsControlInfo info in _info)
            {
                foreach (ILpaController controller in info.Controls)
                {
                    controller.Controller.ShowButtons = true;
                    controller.Controller.Control.Dock = DockStyle.Fill;
                    (controller.Controller.Control as UserControl).BorderStyle = BorderStyle.None;
                    // Removing before adding keeps exactly one subscription of the shared
                    // ImageForm error handler per controller.
                    controller.Controller.ErrorCodeOnApply -= ImageForm._onControllerErrorCodeOnApply;
                    controller.Controller.ErrorCodeOnApply += ImageForm._onControllerErrorCodeOnApply;
                    if (controller.Controller is InputSettingsController)
                        _grpTopLeft.Controls.Add(controller.Controller.Control);
                    else if (controller.Controller is OutputSettingsController)
                        _grpTopRight.Controls.Add(controller.Controller.Control);
                    else if (controller.Controller is MachineController)
                        _grpBottomLeft.Controls.Add(controller.Controller.Control);
                }
            }
        }
        /// <summary>
        /// Calls RefreshData(null) on each controller, whereas LoadProfile passes a loaded profile
        /// instead. The first exception stops the loop, so later controllers keep their old values,
        /// and only a generic invalid-parameters message is shown.
        /// </summary>
        private void OnRefresh(object sender, EventArgs e)
        {
			_btnRefreshAll.Enabled = false;
            try
            {
				foreach (SettingsControlInfo info in _info)
				{
					foreach (ILpaController controller in info.Controls)
						controller.Controller.RefreshData(null);
				}
			}
            catch (Exception)
            {
                LpaMessages.InvalidParameters();
			}
            finally
            {
		        _btnRefreshAll.Enabled = true;
			}
        }
        /// <summary>
        /// The confirmation defaults to No (Button2), so pressing Enter does not reset anything.
        /// </summary>
        private void OnDefaultsAll(object sender, EventArgs e)
        {
            if (!HasPrivileges())
                return;
            if (MessageBox.Show(LpaOps.RM.GetString("msg_ResetAllConfigDefaults"),
                "WireScan.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                _btnDefaultsAll.Enabled = false;
                // Defaults come from the default machine profile path; LoadProfile writes a new
                // default file there if none can be read.
                if(LoadProfile(Program._defaultMachPath, true))
                    LpaMessages.ResetAllSuccess();
                _btnDefaultsAll.Enabled = true;
                IsDefaultsLoaded = true;
            }
        }
        /// <summary>
        /// Applies every controller in order and then clears the model's GIO queue. It skips
        /// everything when privileges fail or when Program.NotClearToSend reports the device busy.
        /// </summary>
        private void OnApplyAll(object sender, EventArgs e)
        {
            if (!HasPrivileges() || Program.NotClearToSend(this, _model))
                return;

            _btnApplyAll.Enabled = false;

            // Captured before Apply runs, since applying may change DoubleInspection.
            Boolean startedInOptical = !_model.DoubleInspection;

            foreach (SettingsControlInfo info in _info)
            {                
                foreach (ILpaController controller in info.Controls)
                {
                    controller.Controller.Apply(false, true);
                }
            }

            // Flush the Command Queue
            _model.ClearGIOQueue();

            // Example: false before and true after gives true; true before gives false regardless
            // of the result.
            UserSwitchedToDoubles = startedInOptical && _model.DoubleInspection;

            _btnApplyAll.Enabled = true;
            Button button = sender as Button;
            // Only the Apply All button carries this tag. When OnSaveCfg calls in with the Save
            // button (tag "Save"), OnSaveCfg sets the dialog result itself.
            if (button != null && (string)button.Tag == "ApplyToDevice")
                this.DialogResult = DialogResult.OK;

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Raised when the selected control has changed. Brings the selected control to the front.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lbox = sender as ListBox;
            if (lbox != null && lbox.SelectedIndex > -1)
            {
                _previousControl = (SettingsControlInfo)lbox.SelectedItem;
                // Assumes the selected item's Controls has at least one entry; index 0 is the one
                // brought forward.
                _previousControl.Controls[0].Controller.Control.BringToFront();
            }
        }
        /// <summary>
        /// Close button hit.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void OnClose(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Saves the current edits to a chosen profile and, if the device is connected and the
        /// dialog returned OK, also applies them. A Yes result saves without applying.
        /// </summary>
        private void OnSaveCfg(object sender, EventArgs e)
        {
            if (!HasPrivileges())
                return;            
            DialogResult _result = DialogResult.None;
            using (ProfileSelectionForm dialog = new ProfileSelectionForm(Program.Container,
                Program.Settings.FilterConfig, ProfileMode.Save, false))
            {
                _result = dialog.ShowDialog();
                // Mapping Cancel to None keeps this dialog open when assigned at the end.
                if (_result == DialogResult.Cancel)
                    _result = DialogResult.None;
                if (_result == DialogResult.OK || _result == DialogResult.Yes)
                {                    
                    foreach (SettingsControlInfo info in _info)
                    {
                        foreach (ILpaController controller in info.Controls)
                        {
                            controller.Controller.Apply(false, true);
                            // The first controller whose values fail validation aborts the save
                            // without writing a file or changing DialogResult.
                            if (!controller.Controller.IsApplyValid) return;
                        }
                    }
                    // The settings are read from the model only after every controller has applied
                    // and validated.
                    GlobalSettings _global = _model.GetGlobalQueue();
                    OutputSettings[] _outputs = _model.GetOutputQueue();
                    InputSettings[] _inputs = _model.GetInputQueue();
                    string _filePath = dialog.ProfilePath;
                    // A failed save turns the result into None, so neither the apply nor the
                    // closing of this form happens.
                    if (!_parent.OnConfigSettingsSave(_filePath, null, _global, _inputs, _outputs, null, null, false))
                        _result = DialogResult.None;
                    if (_result == DialogResult.OK)
                    {                        
                        if (_model.Connected)
                        {
                            OnApplyAll(sender, null);                            
                            this.IsDefaultsLoaded = false;
                        }
                    }
                }
                // A non-None value closes this modal form with that result.
                this.DialogResult = _result;
            }
        }
        private void OnImportExport(object sender, EventArgs e)
        {
            if (!HasPrivileges())
                return;
            using (ProfileSelectionForm dialog = new ProfileSelectionForm(Program.Container, 
                Program.Settings.FilterConfig, ProfileMode.Advanced,  false))
            {
                //First ensure that it isn't Topmost so that it can be overlapped by the command dialogs
                bool maximized = this.TopMost;
                this.TopMost = false;
                dialog.ShowDialog();
                this.TopMost = maximized;
            }
        }
        /// <summary>
        /// Loading requires a connection before the privilege check; when disconnected it returns
        /// silently.
        /// </summary>
        private void OnLoadCfg(object sender, EventArgs e)
        {
            if (!_model.Connected)
                return;
            if (!HasPrivileges())
                return;
            using (ProfileSelectionForm profForm = new ProfileSelectionForm(Program.Container, Program.Settings.FilterConfig, 
                ProfileMode.Modify, false))
            {
                if (profForm.ShowDialog() != DialogResult.OK)
                    return;
                if (LoadProfile(profForm.ProfilePath, false))
                    LpaMessages.ConfigLoaded();
            }
        }
        /// <summary>
        /// Handles four outcomes. A readable profile refreshes each controller from it and returns
        /// true. An unlocked, unreadable default resets the controllers, writes a fresh default
        /// file and returns true. An unlocked, unreadable non-default returns false with no message
        /// and leaves IsDefaultsLoaded unchanged. A locked file shows an error about the default
        /// machine file and returns false.
        /// </summary>
        private bool LoadProfile(string filePath, bool isDefault)
        {
            bool _result = true;
            bool _locked;
            ILpaProfile _profile = LpaXmlConfig.LoadFromXml(filePath, out _locked);
            if (_profile != null)
            {
                foreach (SettingsControlInfo info in _info)
                {
                    foreach (ILpaController controller in info.Controls)
                        controller.Controller.RefreshData(_profile);
                }                
            }
            else if (!_locked && isDefault)
            {                
                foreach (SettingsControlInfo info in _info)
                {
                    foreach (ILpaController controller in info.Controls)
                        controller.Controller.ResetDefaults();
                }
                string dir = Path.GetDirectoryName(filePath);
                // The directory has to exist before SaveToXml writes the new default file.
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // This instance is replaced by the out parameter on the next line.
                GlobalSettings _global = new GlobalSettings(new StringBuilder());
                LpaDefaults.GetGlobalDefaults(out _global);
                InputSettings[] _inputs = new InputSettings[2];
                // GetInputDefaults creates a new instance for each input, so every slot holds its
                // own object.
                InputSettings _input;
                for (int index = 0; index < _inputs.Length; ++index )
                {
                    // Inputs are numbered from zero, so slot 0 is InputNumber 0 and slot 1 is
                    // InputNumber 1.
                    LpaDefaults.GetInputDefaults((InputNumber)index, out _input);
                    _inputs[index] = _input;
                }
                OutputSettings[] _outputs = new OutputSettings[2];
                OutputSettings _output;
                for (int index = 0; index < _outputs.Length; ++index)
                {
                    // Outputs are numbered from one: slot 0 holds output 1 and slot 1 holds output
                    // 2.
                    LpaDefaults.GetOutputDefaults(index + 1, out _output);
                    _outputs[index] = _output;
                }
                LpaXmlConfig.SaveToXml(filePath, this._model, null, _global, _inputs, _outputs);
            }
            else if (!_locked && !isDefault)
                return false;
            else
            {
                LpaMessages.InvalidMachineCfg();
                // The prompt always names the default machine path, even when a non-default file
                // was requested.
                Program.PromptXmlFileError(Program._defaultMachPath);
                _result = false;                
            }
            this.IsDefaultsLoaded = isDefault;
            return _result;
        }
        /// <summary>
        /// Stops at the first controller whose privileges fail Program.CheckAuthorization; with no
        /// controllers it returns true.
        /// </summary>
        private bool HasPrivileges()
        {
            foreach (SettingsControlInfo info in _info)
            {
                foreach (ILpaController controller in info.Controls)
                {
                    if (!Program.CheckAuthorization(controller.Controller.HasPrivileges))
                        return false;
                }
            }
            return true;
        }        
        #endregion

        #region "ITranslatable Members"
        public void Translate(Talrenix.Utilities.ResourceManager resources, CultureInfo culture)
        {
            // Only the title uses the passed culture; the other strings use the resource manager's
            // own culture.
            this.Text = resources.GetString("dialog_MachConfig", culture);
            _btnCancel.Text = resources.GetString("form_Cancel");
            _btnSave.Text = resources.GetString("form_Save");
            _btnLoad.Text = resources.GetString("form_Load");
            _btnProfManager.Text = resources.GetString("form_ProfileManager");
            _btnApplyAll.Text = resources.GetString("dialog_Apply");
            _btnRefreshAll.Text = resources.GetString("form_RefreshAll");
            _btnDefaultsAll.Text = resources.GetString("cmd_MachDefaults");
            _btnDefaults.Text = resources.GetString("form_Defaults");
            _btnHelp.Text = resources.GetString("i_Help");
            _grpTopLeft.Text = resources.GetString("dialog_InputSettings");
            _grpTopRight.Text = resources.GetString("dialog_OutputSettings");
            _grpBottomLeft.Text = resources.GetString("dialog_MachConfig");
        }
        #endregion

        #region Component Designer Events
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _btnRefreshAll;
        private System.Windows.Forms.Button _btnDefaultsAll;
        private System.Windows.Forms.Button _btnApplyAll;
        protected System.Windows.Forms.Button _btnDefaults;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnProfManager;
        private System.Windows.Forms.Button _btnLoad;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Button _btnHelp;
        private System.Windows.Forms.TabControl tabIO_Ctrl;
        private System.Windows.Forms.TabPage _tabIOPage;
        private System.Windows.Forms.GroupBox _grpBottomLeft;
        private System.Windows.Forms.GroupBox _grpTopRight;
        private System.Windows.Forms.GroupBox _grpTopLeft;

        private void OnHelp(object sender, EventArgs e)
        {
            Program.OpenHelpManual();
        }
        /// <summary>
        /// Besides disposing designer components, it detaches from the parent's profile alert so
        /// the parent no longer calls into this disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _parent != null)
                _parent.RaiseEvent_CreateProfileAlert -= new ImageForm.CreateProfileAlert(OnProfileLoaded);
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Refresh All and the single Factory Defaults button start hidden, and
        /// Factory Defaults has no click handler. Cancel returns DialogResult.Cancel and is also
        /// the form's CancelButton, so pressing Esc closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this._btnRefreshAll = new System.Windows.Forms.Button();
            this._btnDefaultsAll = new System.Windows.Forms.Button();
            this._btnApplyAll = new System.Windows.Forms.Button();
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnProfManager = new System.Windows.Forms.Button();
            this._btnLoad = new System.Windows.Forms.Button();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnHelp = new System.Windows.Forms.Button();
            this.tabIO_Ctrl = new System.Windows.Forms.TabControl();
            this._tabIOPage = new System.Windows.Forms.TabPage();
            this._grpTopLeft = new System.Windows.Forms.GroupBox();
            this._grpTopRight = new System.Windows.Forms.GroupBox();
            this._grpBottomLeft = new System.Windows.Forms.GroupBox();
            this.tabIO_Ctrl.SuspendLayout();
            this._tabIOPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnRefreshAll
            // 
            this._btnRefreshAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnRefreshAll.AutoSize = true;
            this._btnRefreshAll.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnRefreshAll.Image = global::WireScan.Properties.Resources.arrow_rotate_clockwise;
            this._btnRefreshAll.Location = new System.Drawing.Point(158, 513);
            this._btnRefreshAll.Name = "_btnRefreshAll";
            this._btnRefreshAll.Size = new System.Drawing.Size(140, 32);
            this._btnRefreshAll.TabIndex = 1;
            this._btnRefreshAll.Text = "Refresh All";
            this._btnRefreshAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnRefreshAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnRefreshAll.UseVisualStyleBackColor = true;
            this._btnRefreshAll.Visible = false;
            this._btnRefreshAll.Click += new System.EventHandler(this.OnRefresh);
            // 
            // _btnDefaultsAll
            // 
            this._btnDefaultsAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaultsAll.AutoSize = true;
            this._btnDefaultsAll.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaultsAll.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaultsAll.Location = new System.Drawing.Point(12, 513);
            this._btnDefaultsAll.Name = "_btnDefaultsAll";
            this._btnDefaultsAll.Size = new System.Drawing.Size(173, 32);
            this._btnDefaultsAll.TabIndex = 2;
            this._btnDefaultsAll.Text = "Factory Defaults All";
            this._btnDefaultsAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaultsAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnDefaultsAll.UseVisualStyleBackColor = true;
            this._btnDefaultsAll.Click += new System.EventHandler(this.OnDefaultsAll);
            // 
            // _btnApplyAll
            // 
            this._btnApplyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApplyAll.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnApplyAll.Image = global::WireScan.Properties.Resources.tick;
            this._btnApplyAll.Location = new System.Drawing.Point(619, 513);
            this._btnApplyAll.Name = "_btnApplyAll";
            this._btnApplyAll.Size = new System.Drawing.Size(131, 32);
            this._btnApplyAll.TabIndex = 3;
            this._btnApplyAll.Tag = "ApplyToDevice";
            this._btnApplyAll.Text = "Apply All";
            this._btnApplyAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApplyAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnApplyAll.UseVisualStyleBackColor = true;
            this._btnApplyAll.Click += new System.EventHandler(this.OnApplyAll);
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaults.Location = new System.Drawing.Point(439, 513);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(174, 32);
            this._btnDefaults.TabIndex = 9;
            this._btnDefaults.Text = "Factory Defaults";
            this._btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaults.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnDefaults.Visible = false;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.Location = new System.Drawing.Point(756, 513);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(131, 32);
            this._btnCancel.TabIndex = 10;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.OnClose);
            // 
            // _btnProfManager
            // 
            this._btnProfManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnProfManager.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnProfManager.Image = ((System.Drawing.Image)(resources.GetObject("_btnProfManager.Image")));
            this._btnProfManager.Location = new System.Drawing.Point(596, 12);
            this._btnProfManager.Name = "_btnProfManager";
            this._btnProfManager.Size = new System.Drawing.Size(203, 33);
            this._btnProfManager.TabIndex = 13;
            this._btnProfManager.Text = "Profile Manager...";
            this._btnProfManager.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnProfManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnProfManager.UseVisualStyleBackColor = true;
            this._btnProfManager.Click += new System.EventHandler(this.OnImportExport);
            // 
            // _btnLoad
            // 
            this._btnLoad.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnLoad.Image = ((System.Drawing.Image)(resources.GetObject("_btnLoad.Image")));
            this._btnLoad.Location = new System.Drawing.Point(12, 12);
            this._btnLoad.Name = "_btnLoad";
            this._btnLoad.Size = new System.Drawing.Size(125, 33);
            this._btnLoad.TabIndex = 12;
            this._btnLoad.Text = "Load...";
            this._btnLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnLoad.UseVisualStyleBackColor = true;
            this._btnLoad.Click += new System.EventHandler(this.OnLoadCfg);
            // 
            // _btnSave
            // 
            this._btnSave.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnSave.Image = ((System.Drawing.Image)(resources.GetObject("_btnSave.Image")));
            this._btnSave.Location = new System.Drawing.Point(143, 12);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(125, 33);
            this._btnSave.TabIndex = 11;
            this._btnSave.Tag = "Save";
            this._btnSave.Text = "Save...";
            this._btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnSave.UseVisualStyleBackColor = true;
            this._btnSave.Click += new System.EventHandler(this.OnSaveCfg);
            // 
            // _btnHelp
            // 
            this._btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnHelp.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnHelp.Image = global::WireScan.Properties.Resources.help;
            this._btnHelp.Location = new System.Drawing.Point(805, 12);
            this._btnHelp.Name = "_btnHelp";
            this._btnHelp.Size = new System.Drawing.Size(80, 33);
            this._btnHelp.TabIndex = 28;
            this._btnHelp.Text = "Help";
            this._btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnHelp.UseVisualStyleBackColor = true;
            this._btnHelp.Click += new System.EventHandler(this.OnHelp);
            // 
            // tabIO_Ctrl
            // 
            this.tabIO_Ctrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabIO_Ctrl.Controls.Add(this._tabIOPage);
            this.tabIO_Ctrl.Location = new System.Drawing.Point(16, 51);
            this.tabIO_Ctrl.Name = "tabIO_Ctrl";
            this.tabIO_Ctrl.SelectedIndex = 0;
            this.tabIO_Ctrl.Size = new System.Drawing.Size(871, 456);
            this.tabIO_Ctrl.TabIndex = 29;
            // 
            // _tabIOPage
            // 
            this._tabIOPage.BackColor = System.Drawing.SystemColors.Control;
            this._tabIOPage.Controls.Add(this._grpBottomLeft);
            this._tabIOPage.Controls.Add(this._grpTopRight);
            this._tabIOPage.Controls.Add(this._grpTopLeft);
            this._tabIOPage.Location = new System.Drawing.Point(4, 27);
            this._tabIOPage.Name = "_tabIOPage";
            this._tabIOPage.Padding = new System.Windows.Forms.Padding(3);
            this._tabIOPage.Size = new System.Drawing.Size(863, 425);
            this._tabIOPage.TabIndex = 1;
            this._tabIOPage.Text = "I/O Settings";
            // 
            // _grpTopLeft
            // 
            this._grpTopLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._grpTopLeft.Location = new System.Drawing.Point(6, 6);
            this._grpTopLeft.Name = "_grpTopLeft";
            this._grpTopLeft.Size = new System.Drawing.Size(380, 189);
            this._grpTopLeft.TabIndex = 1;
            this._grpTopLeft.TabStop = false;
            // 
            // _grpTopRight
            // 
            this._grpTopRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpTopRight.Location = new System.Drawing.Point(392, 6);
            this._grpTopRight.Name = "_grpTopRight";
            this._grpTopRight.Size = new System.Drawing.Size(465, 411);
            this._grpTopRight.TabIndex = 2;
            this._grpTopRight.TabStop = false;
            // 
            // _grpBottomLeft
            // 
            this._grpBottomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._grpBottomLeft.Location = new System.Drawing.Point(6, 201);
            this._grpBottomLeft.Name = "_grpBottomLeft";
            this._grpBottomLeft.Size = new System.Drawing.Size(380, 216);
            this._grpBottomLeft.TabIndex = 2;
            this._grpBottomLeft.TabStop = false;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(892, 557);
            this.Controls.Add(this.tabIO_Ctrl);
            this.Controls.Add(this._btnHelp);
            this.Controls.Add(this._btnProfManager);
            this.Controls.Add(this._btnLoad);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnDefaultsAll);
            this.Controls.Add(this._btnRefreshAll);
            this.Controls.Add(this._btnApplyAll);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnDefaults);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration Settings";
            this.tabIO_Ctrl.ResumeLayout(false);
            this._tabIOPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
