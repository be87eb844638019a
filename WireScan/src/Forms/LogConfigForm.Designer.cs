using Talrenix.Utilities;
namespace WireScan.Forms {
    partial class LogConfigForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this._lblMachineName = new System.Windows.Forms.Label();
			this._txtMachineName = new System.Windows.Forms.TextBox();
			this._txtAssignment = new System.Windows.Forms.TextBox();
			this._lblAssignment = new System.Windows.Forms.Label();
			this._chkAutoLogEnable = new System.Windows.Forms.CheckBox();
			this._btnOK = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this._txtDefaultPath = new System.Windows.Forms.TextBox();
			this._lblSaveLocation = new System.Windows.Forms.Label();
			this._btnBrowse = new System.Windows.Forms.Button();
			this._dtTimeStart = new System.Windows.Forms.DateTimePicker();
			this._dtTimeEnd = new System.Windows.Forms.DateTimePicker();
			this._lblTimeStart = new System.Windows.Forms.Label();
			this._lblTimeEnd = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _lblMachineName
			// 
			this._lblMachineName.AutoSize = true;
			this._lblMachineName.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblMachineName.Location = new System.Drawing.Point(29, 14);
			this._lblMachineName.Name = "_lblMachineName";
			this._lblMachineName.Size = new System.Drawing.Size(152, 22);
			this._lblMachineName.TabIndex = 0;
			this._lblMachineName.Text = "Machine Name or ID";
			// 
			// _txtMachineName
			// 
			this._txtMachineName.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtMachineName.Location = new System.Drawing.Point(32, 37);
			this._txtMachineName.Name = "_txtMachineName";
			this._txtMachineName.Size = new System.Drawing.Size(315, 26);
			this._txtMachineName.TabIndex = 1;
			// 
			// _txtAssignment
			// 
			this._txtAssignment.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtAssignment.Location = new System.Drawing.Point(33, 102);
			this._txtAssignment.Name = "_txtAssignment";
			this._txtAssignment.Size = new System.Drawing.Size(315, 26);
			this._txtAssignment.TabIndex = 3;
			// 
			// _lblAssignment
			// 
			this._lblAssignment.AutoSize = true;
			this._lblAssignment.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblAssignment.Location = new System.Drawing.Point(30, 79);
			this._lblAssignment.Name = "_lblAssignment";
			this._lblAssignment.Size = new System.Drawing.Size(204, 22);
			this._lblAssignment.TabIndex = 2;
			this._lblAssignment.Text = "Machine Side Connected ID";
			// 
			// _chkAutoLogEnable
			// 
			this._chkAutoLogEnable.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkAutoLogEnable.Location = new System.Drawing.Point(376, 105);
			this._chkAutoLogEnable.Name = "_chkAutoLogEnable";
			this._chkAutoLogEnable.Size = new System.Drawing.Size(231, 25);
			this._chkAutoLogEnable.TabIndex = 7;
			this._chkAutoLogEnable.Text = "Enable Automatic Logging";
			this._chkAutoLogEnable.UseVisualStyleBackColor = true;
			// 
			// _btnOK
			// 
			this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnOK.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnOK.Image = global::WireScan.Properties.Resources.tick;
			this._btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnOK.Location = new System.Drawing.Point(638, 22);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new System.Drawing.Size(109, 32);
			this._btnOK.TabIndex = 8;
			this._btnOK.Text = "OK";
			this._btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnOK.UseVisualStyleBackColor = true;
			this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
			this._btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnCancel.Location = new System.Drawing.Point(638, 60);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(109, 32);
			this._btnCancel.TabIndex = 9;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// _txtDefaultPath
			// 
			this._txtDefaultPath.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtDefaultPath.Location = new System.Drawing.Point(34, 168);
			this._txtDefaultPath.Name = "_txtDefaultPath";
			this._txtDefaultPath.Size = new System.Drawing.Size(598, 26);
			this._txtDefaultPath.TabIndex = 5;
			// 
			// _lblSaveLocation
			// 
			this._lblSaveLocation.AutoSize = true;
			this._lblSaveLocation.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblSaveLocation.Location = new System.Drawing.Point(31, 145);
			this._lblSaveLocation.Name = "_lblSaveLocation";
			this._lblSaveLocation.Size = new System.Drawing.Size(212, 22);
			this._lblSaveLocation.TabIndex = 4;
			this._lblSaveLocation.Text = "Save to this default location";
			// 
			// _btnBrowse
			// 
			this._btnBrowse.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnBrowse.Location = new System.Drawing.Point(638, 166);
			this._btnBrowse.Name = "_btnBrowse";
			this._btnBrowse.Size = new System.Drawing.Size(109, 32);
			this._btnBrowse.TabIndex = 6;
			this._btnBrowse.Text = "Browse...";
			this._btnBrowse.UseVisualStyleBackColor = true;
			this._btnBrowse.Click += new System.EventHandler(this._btnBrowse_Click);
			// 
			// _dtTimeStart
			// 
			this._dtTimeStart.CalendarTitleBackColor = System.Drawing.SystemColors.ControlText;
			this._dtTimeStart.CustomFormat = "hh:mm tt";
			this._dtTimeStart.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._dtTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this._dtTimeStart.Location = new System.Drawing.Point(463, 25);
			this._dtTimeStart.Name = "_dtTimeStart";
			this._dtTimeStart.ShowUpDown = true;
			this._dtTimeStart.Size = new System.Drawing.Size(116, 26);
			this._dtTimeStart.TabIndex = 10;
			// 
			// _dtTimeEnd
			// 
			this._dtTimeEnd.CustomFormat = "hh:mm tt";
			this._dtTimeEnd.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._dtTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this._dtTimeEnd.Location = new System.Drawing.Point(463, 63);
			this._dtTimeEnd.Name = "_dtTimeEnd";
			this._dtTimeEnd.ShowUpDown = true;
			this._dtTimeEnd.Size = new System.Drawing.Size(116, 26);
			this._dtTimeEnd.TabIndex = 11;
			// 
			// _lblTimeStart
			// 
			this._lblTimeStart.AutoSize = true;
			this._lblTimeStart.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblTimeStart.Location = new System.Drawing.Point(372, 27);
			this._lblTimeStart.Name = "_lblTimeStart";
			this._lblTimeStart.Size = new System.Drawing.Size(85, 22);
			this._lblTimeStart.TabIndex = 12;
			this._lblTimeStart.Text = "Start Time";
			// 
			// _lblTimeEnd
			// 
			this._lblTimeEnd.AutoSize = true;
			this._lblTimeEnd.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblTimeEnd.Location = new System.Drawing.Point(372, 65);
			this._lblTimeEnd.Name = "_lblTimeEnd";
			this._lblTimeEnd.Size = new System.Drawing.Size(77, 22);
			this._lblTimeEnd.TabIndex = 13;
			this._lblTimeEnd.Text = "End Time";
			// 
			// LogConfigForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new System.Drawing.Size(770, 225);
			this.Controls.Add(this._lblTimeEnd);
			this.Controls.Add(this._lblTimeStart);
			this.Controls.Add(this._dtTimeEnd);
			this.Controls.Add(this._dtTimeStart);
			this.Controls.Add(this._btnBrowse);
			this.Controls.Add(this._txtDefaultPath);
			this.Controls.Add(this._lblSaveLocation);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._chkAutoLogEnable);
			this.Controls.Add(this._txtAssignment);
			this.Controls.Add(this._lblAssignment);
			this.Controls.Add(this._txtMachineName);
			this.Controls.Add(this._lblMachineName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "LogConfigForm";
			this.Text = "Logging Configuration";
			this.Load += new System.EventHandler(this.LogConfigForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label _lblMachineName;
		private System.Windows.Forms.TextBox _txtMachineName;
		private System.Windows.Forms.TextBox _txtAssignment;
		private System.Windows.Forms.Label _lblAssignment;
		private System.Windows.Forms.CheckBox _chkAutoLogEnable;
		private System.Windows.Forms.Button _btnOK;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.TextBox _txtDefaultPath;
		private System.Windows.Forms.Label _lblSaveLocation;
		private System.Windows.Forms.Button _btnBrowse;
		private System.Windows.Forms.DateTimePicker _dtTimeStart;
		private System.Windows.Forms.DateTimePicker _dtTimeEnd;
		private System.Windows.Forms.Label _lblTimeStart;
		private System.Windows.Forms.Label _lblTimeEnd;
	}
}
