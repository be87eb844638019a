namespace WireScan.Realtime
{
    partial class SetupForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._panelImage = new System.Windows.Forms.Panel();
            this._btnClose = new System.Windows.Forms.Button();
            this._lblMin = new System.Windows.Forms.Label();
            this._lblMax = new System.Windows.Forms.Label();
            this._numMax = new System.Windows.Forms.NumericUpDown();
            this._btnSet = new System.Windows.Forms.Button();
            this._numMin = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label labelMm1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelMm2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMin)).BeginInit();
            this.SuspendLayout();
            // 
            // mm1
            // 
            labelMm1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            labelMm1.AutoSize = true;
            labelMm1.Location = new System.Drawing.Point(188, 297);
            labelMm1.Name = "mm1";
            labelMm1.Size = new System.Drawing.Size(36, 22);
            labelMm1.TabIndex = 3;
            labelMm1.Text = "mm";
            // 
            // mm2
            // 
            labelMm2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            labelMm2.AutoSize = true;
            labelMm2.Location = new System.Drawing.Point(188, 338);
            labelMm2.Name = "mm2";
            labelMm2.Size = new System.Drawing.Size(36, 22);
            labelMm2.TabIndex = 6;
            labelMm2.Text = "mm";
            // 
            // _panelImage
            // 
            this._panelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._panelImage.Location = new System.Drawing.Point(13, 14);
            this._panelImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._panelImage.Name = "_panelImage";
            this._panelImage.Size = new System.Drawing.Size(412, 269);
            this._panelImage.TabIndex = 0;
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Image = global::WireScan.Properties.Resources.cross;
            this._btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnClose.Location = new System.Drawing.Point(313, 334);
            this._btnClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(112, 31);
            this._btnClose.TabIndex = 8;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClose.UseVisualStyleBackColor = true;
            // 
            // _lblMin
            // 
            this._lblMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblMin.AutoSize = true;
            this._lblMin.Location = new System.Drawing.Point(12, 297);
            this._lblMin.Name = "_lblMin";
            this._lblMin.Size = new System.Drawing.Size(73, 22);
            this._lblMin.TabIndex = 1;
            this._lblMin.Text = "Minimum";
            // 
            // _lblMax
            // 
            this._lblMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblMax.AutoSize = true;
            this._lblMax.Location = new System.Drawing.Point(12, 338);
            this._lblMax.Name = "_lblMax";
            this._lblMax.Size = new System.Drawing.Size(76, 22);
            this._lblMax.TabIndex = 4;
            this._lblMax.Text = "Maximum";
            // 
            // _numMax
            // 
            this._numMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._numMax.DecimalPlaces = 3;
            this._numMax.Increment = new decimal(new int[] {
            125,
            0,
            0,
            196608});
            this._numMax.Location = new System.Drawing.Point(113, 336);
            this._numMax.Maximum = new decimal(new int[] {
            15825,
            0,
            0,
            196608});
            this._numMax.Minimum = new decimal(new int[] {
            125,
            0,
            0,
            196608});
            this._numMax.Name = "_numMax";
            this._numMax.Size = new System.Drawing.Size(69, 26);
            this._numMax.TabIndex = 5;
            this._numMax.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // _btnSet
            // 
            this._btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSet.Image = global::WireScan.Properties.Resources.tick;
            this._btnSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSet.Location = new System.Drawing.Point(313, 293);
            this._btnSet.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._btnSet.Name = "_btnSet";
            this._btnSet.Size = new System.Drawing.Size(112, 31);
            this._btnSet.TabIndex = 7;
            this._btnSet.Text = "Set";
            this._btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSet.UseVisualStyleBackColor = true;
            // 
            // _numMin
            // 
            this._numMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._numMin.DecimalPlaces = 3;
            this._numMin.Increment = new decimal(new int[] {
            125,
            0,
            0,
            196608});
            this._numMin.Location = new System.Drawing.Point(113, 295);
            this._numMin.Maximum = new decimal(new int[] {
            15825,
            0,
            0,
            196608});
            this._numMin.Minimum = new decimal(new int[] {
            125,
            0,
            0,
            196608});
            this._numMin.Name = "_numMin";
            this._numMin.Size = new System.Drawing.Size(69, 26);
            this._numMin.TabIndex = 2;
            this._numMin.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // SetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(438, 379);
            this.Controls.Add(labelMm2);
            this.Controls.Add(labelMm1);
            this.Controls.Add(this._numMin);
            this.Controls.Add(this._btnSet);
            this.Controls.Add(this._numMax);
            this.Controls.Add(this._lblMax);
            this.Controls.Add(this._lblMin);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._panelImage);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "SetupForm";
            this.Text = "Setup";
            ((System.ComponentModel.ISupportInitialize)(this._numMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel _panelImage;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Label _lblMin;
        private System.Windows.Forms.Label _lblMax;
        private System.Windows.Forms.NumericUpDown _numMax;
        private System.Windows.Forms.Button _btnSet;
        private System.Windows.Forms.NumericUpDown _numMin;
    }
}
