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

            _btnApply.Click += OnApply;
            _btnCancel.Click += OnCancel;

            _c = new InspectionModeController( set, this );
            _c.ErrorCodeOnApply += ImageForm._onControllerErrorCodeOnApply;

            // Loads the controller's data once, before the form is shown.
            _c.RefreshData( null );

            Text = Program.RM.GetString( "dialog_InspectionMode" );
            _btnCancel.Text = Program.RM.GetString( "form_Cancel" );

            // The click handler unboxes Tag to AnalysisMode, so every picture wired to it needs a
            // tag set here before it can be clicked, or the cast throws.
            _picStripOvrLen.Tag = AnalysisMode.OverLengthStrip;
            _picSealOnly.Tag = AnalysisMode.SealOnly;
            _picSealStrip.Tag = AnalysisMode.SealAndStrip;
            _picStripSlug.Tag = AnalysisMode.StripePartone;
            _picStripOnly.Tag = AnalysisMode.StripOnly;
            _picNoStrip.Tag = AnalysisMode.NoStripeWire;
            _picSealNoStrip.Tag = AnalysisMode.NoStripeSeal;
            _picBigSeal.Tag = AnalysisMode.BigSealOnly;

            // These two mode pairs start hidden and are shown only when the check passes; a
            // picture and its option must stay visible together.
            bool isValid = false;
            isValid = ValidateCertificate();
            _picNoStrip.Visible = isValid;
            _rdoNoStrip.Visible = isValid;
            _picSealNoStrip.Visible = isValid;
            _rdoSealNoStrip.Visible = isValid;
		}

        private bool ValidateCertificate()
        {
            return true;
        }

        private void OnCancel( object sender, EventArgs e )
        {
            // The designer already gives the Cancel button a Cancel result, so this repeats it and
            // keeps the same outcome.
            DialogResult = DialogResult.Cancel;
        }

        private void OnApply( object sender, EventArgs e )
        {
            string mode = null;
            // Stays unused unless an option is checked, since the null mode skips the
            // confirmation.
            AnalysisMode newmode = AnalysisMode.SealAndStrip;
            if ( _rdoOverLen.Checked )
            {
                mode = _rdoOverLen.Text;
                newmode = AnalysisMode.OverLengthStrip;
            }
            else if ( _rdoSeal.Checked )
            {
                mode = _rdoSeal.Text;
                newmode = AnalysisMode.SealOnly;
            }
            else if ( _rdoSealStrip.Checked )
            {
                mode = _rdoSealStrip.Text;
                newmode = AnalysisMode.SealAndStrip;
            }
            else if ( _rdoSlug.Checked )
            {
                mode = _rdoSlug.Text;
                newmode = AnalysisMode.StripePartone;
            }
            else if ( _rdoStrip.Checked )
            {
                mode = _rdoStrip.Text;
                newmode = AnalysisMode.StripOnly;
            }
            else if(_rdoNoStrip.Checked)
            {
                mode = _rdoNoStrip.Text;
                newmode = AnalysisMode.NoStripeWire;
            }
            else if (_rdoSealNoStrip.Checked)
            {
                mode = _rdoSealNoStrip.Text;
                newmode = AnalysisMode.NoStripeSeal;
            }
            else if (_rdoBigSeal.Checked)
            {
                mode = _rdoBigSeal.Text;
                newmode = AnalysisMode.BigSealOnly;
            }
            // Apply does nothing and the dialog stays open when no option is checked or the
            // checked option's text is empty, because mode stays null or empty.
            if ( !string.IsNullOrEmpty( mode ) )
            {
                // The confirmation text is the option's label plus a question mark, a new line,
                // and a note that defaults will be reloaded.
                mode += "?" + Environment.NewLine + Program.RM.GetString("msg_DefaultsWillLoaded");
                FormMsgBox msg = new FormMsgBox( Program.RM.GetString( "UM_Confirm" ),
                    mode, newmode );
                // The box is owned by this dialog so it stays on top and blocks it while open.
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
        /// Clicking a picture checks its option. Options in the same container uncheck each other,
        /// so only one mode is checked at a time.
        /// </summary>
        private void pictureBox1_Click( object sender, EventArgs e )
        {
            PictureBox box = sender as PictureBox;
            if ( box != null )
            {
                switch ( (AnalysisMode)box.Tag )
                {
                    case AnalysisMode.OverLengthStrip:
                        _rdoOverLen.Checked = true;
                        break;
                    case AnalysisMode.SealOnly:
                        _rdoSeal.Checked = true;
                        break;
                    case AnalysisMode.SealAndStrip:
                        _rdoSealStrip.Checked = true;
                        break;
                    case AnalysisMode.StripOnly:
                        _rdoStrip.Checked = true;
                        break;
                    case AnalysisMode.StripePartone:
                        _rdoSlug.Checked = true;
                        break;
                    case AnalysisMode.NoStripeWire:
                        _rdoNoStrip.Checked = true;
                        break;
                    case AnalysisMode.NoStripeSeal:
                        _rdoSealNoStrip.Checked = true;
                        break;
                    case AnalysisMode.BigSealOnly:
                        _rdoBigSeal.Checked = true;
                        break;
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            // The handler lives on ImageForm, so unhooking it here keeps the controller's event
            // from calling it after the dialog is gone.
            _c.ErrorCodeOnApply -= ImageForm._onControllerErrorCodeOnApply;
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
	}
}
