/*
 * A modal settings dialog that hosts one or more controller panels for a wire set and routes its
 * command buttons to them. The constructor binds to the parent's active MDI child, subscribes to
 * its profile event (Dispose removes the handler) and, for a CCD controller, docks it into a
 * dedicated panel. ShowDialog(LpaSet) records the selected set, refreshes every controller,
 * selects the matching tab and listens for controller setting changes only while the dialog is
 * shown. Apply, load, save and defaults first check privileges for every controller, then push
 * values to each controller and to any advanced-wire tab pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

using WireScan.Settings;

using System.Threading;


namespace WireScan
{
    internal partial class DialogForm : Form, Talrenix.Utilities.ITranslatable
    {
        /// <summary>
        /// Controllers shown by the dialog, taken from the constructor's info; most handlers
        /// iterate all of them, and index 0 decides the CCD layout.
        /// </summary>
        private Talrenix.Lpa.Controller.ILpaController[] _baseControllers;
        /// <summary>
        /// Dispose removes the profile handler added to this form in the constructor.
        /// </summary>
        private ImageForm _parent;                       // parent Form reference
        /// <summary>
        /// Set that Apply writes to; replaced when another wire tab is selected.
        /// </summary>
        private Talrenix.Lpa.Library.LpaSet _curSet;                  // current wire selected
        /// <summary>
        /// 1-based, matching LpaSet.WireNumber.
        /// </summary>
        private int _wireNumber;                         // wire number of current wire selected
        private Talrenix.Lpa.Library.LpaModel _model;
        private TabControl _tcsets;
        /// <summary>
        /// Raised by any controller setting change while the dialog is shown; copied to the set on
        /// Apply and cleared by Save.
        /// </summary>
        private bool _controlChangesPending;
        /// <summary>
        /// Profile path loaded or chosen for saving but not yet applied; Apply stores it as the
        /// current wire's profile file name when non-empty.
        /// </summary>
        private string _tempProfileLoaded;                // for temporary loading of profile file.

        public DialogForm( Form parent, SettingsControlInfo info )
        {
            InitializeComponent();
            // Settings apply to the window that is active inside the parent, not to the parent
            // form itself.
            _parent = (ImageForm)parent.ActiveMdiChild;
            _model = _parent.LpaModel;

            // Reload all controllers whenever the image form raises its profile event.
            _parent.RaiseEvent_CreateProfileAlert += new ImageForm.CreateProfileAlert( OnProfileLoaded );
            // Buttons start visible; HideCmdButtons is read again in ShowDialog, so it can be
            // changed before that call.
            HideCmdButtons = false;
            Program.SetIcon( this, Properties.Resources.wrench_orange );

            _baseControllers = info.Controls;
            // Apply is only enabled while the model is connected.
            _btnApply.Enabled = info.Model.Connected;

            // A CCD controller in the first slot gets its own layout: the given size plus 20
            // pixels of height, no Advanced button, and the control filling the CCD panel.
            if (_baseControllers[0] is CcdSettingsControl)
            {
                Size = info.Size;
                base.Height += 20;
                _btnAdvanced.Visible = false;
                this._panCCD.Visible = true;
                this._panCCD.BringToFront();
                (_baseControllers[0] as CcdSettingsControl).Dock = DockStyle.Fill;
                (_baseControllers[0] as CcdSettingsControl).Padding = new Padding(5);
                (_baseControllers[0] as CcdSettingsControl).Parent = _panCCD;
                (_baseControllers[0] as CcdSettingsControl).BorderStyle = BorderStyle.None;
            }

            this.Text = info.Title;
            // Translate overwrites the designer button texts, so any later text change must come
            // after this call.
            Translate( Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo );

            if ( _baseControllers.Length == 1 )
            {
                // With a single controller, its own buttons are hidden so only the dialog's
                // command buttons remain.
                _baseControllers[0].Controller.ShowButtons = false;
            }

        }

        public LpaSet GetCurrentLpaSet()
        {
            return _curSet;
        }

        /// <summary>
        /// Brings the selected tab's advanced control to front and makes the first model set with
        /// the matching wire number current; tab index 2 selects wire 3. If no set matches, _curSet
        /// keeps its previous value.
        /// </summary>
        private void tcsets_SelectedIndexChanged( object sender, EventArgs e )
        {
            TabControl tcsets = sender as TabControl;
            if ( tcsets != null )
            {
                (tcsets.SelectedTab.Tag as AdvancedWireController).Control.BringToFront();

                _wireNumber = tcsets.SelectedIndex + 1;
                
                foreach ( Talrenix.Lpa.Library.LpaSet set in _model.Sets )
                {
                    if ( set.WireNumber == _wireNumber )
                    {
                        _curSet = set;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Both arguments are ignored; each controller reloads with a null profile.
        /// </summary>
        private void OnProfileLoaded(bool disabled, string userName)
        {
            foreach ( ILpaController base_control in _baseControllers )
            {
                base_control.Controller.RefreshData( null );
            }
        }

        /// <summary>
        /// Any exception here, including one raised during the modal loop, shows an
        /// invalid-parameters message and returns Abort.
        /// </summary>
        public DialogResult ShowDialog( LpaSet selectedSet )
        {
            try
            {
                _curSet = selectedSet;
                _wireNumber = selectedSet.WireNumber;

                // Every command button except Close and Advanced follows HideCmdButtons.
                _btnInspection.Visible = !HideCmdButtons;
                _btnDefaults.Visible = !HideCmdButtons;
                _btnProfManager.Visible = !HideCmdButtons;
                _btnApply.Visible = !HideCmdButtons;
                _btnSave.Visible = !HideCmdButtons;
                _btnLoad.Visible = !HideCmdButtons;
                _btnHelp.Visible = !HideCmdButtons;

                if ( HideCmdButtons )
                {
                    // Moves the controller panel up into the space of the hidden top buttons and
                    // relabels Cancel as Close.
                    _panel.Top = 10;
                    _btnCancel.Text = Program.RM.GetString( "form_Close" );
                }

                foreach (ILpaController base_control in _baseControllers)
                {
                    // Each controller reloads, along with its advanced page when it sits on a tab;
                    // the tab of the controller bound to the selected set becomes the visible one.
                    base_control.Controller.RefreshData( null );

                	TabPage tpPage = GetTabPage( base_control.Controller.Control );

                    if ( tpPage != null )
                    {
                    	(tpPage.Tag as AdvancedWireController).RefreshData( null );
                    }

                	if (base_control.Controller.LpaSet == selectedSet)
                    {
                        tpPage = GetTabPage( base_control.Controller.Control );
                        if ( tpPage != null )
                        {
                            TabControl tcpages = tpPage.Parent as TabControl;
                            if (tcpages != null)
                            {
                                tcpages.SelectedTab = tpPage;

                                (tpPage.Tag as AdvancedWireController).Control.BringToFront();
                            }
                        }
                    }
                }

                // The handler is attached only for the modal lifetime and removed once ShowDialog
                // returns.
                Controller.ControllerSettingChanged += new Controller.ChangedEventHandler( OnControllerSettingChanged );

                DialogResult result = base.ShowDialog();

                Controller.ControllerSettingChanged -= new Controller.ChangedEventHandler( OnControllerSettingChanged );

                return result;

            }
            catch ( Exception )
            {
                LpaMessages.InvalidParameters();
                return DialogResult.Abort;
            }
        }

        void OnControllerSettingChanged( int wireIdx, EventArgs e )
        {
            _controlChangesPending = true;
        }

        /// <summary>
        /// Walks up the parent chain and returns the nearest TabPage ancestor, or null when the top
        /// is reached without one.
        /// </summary>
        private TabPage GetTabPage( Control c )
        {
            if ( c.Parent != null )
            {
                TabPage tpPage = c.Parent as TabPage;

                if ( tpPage != null )
                {
                    return tpPage;
                }
                else
                    return GetTabPage( c.Parent );
            }
            return null;
        }

        #region ITranslatable Implementation

        /// <summary>
        /// Replaces each button caption with its resource string; Cancel gets form_Cancel here, and
        /// ShowDialog switches it to form_Close when buttons are hidden.
        /// </summary>
        public void Translate( Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture )
        {
            _btnCancel.Text = resources.GetString( "form_Cancel" );
            _btnSave.Text = resources.GetString( "form_Save" );
            _btnLoad.Text = resources.GetString( "form_Load" );
            _btnProfManager.Text = resources.GetString( "form_ProfileManager" );
            _btnInspection.Text = resources.GetString( "dialog_InspectionMode" );
            _btnAdvanced.Text = resources.GetString( "i_Advanced" );
            _btnHelp.Text = resources.GetString( "i_Help" );

            _btnDefaults.Text = resources.GetString( "form_Defaults" );
            _btnApply.Text = resources.GetString( "dialog_Apply" );

        }

        #endregion

        #region Events

        private void OnResetDefaults( object sender, EventArgs e )
        {
            if ( HasPrivileges() )
                ResetToleranceCheck();
        }

        /// <summary>
        /// Asks for confirmation with No as the default; on Yes, tolerance controllers restore
        /// defaults and every controller's advanced page resets. Returns true only if at least one
        /// tolerance controller was reset, so a No answer returns false.
        /// </summary>
        private bool ResetToleranceCheck()
        {
            bool resetDone = false;

            if ( MessageBox.Show( Talrenix.Lpa.Library.LpaOps.RM.GetString( "i_MsgDefaults" ), "WireScan.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
            {
                foreach ( ILpaController base_control in _baseControllers )
                {
                    // do setting specific defaults in ToleranceController class
                    ToleranceController tolControl = base_control.Controller as ToleranceController;
                    if ( tolControl != null )
                    {
                        tolControl.OnDefaults();
                        resetDone = true;
                    }

                    TabPage tpPage = GetTabPage( base_control.Controller.Control );

                    if ( tpPage != null )
                    {
                        (tpPage.Tag as AdvancedWireController).ResetDefaults();
                    }
                }
            }
            return resetDone;
        }

        /// <summary>
        /// Order matters: profile name, set flags, each controller's Apply, then advanced tabs.
        /// Sets OK, which closes the dialog, only when the sender's Tag is "Apply"; when Save calls
        /// this its button Tag is "Save", so Save sets the result itself.
        /// </summary>
        private void OnApplySettings( object sender, EventArgs e )
        {
            if ( !HasPrivileges() )
                return;

            if ( !string.IsNullOrEmpty( _tempProfileLoaded ) )
            {
                // Wire numbers are 1-based, so wire 3 writes slot 2.
                _model.Registry.ProfileFileName[_curSet.WireNumber - 1] = _tempProfileLoaded;
            }

            _curSet.AnalysisSettingApplied = true;

            _curSet.SettingChangesPending = _controlChangesPending;

            foreach ( ILpaController base_control in _baseControllers )
            {
                base_control.Controller.Apply();
            }

            // Advanced tabs are applied only for non-CCD dialogs that have a tab control.
            if ( !IsCcdController && this._tcsets != null )
            {
                foreach ( TabPage tabPage in this._tcsets.TabPages )
                {
                    (tabPage.Tag as AdvancedWireController).Apply();
                }
            }

            Button btn = sender as Button;
            if ( btn != null && btn.Tag as string == "Apply" )
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Requires CheckAuthorization to pass for every controller; the first refusal returns
        /// false at once, and an empty controller array returns true.
        /// </summary>
        private bool HasPrivileges()
        {
            foreach ( ILpaController base_control in _baseControllers )
            {
                if ( !Program.CheckAuthorization( base_control.Controller.HasPrivileges ) )
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        public bool HideCmdButtons { get; set; }

        /// <summary>
        /// Read by Apply to skip the advanced tabs.
        /// </summary>
        public bool IsCcdController { get; set; }

        #region Advanced Events

        /// <summary>
        /// Loads the chosen profile into all controllers and advanced tabs without applying it. A
        /// null result returns quietly unless it was an XML error.
        /// </summary>
        private void OnLoadProfile( object sender, EventArgs e )
        {
            if ( !HasPrivileges() )
                return;

            using (Forms.ProfileSelectionForm form = new Forms.ProfileSelectionForm(Program.Container, Program.Settings.FilterProfile, Forms.ProfileMode.Modify, false) )
            {
                if ( form.ShowDialog() == DialogResult.OK )
                {
                    bool isXmlError;
                    ILpaProfile set;

                    set = LpaXmlConfig.LoadFromXml( form.ProfilePath, out isXmlError );

                    if ( set == null )
                    {
                        if ( isXmlError )
                        {
                            LpaMessages.InvalidProfile();
                            Program.PromptXmlFileError( form.ProfilePath );
                        }
                        return;
                    }

                    foreach ( ILpaController baseControl in _baseControllers )
                    {
                        baseControl.Controller.RefreshData( set );
                    }

                    if ( this._tcsets != null )
                    {
                        foreach ( TabPage tabPage in this._tcsets.TabPages )
                        {
                            (tabPage.Tag as AdvancedWireController).RefreshData( set );
                        }
                    }

                    // GetExtension keeps the leading dot and the comparison is case-sensitive, so
                    // the path is only remembered for Apply when the extension matches the filter
                    // setting exactly.
                    if ( Path.GetExtension( form.ProfilePath ) == Program.Settings.FilterProfile )
                    {
                        this._tempProfileLoaded = form.ProfilePath;
                    }

                    LpaMessages.ProfileLoaded();
                }
            }
        }

        /// <summary>
        /// Applies settings under the chosen file name, re-analyzes the measurements and closes
        /// with OK.
        /// </summary>
        private void OnProfileSave( object sender, EventArgs e )
        {
            if ( !HasPrivileges() )
                return;

            using ( Forms.ProfileSelectionForm form = new Forms.ProfileSelectionForm( Program.Container, Program.Settings.FilterProfile, Forms.ProfileMode.Save, false ) )
            {
                if ( form.ShowDialog() == DialogResult.OK )
                {
                    // Cleared before Apply, so the set is stored with no pending changes.
                    _controlChangesPending = false;

                    _tempProfileLoaded = form.ProfilePath;
                    OnApplySettings( sender, e ); // sets profile filename as well.
                    // Short pause between applying and reading measurements back.
                    System.Threading.Thread.Sleep( 100 );

                    Program.AnalyzeReadMeasurements( _model, true );

                    _controlChangesPending = false;

                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Opens profile selection in advanced mode; the result is ignored and this dialog's state
        /// does not change.
        /// </summary>
        private void OnImportExport( object sender, EventArgs e )
        {
            if ( !HasPrivileges() )
                return;

            using ( Forms.ProfileSelectionForm form = new Forms.ProfileSelectionForm( Program.Container, Program.Settings.FilterProfile, Forms.ProfileMode.Advanced, false ) )
            {
                form.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// A Retry result from inspection mode becomes this dialog's result, which closes it.
        /// </summary>
        private void OnIspectionMode( object sender,  EventArgs e )
        {
            using ( InspectionModeForm form = new InspectionModeForm( _curSet ) )
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if ( form.ShowDialog() == DialogResult.Retry )
                {
                    DialogResult = DialogResult.Retry;
                }
            }
        }

        private void OnHelp( object sender, EventArgs e )
        {
            Program.OpenHelpManual();
        }

        /// <summary>
        /// Shows or hides the advanced group; with no argument it shows it.
        /// </summary>
        public void OnShowAdvancedPanel( bool showAdv = true )
        {
            _grpAdvanced.Visible = showAdv;
        }

        /// <summary>
        /// One-way: the button hides itself and reveals the group, and nothing in this form shows
        /// it again.
        /// </summary>
        private void _btnAdvanced_Click( object sender, EventArgs e )
        {
            _btnAdvanced.Visible = false;
            OnShowAdvancedPanel();
        }
    }
}
