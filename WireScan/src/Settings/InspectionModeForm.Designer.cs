using System.Windows.Forms;
namespace WireScan.Settings
{
	partial class InspectionModeForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._btnApply = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._rdoSlug = new System.Windows.Forms.RadioButton();
            this._rdoOverLen = new System.Windows.Forms.RadioButton();
            this._rdoSealStrip = new System.Windows.Forms.RadioButton();
            this._rdoSeal = new System.Windows.Forms.RadioButton();
            this._rdoStrip = new System.Windows.Forms.RadioButton();
            this._picStripOnly = new System.Windows.Forms.PictureBox();
            this._picSealOnly = new System.Windows.Forms.PictureBox();
            this._picSealStrip = new System.Windows.Forms.PictureBox();
            this._picStripSlug = new System.Windows.Forms.PictureBox();
            this._picStripOvrLen = new System.Windows.Forms.PictureBox();
            this._picNoStrip = new System.Windows.Forms.PictureBox();
            this._picSealNoStrip = new System.Windows.Forms.PictureBox();
            this._rdoSealNoStrip = new System.Windows.Forms.RadioButton();
            this._rdoNoStrip = new System.Windows.Forms.RadioButton();
            this._picBigSeal = new System.Windows.Forms.PictureBox();
            this._rdoBigSeal = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this._picStripOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSealOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSealStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picStripSlug)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picStripOvrLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picNoStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSealNoStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBigSeal)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnApply.Image = global::WireScan.Properties.Resources.tick;
            this._btnApply.Location = new System.Drawing.Point(158, 296);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(138, 32);
            this._btnApply.TabIndex = 5;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnApply.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.Location = new System.Drawing.Point(304, 296);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(138, 32);
            this._btnCancel.TabIndex = 6;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _rdoSlug
            // 
            this._rdoSlug.AutoSize = true;
            this._rdoSlug.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoSlug.Location = new System.Drawing.Point(168, 76);
            this._rdoSlug.Name = "_rdoSlug";
            this._rdoSlug.Size = new System.Drawing.Size(14, 13);
            this._rdoSlug.TabIndex = 1;
            this._rdoSlug.TabStop = true;
            this._rdoSlug.UseVisualStyleBackColor = true;
            // 
            // _rdoOverLen
            // 
            this._rdoOverLen.AutoSize = true;
            this._rdoOverLen.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoOverLen.Location = new System.Drawing.Point(145, 304);
            this._rdoOverLen.Name = "_rdoOverLen";
            this._rdoOverLen.Size = new System.Drawing.Size(14, 13);
            this._rdoOverLen.TabIndex = 7;
            this._rdoOverLen.TabStop = true;
            this._rdoOverLen.UseVisualStyleBackColor = true;
            this._rdoOverLen.Visible = false;
            // 
            // _rdoSealStrip
            // 
            this._rdoSealStrip.AutoSize = true;
            this._rdoSealStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoSealStrip.Location = new System.Drawing.Point(168, 130);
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
            this._rdoSeal.Location = new System.Drawing.Point(168, 184);
            this._rdoSeal.Name = "_rdoSeal";
            this._rdoSeal.Size = new System.Drawing.Size(14, 13);
            this._rdoSeal.TabIndex = 3;
            this._rdoSeal.TabStop = true;
            this._rdoSeal.UseVisualStyleBackColor = true;
            // 
            // _rdoStrip
            // 
            this._rdoStrip.AutoSize = true;
            this._rdoStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoStrip.Location = new System.Drawing.Point(168, 22);
            this._rdoStrip.Name = "_rdoStrip";
            this._rdoStrip.Size = new System.Drawing.Size(14, 13);
            this._rdoStrip.TabIndex = 0;
            this._rdoStrip.TabStop = true;
            this._rdoStrip.UseVisualStyleBackColor = true;
            // 
            // _picStripOnly
            // 
            this._picStripOnly.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picStripOnly.Image = global::WireScan.Properties.Resources.DefltStripOnly;
            this._picStripOnly.Location = new System.Drawing.Point(25, 12);
            this._picStripOnly.Name = "_picStripOnly";
            this._picStripOnly.Size = new System.Drawing.Size(122, 48);
            this._picStripOnly.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picStripOnly.TabIndex = 18;
            this._picStripOnly.TabStop = false;
            this._picStripOnly.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _picSealOnly
            // 
            this._picSealOnly.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picSealOnly.Image = global::WireScan.Properties.Resources.DefltSealOnly;
            this._picSealOnly.Location = new System.Drawing.Point(25, 174);
            this._picSealOnly.Name = "_picSealOnly";
            this._picSealOnly.Size = new System.Drawing.Size(122, 48);
            this._picSealOnly.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picSealOnly.TabIndex = 19;
            this._picSealOnly.TabStop = false;
            this._picSealOnly.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _picSealStrip
            // 
            this._picSealStrip.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picSealStrip.Image = global::WireScan.Properties.Resources.DefltSealStrip;
            this._picSealStrip.Location = new System.Drawing.Point(25, 120);
            this._picSealStrip.Name = "_picSealStrip";
            this._picSealStrip.Size = new System.Drawing.Size(122, 48);
            this._picSealStrip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picSealStrip.TabIndex = 20;
            this._picSealStrip.TabStop = false;
            this._picSealStrip.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _picStripSlug
            // 
            this._picStripSlug.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picStripSlug.Image = global::WireScan.Properties.Resources.DefltPartStrip;
            this._picStripSlug.Location = new System.Drawing.Point(25, 66);
            this._picStripSlug.Name = "_picStripSlug";
            this._picStripSlug.Size = new System.Drawing.Size(122, 48);
            this._picStripSlug.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picStripSlug.TabIndex = 22;
            this._picStripSlug.TabStop = false;
            this._picStripSlug.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _picStripOvrLen
            // 
            this._picStripOvrLen.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picStripOvrLen.Image = global::WireScan.Properties.Resources.DefltOvrLen;
            this._picStripOvrLen.Location = new System.Drawing.Point(2, 294);
            this._picStripOvrLen.Name = "_picStripOvrLen";
            this._picStripOvrLen.Size = new System.Drawing.Size(122, 48);
            this._picStripOvrLen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picStripOvrLen.TabIndex = 23;
            this._picStripOvrLen.TabStop = false;
            this._picStripOvrLen.Visible = false;
            this._picStripOvrLen.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _picNoStrip
            // 
            this._picNoStrip.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picNoStrip.Image = global::WireScan.Properties.Resources.DefltWireOnly;
            this._picNoStrip.Location = new System.Drawing.Point(2, 402);
            this._picNoStrip.Name = "_picNoStrip";
            this._picNoStrip.Size = new System.Drawing.Size(122, 48);
            this._picNoStrip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picNoStrip.TabIndex = 27;
            this._picNoStrip.TabStop = false;
            this._picNoStrip.Visible = false;
            this._picNoStrip.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _picSealNoStrip
            // 
            this._picSealNoStrip.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picSealNoStrip.Image = global::WireScan.Properties.Resources.DefltSealNoStrip;
            this._picSealNoStrip.Location = new System.Drawing.Point(2, 348);
            this._picSealNoStrip.Name = "_picSealNoStrip";
            this._picSealNoStrip.Size = new System.Drawing.Size(122, 48);
            this._picSealNoStrip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picSealNoStrip.TabIndex = 26;
            this._picSealNoStrip.TabStop = false;
            this._picSealNoStrip.Visible = false;
            this._picSealNoStrip.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _rdoSealNoStrip
            // 
            this._rdoSealNoStrip.AutoSize = true;
            this._rdoSealNoStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoSealNoStrip.Location = new System.Drawing.Point(145, 358);
            this._rdoSealNoStrip.Name = "_rdoSealNoStrip";
            this._rdoSealNoStrip.Size = new System.Drawing.Size(14, 13);
            this._rdoSealNoStrip.TabIndex = 5;
            this._rdoSealNoStrip.TabStop = true;
            this._rdoSealNoStrip.UseVisualStyleBackColor = true;
            this._rdoSealNoStrip.Visible = false;
            // 
            // _rdoNoStrip
            // 
            this._rdoNoStrip.AutoSize = true;
            this._rdoNoStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoNoStrip.Location = new System.Drawing.Point(145, 412);
            this._rdoNoStrip.Name = "_rdoNoStrip";
            this._rdoNoStrip.Size = new System.Drawing.Size(14, 13);
            this._rdoNoStrip.TabIndex = 6;
            this._rdoNoStrip.TabStop = true;
            this._rdoNoStrip.UseVisualStyleBackColor = true;
            this._rdoNoStrip.Visible = false;
            // 
            // _picBigSeal
            // 
            this._picBigSeal.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picBigSeal.Image = global::WireScan.Properties.Resources.DefltBigSealOnly;
            this._picBigSeal.Location = new System.Drawing.Point(25, 228);
            this._picBigSeal.Name = "_picBigSeal";
            this._picBigSeal.Size = new System.Drawing.Size(122, 48);
            this._picBigSeal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picBigSeal.TabIndex = 29;
            this._picBigSeal.TabStop = false;
            this._picBigSeal.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _rdoBigSeal
            // 
            this._rdoBigSeal.AutoSize = true;
            this._rdoBigSeal.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoBigSeal.Location = new System.Drawing.Point(168, 238);
            this._rdoBigSeal.Name = "_rdoBigSeal";
            this._rdoBigSeal.Size = new System.Drawing.Size(14, 13);
            this._rdoBigSeal.TabIndex = 4;
            this._rdoBigSeal.TabStop = true;
            this._rdoBigSeal.UseVisualStyleBackColor = true;
            // 
            // InspectionModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(454, 340);
            this.Controls.Add(this._picBigSeal);
            this.Controls.Add(this._rdoBigSeal);
            this.Controls.Add(this._picNoStrip);
            this.Controls.Add(this._picSealNoStrip);
            this.Controls.Add(this._rdoSealNoStrip);
            this.Controls.Add(this._rdoNoStrip);
            this.Controls.Add(this._picStripOvrLen);
            this.Controls.Add(this._picStripSlug);
            this.Controls.Add(this._picSealStrip);
            this.Controls.Add(this._picSealOnly);
            this.Controls.Add(this._picStripOnly);
            this.Controls.Add(this._rdoStrip);
            this.Controls.Add(this._rdoSlug);
            this.Controls.Add(this._rdoOverLen);
            this.Controls.Add(this._rdoSealStrip);
            this.Controls.Add(this._rdoSeal);
            this.Controls.Add(this._btnApply);
            this.Controls.Add(this._btnCancel);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InspectionModeForm";
            ((System.ComponentModel.ISupportInitialize)(this._picStripOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSealOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSealStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picStripSlug)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picStripOvrLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picNoStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picSealNoStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picBigSeal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private Button _btnApply;
        private Button _btnCancel;
        private RadioButton _rdoSlug;
        private RadioButton _rdoOverLen;
        private RadioButton _rdoSealStrip;
        private RadioButton _rdoSeal;
        private RadioButton _rdoStrip;
        private PictureBox _picStripOnly;
        private PictureBox _picSealOnly;
        private PictureBox _picSealStrip;
        private PictureBox _picStripSlug;
        private PictureBox _picStripOvrLen;
        private PictureBox _picNoStrip;
        private PictureBox _picSealNoStrip;
        private RadioButton _rdoSealNoStrip;
        private RadioButton _rdoNoStrip;
        private PictureBox _picBigSeal;
        private RadioButton _rdoBigSeal;
	}
}
