/*
 * Offers a choice between two radio buttons, singles and doubles, backed by a MachineController
 * built from an LpaModel rather than an LpaSet. Designer code builds the buttons first, then the
 * constructor creates the controller and gives it this view. Translation and the Controller
 * property forward to that controller. Both buttons sit directly on this control, so checking one
 * clears the other.
 */
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Settings
{
    public class MachineCapacityControl : System.Windows.Forms.UserControl, ITranslatable, ILpaController
    {
        #region Class Members
        private MachineController _c;
        private System.ComponentModel.IContainer components;		// Required designer variable.
        /// <summary>
        /// _rdoSingles sits at y 57 with tab index 0, and _rdoDoubles sits 32 pixels lower at y 89
        /// with index 1, so keyboard order follows screen order; neither button gets text here.
        /// </summary>
        private System.Windows.Forms.RadioButton _rdoSingles;
        private System.Windows.Forms.RadioButton _rdoDoubles;
        #endregion

        #region Public Controller class
        //--------------------------------------------------------------------------------------------
        public Controller Controller
        {
            get { return _c; }
        }
        #endregion

        #region Constructor/Dispose
        //--------------------------------------------------------------------------------------------
        public MachineCapacityControl(LpaModel model)
        {
            // This call is required by the Windows.Forms designer.
            InitializeComponent();

            // Create and initialize the controller
            _c = new MachineController(model, this);
        }
        //--------------------------------------------------------------------------------------------
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are freed only on an explicit Dispose; the base call always
            // runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        //--------------------------------------------------------------------------------------------
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._rdoSingles = new System.Windows.Forms.RadioButton();
            this._rdoDoubles = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _rdoSingles
            // 
            this._rdoSingles.AutoSize = true;
            this._rdoSingles.Location = new System.Drawing.Point(66, 57);
            this._rdoSingles.Name = "_rdoSingles";
            this._rdoSingles.Size = new System.Drawing.Size(14, 13);
            this._rdoSingles.TabIndex = 0;
            this._rdoSingles.TabStop = true;
            this._rdoSingles.UseVisualStyleBackColor = true;
            // 
            // _rdoDoubles
            // 
            this._rdoDoubles.AutoSize = true;
            this._rdoDoubles.Location = new System.Drawing.Point(66, 89);
            this._rdoDoubles.Name = "_rdoDoubles";
            this._rdoDoubles.Size = new System.Drawing.Size(14, 13);
            this._rdoDoubles.TabIndex = 1;
            this._rdoDoubles.TabStop = true;
            this._rdoDoubles.UseVisualStyleBackColor = true;
            // 
            // MachineCapacityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._rdoDoubles);
            this.Controls.Add(this._rdoSingles);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MachineCapacityControl";
            this.Size = new System.Drawing.Size(341, 172);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
