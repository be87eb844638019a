namespace WireScan.Settings {
	partial class OutputsControl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label _lblDuration;
		private System.Windows.Forms.Label _lblDelay;
		private System.Windows.Forms.Label _lblMode;
		private System.Windows.Forms.Label _lblWire;
		private System.Windows.Forms.ComboBox _cmbMode;
		private System.Windows.Forms.ComboBox _cmbWire;
		private System.Windows.Forms.RadioButton _rdoStateNO;
		private System.Windows.Forms.RadioButton _rdoStateNC;
		private System.Windows.Forms.GroupBox _grpState;
		private System.Windows.Forms.GroupBox _grpTimerReset;
		private System.Windows.Forms.NumericUpDown _numDuration;
		private System.Windows.Forms.NumericUpDown _numDelay;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this._lblDuration = new System.Windows.Forms.Label();
			this._lblDelay = new System.Windows.Forms.Label();
			this._lblMode = new System.Windows.Forms.Label();
			this._lblWire = new System.Windows.Forms.Label();
			this._cmbMode = new System.Windows.Forms.ComboBox();
			this._cmbWire = new System.Windows.Forms.ComboBox();
			this._rdoStateNO = new System.Windows.Forms.RadioButton();
			this._rdoStateNC = new System.Windows.Forms.RadioButton();
			this._grpState = new System.Windows.Forms.GroupBox();
			this._grpTimerReset = new System.Windows.Forms.GroupBox();
			this._numDuration = new System.Windows.Forms.NumericUpDown();
			this._numDelay = new System.Windows.Forms.NumericUpDown();
			this._grpState.SuspendLayout();
			this._grpTimerReset.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._numDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numDelay)).BeginInit();
			this.SuspendLayout();
			this._lblDuration.AutoSize = true;
			this._lblDuration.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblDuration.Location = new System.Drawing.Point(6, 57);
			this._lblDuration.Name = "_lblDuration";
			this._lblDuration.Size = new System.Drawing.Size(58, 18);
			this._lblDuration.TabIndex = 2;
			this._lblDuration.Text = "Duration";
			this._lblDelay.AutoSize = true;
			this._lblDelay.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblDelay.Location = new System.Drawing.Point(6, 25);
			this._lblDelay.Name = "_lblDelay";
			this._lblDelay.Size = new System.Drawing.Size(39, 18);
			this._lblDelay.TabIndex = 0;
			this._lblDelay.Text = "Delay";
			this._lblMode.AutoSize = true;
			this._lblMode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblMode.Location = new System.Drawing.Point(5, 229);
			this._lblMode.Name = "_lblMode";
			this._lblMode.Size = new System.Drawing.Size(39, 18);
			this._lblMode.TabIndex = 2;
			this._lblMode.Text = "Mode";
			this._lblWire.AutoSize = true;
			this._lblWire.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblWire.Location = new System.Drawing.Point(5, 265);
			this._lblWire.Name = "_lblWire";
			this._lblWire.Size = new System.Drawing.Size(36, 18);
			this._lblWire.TabIndex = 4;
			this._lblWire.Text = "Wire";
			this._cmbMode.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this._cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbMode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._cmbMode.Location = new System.Drawing.Point(102, 226);
			this._cmbMode.Name = "_cmbMode";
			this._cmbMode.Size = new System.Drawing.Size(181, 26);
			this._cmbMode.TabIndex = 3;
			this._cmbWire.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this._cmbWire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbWire.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._cmbWire.Location = new System.Drawing.Point(102, 262);
			this._cmbWire.Name = "_cmbWire";
			this._cmbWire.Size = new System.Drawing.Size(181, 26);
			this._cmbWire.TabIndex = 5;
			this._rdoStateNO.AutoSize = true;
			this._rdoStateNO.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._rdoStateNO.Location = new System.Drawing.Point(6, 25);
			this._rdoStateNO.Name = "_rdoStateNO";
			this._rdoStateNO.Size = new System.Drawing.Size(110, 22);
			this._rdoStateNO.TabIndex = 0;
			this._rdoStateNO.TabStop = true;
			this._rdoStateNO.Text = "Normally Open";
			this._rdoStateNO.UseVisualStyleBackColor = true;
			this._rdoStateNC.AutoSize = true;
			this._rdoStateNC.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._rdoStateNC.Location = new System.Drawing.Point(6, 57);
			this._rdoStateNC.Name = "_rdoStateNC";
			this._rdoStateNC.Size = new System.Drawing.Size(118, 22);
			this._rdoStateNC.TabIndex = 1;
			this._rdoStateNC.TabStop = true;
			this._rdoStateNC.Text = "Normally Closed";
			this._rdoStateNC.UseVisualStyleBackColor = true;
			this._grpState.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this._grpState.Controls.Add(this._rdoStateNC);
			this._grpState.Controls.Add(this._rdoStateNO);
			this._grpState.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._grpState.Location = new System.Drawing.Point(3, 3);
			this._grpState.Name = "_grpState";
			this._grpState.Size = new System.Drawing.Size(280, 99);
			this._grpState.TabIndex = 0;
			this._grpState.TabStop = false;
			this._grpState.Text = "State";
			this._grpTimerReset.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this._grpTimerReset.Controls.Add(this._numDuration);
			this._grpTimerReset.Controls.Add(this._numDelay);
			this._grpTimerReset.Controls.Add(this._lblDelay);
			this._grpTimerReset.Controls.Add(this._lblDuration);
			this._grpTimerReset.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._grpTimerReset.Location = new System.Drawing.Point(3, 108);
			this._grpTimerReset.Name = "_grpTimerReset";
			this._grpTimerReset.Size = new System.Drawing.Size(280, 99);
			this._grpTimerReset.TabIndex = 1;
			this._grpTimerReset.TabStop = false;
			this._grpTimerReset.Text = "Timer Reset";
			this._numDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numDuration.Location = new System.Drawing.Point(199, 55);
			this._numDuration.Name = "_numDuration";
			this._numDuration.Size = new System.Drawing.Size(75, 23);
			this._numDuration.TabIndex = 3;
			this._numDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numDelay.Location = new System.Drawing.Point(199, 23);
			this._numDelay.Name = "_numDelay";
			this._numDelay.Size = new System.Drawing.Size(75, 23);
			this._numDelay.TabIndex = 1;
			this._numDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._grpTimerReset);
			this.Controls.Add(this._grpState);
			this.Controls.Add(this._lblMode);
			this.Controls.Add(this._lblWire);
			this.Controls.Add(this._cmbMode);
			this.Controls.Add(this._cmbWire);
			this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "OutputsControl";
			this.Size = new System.Drawing.Size(288, 304);
			this._grpState.ResumeLayout(false);
			this._grpState.PerformLayout();
			this._grpTimerReset.ResumeLayout(false);
			this._grpTimerReset.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._numDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numDelay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
