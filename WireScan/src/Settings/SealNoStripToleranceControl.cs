/*
 * Builds a settings panel with two checkbox rows, each pairing a minus field and a plus field
 * under the "(-)" and "(+)" headers, together with an inspection-mode label, a picture and a
 * button. The constructor lays out the controls first and only then creates a
 * SealNoStripToleranceController from the set and this control, so the controls already exist when
 * the controller receives it. Translation and the inspection-mode request are passed on to that
 * controller.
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
    public class SealNoStripToleranceControl : UserControl, ILpaController, ITranslatable
    {
        private SealNoStripToleranceController _c;

        public Controller Controller { get { return _c; } }

        private System.ComponentModel.IContainer components;
        private CheckBox _chkSP;
        private CheckBox _chkWP;
        private NumericUpDown _numSP2;
        private NumericUpDown _numWP2;
        private NumericUpDown _numWP1;
        private NumericUpDown _numSP1;
        private Label _lblInspectionMode;
        private Button _cmdInspMode;
        private PictureBox _picMode;

        public SealNoStripToleranceControl(LpaSet set)
        {
            InitializeComponent();
            _c = new SealNoStripToleranceController(set, this);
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
            // base.Dispose releases the child controls; components holds only non-visual parts.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup so that the numeric
        /// fields and the layout apply their properties together.
        /// </summary>
        protected void InitializeComponent()
        {
            this._chkSP = new CheckBox();
            this._chkWP = new CheckBox();
            this._numSP2 = new NumericUpDown();
            this._numWP2 = new NumericUpDown();
            this._numWP1 = new NumericUpDown();
            this._numSP1 = new NumericUpDown();
            this._lblInspectionMode = new Label();
            this._cmdInspMode = new Button();
            this._picMode = new PictureBox();
            Label lblMinus = new Label();
            Label lblPlus = new Label();
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).BeginInit();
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
            this._chkSP.Location = new Point(7, 34);
            this._chkSP.Name = "_chkSP";
            this._chkSP.Size = new Size(15, 14);
            this._chkSP.TabIndex = 1;
            //
            // _chkWP
            //
            this._chkWP.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._chkWP.AutoSize = true;
            this._chkWP.Checked = true;
            this._chkWP.CheckState = CheckState.Checked;
            this._chkWP.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this._chkWP.Location = new Point(7, 63);
            this._chkWP.Name = "_chkWP";
            this._chkWP.Size = new Size(15, 14);
            this._chkWP.TabIndex = 4;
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
            // _numWP2
            //
            this._numWP2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numWP2.Location = new Point(344, 63);
            this._numWP2.Name = "_numWP2";
            this._numWP2.Size = new Size(123, 26);
            this._numWP2.TabIndex = 6;
            this._numWP2.TextAlign = HorizontalAlignment.Right;
            //
            // _numWP1
            //
            this._numWP1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._numWP1.Location = new Point(215, 63);
            this._numWP1.Name = "_numWP1";
            this._numWP1.Size = new Size(123, 26);
            this._numWP1.TabIndex = 5;
            this._numWP1.TextAlign = HorizontalAlignment.Right;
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
            this._lblInspectionMode.Location = new Point(3, 0);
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
            this._picMode.Image = Resources.DefltSealNoStrip;
            this._picMode.Location = new Point(215, 3);
            this._picMode.Name = "_picMode";
            this._picMode.Size = new Size(83, 23);
            this._picMode.SizeMode = PictureBoxSizeMode.Zoom;
            this._picMode.TabIndex = 20;
            this._picMode.TabStop = false;
            //
            // SealNoStripToleranceControl
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this._picMode);
            this.Controls.Add(this._cmdInspMode);
            this.Controls.Add(this._lblInspectionMode);
            this.Controls.Add(this._numSP1);
            this.Controls.Add(this._numWP1);
            this.Controls.Add(this._numWP2);
            this.Controls.Add(this._numSP2);
            this.Controls.Add(this._chkWP);
            this.Controls.Add(lblMinus);
            this.Controls.Add(lblPlus);
            this.Controls.Add(this._chkSP);
            this.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "SealNoStripToleranceControl";
            this.Size = new Size(475, 249);
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
