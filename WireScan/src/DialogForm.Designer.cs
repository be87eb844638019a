namespace WireScan
{
    partial class DialogForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _parent != null)
                _parent.RaiseEvent_CreateProfileAlert -= new ImageForm.CreateProfileAlert( OnProfileLoaded );
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogForm));
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._panel = new System.Windows.Forms.Panel();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnLoad = new System.Windows.Forms.Button();
            this._btnProfManager = new System.Windows.Forms.Button();
            this._btnInspection = new System.Windows.Forms.Button();
            this._btnHelp = new System.Windows.Forms.Button();
            this._grpAdvanced = new System.Windows.Forms.GroupBox();
            this._panCCD = new System.Windows.Forms.Panel();
            this._btnAdvanced = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaults.Image = ((System.Drawing.Image)(resources.GetObject("_btnDefaults.Image")));
            this._btnDefaults.Location = new System.Drawing.Point(225, 398);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(185, 32);
            this._btnDefaults.TabIndex = 1;
            this._btnDefaults.Text = "Factory Defaults All";
            this._btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaults.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnDefaults.UseVisualStyleBackColor = true;
            this._btnDefaults.Click += new System.EventHandler(this.OnResetDefaults);
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnApply.Image = ((System.Drawing.Image)(resources.GetObject("_btnApply.Image")));
            this._btnApply.Location = new System.Drawing.Point(416, 398);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(116, 32);
            this._btnApply.TabIndex = 2;
            this._btnApply.Tag = "Apply";
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnApply.UseVisualStyleBackColor = true;
            this._btnApply.Click += new System.EventHandler(this.OnApplySettings);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("_btnCancel.Image")));
            this._btnCancel.Location = new System.Drawing.Point(538, 398);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(116, 32);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Close";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "");
            this._imageList.Images.SetKeyName(1, "brick.png");
            // 
            // _panel
            // 
            this._panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panel.Location = new System.Drawing.Point(12, 54);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(642, 219);
            this._panel.TabIndex = 0;
            // 
            // _btnSave
            // 
            this._btnSave.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnSave.Image = ((System.Drawing.Image)(resources.GetObject("_btnSave.Image")));
            this._btnSave.Location = new System.Drawing.Point(143, 12);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(125, 33);
            this._btnSave.TabIndex = 4;
            this._btnSave.Tag = "Save";
            this._btnSave.Text = "Save...";
            this._btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnSave.UseVisualStyleBackColor = true;
            this._btnSave.Click += new System.EventHandler(this.OnProfileSave);
            // 
            // _btnLoad
            // 
            this._btnLoad.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnLoad.Image = ((System.Drawing.Image)(resources.GetObject("_btnLoad.Image")));
            this._btnLoad.Location = new System.Drawing.Point(12, 12);
            this._btnLoad.Name = "_btnLoad";
            this._btnLoad.Size = new System.Drawing.Size(125, 33);
            this._btnLoad.TabIndex = 5;
            this._btnLoad.Text = "Load...";
            this._btnLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnLoad.UseVisualStyleBackColor = true;
            this._btnLoad.Click += new System.EventHandler(this.OnLoadProfile);
            // 
            // _btnProfManager
            // 
            this._btnProfManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnProfManager.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnProfManager.Image = ((System.Drawing.Image)(resources.GetObject("_btnProfManager.Image")));
            this._btnProfManager.Location = new System.Drawing.Point(365, 12);
            this._btnProfManager.Name = "_btnProfManager";
            this._btnProfManager.Size = new System.Drawing.Size(203, 33);
            this._btnProfManager.TabIndex = 6;
            this._btnProfManager.Text = "Profile Manager...";
            this._btnProfManager.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnProfManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnProfManager.UseVisualStyleBackColor = true;
            this._btnProfManager.Click += new System.EventHandler(this.OnImportExport);
            // 
            // _btnInspection
            // 
            this._btnInspection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnInspection.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnInspection.Image = global::WireScan.Properties.Resources.magnifier;
            this._btnInspection.Location = new System.Drawing.Point(12, 398);
            this._btnInspection.Name = "_btnInspection";
            this._btnInspection.Size = new System.Drawing.Size(179, 32);
            this._btnInspection.TabIndex = 26;
            this._btnInspection.Text = "Inspection Mode";
            this._btnInspection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnInspection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnInspection.UseVisualStyleBackColor = true;
            this._btnInspection.Click += new System.EventHandler(this.OnIspectionMode);
            // 
            // _btnHelp
            // 
            this._btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnHelp.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnHelp.Image = global::WireScan.Properties.Resources.help;
            this._btnHelp.Location = new System.Drawing.Point(574, 12);
            this._btnHelp.Name = "_btnHelp";
            this._btnHelp.Size = new System.Drawing.Size(80, 33);
            this._btnHelp.TabIndex = 27;
            this._btnHelp.Text = "Help";
            this._btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnHelp.UseVisualStyleBackColor = true;
            this._btnHelp.Click += new System.EventHandler(this.OnHelp);
            // 
            // _grpAdvanced
            // 
            this._grpAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpAdvanced.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._grpAdvanced.Location = new System.Drawing.Point(13, 281);
            this._grpAdvanced.Name = "_grpAdvanced";
            this._grpAdvanced.Size = new System.Drawing.Size(641, 112);
            this._grpAdvanced.TabIndex = 29;
            this._grpAdvanced.TabStop = false;
            this._grpAdvanced.Text = "Advanced";
            this._grpAdvanced.Visible = false;
            // 
            // _panCCD
            // 
            this._panCCD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panCCD.Location = new System.Drawing.Point(12, 51);
            this._panCCD.Name = "_panCCD";
            this._panCCD.Size = new System.Drawing.Size(642, 216);
            this._panCCD.TabIndex = 30;
            // 
            // _btnAdvanced
            // 
            this._btnAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnAdvanced.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnAdvanced.Image = global::WireScan.Properties.Resources.wrench_orange;
            this._btnAdvanced.Location = new System.Drawing.Point(12, 281);
            this._btnAdvanced.Name = "_btnAdvanced";
            this._btnAdvanced.Size = new System.Drawing.Size(116, 32);
            this._btnAdvanced.TabIndex = 31;
            this._btnAdvanced.Text = "Advanced";
            this._btnAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnAdvanced.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnAdvanced.UseVisualStyleBackColor = true;
            this._btnAdvanced.Click += new System.EventHandler(this._btnAdvanced_Click);
            // 
            // DialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(666, 442);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnAdvanced);
            this.Controls.Add(this._panCCD);
            this.Controls.Add(this._grpAdvanced);
            this.Controls.Add(this._btnHelp);
            this.Controls.Add(this._btnInspection);
            this.Controls.Add(this._btnProfManager);
            this.Controls.Add(this._btnLoad);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._panel);
            this.Controls.Add(this._btnDefaults);
            this.Controls.Add(this._btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DialogForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button _btnDefaults;
        private System.Windows.Forms.Button _btnApply;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ImageList _imageList;
        private System.Windows.Forms.Panel _panel;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Button _btnLoad;
        private System.Windows.Forms.Button _btnProfManager;
        private System.Windows.Forms.Button _btnInspection;
        private System.Windows.Forms.Button _btnHelp;
        private System.Windows.Forms.GroupBox _grpAdvanced;
        private System.Windows.Forms.Panel _panCCD;
        private System.Windows.Forms.Button _btnAdvanced;
    }
}
