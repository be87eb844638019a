/*
 * Builds a settings panel with one checkbox row of minus and plus fields, a "Seal Mismatch"
 * checkbox, and a group box with seal length and seal width rows, each also a minus and a plus
 * field. The constructor lays out the controls first, then creates a SealToleranceController from
 * the set and this control. Translation and the inspection-mode request go to that controller.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using WireScan.Properties;

namespace WireScan.Settings
{
    public class SealToleranceControl : UserControl, ILpaController
    {
        private SealToleranceController _c;
        public Controller Controller { get { return _c; } }

        private System.ComponentModel.IContainer components;
        private CheckBox _chkSP;
        private NumericUpDown _numSP2;
        private NumericUpDown _numSP1;
        private Label _lblInspectionMode;
        private Button _cmdInspMode;
        private PictureBox _picMode;
        private NumericUpDown _numSW1;
        private NumericUpDown _numSW2;
        /// <summary>
        /// Starts checked but hidden (Visible is false), so the width row shows without a checkbox
        /// of its own.
        /// </summary>
        private CheckBox _chkSW;
        private NumericUpDown _numSLL1;
        private NumericUpDown _numSLL2;
        private CheckBox _chkSLL;
        private Label _lblSealWidth;
        private Label _lblSealLength;
        /// <summary>
        /// Its Locations are relative to the group box, which sits at (3, 66), so the length field
        /// at (212, 19) lands near (215, 85) on the panel.
        /// </summary>
        private GroupBox groupBox1;

        //****************************************************************
        public SealToleranceControl(LpaSet set)
        {
            InitializeComponent();
            _c = new SealToleranceController(set, this);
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
            // The inspection-mode button's Click is wired here in InitializeComponent.
            if (Controller != null) Controller.RequestDisplayInspectionMode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void InitializeComponent()
        {
            this._chkSP = new CheckBox();
            this._numSP2 = new NumericUpDown();
            this._numSP1 = new NumericUpDown();
            this._lblInspectionMode = new Label();
            this._cmdInspMode = new Button();
            this._picMode = new PictureBox();
            this._numSW1 = new NumericUpDown();
            this._numSW2 = new NumericUpDown();
            this._chkSW = new CheckBox();
            this._numSLL1 = new NumericUpDown();
            this._numSLL2 = new NumericUpDown();
            this._chkSLL = new CheckBox();
            this._lblSealWidth = new Label();
            this._lblSealLength = new Label();
            this.groupBox1 = new GroupBox();
            Label lblMinus = new Label();
            Label lblPlus = new Label();
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSLL1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSLL2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // _lblMinus
            //
            lblMinus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblMinus.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblMinus.Location = new Point(215, 5);
            lblMinus.Name = "_lblMinus";
            lblMinus.Size = new Size(123, 20);
            lblMinus.TabIndex = 8;
            lblMinus.Text = "(\u00A0- )";
            lblMinus.TextAlign = ContentAlignment.MiddleRight;
            //
            // _lblPlus
            //
            lblPlus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblPlus.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPlus.Location = new Point(344, 5);
            lblPlus.Name = "_lblPlus";
            lblPlus.Size = new Size(123, 20);
            lblPlus.TabIndex = 9;
            lblPlus.Text = "( + )";
            lblPlus.TextAlign = ContentAlignment.MiddleRight;
            //
            // _chkSP
            //
            this._chkSP.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._chkSP.AutoSize = true;
            this._chkSP.Checked = true;
            this._chkSP.CheckState = CheckState.Checked;
            this._chkSP.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this._chkSP.Location = new Point(8, 35);
            this._chkSP.Name = "_chkSP";
            this._chkSP.Size = new Size(15, 14);
            this._chkSP.TabIndex = 1;
            //
            // _numSP2
            //
            this._numSP2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numSP2.Location = new Point(344, 34);
            this._numSP2.Name = "_numSP2";
            this._numSP2.Size = new Size(123, 26);
            this._numSP2.TabIndex = 3;
            this._numSP2.TextAlign = HorizontalAlignment.Right;
            //
            // _numSP1
            //
            this._numSP1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numSP1.Location = new Point(215, 34);
            this._numSP1.Name = "_numSP1";
            this._numSP1.Size = new Size(123, 26);
            this._numSP1.TabIndex = 2;
            this._numSP1.TextAlign = HorizontalAlignment.Right;
            //
            // _lblInspectionMode
            //
            this._lblInspectionMode.AutoSize = true;
            this._lblInspectionMode.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this._lblInspectionMode.Location = new Point(4, 4);
            this._lblInspectionMode.Name = "_lblInspectionMode";
            this._lblInspectionMode.Size = new Size(132, 22);
            this._lblInspectionMode.TabIndex = 0;
            this._lblInspectionMode.Text = "Inspection Mode";
            //
            // _cmdInspMode
            //
            this._cmdInspMode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._cmdInspMode.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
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
            this._picMode.Image = Resources.DefltSealOnly;
            this._picMode.Location = new Point(215, 3);
            this._picMode.Name = "_picMode";
            this._picMode.Size = new Size(83, 23);
            this._picMode.SizeMode = PictureBoxSizeMode.Zoom;
            this._picMode.TabIndex = 22;
            this._picMode.TabStop = false;
            //
            // _numSW1
            //
            this._numSW1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numSW1.Location = new Point(212, 48);
            this._numSW1.Name = "_numSW1";
            this._numSW1.Size = new Size(123, 26);
            this._numSW1.TabIndex = 4;
            this._numSW1.TextAlign = HorizontalAlignment.Right;
            //
            // _numSW2
            //
            this._numSW2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numSW2.Location = new Point(341, 48);
            this._numSW2.Name = "_numSW2";
            this._numSW2.Size = new Size(123, 26);
            this._numSW2.TabIndex = 5;
            this._numSW2.TextAlign = HorizontalAlignment.Right;
            //
            // _chkSW
            //
            this._chkSW.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._chkSW.AutoSize = true;
            this._chkSW.Checked = true;
            this._chkSW.CheckState = CheckState.Checked;
            this._chkSW.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this._chkSW.Location = new Point(3, 204);
            this._chkSW.Name = "_chkSW";
            this._chkSW.Size = new Size(15, 14);
            this._chkSW.TabIndex = 6;
            this._chkSW.Visible = false;
            //
            // _numSLL1
            //
            this._numSLL1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numSLL1.Location = new Point(212, 19);
            this._numSLL1.Name = "_numSLL1";
            this._numSLL1.Size = new Size(123, 26);
            this._numSLL1.TabIndex = 1;
            this._numSLL1.TextAlign = HorizontalAlignment.Right;
            //
            // _numSLL2
            //
            this._numSLL2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numSLL2.Location = new Point(341, 19);
            this._numSLL2.Name = "_numSLL2";
            this._numSLL2.Size = new Size(123, 26);
            this._numSLL2.TabIndex = 2;
            this._numSLL2.TextAlign = HorizontalAlignment.Right;
            //
            // _chkSLL
            //
            this._chkSLL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._chkSLL.AutoSize = true;
            this._chkSLL.Checked = true;
            this._chkSLL.CheckState = CheckState.Checked;
            this._chkSLL.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this._chkSLL.Location = new Point(8, 65);
            this._chkSLL.Name = "_chkSLL";
            this._chkSLL.Size = new Size(129, 26);
            this._chkSLL.TabIndex = 4;
            this._chkSLL.Text = "Seal Mismatch";
            //
            // _lblSealWidth
            //
            this._lblSealWidth.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblSealWidth.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this._lblSealWidth.Location = new Point(5, 52);
            this._lblSealWidth.Name = "_lblSealWidth";
            this._lblSealWidth.Size = new Size(201, 21);
            this._lblSealWidth.TabIndex = 3;
            this._lblSealWidth.Text = "Seal Width";
            this._lblSealWidth.TextAlign = ContentAlignment.MiddleRight;
            //
            // _lblSealLength
            //
            this._lblSealLength.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblSealLength.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this._lblSealLength.Location = new Point(5, 23);
            this._lblSealLength.Name = "_lblSealLength";
            this._lblSealLength.Size = new Size(201, 21);
            this._lblSealLength.TabIndex = 0;
            this._lblSealLength.Text = "Seal Length";
            this._lblSealLength.TextAlign = ContentAlignment.MiddleRight;
            //
            // groupBox1
            //
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this._lblSealWidth);
            this.groupBox1.Controls.Add(this._lblSealLength);
            this.groupBox1.Controls.Add(this._numSW1);
            this.groupBox1.Controls.Add(this._numSW2);
            this.groupBox1.Controls.Add(this._numSLL1);
            this.groupBox1.Controls.Add(this._numSLL2);
            this.groupBox1.Location = new Point(3, 66);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(470, 80);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            //
            // SealToleranceControl
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this._chkSW);
            this.Controls.Add(this._chkSLL);
            this.Controls.Add(this._picMode);
            this.Controls.Add(this._cmdInspMode);
            this.Controls.Add(this._lblInspectionMode);
            this.Controls.Add(this._numSP1);
            this.Controls.Add(this._numSP2);
            this.Controls.Add(lblMinus);
            this.Controls.Add(lblPlus);
            this.Controls.Add(this._chkSP);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "SealToleranceControl";
            this.Size = new Size(475, 249);
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSLL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSLL2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
