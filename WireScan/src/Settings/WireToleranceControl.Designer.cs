namespace WireScan.Settings
{
    using System;
    using System.Windows.Forms;
    
    using Talrenix.Lpa.Library;

    using Talrenix.Lpa.Controller;
    using Talrenix.Utilities;
    
    public class WireToleranceControl : 
        System.Windows.Forms.UserControl, ILpaController, ITranslatable
    {
        WireToleranceController _c;

        #region ILpaController

        public Talrenix.Lpa.Controller.Controller Controller { get { return _c; } }

        #endregion

        public WireToleranceControl(LpaSet set)
        {
            InitializeComponent();
            _c = new WireToleranceController(set, this);
        }

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }

        #region Event Handlers

        private void OnHelp(object sender, EventArgs e)
        {
        }

        private void OnDisplayInspMode(object sender, EventArgs e)
        {
            if (Controller != null)
            {
                Controller.RequestDisplayInspectionMode();
            }
        }

        #endregion


        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        protected void InitializeComponent()
        {
            this._chkSP = new System.Windows.Forms.CheckBox();
            this._chkWP = new System.Windows.Forms.CheckBox();
            this._chkSL = new System.Windows.Forms.CheckBox();
            this._chkCA = new System.Windows.Forms.CheckBox();
            this._chkEns = new System.Windows.Forms.CheckBox();
            this._grpLearnOptions = new System.Windows.Forms.GroupBox();
            this._chkAutoEns = new System.Windows.Forms.CheckBox();
            this._chkAutoSW = new System.Windows.Forms.CheckBox();
            this._chkAutoSP = new System.Windows.Forms.CheckBox();
            this._chkAutoLearn = new System.Windows.Forms.CheckBox();
            this._numSP2 = new System.Windows.Forms.NumericUpDown();
            this._numWP2 = new System.Windows.Forms.NumericUpDown();
            this._numSL2 = new System.Windows.Forms.NumericUpDown();
            this._numCA2 = new System.Windows.Forms.NumericUpDown();
            this._numSL1 = new System.Windows.Forms.NumericUpDown();
            this._numWP1 = new System.Windows.Forms.NumericUpDown();
            this._numSP1 = new System.Windows.Forms.NumericUpDown();
            this._chkSO = new System.Windows.Forms.CheckBox();
            this._numCA1 = new System.Windows.Forms.NumericUpDown();
            this._lblInspectionMode = new System.Windows.Forms.Label();
            this._cmdInspMode = new System.Windows.Forms.Button();
            this._picMode = new System.Windows.Forms.PictureBox();
            this._numSLL1 = new System.Windows.Forms.NumericUpDown();
            this._numSLL2 = new System.Windows.Forms.NumericUpDown();
            this._chkSLL = new System.Windows.Forms.CheckBox();
            this._numSW1 = new System.Windows.Forms.NumericUpDown();
            this._numSW2 = new System.Windows.Forms.NumericUpDown();
            this._chkSW = new System.Windows.Forms.CheckBox();
            this._lblSealLength = new System.Windows.Forms.Label();
            this._lblSealWidth = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._lblAutoSLL = new System.Windows.Forms.Label();
            this._lblAutoSP = new System.Windows.Forms.Label();
            System.Windows.Forms.Label _lblMinus = new System.Windows.Forms.Label();
            System.Windows.Forms.Label _lblPlus = new System.Windows.Forms.Label();
            this._grpLearnOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSLL1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSLL2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _chkSP
            // 
            this._chkSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSP.AutoSize = true;
            this._chkSP.Checked = true;
            this._chkSP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSP.Font = new System.Drawing.Font("Trebuchet MS", 12F);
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
            this._chkWP.Font = new System.Drawing.Font("Trebuchet MS", 12F);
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
            this._chkSL.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkSL.Location = new System.Drawing.Point(8, 34);
            this._chkSL.Name = "_chkSL";
            this._chkSL.Size = new System.Drawing.Size(15, 14);
            this._chkSL.TabIndex = 1;
            // 
            // _chkCA
            // 
            this._chkCA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkCA.AutoSize = true;
            this._chkCA.Checked = true;
            this._chkCA.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkCA.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkCA.Location = new System.Drawing.Point(8, 63);
            this._chkCA.Name = "_chkCA";
            this._chkCA.Size = new System.Drawing.Size(15, 14);
            this._chkCA.TabIndex = 4;
            // 
            // _chkEns
            // 
            this._chkEns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkEns.AutoSize = true;
            this._chkEns.Checked = true;
            this._chkEns.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkEns.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkEns.Location = new System.Drawing.Point(38, 229);
            this._chkEns.Name = "_chkEns";
            this._chkEns.Size = new System.Drawing.Size(15, 14);
            this._chkEns.TabIndex = 17;
            this._chkEns.Visible = false;
            // 
            // _grpLearnOptions
            // 
            this._grpLearnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._grpLearnOptions.Controls.Add(this._chkAutoEns);
            this._grpLearnOptions.Controls.Add(this._chkAutoSW);
            this._grpLearnOptions.Controls.Add(this._chkAutoSP);
            this._grpLearnOptions.Controls.Add(this._chkAutoLearn);
            this._grpLearnOptions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._grpLearnOptions.Location = new System.Drawing.Point(182, 252);
            this._grpLearnOptions.Name = "_grpLearnOptions";
            this._grpLearnOptions.Size = new System.Drawing.Size(285, 25);
            this._grpLearnOptions.TabIndex = 20;
            this._grpLearnOptions.TabStop = false;
            this._grpLearnOptions.Text = "Auto Learn";
            this._grpLearnOptions.Visible = false;
            // 
            // _chkAutoEns
            // 
            this._chkAutoEns.AutoSize = true;
            this._chkAutoEns.Checked = true;
            this._chkAutoEns.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoEns.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkAutoEns.Location = new System.Drawing.Point(196, 62);
            this._chkAutoEns.Name = "_chkAutoEns";
            this._chkAutoEns.Size = new System.Drawing.Size(15, 14);
            this._chkAutoEns.TabIndex = 3;
            // 
            // _chkAutoSW
            // 
            this._chkAutoSW.AutoSize = true;
            this._chkAutoSW.Checked = true;
            this._chkAutoSW.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoSW.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkAutoSW.Location = new System.Drawing.Point(196, 95);
            this._chkAutoSW.Name = "_chkAutoSW";
            this._chkAutoSW.Size = new System.Drawing.Size(15, 14);
            this._chkAutoSW.TabIndex = 2;
            this._chkAutoSW.Visible = false;
            // 
            // _chkAutoSP
            // 
            this._chkAutoSP.AutoSize = true;
            this._chkAutoSP.Checked = true;
            this._chkAutoSP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoSP.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkAutoSP.Location = new System.Drawing.Point(196, 29);
            this._chkAutoSP.Name = "_chkAutoSP";
            this._chkAutoSP.Size = new System.Drawing.Size(15, 14);
            this._chkAutoSP.TabIndex = 1;
            // 
            // _chkAutoLearn
            // 
            this._chkAutoLearn.AutoSize = true;
            this._chkAutoLearn.Checked = true;
            this._chkAutoLearn.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkAutoLearn.Location = new System.Drawing.Point(10, 29);
            this._chkAutoLearn.Name = "_chkAutoLearn";
            this._chkAutoLearn.Size = new System.Drawing.Size(15, 14);
            this._chkAutoLearn.TabIndex = 0;
            // 
            // _numSP2
            // 
            this._numSP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSP2.Location = new System.Drawing.Point(344, 121);
            this._numSP2.Name = "_numSP2";
            this._numSP2.Size = new System.Drawing.Size(123, 26);
            this._numSP2.TabIndex = 13;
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
            // _numCA2
            // 
            this._numCA2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numCA2.Location = new System.Drawing.Point(344, 63);
            this._numCA2.Name = "_numCA2";
            this._numCA2.Size = new System.Drawing.Size(123, 26);
            this._numCA2.TabIndex = 6;
            this._numCA2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this._numSP1.TabIndex = 12;
            this._numSP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkSO
            // 
            this._chkSO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSO.AutoSize = true;
            this._chkSO.Checked = true;
            this._chkSO.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSO.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkSO.Location = new System.Drawing.Point(0, 218);
            this._chkSO.Name = "_chkSO";
            this._chkSO.Size = new System.Drawing.Size(15, 14);
            this._chkSO.TabIndex = 16;
            this._chkSO.Visible = false;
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
            // _lblInspectionMode
            // 
            this._lblInspectionMode.AutoSize = true;
            this._lblInspectionMode.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._lblInspectionMode.Location = new System.Drawing.Point(3, 0);
            this._lblInspectionMode.Name = "_lblInspectionMode";
            this._lblInspectionMode.Size = new System.Drawing.Size(132, 22);
            this._lblInspectionMode.TabIndex = 0;
            this._lblInspectionMode.Text = "Inspection Mode";
            // 
            // _cmdInspMode
            // 
            this._cmdInspMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._cmdInspMode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._cmdInspMode.Image = global::WireScan.Properties.Resources.magnifier;
            this._cmdInspMode.Location = new System.Drawing.Point(0, 251);
            this._cmdInspMode.Name = "_cmdInspMode";
            this._cmdInspMode.Size = new System.Drawing.Size(176, 25);
            this._cmdInspMode.TabIndex = 19;
            this._cmdInspMode.Text = "Inspection Mode";
            this._cmdInspMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdInspMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdInspMode.UseVisualStyleBackColor = true;
            this._cmdInspMode.Click += new System.EventHandler(this.OnDisplayInspMode);
            // 
            // _lblMinus
            // 
            _lblMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblMinus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblMinus.Location = new System.Drawing.Point(215, 5);
            _lblMinus.Name = "_lblMinus";
            _lblMinus.Size = new System.Drawing.Size(123, 20);
            _lblMinus.TabIndex = 21;
            _lblMinus.Text = "( - )";
            _lblMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblPlus
            // 
            _lblPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblPlus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblPlus.Location = new System.Drawing.Point(344, 5);
            _lblPlus.Name = "_lblPlus";
            _lblPlus.Size = new System.Drawing.Size(123, 20);
            _lblPlus.TabIndex = 22;
            _lblPlus.Text = "( + )";
            _lblPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _picMode
            // 
            this._picMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._picMode.Image = global::WireScan.Properties.Resources.DefltSealStrip;
            this._picMode.Location = new System.Drawing.Point(215, 5);
            this._picMode.Name = "_picMode";
            this._picMode.Size = new System.Drawing.Size(83, 23);
            this._picMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picMode.TabIndex = 19;
            this._picMode.TabStop = false;
            // 
            // _numSLL1
            // 
            this._numSLL1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSLL1.Location = new System.Drawing.Point(209, 19);
            this._numSLL1.Name = "_numSLL1";
            this._numSLL1.Size = new System.Drawing.Size(123, 26);
            this._numSLL1.TabIndex = 1;
            this._numSLL1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSLL2
            // 
            this._numSLL2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSLL2.Location = new System.Drawing.Point(338, 19);
            this._numSLL2.Name = "_numSLL2";
            this._numSLL2.Size = new System.Drawing.Size(123, 26);
            this._numSLL2.TabIndex = 2;
            this._numSLL2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkSLL
            // 
            this._chkSLL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSLL.AutoSize = true;
            this._chkSLL.Checked = true;
            this._chkSLL.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSLL.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkSLL.Location = new System.Drawing.Point(8, 150);
            this._chkSLL.Name = "_chkSLL";
            this._chkSLL.Size = new System.Drawing.Size(129, 26);
            this._chkSLL.TabIndex = 14;
            this._chkSLL.Text = "Seal Mismatch";
            // 
            // _numSW1
            // 
            this._numSW1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSW1.Location = new System.Drawing.Point(209, 48);
            this._numSW1.Name = "_numSW1";
            this._numSW1.Size = new System.Drawing.Size(123, 26);
            this._numSW1.TabIndex = 5;
            this._numSW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSW2
            // 
            this._numSW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSW2.Location = new System.Drawing.Point(338, 48);
            this._numSW2.Name = "_numSW2";
            this._numSW2.Size = new System.Drawing.Size(123, 26);
            this._numSW2.TabIndex = 6;
            this._numSW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkSW
            // 
            this._chkSW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSW.AutoSize = true;
            this._chkSW.Checked = true;
            this._chkSW.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSW.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkSW.Location = new System.Drawing.Point(59, 229);
            this._chkSW.Name = "_chkSW";
            this._chkSW.Size = new System.Drawing.Size(15, 14);
            this._chkSW.TabIndex = 18;
            this._chkSW.Visible = false;
            // 
            // _lblSealLength
            // 
            this._lblSealLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSealLength.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._lblSealLength.Location = new System.Drawing.Point(20, 24);
            this._lblSealLength.Name = "_lblSealLength";
            this._lblSealLength.Size = new System.Drawing.Size(183, 21);
            this._lblSealLength.TabIndex = 0;
            this._lblSealLength.Text = "Seal Length";
            this._lblSealLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblSealWidth
            // 
            this._lblSealWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSealWidth.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this._lblSealWidth.Location = new System.Drawing.Point(20, 53);
            this._lblSealWidth.Name = "_lblSealWidth";
            this._lblSealWidth.Size = new System.Drawing.Size(183, 21);
            this._lblSealWidth.TabIndex = 4;
            this._lblSealWidth.Text = "Seal Width";
            this._lblSealWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._lblAutoSLL);
            this.groupBox1.Controls.Add(this._lblSealLength);
            this.groupBox1.Controls.Add(this._numSW1);
            this.groupBox1.Controls.Add(this._numSW2);
            this.groupBox1.Controls.Add(this._numSLL1);
            this.groupBox1.Controls.Add(this._numSLL2);
            this.groupBox1.Controls.Add(this._lblSealWidth);
            this.groupBox1.Location = new System.Drawing.Point(6, 152);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(469, 80);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // _lblAutoSLL
            // 
            this._lblAutoSLL.AutoSize = true;
            this._lblAutoSLL.BackColor = System.Drawing.Color.Yellow;
            this._lblAutoSLL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblAutoSLL.Location = new System.Drawing.Point(6, 39);
            this._lblAutoSLL.Name = "_lblAutoSLL";
            this._lblAutoSLL.Size = new System.Drawing.Size(44, 24);
            this._lblAutoSLL.TabIndex = 3;
            this._lblAutoSLL.Text = "Auto";
            this._lblAutoSLL.Visible = false;
            // 
            // _lblAutoSP
            // 
            this._lblAutoSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblAutoSP.AutoSize = true;
            this._lblAutoSP.BackColor = System.Drawing.Color.Yellow;
            this._lblAutoSP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblAutoSP.Location = new System.Drawing.Point(157, 123);
            this._lblAutoSP.Name = "_lblAutoSP";
            this._lblAutoSP.Size = new System.Drawing.Size(44, 24);
            this._lblAutoSP.TabIndex = 11;
            this._lblAutoSP.Text = "Auto";
            this._lblAutoSP.Visible = false;
            // 
            // WireToleranceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._lblAutoSP);
            this.Controls.Add(this._chkSO);
            this.Controls.Add(this._cmdInspMode);
            this.Controls.Add(this._chkEns);
            this.Controls.Add(this._chkSLL);
            this.Controls.Add(this._picMode);
            this.Controls.Add(this._lblInspectionMode);
            this.Controls.Add(this._numSP1);
            this.Controls.Add(this._chkSW);
            this.Controls.Add(this._numWP1);
            this.Controls.Add(this._numSL1);
            this.Controls.Add(this._numCA1);
            this.Controls.Add(this._numCA2);
            this.Controls.Add(this._numSL2);
            this.Controls.Add(this._numWP2);
            this.Controls.Add(this._numSP2);
            this.Controls.Add(this._grpLearnOptions);
            this.Controls.Add(this._chkCA);
            this.Controls.Add(this._chkSL);
            this.Controls.Add(this._chkWP);
            this.Controls.Add(_lblMinus);
            this.Controls.Add(_lblPlus);
            this.Controls.Add(this._chkSP);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.Name = "WireToleranceControl";
            this.Size = new System.Drawing.Size(475, 280);
            this._grpLearnOptions.ResumeLayout(false);
            this._grpLearnOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numCA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSLL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSLL2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        private CheckBox _chkSP;
        private CheckBox _chkWP;
        private CheckBox _chkSL;
        private CheckBox _chkCA;
        private CheckBox _chkEns;
        private GroupBox _grpLearnOptions;
        private CheckBox _chkAutoLearn;
        private CheckBox _chkAutoEns;
        private CheckBox _chkAutoSW;
        private CheckBox _chkAutoSP;
        private NumericUpDown _numSP2;
        private NumericUpDown _numWP2;
        private NumericUpDown _numSL2;
        private NumericUpDown _numCA2;
        private NumericUpDown _numSL1;
        private NumericUpDown _numWP1;
        private NumericUpDown _numSP1;
        private CheckBox _chkSO;
        private NumericUpDown _numCA1;
        private Label _lblInspectionMode;
        private Button _cmdInspMode;
        private PictureBox _picMode;
        private System.ComponentModel.IContainer components = null;
        private NumericUpDown _numSLL1;
        private NumericUpDown _numSLL2;
        private CheckBox _chkSLL;
        private NumericUpDown _numSW1;
        private NumericUpDown _numSW2;
        private CheckBox _chkSW;
        private Label _lblSealLength;
        private Label _lblSealWidth;
        private GroupBox groupBox1;
        private Label _lblAutoSLL;
        private Label _lblAutoSP;
    }
}
