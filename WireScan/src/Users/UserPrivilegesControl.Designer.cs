using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;
using WireScan;

namespace WireScan.Users
{
    public partial class UserPrivilegesControl
    {
        #region Fields

        private IContainer components;

        private CheckBox _chkAddRemoveDevice;
        private CheckBox _chkAppClose;
        private CheckBox _chkConfigEmail;
        private CheckBox _chkDefaults;
        private CheckBox _chkSysTray;
        private CheckBox _chkEnableLPA;
        private CheckBox _chkLogCfg;
        private CheckBox _chkLearn;
        private CheckBox _chkAnalysis;
        private CheckBox _chkAdvAnalysis;
        private CheckBox _chkMaintenance;
        private CheckBox _chkMachineConfig;
        private CheckBox _chkClearCountersTrends;
        private CheckBox _chkPartNumLoad;
        private CheckBox _chkLogFile;

        private GroupBox _grpTitle;

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._chkLearn = new CheckBox();
            this._chkAnalysis = new CheckBox();
            this._chkAdvAnalysis = new CheckBox();
            this._chkMaintenance = new CheckBox();
            this._chkMachineConfig = new CheckBox();
            this._chkClearCountersTrends = new CheckBox();
            this._chkAddRemoveDevice = new CheckBox();
            this._chkPartNumLoad = new CheckBox();
            this._chkLogFile = new CheckBox();
            this._chkDefaults = new CheckBox();
            this._chkLogCfg = new CheckBox();
            this._chkEnableLPA = new CheckBox();
            this._chkConfigEmail = new CheckBox();
            this._chkSysTray = new CheckBox();
            this._grpTitle = new GroupBox();
            this._chkAppClose = new CheckBox();
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.SuspendLayout();
            this._grpTitle.SuspendLayout();
            this.SuspendLayout();
            //
            // flow
            //
            flow.Controls.Add(this._chkLearn);
            flow.Controls.Add(this._chkAnalysis);
            flow.Controls.Add(this._chkAdvAnalysis);
            flow.Controls.Add(this._chkMaintenance);
            flow.Controls.Add(this._chkMachineConfig);
            flow.Controls.Add(this._chkClearCountersTrends);
            flow.Controls.Add(this._chkAddRemoveDevice);
            flow.Controls.Add(this._chkPartNumLoad);
            flow.Controls.Add(this._chkLogFile);
            flow.Controls.Add(this._chkDefaults);
            flow.Controls.Add(this._chkLogCfg);
            flow.Controls.Add(this._chkEnableLPA);
            flow.Controls.Add(this._chkConfigEmail);
            flow.Controls.Add(this._chkSysTray);
            flow.Controls.Add(this._chkAppClose);
            flow.Dock = System.Windows.Forms.DockStyle.Fill;
            flow.FlowDirection = FlowDirection.TopDown;
            flow.Location = new System.Drawing.Point(3, 22);
            flow.Name = "flow";
            flow.Size = new System.Drawing.Size(659, 490);
            flow.TabIndex = 0;

