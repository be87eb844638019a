using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Settings
{
    public class InputsControl : UserControl, ILpaController, ITranslatable
    {
        #region Fields

        public Controller Controller
        {
            get { return _c; }
        }

        #endregion

        #region Constructors

        public InputsControl(LpaModel model, int number)
        {
            InitializeComponent();

            _c = new InputsController(model, number, this);
        }


        #endregion

        #region Methods

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }

        #endregion

        #region Fields

        InputsController _c;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null)) components.Dispose();			
			base.Dispose( disposing );
		}

		#region UI Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._lblInput1EdgeActive = new System.Windows.Forms.Label();
			this._cmbInput1EdgeActive = new System.Windows.Forms.ComboBox();
			this._lblInput1EdgeMode = new System.Windows.Forms.Label();
			this._cmbInput1EdgeMode = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// _lblInput1EdgeActive
			// 
			this._lblInput1EdgeActive.Location = new System.Drawing.Point(3, 41);
			this._lblInput1EdgeActive.Name = "_lblInput1EdgeActive";
			this._lblInput1EdgeActive.Size = new System.Drawing.Size(118, 27);
			this._lblInput1EdgeActive.TabIndex = 2;
			this._lblInput1EdgeActive.Text = "Active";
			// 
			// _cmbInput1EdgeActive
			// 
			this._cmbInput1EdgeActive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbInput1EdgeActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbInput1EdgeActive.FormattingEnabled = true;
			this._cmbInput1EdgeActive.Location = new System.Drawing.Point(127, 38);
			this._cmbInput1EdgeActive.Name = "_cmbInput1EdgeActive";
			this._cmbInput1EdgeActive.Size = new System.Drawing.Size(156, 26);
			this._cmbInput1EdgeActive.TabIndex = 3;
			this._cmbInput1EdgeActive.Tag = "Input1EdgeActive";
			// 
			// _lblInput1EdgeMode
			// 
			this._lblInput1EdgeMode.Location = new System.Drawing.Point(3, 9);
			this._lblInput1EdgeMode.Name = "_lblInput1EdgeMode";
			this._lblInput1EdgeMode.Size = new System.Drawing.Size(118, 22);
			this._lblInput1EdgeMode.TabIndex = 0;
			this._lblInput1EdgeMode.Text = "Mode";
			// 
			// _cmbInput1EdgeMode
			// 
			this._cmbInput1EdgeMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._cmbInput1EdgeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbInput1EdgeMode.FormattingEnabled = true;
			this._cmbInput1EdgeMode.Location = new System.Drawing.Point(127, 6);
			this._cmbInput1EdgeMode.Name = "_cmbInput1EdgeMode";
			this._cmbInput1EdgeMode.Size = new System.Drawing.Size(156, 26);
			this._cmbInput1EdgeMode.TabIndex = 1;
			this._cmbInput1EdgeMode.Tag = "Input1EdgeMode";
			// 
			// InputsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._cmbInput1EdgeMode);
			this.Controls.Add(this._lblInput1EdgeMode);
			this.Controls.Add(this._cmbInput1EdgeActive);
			this.Controls.Add(this._lblInput1EdgeActive);
			this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "InputsControl";
			this.Size = new System.Drawing.Size(286, 70);
			this.ResumeLayout(false);
		}
		#endregion

		private Label _lblInput1EdgeActive;
		private ComboBox _cmbInput1EdgeActive;
		private Label _lblInput1EdgeMode;
		private ComboBox _cmbInput1EdgeMode;
			

		#endregion
	}
}
