/*
 * Shows strip tolerance settings as rows of a check box and two numeric fields, under a bold
 * inspection mode title and a mode picture. Everything is forwarded to a StripToleranceController
 * built from an LpaSet. Designer code builds the controls before the controller receives this
 * view. Clicking the inspection mode button calls OnDisplayInspMode, which asks the controller to
 * display the inspection mode, so that request travels from view to controller.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;
namespace WireScan.Settings
{
    public class StripToleranceControl : System.Windows.Forms.UserControl, ILpaController, ITranslatable
    {
        #region Class Members
        private StripToleranceController _c;
        private System.ComponentModel.IContainer components;		// Required designer variable.

        private System.Windows.Forms.CheckBox _chkCA;
        private System.Windows.Forms.CheckBox _chkSL;
        /// <summary>
        /// The numeric fields form two columns: x 215 under the "(- )" header and x 344 under "( +
        /// )", so suffix 1 is the minus column and suffix 2 the plus column. Rows run 31 pixels
        /// apart, with SL at y 48, CA at y 79 and WP at y 110, each with a check box at x 8.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _numSL1;
        private System.Windows.Forms.NumericUpDown _numSL2;
        private System.Windows.Forms.NumericUpDown _numCA2;
        private System.Windows.Forms.NumericUpDown _numCA1;
        private System.Windows.Forms.NumericUpDown _numWP1;
        private System.Windows.Forms.NumericUpDown _numWP2;
        private System.Windows.Forms.CheckBox _chkWP;
        private System.Windows.Forms.Label _lblInspectionMode;
        /// <summary>
        /// Starts hidden, so its row at y 142 shows no check box and takes no input while Visible
        /// stays false.
        /// </summary>
        private System.Windows.Forms.CheckBox _chkEns;
        private System.Windows.Forms.Button _cmdInspMode;
        private System.Windows.Forms.PictureBox _picMode;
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
        public StripToleranceControl(LpaSet set)
        {
            // This call is required by the Windows.Forms designer.
            InitializeComponent();

            // Create and initialize the controller
            _c = new StripToleranceController(set, this);
        }
        //--------------------------------------------------------------------------------------------
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }
        #endregion

        #region Event Handlers
        //--------------------------------------------------------------------------------------------
        private void OnHelp(object sender, System.EventArgs e)
        {
        }
        //--------------------------------------------------------------------------------------------
        private void OnDisplayInspMode(object sender, System.EventArgs e)
        {
            // The null check keeps a click from failing if it arrives while _c is still
            // unassigned.
            if (Controller != null) Controller.RequestDisplayInspectionMode();
        }
        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are freed only on an explicit Dispose; base.Dispose always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        //--------------------------------------------------------------------------------------------
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent()
		{
            this._chkCA = new System.Windows.Forms.CheckBox();
            this._chkSL = new System.Windows.Forms.CheckBox();
            this._numSL1 = new System.Windows.Forms.NumericUpDown();
            this._numSL2 = new System.Windows.Forms.NumericUpDown();
            this._numCA2 = new System.Windows.Forms.NumericUpDown();
            this._numCA1 = new System.Windows.Forms.NumericUpDown();
            this._numWP1 = new System.Windows.Forms.NumericUpDown();
            this._numWP2 = new System.Windows.Forms.NumericUpDown();
            this._chkWP = new System.Windows.Forms.CheckBox();
            this._lblInspectionMode = new System.Windows.Forms.Label();
            this._chkEns = new System.Windows.Forms.CheckBox();
            this._cmdInspMode = new System.Windows.Forms.Button();
            this._picMode = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblMinus
            // 
            label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(215, 5);
            label1.Name = "_lblMinus";
            label1.Size = new System.Drawing.Size(123, 20);
            label1.TabIndex = 12;
            label1.Text = "(\u00A0- )";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblPlus
            // 
            label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            label2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(344, 5);
            label2.Name = "_lblPlus";
            label2.Size = new System.Drawing.Size(123, 20);
            label2.TabIndex = 13;
            label2.Text = "( + )";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _chkCA
            // 
            this._chkCA.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this._chkCA.AutoSize = true;
            this._chkCA.Checked = true;
            this._chkCA.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkCA.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkCA.Location = new System.Drawing.Point(8, 80);
            this._chkCA.Name = "_chkCA";
            this._chkCA.Size = new System.Drawing.Size(15, 14);
            this._chkCA.TabIndex = 4;
            // 
            // _chkSL
            // 
            this._chkSL.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this._chkSL.AutoSize = true;
            this._chkSL.Checked = true;
            this._chkSL.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSL.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSL.Location = new System.Drawing.Point(8, 49);
            this._chkSL.Name = "_chkSL";
            this._chkSL.Size = new System.Drawing.Size(15, 14);
            this._chkSL.TabIndex = 1;
            // 
            // _numSL1
            // 
            this._numSL1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._numSL1.Location = new System.Drawing.Point(215, 48);
            this._numSL1.Name = "_numSL1";
            this._numSL1.Size = new System.Drawing.Size(123, 26);
            this._numSL1.TabIndex = 2;
            this._numSL1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSL2
            // 
            this._numSL2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._numSL2.Location = new System.Drawing.Point(344, 48);
            this._numSL2.Name = "_numSL2";
            this._numSL2.Size = new System.Drawing.Size(123, 26);
            this._numSL2.TabIndex = 3;
            this._numSL2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numCA2
            // 
            this._numCA2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._numCA2.Location = new System.Drawing.Point(344, 79);
            this._numCA2.Name = "_numCA2";
            this._numCA2.Size = new System.Drawing.Size(123, 26);
            this._numCA2.TabIndex = 6;
            this._numCA2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numCA1
            // 
            this._numCA1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._numCA1.Location = new System.Drawing.Point(215, 79);
            this._numCA1.Name = "_numCA1";
            this._numCA1.Size = new System.Drawing.Size(123, 26);
            this._numCA1.TabIndex = 5;
            this._numCA1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numWP1
            // 
            this._numWP1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._numWP1.Location = new System.Drawing.Point(215, 110);
            this._numWP1.Name = "_numWP1";
            this._numWP1.Size = new System.Drawing.Size(123, 26);
            this._numWP1.TabIndex = 8;
            this._numWP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numWP2
            // 
            this._numWP2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._numWP2.Location = new System.Drawing.Point(344, 110);
            this._numWP2.Name = "_numWP2";
            this._numWP2.Size = new System.Drawing.Size(123, 26);
            this._numWP2.TabIndex = 9;
            this._numWP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkWP
            // 
            this._chkWP.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this._chkWP.AutoSize = true;
            this._chkWP.Checked = true;
            this._chkWP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkWP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkWP.Location = new System.Drawing.Point(8, 111);
            this._chkWP.Name = "_chkWP";
            this._chkWP.Size = new System.Drawing.Size(15, 14);
            this._chkWP.TabIndex = 7;
            // 
            // _lblInspectionMode
            // 
            this._lblInspectionMode.AutoSize = true;
            this._lblInspectionMode.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblInspectionMode.Location = new System.Drawing.Point(4, 4);
            this._lblInspectionMode.Name = "_lblInspectionMode";
            this._lblInspectionMode.Size = new System.Drawing.Size(132, 22);
            this._lblInspectionMode.TabIndex = 0;
            this._lblInspectionMode.Text = "Inspection Mode";
            // 
            // _chkEns
            // 
            this._chkEns.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this._chkEns.AutoSize = true;
            this._chkEns.Checked = true;
            this._chkEns.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkEns.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkEns.Location = new System.Drawing.Point(8, 142);
            this._chkEns.Name = "_chkEns";
            this._chkEns.Size = new System.Drawing.Size(15, 14);
            this._chkEns.TabIndex = 10;
            this._chkEns.Visible = false;
            // 
            // _cmdInspMode
            // 
            this._cmdInspMode.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this._cmdInspMode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdInspMode.Image = global::WireScan.Properties.Resources.magnifier;
            this._cmdInspMode.Location = new System.Drawing.Point(0, 224);
            this._cmdInspMode.Name = "_cmdInspMode";
            this._cmdInspMode.Size = new System.Drawing.Size(176, 25);
            this._cmdInspMode.TabIndex = 11;
            this._cmdInspMode.Text = "Inspection Mode";
            this._cmdInspMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdInspMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdInspMode.UseVisualStyleBackColor = true;
            this._cmdInspMode.Click += new System.EventHandler(this.OnDisplayInspMode);
            // 
            // _picMode
            // 
            this._picMode.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._picMode.Image = global::WireScan.Properties.Resources.DefltStripOnly;
            this._picMode.Location = new System.Drawing.Point(215, 3);
            this._picMode.Name = "_picMode";
            this._picMode.Size = new System.Drawing.Size(83, 23);
            this._picMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picMode.TabIndex = 20;
            this._picMode.TabStop = false;
            // 
            // StripToleranceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._picMode);
            this.Controls.Add(this._cmdInspMode);
            this.Controls.Add(this._chkEns);
            this.Controls.Add(this._lblInspectionMode);
            this.Controls.Add(this._numWP1);
            this.Controls.Add(this._numWP2);
            this.Controls.Add(this._chkWP);
            this.Controls.Add(this._numCA1);
            this.Controls.Add(this._numCA2);
            this.Controls.Add(this._numSL2);
            this.Controls.Add(this._numSL1);
            this.Controls.Add(this._chkSL);
            this.Controls.Add(this._chkCA);
            this.Controls.Add(label1);
            this.Controls.Add(label2);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "StripToleranceControl";
            this.Size = new System.Drawing.Size(475, 249);
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