            this._chkLearn.AutoSize = true;
            this._chkLearn.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLearn.Location = new System.Drawing.Point(3, 3);
            this._chkLearn.Name = "_chkLearn";
            this._chkLearn.Size = new System.Drawing.Size(60, 22);
            this._chkLearn.TabIndex = 0;
            this._chkLearn.Text = "Learn";
            this._chkLearn.UseVisualStyleBackColor = true;
            //
            // _chkAnalysis
            //
            this._chkAnalysis.AutoSize = true;
            this._chkAnalysis.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAnalysis.Location = new System.Drawing.Point(3, 31);
            this._chkAnalysis.Name = "_chkAnalysis";
            this._chkAnalysis.Size = new System.Drawing.Size(74, 22);
            this._chkAnalysis.TabIndex = 1;
            this._chkAnalysis.Text = "Analysis";
            //
            // _chkAdvAnalysis
            //
            this._chkAdvAnalysis.AutoSize = true;
            this._chkAdvAnalysis.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAdvAnalysis.Location = new System.Drawing.Point(3, 59);
            this._chkAdvAnalysis.Name = "_chkAdvAnalysis";
            this._chkAdvAnalysis.Size = new System.Drawing.Size(134, 22);
            this._chkAdvAnalysis.TabIndex = 2;
            this._chkAdvAnalysis.Text = "Advanced Analysis";
            //
            // _chkMaintenance
            //
            this._chkMaintenance.AutoSize = true;
            this._chkMaintenance.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkMaintenance.Location = new System.Drawing.Point(3, 87);
            this._chkMaintenance.Name = "_chkMaintenance";
            this._chkMaintenance.Size = new System.Drawing.Size(101, 22);
            this._chkMaintenance.TabIndex = 3;
            this._chkMaintenance.Text = "Maintenance";
            this._chkMaintenance.UseVisualStyleBackColor = true;
            //
            // _chkMachineConfig
            //
            this._chkMachineConfig.AutoSize = true;
            this._chkMachineConfig.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkMachineConfig.Location = new System.Drawing.Point(3, 115);
            this._chkMachineConfig.Name = "_chkMachineConfig";
            this._chkMachineConfig.Size = new System.Drawing.Size(159, 22);
            this._chkMachineConfig.TabIndex = 4;
            this._chkMachineConfig.Text = "Machine Configuration";
            this._chkMachineConfig.UseVisualStyleBackColor = true;
            //
            // _chkClearCountersTrends
            //
            this._chkClearCountersTrends.AutoSize = true;
            this._chkClearCountersTrends.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkClearCountersTrends.Location = new System.Drawing.Point(3, 143);
            this._chkClearCountersTrends.Name = "_chkClearCountersTrends";
            this._chkClearCountersTrends.Size = new System.Drawing.Size(183, 22);
            this._chkClearCountersTrends.TabIndex = 5;
            this._chkClearCountersTrends.Text = "Clear Counters And Trends";
            this._chkClearCountersTrends.UseVisualStyleBackColor = true;
            //
            // _chkAddRemoveDevice
            //
            this._chkAddRemoveDevice.AutoSize = true;
            this._chkAddRemoveDevice.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAddRemoveDevice.Location = new System.Drawing.Point(3, 171);
            this._chkAddRemoveDevice.Name = "_chkAddRemoveDevice";
            this._chkAddRemoveDevice.Size = new System.Drawing.Size(159, 22);
            this._chkAddRemoveDevice.TabIndex = 6;
            this._chkAddRemoveDevice.Text = "Add or Remove Device";
            this._chkAddRemoveDevice.UseVisualStyleBackColor = true;
            //
            // _chkPartNumLoad
            //
            this._chkPartNumLoad.AutoSize = true;
            this._chkPartNumLoad.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkPartNumLoad.Location = new System.Drawing.Point(3, 199);
            this._chkPartNumLoad.Name = "_chkPartNumLoad";
            this._chkPartNumLoad.Size = new System.Drawing.Size(132, 22);
            this._chkPartNumLoad.TabIndex = 7;
            this._chkPartNumLoad.Text = "Load Part Number";
            this._chkPartNumLoad.UseVisualStyleBackColor = true;
            //
            // _chkLogFile
            //
            this._chkLogFile.AutoSize = true;
            this._chkLogFile.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLogFile.Location = new System.Drawing.Point(3, 227);
            this._chkLogFile.Name = "_chkLogFile";
            this._chkLogFile.Size = new System.Drawing.Size(116, 22);
            this._chkLogFile.TabIndex = 8;
            this._chkLogFile.Text = "Log File Access";
            this._chkLogFile.UseVisualStyleBackColor = true;
            //
            // _chkDefaults
            //
            this._chkDefaults.AutoSize = true;
            this._chkDefaults.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkDefaults.Location = new System.Drawing.Point(3, 255);
            this._chkDefaults.Name = "_chkDefaults";
            this._chkDefaults.Size = new System.Drawing.Size(122, 22);
            this._chkDefaults.TabIndex = 9;
            this._chkDefaults.Text = "Factory Defaults";
            this._chkDefaults.UseVisualStyleBackColor = true;
            //
            // _chkLogCfg
            //
            this._chkLogCfg.AutoSize = true;
            this._chkLogCfg.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLogCfg.Location = new System.Drawing.Point(3, 283);
            this._chkLogCfg.Name = "_chkLogCfg";
            this._chkLogCfg.Size = new System.Drawing.Size(189, 22);
            this._chkLogCfg.TabIndex = 10;
            this._chkLogCfg.Text = "Auto-Logging Configuration";
            this._chkLogCfg.UseVisualStyleBackColor = true;
            //
            // _chkEnableLPA
            //
            this._chkEnableLPA.AutoSize = true;
            this._chkEnableLPA.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkEnableLPA.Location = new System.Drawing.Point(3, 311);
            this._chkEnableLPA.Name = "_chkEnableLPA";
            this._chkEnableLPA.Size = new System.Drawing.Size(140, 22);
            this._chkEnableLPA.TabIndex = 11;
            this._chkEnableLPA.Text = "Enable/Disable LPA";
            this._chkEnableLPA.UseVisualStyleBackColor = true;
            //
            // _chkConfigEmail
            //
            this._chkConfigEmail.AutoSize = true;
            this._chkConfigEmail.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkConfigEmail.Location = new System.Drawing.Point(3, 339);
            this._chkConfigEmail.Name = "_chkConfigEmail";
            this._chkConfigEmail.Size = new System.Drawing.Size(220, 22);
            this._chkConfigEmail.TabIndex = 12;
            this._chkConfigEmail.Text = "Setup Profile Alert Email Account";
            this._chkConfigEmail.UseVisualStyleBackColor = true;
            //
            // _chkSysTray
            //
            this._chkSysTray.AutoSize = true;
            this._chkSysTray.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSysTray.Location = new System.Drawing.Point(3, 367);
            this._chkSysTray.Name = "_chkSysTray";
            this._chkSysTray.Size = new System.Drawing.Size(180, 22);
            this._chkSysTray.TabIndex = 12;
            this._chkSysTray.Text = "Restore from System Tray";
            this._chkSysTray.UseVisualStyleBackColor = true;
            //
            // _chkAppClose
            //
            this._chkAppClose.AutoSize = true;
            this._chkAppClose.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAppClose.Location = new System.Drawing.Point(3, 395);
            this._chkAppClose.Name = "_chkAppClose";
            this._chkAppClose.Size = new System.Drawing.Size(152, 22);
            this._chkAppClose.TabIndex = 13;
            this._chkAppClose.Text = "Application Shutdown";
            this._chkAppClose.UseVisualStyleBackColor = true;

            // 
            // _grpTitle
            // 
            this._grpTitle.Controls.Add(flow);
            this._grpTitle.Dock = DockStyle.Fill;
            this._grpTitle.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._grpTitle.Location = new Point(0, 0);
            this._grpTitle.Name = "_grpTitle";
            this._grpTitle.Size = new Size(665, 515);
            this._grpTitle.TabIndex = 0;
            this._grpTitle.TabStop = false;
            this._grpTitle.Text = "Privilege to Change/Edit/Access";
            // 
            // UserPrivilegesControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._grpTitle);
            this.Name = "UserPrivilegesControl";
            this.Size = new Size(665, 515);
            flow.ResumeLayout(false);
            flow.PerformLayout();
            this._grpTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
