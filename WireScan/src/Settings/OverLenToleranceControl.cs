/*
 * A Windows Forms control showing two rows, each with a checkbox and a pair of numeric fields
 * under minus and plus column labels, plus an inspection-mode button and an image. The constructor
 * builds the child controls, then creates a controller from the given set and this control.
 * Translation calls are passed straight to that controller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;

using Talrenix.Utilities;

using WireScan.Properties;

namespace WireScan.Settings
{
    public class OverLenToleranceControl : UserControl, ILpaController, ITranslatable
    {
        private OverLenToleranceController _c;
        public Controller Controller { get { return _c; } }

        public OverLenToleranceControl(LpaSet set)
        {
            InitializeComponent();

            // InitializeComponent runs first, so every child field already exists when the
            // controller receives this control.
            _c = new OverLenToleranceController(set, this);            
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }

        private void OnHelp(object sender, EventArgs e)
        {

        }

        private void OnDisplayInspMode(object sender, EventArgs e)
        {
            // The button's click handler lands here and forwards the request to the controller.
            if (Controller != null) Controller.RequestDisplayInspectionMode();
        }

        #region Auto-Generated Code        

        private IContainer components;
        private CheckBox _chkCA;
        private CheckBox _chkSL;
        private NumericUpDown _numSL1;
        private NumericUpDown _numSL2;
        private NumericUpDown _numCA2;
        private NumericUpDown _numCA1;
        private Label _lblInspectionMode;
        private Button _cmdInspMode;
        private PictureBox _picMode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The minus and plus labels are locals rather than fields. No range or decimal places are
        /// set on the numeric fields, so they keep the NumericUpDown defaults.
        /// </summary>
        protected void InitializeComponent()
        {
            this._chkCA = new CheckBox();
            this._chkSL = new CheckBox();
            this._numSL1 = new NumericUpDown();
            this._numSL2 = new NumericUpDown();
            this._numCA2 = new NumericUpDown();
            this._numCA1 = new NumericUpDown();
            this._lblInspectionMode = new Label();
            this._cmdInspMode = new Button();
            this._picMode = new PictureBox();
            Label lblMinus = new Label();
            Label lblPlus = new Label();
            ((ISupportInitialize)(this._numSL1)).BeginInit();
            ((ISupportInitialize)(this._numSL2)).BeginInit();
            ((ISupportInitialize)(this._numCA2)).BeginInit();
            ((ISupportInitialize)(this._numCA1)).BeginInit();
            ((ISupportInitialize)(this._picMode)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMinus
            // 
            lblMinus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblMinus.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblMinus.Location = new Point(215, 5);
            lblMinus.Name = "_lblMinus";
            lblMinus.Size = new Size(123, 20);
            lblMinus.TabIndex = 8;
            lblMinus.Text = "(\u00A0- )";
            lblMinus.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblPlus
            // 
            lblPlus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblPlus.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblPlus.Location = new Point(344, 5);
            lblPlus.Name = "_lblPlus";
            lblPlus.Size = new Size(123, 20);
            lblPlus.TabIndex = 9;
            lblPlus.Text = "( + )";
            lblPlus.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _chkCA
            // 
            this._chkCA.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._chkCA.AutoSize = true;
            this._chkCA.Checked = true;
            this._chkCA.CheckState = CheckState.Checked;
            this._chkCA.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._chkCA.Location = new Point(8, 65);
            this._chkCA.Name = "_chkCA";
            this._chkCA.Size = new Size(15, 14);
            this._chkCA.TabIndex = 4;
            // 
            // _chkSL
            // 
            this._chkSL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._chkSL.AutoSize = true;
            this._chkSL.Checked = true;
            this._chkSL.CheckState = CheckState.Checked;
            this._chkSL.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._chkSL.Location = new Point(8, 33);
            this._chkSL.Name = "_chkSL";
            this._chkSL.Size = new Size(15, 14);
            this._chkSL.TabIndex = 1;
            // 
            // _numSL1
            // 
            this._numSL1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numSL1.Location = new Point(215, 32);
            this._numSL1.Name = "_numSL1";
            this._numSL1.Size = new Size(123, 26);
            this._numSL1.TabIndex = 2;
            this._numSL1.TextAlign = HorizontalAlignment.Right;
            // 
            // _numSL2
            // 
            this._numSL2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numSL2.Location = new Point(344, 32);
            this._numSL2.Name = "_numSL2";
            this._numSL2.Size = new Size(123, 26);
            this._numSL2.TabIndex = 3;
            this._numSL2.TextAlign = HorizontalAlignment.Right;
            // 
            // _numCA2
            // 
            this._numCA2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numCA2.Location = new Point(344, 64);
            this._numCA2.Name = "_numCA2";
            this._numCA2.Size = new Size(123, 26);
            this._numCA2.TabIndex = 6;
            this._numCA2.TextAlign = HorizontalAlignment.Right;
            // 
            // _numCA1
            // 
            this._numCA1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numCA1.Location = new Point(215, 64);
            this._numCA1.Name = "_numCA1";
            this._numCA1.Size = new Size(123, 26);
            this._numCA1.TabIndex = 5;
            this._numCA1.TextAlign = HorizontalAlignment.Right;
            // 
            // _lblInspectionMode
            // 
            this._lblInspectionMode.AutoSize = true;
            this._lblInspectionMode.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblInspectionMode.Location = new Point(4, 4);
            this._lblInspectionMode.Name = "_lblInspectionMode";
            this._lblInspectionMode.Size = new Size(132, 22);
            this._lblInspectionMode.TabIndex = 0;
            this._lblInspectionMode.Text = "Inspection Mode";
            // 
            // _cmdInspMode
            // 
            this._cmdInspMode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._cmdInspMode.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._cmdInspMode.Image = Resources.magnifier;
            this._cmdInspMode.Location = new Point(0, 224);
            this._cmdInspMode.Name = "_cmdInspMode";
            this._cmdInspMode.Size = new Size(176, 25);
            this._cmdInspMode.TabIndex = 7;
            this._cmdInspMode.Text = "Inspection Mode";
            this._cmdInspMode.TextAlign = ContentAlignment.MiddleRight;
            this._cmdInspMode.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._cmdInspMode.UseVisualStyleBackColor = true;
            this._cmdInspMode.Click += new EventHandler(this.OnDisplayInspMode);
            // 
            // _picMode
            // 
            this._picMode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._picMode.Image = Resources.DefltOvrLen;
            this._picMode.Location = new Point(215, 3);
            this._picMode.Name = "_picMode";
            this._picMode.Size = new Size(83, 23);
            this._picMode.SizeMode = PictureBoxSizeMode.Zoom;
            this._picMode.TabIndex = 23;
            this._picMode.TabStop = false;
            // 
            // OverLenToleranceControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this._picMode);
            this.Controls.Add(this._cmdInspMode);
            this.Controls.Add(this._lblInspectionMode);
            this.Controls.Add(this._numCA1);
            this.Controls.Add(this._numCA2);
            this.Controls.Add(this._numSL2);
            this.Controls.Add(this._numSL1);
            this.Controls.Add(this._chkSL);
            this.Controls.Add(this._chkCA);
            this.Controls.Add(lblMinus);
            this.Controls.Add(lblPlus);
            this.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OverLenToleranceControl";
            this.Size = new Size(475, 249);
            ((ISupportInitialize)(this._numSL1)).EndInit();
            ((ISupportInitialize)(this._numSL2)).EndInit();
            ((ISupportInitialize)(this._numCA2)).EndInit();
            ((ISupportInitialize)(this._numCA1)).EndInit();
            ((ISupportInitialize)(this._picMode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
