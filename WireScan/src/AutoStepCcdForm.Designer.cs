namespace WireScan
{
    partial class AutoStepCcdForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label _imgCover;
        private System.Windows.Forms.Label _lblCoverCcd;
        private System.Windows.Forms.Label _lblUncoverCcd;
        private System.Windows.Forms.Label _imgUncover;
        private System.Windows.Forms.Button _btnOKCancel;
        private System.Windows.Forms.Button _btnCover;
        private System.Windows.Forms.Button _btnUncover;
        private System.Windows.Forms.Label _lblCoverNumber;
        private System.Windows.Forms.Label _lblUncoverNumber;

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnCover = new System.Windows.Forms.Button();
            this._btnUncover = new System.Windows.Forms.Button();
            this._imgCover = new System.Windows.Forms.Label();
            this._lblCoverCcd = new System.Windows.Forms.Label();
            this._lblUncoverCcd = new System.Windows.Forms.Label();
            this._imgUncover = new System.Windows.Forms.Label();
            this._btnOKCancel = new System.Windows.Forms.Button();
            this._lblCoverNumber = new System.Windows.Forms.Label();
            this._lblUncoverNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _btnCover
            // 
            this._btnCover.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._btnCover.AutoSize = true;
            this._btnCover.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCover.Location = new System.Drawing.Point(213, 19);
            this._btnCover.Name = "_btnCover";
            this._btnCover.Size = new System.Drawing.Size(56, 32);
            this._btnCover.TabIndex = 3;
            this._btnCover.Text = "Start";
            this._btnCover.UseVisualStyleBackColor = true;
            // 
            // _btnUncover
            // 
            this._btnUncover.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._btnUncover.AutoSize = true;
            this._btnUncover.Enabled = false;
            this._btnUncover.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnUncover.Location = new System.Drawing.Point(213, 57);
            this._btnUncover.Name = "_btnUncover";
            this._btnUncover.Size = new System.Drawing.Size(56, 32);
            this._btnUncover.TabIndex = 5;
            this._btnUncover.Text = "Start";
            this._btnUncover.UseVisualStyleBackColor = true;
            // 
            // _imgCover
            // 
            this._imgCover.AutoSize = true;
            this._imgCover.Image = global::WireScan.Properties.Resources.cross;
            this._imgCover.Location = new System.Drawing.Point(12, 30);
            this._imgCover.Name = "_imgCover";
            this._imgCover.Size = new System.Drawing.Size(28, 13);
            this._imgCover.TabIndex = 11;
            this._imgCover.Tag = " ";
            this._imgCover.Text = "       ";
            // 
            // _lblCoverCcd
            // 
            this._lblCoverCcd.AutoSize = true;
            this._lblCoverCcd.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCoverCcd.Location = new System.Drawing.Point(46, 24);
            this._lblCoverCcd.Name = "_lblCoverCcd";
            this._lblCoverCcd.Size = new System.Drawing.Size(117, 22);
            this._lblCoverCcd.TabIndex = 2;
            this._lblCoverCcd.Text = "Cover the CCD";
            // 
            // _lblUncoverCcd
            // 
            this._lblUncoverCcd.AutoSize = true;
            this._lblUncoverCcd.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblUncoverCcd.Location = new System.Drawing.Point(46, 62);
            this._lblUncoverCcd.Name = "_lblUncoverCcd";
            this._lblUncoverCcd.Size = new System.Drawing.Size(133, 22);
            this._lblUncoverCcd.TabIndex = 4;
            this._lblUncoverCcd.Text = "Uncover the CCD";
            // 
            // _imgUncover
            // 
            this._imgUncover.AutoSize = true;
            this._imgUncover.Image = global::WireScan.Properties.Resources.cross;
            this._imgUncover.Location = new System.Drawing.Point(12, 68);
            this._imgUncover.Name = "_imgUncover";
            this._imgUncover.Size = new System.Drawing.Size(28, 13);
            this._imgUncover.TabIndex = 12;
            this._imgUncover.Tag = " ";
            this._imgUncover.Text = "       ";
            // 
            // _btnOKCancel
            // 
            this._btnOKCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._btnOKCancel.AutoSize = true;
            this._btnOKCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnOKCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnOKCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnOKCancel.Location = new System.Drawing.Point(199, 132);
            this._btnOKCancel.Name = "_btnOKCancel";
            this._btnOKCancel.Size = new System.Drawing.Size(97, 32);
            this._btnOKCancel.TabIndex = 10;
            this._btnOKCancel.Text = "Cancel";
            this._btnOKCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnOKCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnOKCancel.UseVisualStyleBackColor = true;
            // 
            // _lblCoverNumber
            // 
            this._lblCoverNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._lblCoverNumber.AutoSize = true;
            this._lblCoverNumber.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCoverNumber.Location = new System.Drawing.Point(278, 24);
            this._lblCoverNumber.Name = "_lblCoverNumber";
            this._lblCoverNumber.Size = new System.Drawing.Size(18, 22);
            this._lblCoverNumber.TabIndex = 13;
            this._lblCoverNumber.Text = "0";
            // 
            // _lblUncoverNumber
            // 
            this._lblUncoverNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._lblUncoverNumber.AutoSize = true;
            this._lblUncoverNumber.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblUncoverNumber.Location = new System.Drawing.Point(278, 62);
            this._lblUncoverNumber.Name = "_lblUncoverNumber";
            this._lblUncoverNumber.Size = new System.Drawing.Size(18, 22);
            this._lblUncoverNumber.TabIndex = 14;
            this._lblUncoverNumber.Text = "0";
            // 
            // AutoStepCcdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnOKCancel;
            this.ClientSize = new System.Drawing.Size(308, 176);
            this.Controls.Add(this._lblUncoverNumber);
            this.Controls.Add(this._lblCoverNumber);
            this.Controls.Add(this._btnOKCancel);
            this.Controls.Add(this._lblUncoverCcd);
            this.Controls.Add(this._imgUncover);
            this.Controls.Add(this._btnUncover);
            this.Controls.Add(this._lblCoverCcd);
            this.Controls.Add(this._imgCover);
            this.Controls.Add(this._btnCover);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AutoStepCcdForm";
            this.Text = "Auto Step CCD";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
