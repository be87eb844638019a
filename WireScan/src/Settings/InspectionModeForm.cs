/*
 * Lets the user choose an analysis mode in a modal dialog, either by clicking a radio button or by
 * clicking a picture whose Tag holds an AnalysisMode, which checks the matching radio button. The
 * constructor builds an InspectionModeController over the given LpaSet and hooks its
 * ErrorCodeOnApply event to a static ImageForm handler, which Dispose unhooks. On Apply, the
 * checked radio button picks the mode and its text is shown in a confirmation box. Only OK there
 * closes the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using System.Globalization;
using WireScan.Forms;
using Talrenix.Lpa.Protocol;

namespace WireScan.Settings
{
	/// <summary>
	/// Select inspection mode form.
	/// </summary>
	public partial class InspectionModeForm : Form, ITranslatable
	{
        /// <summary>
        /// Created once in the constructor with the set and this form. Exposed through Controller
        /// and used by Translate.
        /// </summary>
        private InspectionModeController _c;

        /// <summary>
        /// The LPA controller of this pop-up form dialog.
        /// </summary>
        public Controller Controller { get { return _c; } }

        public Control Control { get { return this; } }

        public bool EnableApply = true;

        /// <summary>
        /// Form constructor.
        /// </summary>
		public InspectionModeForm( LpaSet set )
		{
            InitializeComponent();

            // Apply has no DialogResult in the designer, so the dialog stays open unless OnApply
            // sets one. Cancel closes through its own DialogResult and the form's CancelButton.
            _btnApply.Click += OnApply;
            _btnCancel.Click += OnCancel;

            _c = new InspectionModeController( set, this );
            // Undone in Dispose.
            _c.ErrorCodeOnApply += ImageForm._onControllerErrorCodeOnApply;

            _c.RefreshData( null );

            Text = Program.RM.GetString( "dialog_InspectionMode" );
            _btnCancel.Text = Program.RM.GetString( "form_Cancel" );

            // Each picture that shares pictureBox1_Click needs a tag here, because the handler
            // unboxes Tag to AnalysisMode and a null tag would throw.
            _picStripOvrLen.Tag = AnalysisMode.OverLength;
            _picSealOnly.Tag = AnalysisMode.Seal;
            _picSealStrip.Tag = AnalysisMode.SealStrip;
            _picStripSlug.Tag = AnalysisMode.StripSlug;
            _picStripOnly.Tag = AnalysisMode.Strip;
            _picNoStrip.Tag = AnalysisMode.NoStrip;
            _picSealNoStrip.Tag = AnalysisMode.SealNoStrip;
            _picBigSeal.Tag = AnalysisMode.BigSeal;

            // The designer hides these four controls; here they are shown or hidden as a group.
            bool isValid = false;
            isValid = ValidateCertificate();
            _picNoStrip.Visible = isValid;
            _rdoNoStrip.Visible = isValid;
            _picSealNoStrip.Visible = isValid;
            _rdoSealNoStrip.Visible = isValid;
		}

        /// <summary>
        /// Returns true in every case, so the no-strip choices are always shown.
        /// </summary>
        private bool ValidateCertificate()
        {
            return true;
        }

        private void OnCancel( object sender, EventArgs e )
        {
            DialogResult = DialogResult.Cancel;
        }

        private void OnApply( object sender, EventArgs e )
        {
            // newmode starts as SealStrip, but it is only used once mode has been set from a
            // checked button.
            string mode = null;
            AnalysisMode newmode = AnalysisMode.SealStrip;
            // All radio buttons share the form as parent, so at most one is checked and this order
            // never has to break a tie.
            if ( _rdoOverLen.Checked )
            {
                mode = _rdoOverLen.Text;
                newmode = AnalysisMode.OverLength;
            }
            else if ( _rdoSeal.Checked )
            {
                mode = _rdoSeal.Text;
                newmode = AnalysisMode.Seal;
            }
            else if ( _rdoSealStrip.Checked )
            {
                mode = _rdoSealStrip.Text;
                newmode = AnalysisMode.SealStrip;
            }
            else if ( _rdoSlug.Checked )
            {
                mode = _rdoSlug.Text;
                newmode = AnalysisMode.StripSlug;
            }
            else if ( _rdoStrip.Checked )
            {
                mode = _rdoStrip.Text;
                newmode = AnalysisMode.Strip;
            }
            else if(_rdoNoStrip.Checked)
            {
                mode = _rdoNoStrip.Text;
                newmode = AnalysisMode.NoStrip;
            }
            else if (_rdoSealNoStrip.Checked)
            {
                mode = _rdoSealNoStrip.Text;
                newmode = AnalysisMode.SealNoStrip;
            }
            else if (_rdoBigSeal.Checked)
            {
                mode = _rdoBigSeal.Text;
                newmode = AnalysisMode.BigSeal;
            }
            // If no button is checked, or the checked one has empty Text, nothing happens and the
            // dialog stays open.
            if ( !string.IsNullOrEmpty( mode ) )
            {
                // For example, a button text of "Seal" becomes "Seal?" followed by a new line and
                // the translated defaults message.
                mode += "?" + Environment.NewLine + Program.RM.GetString("msg_DefaultsWillLoaded");
                FormMsgBox msg = new FormMsgBox( Program.RM.GetString( "UM_Confirm" ),
                    mode, newmode );
                // FormMsgBox receives the chosen mode along with the prompt text.
                if ( msg.ShowDialog( this ) == DialogResult.OK )
                {
                    DialogResult = DialogResult.OK;
                }
                else
                    DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Translate interface.
        /// </summary>
        public void Translate( Talrenix.Utilities.ResourceManager resources, CultureInfo culture )
        {
            _c.Translate( resources, culture );
        }

        /// <summary>
        /// Shared by all eight pictures. Checking a radio button only selects the mode; nothing is
        /// applied until Apply.
        /// </summary>
        private void pictureBox1_Click( object sender, EventArgs e )
        {
            PictureBox box = sender as PictureBox;
            if ( box != null )
            {
                switch ( (AnalysisMode)box.Tag )
                {
                    case AnalysisMode.OverLength:
                        _rdoOverLen.Checked = true;
                        break;
                    case AnalysisMode.Seal:
                        _rdoSeal.Checked = true;
                        break;
                    case AnalysisMode.SealStrip:
                        _rdoSealStrip.Checked = true;
                        break;
                    case AnalysisMode.Strip:
                        _rdoStrip.Checked = true;
                        break;
                    case AnalysisMode.StripSlug:
                        _rdoSlug.Checked = true;
                        break;
                    case AnalysisMode.NoStrip:
                        _rdoNoStrip.Checked = true;
                        break;
                    case AnalysisMode.SealNoStrip:
                        _rdoSealNoStrip.Checked = true;
                        break;
                    case AnalysisMode.BigSeal:
                        _rdoBigSeal.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Unhooks the controller event before the form's components are disposed. components may
        /// be null because the designer never assigns it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            _c.ErrorCodeOnApply -= ImageForm._onControllerErrorCodeOnApply;
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
	}
}
