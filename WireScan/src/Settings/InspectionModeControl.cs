/*
 * Hosts five radio buttons for choosing an inspection mode and passes the work to an
 * InspectionModeController built from an LpaSet. Designer code creates the buttons first, then the
 * constructor creates the controller and gives it this view. Translate and the Controller property
 * both forward to that controller. All five buttons share this control as their parent, so
 * WinForms lets only one be checked at a time.
 */
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Settings
{
    public class InspectionModeControl : System.Windows.Forms.UserControl, ILpaController, ITranslatable
    {
        #region Class Members
        /// <summary>
        /// Assigned only in the constructor and never replaced, so Controller and Translate always
        /// reach the same instance.
        /// </summary>
        private InspectionModeController _c;
        private System.ComponentModel.IContainer components;		// Required designer variable.
        private System.Windows.Forms.RadioButton _rdoSealStrip;
        private System.Windows.Forms.RadioButton _rdoSeal;
        private System.Windows.Forms.RadioButton _rdoOverLen;
        private System.Windows.Forms.RadioButton _rdoSlug;
        private System.Windows.Forms.RadioButton _rdoStrip;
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
        public InspectionModeControl(LpaSet set)
        {
            // This call is required by the Windows.Forms designer.
            InitializeComponent();

            // Create and initialize the controller
            _c = new InspectionModeController(set, this);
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
            // disposing is true only on an explicit Dispose call, so designer components are
            // released only then, while base.Dispose runs in both cases.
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
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._rdoSealStrip = new System.Windows.Forms.RadioButton();
            this._rdoSeal = new System.Windows.Forms.RadioButton();
            this._rdoOverLen = new System.Windows.Forms.RadioButton();
            this._rdoSlug = new System.Windows.Forms.RadioButton();
            this._rdoStrip = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _rdoSealStrip
            // 
            this._rdoSealStrip.AutoSize = true;
            this._rdoSealStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoSealStrip.Location = new System.Drawing.Point(30, 96);
            this._rdoSealStrip.Name = "_rdoSealStrip";
            this._rdoSealStrip.Size = new System.Drawing.Size(14, 13);
            this._rdoSealStrip.TabIndex = 2;
            this._rdoSealStrip.TabStop = true;
            this._rdoSealStrip.UseVisualStyleBackColor = true;
            // 
            // _rdoSeal
            // 
            this._rdoSeal.AutoSize = true;
            this._rdoSeal.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoSeal.Location = new System.Drawing.Point(30, 64);
            this._rdoSeal.Name = "_rdoSeal";
            this._rdoSeal.Size = new System.Drawing.Size(14, 13);
            this._rdoSeal.TabIndex = 1;
            this._rdoSeal.TabStop = true;
            this._rdoSeal.UseVisualStyleBackColor = true;
            // 
            // _rdoOverLen
            // 
            this._rdoOverLen.AutoSize = true;
            this._rdoOverLen.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoOverLen.Location = new System.Drawing.Point(30, 128);
            this._rdoOverLen.Name = "_rdoOverLen";
            this._rdoOverLen.Size = new System.Drawing.Size(14, 13);
            this._rdoOverLen.TabIndex = 3;
            this._rdoOverLen.TabStop = true;
            this._rdoOverLen.UseVisualStyleBackColor = true;
            // 
            // _rdoSlug
            // 
            this._rdoSlug.AutoSize = true;
            this._rdoSlug.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoSlug.Location = new System.Drawing.Point(30, 160);
            this._rdoSlug.Name = "_rdoSlug";
            this._rdoSlug.Size = new System.Drawing.Size(14, 13);
            this._rdoSlug.TabIndex = 4;
            this._rdoSlug.TabStop = true;
            this._rdoSlug.UseVisualStyleBackColor = true;
            // 
            // _rdoStrip
            // 
            this._rdoStrip.AutoSize = true;
            this._rdoStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoStrip.Location = new System.Drawing.Point(30, 32);
            this._rdoStrip.Name = "_rdoStrip";
            this._rdoStrip.Size = new System.Drawing.Size(14, 13);
            this._rdoStrip.TabIndex = 0;
            this._rdoStrip.TabStop = true;
            this._rdoStrip.UseVisualStyleBackColor = true;
            // 
            // InspectionModeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._rdoStrip);
            this.Controls.Add(this._rdoSlug);
            this.Controls.Add(this._rdoOverLen);
            this.Controls.Add(this._rdoSealStrip);
            this.Controls.Add(this._rdoSeal);
            this.Name = "InspectionModeControl";
            this.Size = new System.Drawing.Size(290, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
