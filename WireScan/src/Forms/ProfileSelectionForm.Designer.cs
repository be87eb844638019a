namespace WireScan.Forms
{
    partial class ProfileSelectionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._cmdApply = new System.Windows.Forms.Button();
            this._lblDefaultPath = new System.Windows.Forms.Label();
            this._lblPath = new System.Windows.Forms.Label();
            this._lstProfileList = new System.Windows.Forms.ListBox();
            this._spltContainer = new System.Windows.Forms.SplitContainer();
            this._grpFileInfo = new System.Windows.Forms.GroupBox();
            this._lblLastModified = new System.Windows.Forms.Label();
            this._lblAnaMode = new System.Windows.Forms.Label();
            this._picInpect = new System.Windows.Forms.PictureBox();
            this._chkSaveTargets = new System.Windows.Forms.CheckBox();
            this._cmdDeleteLocal = new System.Windows.Forms.Button();
            this._cmdExport = new System.Windows.Forms.Button();
            this._txtProfileName = new System.Windows.Forms.TextBox();
            this._lblExport = new System.Windows.Forms.Label();
            this._cmdDeleteRemote = new System.Windows.Forms.Button();
            this._cmdImport = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._explorerTree = new WindowsExplorer.ExplorerTree();
            this._lstRemoteFiles = new System.Windows.Forms.ListBox();
            this._lblImport = new System.Windows.Forms.Label();
            this._lblRemoteFiles = new System.Windows.Forms.Label();
            this._cmdClose = new System.Windows.Forms.Button();
            this._cmdSave = new System.Windows.Forms.Button();
            this._spltContainer.Panel1.SuspendLayout();
            this._spltContainer.Panel2.SuspendLayout();
            this._spltContainer.SuspendLayout();
            this._grpFileInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picInpect)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _cmdApply
            // 
            this._cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdApply.AutoSize = true;
            this._cmdApply.Enabled = false;
            this._cmdApply.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdApply.Image = global::WireScan.Properties.Resources.tick;
            this._cmdApply.Location = new System.Drawing.Point(699, 393);
            this._cmdApply.Name = "_cmdApply";
            this._cmdApply.Size = new System.Drawing.Size(162, 30);
            this._cmdApply.TabIndex = 1;
            this._cmdApply.Tag = "SaveApply";
            this._cmdApply.Text = "Save and Apply";
            this._cmdApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdApply.UseVisualStyleBackColor = true;
            this._cmdApply.Click += new System.EventHandler(this.OnApply);
            // 
            // _lblDefaultPath
            // 
            this._lblDefaultPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblDefaultPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblDefaultPath.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDefaultPath.Location = new System.Drawing.Point(14, 49);
            this._lblDefaultPath.Name = "_lblDefaultPath";
            this._lblDefaultPath.Size = new System.Drawing.Size(446, 24);
            this._lblDefaultPath.TabIndex = 2;
            this._lblDefaultPath.Text = "label1";
            this._lblDefaultPath.UseMnemonic = false;
            this._lblDefaultPath.Resize += new System.EventHandler(this.OnDefaultPath_Resize);
            // 
            // _lblPath
            // 
            this._lblPath.AutoSize = true;
            this._lblPath.Location = new System.Drawing.Point(11, 31);
            this._lblPath.Name = "_lblPath";
            this._lblPath.Size = new System.Drawing.Size(122, 18);
            this._lblPath.TabIndex = 1;
            this._lblPath.Text = "Default Profile Path";
            // 
            // _lstProfileList
            // 
            this._lstProfileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lstProfileList.FormattingEnabled = true;
            this._lstProfileList.IntegralHeight = false;
            this._lstProfileList.ItemHeight = 18;
            this._lstProfileList.Location = new System.Drawing.Point(14, 76);
            this._lstProfileList.Name = "_lstProfileList";
            this._lstProfileList.Size = new System.Drawing.Size(446, 248);
            this._lstProfileList.Sorted = true;
            this._lstProfileList.TabIndex = 3;
            this._lstProfileList.SelectedIndexChanged += new System.EventHandler(this.OnListSelectionChanged);
            this._lstProfileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this._lstProfileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            // 
            // _spltContainer
            // 
            this._spltContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._spltContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._spltContainer.Location = new System.Drawing.Point(0, 0);
            this._spltContainer.Name = "_spltContainer";
            // 
            // _spltContainer.Panel1
            // 
            this._spltContainer.Panel1.Controls.Add(this._lstProfileList);
            this._spltContainer.Panel1.Controls.Add(this._grpFileInfo);
            this._spltContainer.Panel1.Controls.Add(this._chkSaveTargets);
            this._spltContainer.Panel1.Controls.Add(this._cmdDeleteLocal);
            this._spltContainer.Panel1.Controls.Add(this._cmdExport);
            this._spltContainer.Panel1.Controls.Add(this._txtProfileName);
            this._spltContainer.Panel1.Controls.Add(this._lblExport);
            this._spltContainer.Panel1.Controls.Add(this._lblPath);
            this._spltContainer.Panel1.Controls.Add(this._lblDefaultPath);
            this._spltContainer.Panel1MinSize = 100;
            // 
            // _spltContainer.Panel2
            // 
            this._spltContainer.Panel2.Controls.Add(this._cmdDeleteRemote);
            this._spltContainer.Panel2.Controls.Add(this._cmdImport);
            this._spltContainer.Panel2.Controls.Add(this.splitContainer1);
            this._spltContainer.Panel2.Controls.Add(this._lblImport);
            this._spltContainer.Panel2.Controls.Add(this._lblRemoteFiles);
            this._spltContainer.Panel2MinSize = 100;
            this._spltContainer.Size = new System.Drawing.Size(975, 387);
            this._spltContainer.SplitterDistance = 476;
            this._spltContainer.TabIndex = 0;
            // 
            // _grpFileInfo
            // 
            this._grpFileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpFileInfo.Controls.Add(this._lblLastModified);
            this._grpFileInfo.Controls.Add(this._lblAnaMode);
            this._grpFileInfo.Controls.Add(this._picInpect);
            this._grpFileInfo.Location = new System.Drawing.Point(14, 320);
            this._grpFileInfo.Name = "_grpFileInfo";
            this._grpFileInfo.Size = new System.Drawing.Size(446, 62);
            this._grpFileInfo.TabIndex = 8;
            this._grpFileInfo.TabStop = false;
            // 
            // _lblLastModified
            // 
            this._lblLastModified.AutoSize = true;
            this._lblLastModified.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLastModified.Location = new System.Drawing.Point(125, 36);
            this._lblLastModified.Name = "_lblLastModified";
            this._lblLastModified.Size = new System.Drawing.Size(79, 16);
            this._lblLastModified.TabIndex = 2;
            this._lblLastModified.Text = "Last Modified:";
            this._lblLastModified.Visible = false;
            // 
            // _lblAnaMode
            // 
            this._lblAnaMode.AutoSize = true;
            this._lblAnaMode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAnaMode.Location = new System.Drawing.Point(125, 16);
            this._lblAnaMode.Name = "_lblAnaMode";
            this._lblAnaMode.Size = new System.Drawing.Size(94, 18);
            this._lblAnaMode.TabIndex = 1;
            this._lblAnaMode.Text = "analysis mode";
            this._lblAnaMode.Visible = false;
            // 
            // _picInpect
            // 
            this._picInpect.Location = new System.Drawing.Point(6, 14);
            this._picInpect.Name = "_picInpect";
            this._picInpect.Size = new System.Drawing.Size(113, 42);
            this._picInpect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picInpect.TabIndex = 0;
            this._picInpect.TabStop = false;
            // 
            // _chkSaveTargets
            // 
            this._chkSaveTargets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkSaveTargets.AutoSize = true;
            this._chkSaveTargets.Enabled = false;
            this._chkSaveTargets.Location = new System.Drawing.Point(14, 336);
            this._chkSaveTargets.Name = "_chkSaveTargets";
            this._chkSaveTargets.Size = new System.Drawing.Size(104, 22);
            this._chkSaveTargets.TabIndex = 7;
            this._chkSaveTargets.Text = "Save Targets";
            this._chkSaveTargets.UseVisualStyleBackColor = true;
            // 
            // _cmdDeleteLocal
            // 
            this._cmdDeleteLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdDeleteLocal.Enabled = false;
            this._cmdDeleteLocal.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdDeleteLocal.Image = global::WireScan.Properties.Resources.delete;
            this._cmdDeleteLocal.Location = new System.Drawing.Point(265, 3);
            this._cmdDeleteLocal.Name = "_cmdDeleteLocal";
            this._cmdDeleteLocal.Size = new System.Drawing.Size(94, 28);
            this._cmdDeleteLocal.TabIndex = 4;
            this._cmdDeleteLocal.Text = "Delete";
            this._cmdDeleteLocal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdDeleteLocal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdDeleteLocal.UseVisualStyleBackColor = true;
            this._cmdDeleteLocal.Click += new System.EventHandler(this.OnDeleteLocal);
            // 
            // _cmdExport
            // 
            this._cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdExport.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdExport.Image = global::WireScan.Properties.Resources.arrow_right;
            this._cmdExport.Location = new System.Drawing.Point(366, 3);
            this._cmdExport.Name = "_cmdExport";
            this._cmdExport.Size = new System.Drawing.Size(94, 28);
            this._cmdExport.TabIndex = 5;
            this._cmdExport.Text = "Export";
            this._cmdExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdExport.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this._cmdExport.UseVisualStyleBackColor = true;
            this._cmdExport.Click += new System.EventHandler(this.OnExport);
            // 
            // _txtProfileName
            // 
            this._txtProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtProfileName.BackColor = System.Drawing.Color.Yellow;
            this._txtProfileName.Location = new System.Drawing.Point(14, 359);
            this._txtProfileName.Name = "_txtProfileName";
            this._txtProfileName.Size = new System.Drawing.Size(446, 23);
            this._txtProfileName.TabIndex = 6;
            this._txtProfileName.Text = "Enter Profile name here...";
            this._txtProfileName.TextChanged += new System.EventHandler(this.OnProfileNameTextChanged);
            this._txtProfileName.Enter += new System.EventHandler(this.OnProfileNameEnter);
            this._txtProfileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnProfileNameKeyDown);
            // 
            // _lblExport
            // 
            this._lblExport.AutoSize = true;
            this._lblExport.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblExport.Location = new System.Drawing.Point(11, 7);
            this._lblExport.Name = "_lblExport";
            this._lblExport.Size = new System.Drawing.Size(73, 18);
            this._lblExport.TabIndex = 0;
            this._lblExport.Text = "Local Files";
            // 
            // _cmdDeleteRemote
            // 
            this._cmdDeleteRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdDeleteRemote.Enabled = false;
            this._cmdDeleteRemote.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdDeleteRemote.Image = global::WireScan.Properties.Resources.delete;
            this._cmdDeleteRemote.Location = new System.Drawing.Point(295, 2);
            this._cmdDeleteRemote.Name = "_cmdDeleteRemote";
            this._cmdDeleteRemote.Size = new System.Drawing.Size(95, 30);
            this._cmdDeleteRemote.TabIndex = 2;
            this._cmdDeleteRemote.Text = "Delete";
            this._cmdDeleteRemote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdDeleteRemote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdDeleteRemote.UseVisualStyleBackColor = true;
            this._cmdDeleteRemote.Click += new System.EventHandler(this.OnDeleteRemote);
            // 
            // _cmdImport
            // 
            this._cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdImport.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdImport.Image = global::WireScan.Properties.Resources.arrow_left;
            this._cmdImport.Location = new System.Drawing.Point(396, 3);
            this._cmdImport.Name = "_cmdImport";
            this._cmdImport.Size = new System.Drawing.Size(94, 28);
            this._cmdImport.TabIndex = 3;
            this._cmdImport.Text = "Import";
            this._cmdImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdImport.UseVisualStyleBackColor = true;
            this._cmdImport.Click += new System.EventHandler(this.OnImport);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(6, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._explorerTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._lstRemoteFiles);
            this.splitContainer1.Size = new System.Drawing.Size(484, 333);
            this.splitContainer1.SplitterDistance = 267;
            this.splitContainer1.TabIndex = 9;
            // 
            // _explorerTree
            // 
            this._explorerTree.BackColor = System.Drawing.Color.White;
            this._explorerTree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._explorerTree.DefaultHomePath = "C:\\Program Files (x86)\\Microsoft Visual Studio 12.0\\Common7\\IDE";
            this._explorerTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this._explorerTree.Location = new System.Drawing.Point(0, 0);
            this._explorerTree.Name = "_explorerTree";
            this._explorerTree.SelectedPath = "C:\\";
            this._explorerTree.ShowAddressbar = true;
            this._explorerTree.ShowMyDocuments = true;
            this._explorerTree.ShowMyFavorites = true;
            this._explorerTree.ShowMyNetwork = true;
            this._explorerTree.ShowToolbar = true;
            this._explorerTree.Size = new System.Drawing.Size(267, 333);
            this._explorerTree.TabIndex = 0;
            // 
            // _lstRemoteFiles
            // 
            this._lstRemoteFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lstRemoteFiles.FormattingEnabled = true;
            this._lstRemoteFiles.IntegralHeight = false;
            this._lstRemoteFiles.ItemHeight = 18;
            this._lstRemoteFiles.Location = new System.Drawing.Point(0, 0);
            this._lstRemoteFiles.Name = "_lstRemoteFiles";
            this._lstRemoteFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._lstRemoteFiles.Size = new System.Drawing.Size(213, 333);
            this._lstRemoteFiles.TabIndex = 0;
            this._lstRemoteFiles.SelectedIndexChanged += new System.EventHandler(this.OnRemoteListSelectionChanged);
            // 
            // _lblImport
            // 
            this._lblImport.AutoSize = true;
            this._lblImport.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblImport.Location = new System.Drawing.Point(3, 7);
            this._lblImport.Name = "_lblImport";
            this._lblImport.Size = new System.Drawing.Size(86, 18);
            this._lblImport.TabIndex = 0;
            this._lblImport.Text = "Remote Files";
            // 
            // _lblRemoteFiles
            // 
            this._lblRemoteFiles.AutoSize = true;
            this._lblRemoteFiles.Location = new System.Drawing.Point(3, 31);
            this._lblRemoteFiles.Name = "_lblRemoteFiles";
            this._lblRemoteFiles.Size = new System.Drawing.Size(282, 18);
            this._lblRemoteFiles.TabIndex = 1;
            this._lblRemoteFiles.Text = "Select local files and click Import to transfer...";
            // 
            // _cmdClose
            // 
            this._cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cmdClose.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdClose.Image = global::WireScan.Properties.Resources.cross;
            this._cmdClose.Location = new System.Drawing.Point(864, 393);
            this._cmdClose.Name = "_cmdClose";
            this._cmdClose.Size = new System.Drawing.Size(103, 30);
            this._cmdClose.TabIndex = 2;
            this._cmdClose.Text = "Close";
            this._cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdClose.UseVisualStyleBackColor = true;
            // 
            // _cmdSave
            // 
            this._cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cmdSave.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdSave.Image = global::WireScan.Properties.Resources.tick;
            this._cmdSave.Location = new System.Drawing.Point(590, 393);
            this._cmdSave.Name = "_cmdSave";
            this._cmdSave.Size = new System.Drawing.Size(103, 30);
            this._cmdSave.TabIndex = 4;
            this._cmdSave.Tag = "Save";
            this._cmdSave.Text = "Save";
            this._cmdSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdSave.UseVisualStyleBackColor = true;
            this._cmdSave.Click += new System.EventHandler(this.OnApply);
            // 
            // ProfileSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cmdClose;
            this.ClientSize = new System.Drawing.Size(979, 433);
            this.Controls.Add(this._cmdSave);
            this.Controls.Add(this._cmdClose);
            this.Controls.Add(this._spltContainer);
            this.Controls.Add(this._cmdApply);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "ProfileSelectionForm";
            this.Text = "LPA Profiles";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this._spltContainer.Panel1.ResumeLayout(false);
            this._spltContainer.Panel1.PerformLayout();
            this._spltContainer.Panel2.ResumeLayout(false);
            this._spltContainer.Panel2.PerformLayout();
            this._spltContainer.ResumeLayout(false);
            this._grpFileInfo.ResumeLayout(false);
            this._grpFileInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picInpect)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _cmdApply;
        private System.Windows.Forms.Label _lblDefaultPath;
        private System.Windows.Forms.Label _lblPath;
        private System.Windows.Forms.ListBox _lstProfileList;
        private System.Windows.Forms.SplitContainer _spltContainer;
        private System.Windows.Forms.Label _lblExport;
        private System.Windows.Forms.Button _cmdExport;
        private System.Windows.Forms.Label _lblImport;
        private System.Windows.Forms.Label _lblRemoteFiles;
        private System.Windows.Forms.Button _cmdImport;
        private System.Windows.Forms.Button _cmdDeleteLocal;
        private System.Windows.Forms.Button _cmdClose;
        private System.Windows.Forms.TextBox _txtProfileName;
        private WindowsExplorer.ExplorerTree _explorerTree;
        private System.Windows.Forms.ListBox _lstRemoteFiles;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button _cmdDeleteRemote;
        private System.Windows.Forms.Button _cmdSave;
        private System.Windows.Forms.CheckBox _chkSaveTargets;
        private System.Windows.Forms.GroupBox _grpFileInfo;
        private System.Windows.Forms.PictureBox _picInpect;
        private System.Windows.Forms.Label _lblAnaMode;
        private System.Windows.Forms.Label _lblLastModified;
    }
}
