namespace WireScan.Realtime
{
    partial class RealtimeForm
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
            System.Windows.Forms.Label labelMs;
            System.Windows.Forms.MenuStrip menu;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealtimeForm));
            this._menuRealtimeLoad = new System.Windows.Forms.ToolStripMenuItem();
            this._menuRealtimeSave = new System.Windows.Forms.ToolStripMenuItem();
            this._cmbTrigger = new System.Windows.Forms.ComboBox();
            this._grpTrigger = new System.Windows.Forms.GroupBox();
            this._grpDuration = new System.Windows.Forms.GroupBox();
            this._numDuration = new System.Windows.Forms.NumericUpDown();
            this._btnStart = new System.Windows.Forms.Button();
            this._btnStop = new System.Windows.Forms.Button();
            this._view = new Talrenix.Lpa.Realtime.RealtimeViewControl();
            this._status = new System.Windows.Forms.StatusStrip();
            this._txtComment = new System.Windows.Forms.TextBox();
            this._lblComment = new System.Windows.Forms.Label();
            this._progress = new System.Windows.Forms.ProgressBar();
            this._preview = new Talrenix.Lpa.Realtime.RealtimeViewControl();
            this._btnClose = new System.Windows.Forms.Button();
            labelMs = new System.Windows.Forms.Label();
            menu = new System.Windows.Forms.MenuStrip();
            menu.SuspendLayout();
            this._grpTrigger.SuspendLayout();
            this._grpDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // labelms
            // 
            labelMs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            labelMs.AutoSize = true;
            labelMs.Location = new System.Drawing.Point(183, 31);
            labelMs.Name = "labelms";
            labelMs.Size = new System.Drawing.Size(29, 22);
            labelMs.TabIndex = 1;
            labelMs.Text = "ms";
            // 
            // _menu
            // 
            menu.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuRealtimeLoad,
            this._menuRealtimeSave});
            menu.Location = new System.Drawing.Point(0, 0);
            menu.Name = "_menu";
            menu.Size = new System.Drawing.Size(832, 30);
            menu.TabIndex = 0;
            menu.Text = "menuStrip1";
            // 
            // _menuRealtimeLoad
            // 
            this._menuRealtimeLoad.Image = global::WireScan.Properties.Resources.folder;
            this._menuRealtimeLoad.Name = "_menuRealtimeLoad";
            this._menuRealtimeLoad.Size = new System.Drawing.Size(132, 26);
            this._menuRealtimeLoad.Text = "Load Data ...";
            // 
            // _menuRealtimeSave
            // 
            this._menuRealtimeSave.Image = global::WireScan.Properties.Resources.page_save;
            this._menuRealtimeSave.Name = "_menuRealtimeSave";
            this._menuRealtimeSave.Size = new System.Drawing.Size(132, 26);
            this._menuRealtimeSave.Text = "Save Data ...";
            // 
            // _cmbTrigger
            // 
            this._cmbTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbTrigger.FormattingEnabled = true;
            this._cmbTrigger.Location = new System.Drawing.Point(17, 27);
            this._cmbTrigger.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._cmbTrigger.Name = "_cmbTrigger";
            this._cmbTrigger.Size = new System.Drawing.Size(185, 30);
            this._cmbTrigger.TabIndex = 0;
            // 
            // _grpTrigger
            // 
            this._grpTrigger.Controls.Add(this._cmbTrigger);
            this._grpTrigger.Location = new System.Drawing.Point(12, 33);
            this._grpTrigger.Name = "_grpTrigger";
            this._grpTrigger.Size = new System.Drawing.Size(218, 72);
            this._grpTrigger.TabIndex = 1;
            this._grpTrigger.TabStop = false;
            this._grpTrigger.Text = "Trigger Mode";
            // 
            // _grpDuration
            // 
            this._grpDuration.Controls.Add(labelMs);
            this._grpDuration.Controls.Add(this._numDuration);
            this._grpDuration.Location = new System.Drawing.Point(236, 33);
            this._grpDuration.Name = "_grpDuration";
            this._grpDuration.Size = new System.Drawing.Size(218, 72);
            this._grpDuration.TabIndex = 2;
            this._grpDuration.TabStop = false;
            this._grpDuration.Text = "Duration";
            // 
            // _numDuration
            // 
            this._numDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._numDuration.Location = new System.Drawing.Point(17, 29);
            this._numDuration.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this._numDuration.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._numDuration.Name = "_numDuration";
            this._numDuration.Size = new System.Drawing.Size(160, 26);
            this._numDuration.TabIndex = 0;
            this._numDuration.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // _btnStart
            // 
            this._btnStart.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnStart.Image = global::WireScan.Properties.Resources.clock_play;
            this._btnStart.Location = new System.Drawing.Point(460, 43);
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(114, 33);
            this._btnStart.TabIndex = 4;
            this._btnStart.Text = "Start";
            this._btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnStart.UseVisualStyleBackColor = true;
            // 
            // _btnStop
            // 
            this._btnStop.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnStop.Image = global::WireScan.Properties.Resources.clock_stop;
            this._btnStop.Location = new System.Drawing.Point(583, 43);
            this._btnStop.Name = "_btnStop";
            this._btnStop.Size = new System.Drawing.Size(114, 33);
            this._btnStop.TabIndex = 5;
            this._btnStop.Text = "Stop";
            this._btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnStop.UseVisualStyleBackColor = true;
            // 
            // _view
            // 
            this._view.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._view.CanDrag = false;
            this._view.Location = new System.Drawing.Point(12, 159);
            this._view.LockPosition = false;
            this._view.Name = "_view";
            this._view.Size = new System.Drawing.Size(808, 244);
            this._view.TabIndex = 7;
            this._view.Text = "realtimeViewControl1";
            // 
            // _status
            // 
            this._status.Location = new System.Drawing.Point(0, 539);
            this._status.Name = "_status";
            this._status.Size = new System.Drawing.Size(832, 22);
            this._status.TabIndex = 15;
            this._status.Text = "statusStrip1";
            // 
            // _txtComment
            // 
            this._txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._txtComment.Location = new System.Drawing.Point(12, 436);
            this._txtComment.Multiline = true;
            this._txtComment.Name = "_txtComment";
            this._txtComment.Size = new System.Drawing.Size(808, 58);
            this._txtComment.TabIndex = 14;
            // 
            // _lblComment
            // 
            this._lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblComment.AutoSize = true;
            this._lblComment.Location = new System.Drawing.Point(12, 411);
            this._lblComment.Name = "_lblComment";
            this._lblComment.Size = new System.Drawing.Size(56, 22);
            this._lblComment.TabIndex = 13;
            this._lblComment.Text = "Notes:";
            // 
            // _progress
            // 
            this._progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._progress.Location = new System.Drawing.Point(460, 82);
            this._progress.Name = "_progress";
            this._progress.Size = new System.Drawing.Size(360, 23);
            this._progress.TabIndex = 3;
            // 
            // _preview
            // 
            this._preview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._preview.CanDrag = false;
            this._preview.Location = new System.Drawing.Point(12, 111);
            this._preview.LockPosition = false;
            this._preview.Name = "_preview";
            this._preview.Size = new System.Drawing.Size(808, 42);
            this._preview.TabIndex = 21;
            this._preview.Text = "realtimeViewControl1";
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnClose.Image = global::WireScan.Properties.Resources.door_open;
            this._btnClose.Location = new System.Drawing.Point(706, 498);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(114, 33);
            this._btnClose.TabIndex = 23;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this.OnClose);
            // 
            // RealtimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(832, 561);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._preview);
            this.Controls.Add(this._progress);
            this.Controls.Add(this._lblComment);
            this.Controls.Add(this._txtComment);
            this.Controls.Add(this._status);
            this.Controls.Add(this._view);
            this.Controls.Add(this._btnStop);
            this.Controls.Add(this._btnStart);
            this.Controls.Add(this._grpDuration);
            this.Controls.Add(this._grpTrigger);
            this.Controls.Add(menu);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = menu;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "RealtimeForm";
            this.Text = "Realtime Setup";
            menu.ResumeLayout(false);
            menu.PerformLayout();
            this._grpTrigger.ResumeLayout(false);
            this._grpDuration.ResumeLayout(false);
            this._grpDuration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numDuration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox _cmbTrigger;
        private System.Windows.Forms.GroupBox _grpTrigger;
        private System.Windows.Forms.GroupBox _grpDuration;
        private System.Windows.Forms.NumericUpDown _numDuration;
        private System.Windows.Forms.Button _btnStart;
        private System.Windows.Forms.Button _btnStop;
        private Talrenix.Lpa.Realtime.RealtimeViewControl _view;
        private System.Windows.Forms.StatusStrip _status;
        private System.Windows.Forms.TextBox _txtComment;
        private System.Windows.Forms.Label _lblComment;
        private System.Windows.Forms.ProgressBar _progress;
        private Talrenix.Lpa.Realtime.RealtimeViewControl _preview;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.ToolStripMenuItem _menuRealtimeLoad;
        private System.Windows.Forms.ToolStripMenuItem _menuRealtimeSave;
    }
}
