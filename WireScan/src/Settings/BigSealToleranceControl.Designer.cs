using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Settings
{
    public class BigSealToleranceControl : UserControl, ILpaController, ITranslatable
    {
        #region Fields

        public Controller Controller { get { return _c; } }

        #endregion

        #region Constructors

        public BigSealToleranceControl(LpaSet set)
        {
            InitializeComponent();

            _c = new BigSealToleranceController(set, this);
        }

        #endregion

        #region Methods

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }

        #endregion

        #region Browser

        private void OnHelp( object sender, EventArgs e )
        {
        }
        private void OnDisplayInspMode(object sender, EventArgs e)
        {
            if (this.Controller != null)
                Controller.RequestDisplayInspectionMode();
        }

        #endregion

        #region Fields

        private BigSealToleranceController _c;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) components.Dispose();			
            base.Dispose(disposing);
		}

		#region UI Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent()
		{
			System.Windows.Forms.Label lblMinus;
			System.Windows.Forms.Label lblPlus;
			this._chkSP = new System.Windows.Forms.CheckBox();
			this._chkWP = new System.Windows.Forms.CheckBox();
			this._chkSL = new System.Windows.Forms.CheckBox();
			this._numSP2 = new System.Windows.Forms.NumericUpDown();
			this._numWP2 = new System.Windows.Forms.NumericUpDown();
			this._numSL2 = new System.Windows.Forms.NumericUpDown();
			this._numSL1 = new System.Windows.Forms.NumericUpDown();
			this._numWP1 = new System.Windows.Forms.NumericUpDown();
			this._numSP1 = new System.Windows.Forms.NumericUpDown();
			this._lblInspectionMode = new System.Windows.Forms.Label();
			this._cmdInspMode = new System.Windows.Forms.Button();
			this._picMode = new System.Windows.Forms.PictureBox();
			this._numCA1 = new System.Windows.Forms.NumericUpDown();
			this._numCA2 = new System.Windows.Forms.NumericUpDown();
			this._chkCA = new System.Windows.Forms.CheckBox();
			this._numSW1 = new System.Windows.Forms.NumericUpDown();
			this._numSW2 = new System.Windows.Forms.NumericUpDown();
			this._chkFSW = new System.Windows.Forms.CheckBox();
			lblMinus = new System.Windows.Forms.Label();
			lblPlus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._numSP2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numWP2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSL2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSL1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numWP1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSP1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numCA1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numCA2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSW1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSW2)).BeginInit();
			this.SuspendLayout();
            // 
            // lblMinus
            // 
            lblMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblMinus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMinus.Location = new System.Drawing.Point(215, 5);
            lblMinus.Name = "_lblMinus";
            lblMinus.Size = new System.Drawing.Size(123, 20);
            lblMinus.TabIndex = 17;
            lblMinus.Text = "( - )";
            lblMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPlus
            // 
            lblPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblPlus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblPlus.Location = new System.Drawing.Point(344, 5);
            lblPlus.Name = "_lblPlus";
            lblPlus.Size = new System.Drawing.Size(123, 20);
            lblPlus.TabIndex = 18;
            lblPlus.Text = "( + )";
            lblPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _chkSP
            // 
            this._chkSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSP.AutoSize = true;
            this._chkSP.Checked = true;
            this._chkSP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSP.Location = new System.Drawing.Point(8, 121);
            this._chkSP.Name = "_chkSP";
            this._chkSP.Size = new System.Drawing.Size(15, 14);
            this._chkSP.TabIndex = 10;
            // 
            // _chkWP
            // 
            this._chkWP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkWP.AutoSize = true;
            this._chkWP.Checked = true;
            this._chkWP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkWP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkWP.Location = new System.Drawing.Point(8, 92);
            this._chkWP.Name = "_chkWP";
            this._chkWP.Size = new System.Drawing.Size(15, 14);
            this._chkWP.TabIndex = 7;
            // 
            // _chkSL
            // 
            this._chkSL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSL.AutoSize = true;
            this._chkSL.Checked = true;
            this._chkSL.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSL.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSL.Location = new System.Drawing.Point(8, 34);
            this._chkSL.Name = "_chkSL";
            this._chkSL.Size = new System.Drawing.Size(15, 14);
            this._chkSL.TabIndex = 1;
            // 
            // _numSP2
            // 
            this._numSP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSP2.Location = new System.Drawing.Point(344, 121);
            this._numSP2.Name = "_numSP2";
            this._numSP2.Size = new System.Drawing.Size(123, 26);
            this._numSP2.TabIndex = 12;
            this._numSP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numWP2
            // 
            this._numWP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWP2.Location = new System.Drawing.Point(344, 92);
            this._numWP2.Name = "_numWP2";
            this._numWP2.Size = new System.Drawing.Size(123, 26);
            this._numWP2.TabIndex = 9;
            this._numWP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSL2
            // 
            this._numSL2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSL2.Location = new System.Drawing.Point(344, 34);
            this._numSL2.Name = "_numSL2";
            this._numSL2.Size = new System.Drawing.Size(123, 26);
            this._numSL2.TabIndex = 3;
            this._numSL2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSL1
            // 
            this._numSL1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSL1.Location = new System.Drawing.Point(215, 34);
            this._numSL1.Name = "_numSL1";
            this._numSL1.Size = new System.Drawing.Size(123, 26);
            this._numSL1.TabIndex = 2;
            this._numSL1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numWP1
            // 
            this._numWP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWP1.Location = new System.Drawing.Point(215, 92);
            this._numWP1.Name = "_numWP1";
            this._numWP1.Size = new System.Drawing.Size(123, 26);
            this._numWP1.TabIndex = 8;
            this._numWP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSP1
            // 
            this._numSP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSP1.Location = new System.Drawing.Point(215, 121);
            this._numSP1.Name = "_numSP1";
            this._numSP1.Size = new System.Drawing.Size(123, 26);
            this._numSP1.TabIndex = 11;
            this._numSP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblInspectionMode
            // 
            this._lblInspectionMode.AutoSize = true;
            this._lblInspectionMode.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblInspectionMode.Location = new System.Drawing.Point(3, 0);
            this._lblInspectionMode.Name = "_lblInspectionMode";
            this._lblInspectionMode.Size = new System.Drawing.Size(132, 22);
            this._lblInspectionMode.TabIndex = 0;
            this._lblInspectionMode.Text = "Inspection Mode";
            // 
            // _cmdInspMode
            // 
            this._cmdInspMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._cmdInspMode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdInspMode.Image = global::WireScan.Properties.Resources.magnifier;
            this._cmdInspMode.Location = new System.Drawing.Point(0, 251);
            this._cmdInspMode.Name = "_cmdInspMode";
            this._cmdInspMode.Size = new System.Drawing.Size(176, 25);
            this._cmdInspMode.TabIndex = 16;
            this._cmdInspMode.Text = "Inspection Mode";
            this._cmdInspMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdInspMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdInspMode.UseVisualStyleBackColor = true;
            this._cmdInspMode.Click += new System.EventHandler(this.OnDisplayInspMode);
            // 
            // _picMode
            // 
            this._picMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._picMode.Image = global::WireScan.Properties.Resources.DefltBigSealOnly;
            this._picMode.Location = new System.Drawing.Point(215, 5);
            this._picMode.Name = "_picMode";
            this._picMode.Size = new System.Drawing.Size(83, 23);
            this._picMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picMode.TabIndex = 19;
            this._picMode.TabStop = false;
            // 
            // _numCA1
            // 
            this._numCA1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numCA1.Location = new System.Drawing.Point(215, 63);
            this._numCA1.Name = "_numCA1";
            this._numCA1.Size = new System.Drawing.Size(123, 26);
            this._numCA1.TabIndex = 5;
            this._numCA1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numCA2
            // 
            this._numCA2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numCA2.Location = new System.Drawing.Point(344, 63);
            this._numCA2.Name = "_numCA2";
            this._numCA2.Size = new System.Drawing.Size(123, 26);
            this._numCA2.TabIndex = 6;
            this._numCA2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkCA
            // 
            this._chkCA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkCA.AutoSize = true;
            this._chkCA.Checked = true;
            this._chkCA.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkCA.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkCA.Location = new System.Drawing.Point(8, 63);
            this._chkCA.Name = "_chkCA";
            this._chkCA.Size = new System.Drawing.Size(15, 14);
            this._chkCA.TabIndex = 4;
            // 
            // _numSW1
            // 
            this._numSW1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSW1.Location = new System.Drawing.Point(215, 150);
            this._numSW1.Name = "_numSW1";
            this._numSW1.Size = new System.Drawing.Size(123, 26);
            this._numSW1.TabIndex = 14;
            this._numSW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSW2
            // 
            this._numSW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSW2.Location = new System.Drawing.Point(344, 150);
            this._numSW2.Name = "_numSW2";
            this._numSW2.Size = new System.Drawing.Size(123, 26);
            this._numSW2.TabIndex = 15;
            this._numSW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkFSW
            // 
            this._chkFSW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkFSW.AutoSize = true;
            this._chkFSW.Checked = true;
            this._chkFSW.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkFSW.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkFSW.Location = new System.Drawing.Point(8, 151);
            this._chkFSW.Name = "_chkFSW";
            this._chkFSW.Size = new System.Drawing.Size(15, 14);
            this._chkFSW.TabIndex = 13;
            // 
            // BigSealToleranceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._numSW1);
            this.Controls.Add(this._numSW2);
            this.Controls.Add(this._chkFSW);
            this.Controls.Add(this._numCA1);
            this.Controls.Add(this._numCA2);
            this.Controls.Add(this._chkCA);
            this.Controls.Add(this._cmdInspMode);
            this.Controls.Add(this._picMode);
            this.Controls.Add(this._lblInspectionMode);
            this.Controls.Add(this._numSP1);
            this.Controls.Add(this._numWP1);
            this.Controls.Add(this._numSL1);
            this.Controls.Add(this._numSL2);
            this.Controls.Add(this._numWP2);
            this.Controls.Add(this._numSP2);
            this.Controls.Add(this._chkSL);
            this.Controls.Add(this._chkWP);
            this.Controls.Add(lblMinus);
            this.Controls.Add(lblPlus);
            this.Controls.Add(this._chkSP);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BigSealToleranceControl";
            this.Size = new System.Drawing.Size(475, 280);
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private CheckBox _chkSP;
		private CheckBox _chkWP;
		private CheckBox _chkSL;
		private NumericUpDown _numSP2;
		private NumericUpDown _numWP2;
		private NumericUpDown _numSL2;
		private NumericUpDown _numSL1;
		private NumericUpDown _numWP1;
		private NumericUpDown _numSP1;
		private Label _lblInspectionMode;
		private Button _cmdInspMode;
		private PictureBox _picMode;
		private NumericUpDown _numCA1;
		private NumericUpDown _numCA2;
		private CheckBox _chkCA;
		private NumericUpDown _numSW1;
		private NumericUpDown _numSW2;
		private CheckBox _chkFSW;

		#endregion
	}
}
