namespace WireScan.Settings
{
   partial class InputSettingsControl : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.ListBox _lstInputs;
      private System.Windows.Forms.Label _lblFiringPulseTimeout;
      private System.Windows.Forms.NumericUpDown _numFiringPulseTimeout;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Panel _panControls;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          System.Windows.Forms.Label _lblms1;
          this._lstInputs = new System.Windows.Forms.ListBox();
          this._lblFiringPulseTimeout = new System.Windows.Forms.Label();
          this._numFiringPulseTimeout = new System.Windows.Forms.NumericUpDown();
          this.groupBox1 = new System.Windows.Forms.GroupBox();
          this._panControls = new System.Windows.Forms.Panel();
          _lblms1 = new System.Windows.Forms.Label();
          ((System.ComponentModel.ISupportInitialize)(this._numFiringPulseTimeout)).BeginInit();
          this.groupBox1.SuspendLayout();
          this.SuspendLayout();
          // 
          // _lblms1
          // 
          _lblms1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          _lblms1.AutoSize = true;
          _lblms1.Location = new System.Drawing.Point(331, 22);
          _lblms1.Name = "lblms1";
          _lblms1.Size = new System.Drawing.Size(25, 18);
          _lblms1.TabIndex = 2;
          _lblms1.Text = "ms";
          // 
          // _lstInputs
          // 
          this._lstInputs.FormattingEnabled = true;
          this._lstInputs.IntegralHeight = false;
          this._lstInputs.ItemHeight = 18;
          this._lstInputs.Location = new System.Drawing.Point(3, 2);
          this._lstInputs.Name = "_lstInputs";
          this._lstInputs.Size = new System.Drawing.Size(61, 89);
          this._lstInputs.TabIndex = 0;
          // 
          // _lblFiringPulseTimeout
          // 
          this._lblFiringPulseTimeout.AutoSize = true;
          this._lblFiringPulseTimeout.Location = new System.Drawing.Point(6, 22);
          this._lblFiringPulseTimeout.Name = "_lblFiringPulseTimeout";
          this._lblFiringPulseTimeout.Size = new System.Drawing.Size(128, 18);
          this._lblFiringPulseTimeout.TabIndex = 0;
          this._lblFiringPulseTimeout.Text = "Firing Pulse Timeout";
          // 
          // _numFiringPulseTimeout
          // 
          this._numFiringPulseTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this._numFiringPulseTimeout.Location = new System.Drawing.Point(227, 20);
          this._numFiringPulseTimeout.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
          this._numFiringPulseTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this._numFiringPulseTimeout.Name = "_numFiringPulseTimeout";
          this._numFiringPulseTimeout.Size = new System.Drawing.Size(98, 23);
          this._numFiringPulseTimeout.TabIndex = 1;
          this._numFiringPulseTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
          // 
          // groupBox1
          // 
          this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.groupBox1.Controls.Add(this._lblFiringPulseTimeout);
          this.groupBox1.Controls.Add(this._numFiringPulseTimeout);
          this.groupBox1.Controls.Add(_lblms1);
          this.groupBox1.Location = new System.Drawing.Point(0, 89);
          this.groupBox1.Name = "groupBox1";
          this.groupBox1.Size = new System.Drawing.Size(366, 51);
          this.groupBox1.TabIndex = 2;
          this.groupBox1.TabStop = false;
          // 
          // _panControls
          // 
          this._panControls.Location = new System.Drawing.Point(70, 3);
          this._panControls.Name = "_panControls";
          this._panControls.Size = new System.Drawing.Size(293, 86);
          this._panControls.TabIndex = 1;
          // 
          // InputSettingsControl
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
          this.Controls.Add(this._panControls);
          this.Controls.Add(this._lstInputs);
          this.Controls.Add(this.groupBox1);
          this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.Name = "InputSettingsControl";
          this.Size = new System.Drawing.Size(366, 141);
          ((System.ComponentModel.ISupportInitialize)(this._numFiringPulseTimeout)).EndInit();
          this.groupBox1.ResumeLayout(false);
          this.groupBox1.PerformLayout();
          this.ResumeLayout(false);

      }

      #endregion
   }
}
