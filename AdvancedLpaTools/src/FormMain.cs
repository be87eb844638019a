/*
 * Hosts every command row and routes commands between the rows and the sensor model. The
 * constructor creates one AdvCmdControl per AdvCmds value, hooks each row's SendCommandData to
 * OnSendCommandData, and tags each tab page with its group. Selecting a tab rebuilds a single
 * table that shows only that group's rows. A sent command goes to the model's ReadWriteEng when
 * the model is present and connected, and ParseAdvCmd spreads the comma-separated reply over the
 * rows by name, setting their data and status.
 */
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace AdvancedLpaTools
{
    public class FormMain : Form
    {
        /// <summary>
        /// Holds every row in AdvCmds order for the form's lifetime; rows taken out of the table on
        /// a tab change are not recreated, so they keep their data and status.
        /// </summary>
        List<AdvCmdControl> _listAdvCtrls = new List<AdvCmdControl>();
        TableLayoutPanel _tlpAdvControls;
        LpaModel _model;

        public FormMain()
        {
        }

        /// <summary>
        /// Model may be null; commands are then answered locally with NoConnection.
        /// </summary>
        public FormMain(LpaModel model)
        {
            InitializeComponent();
            _model = model;

            // Keeps the tab strip as wide as the page panel below it.
            _tabControl.Width = _panPage.Width;
            for (int cmdid = 0; cmdid < (int)AdvCmds.Count; cmdid++)
            {
                AdvCmdControl crl = new AdvCmdControl((AdvCmds)cmdid);
                crl.SendCommandData += new AdvCmdControl.SendCommand(OnSendCommandData);
                crl.Dock = DockStyle.Fill;
                _listAdvCtrls.Add(crl);
            }

            _tpBinAccu.Tag = AdvCmdGroup.BinAccu;
            _tpExposure.Tag = AdvCmdGroup.Exposure;
            _tpGeneral.Tag = AdvCmdGroup.General;
            _tpLevel.Tag = AdvCmdGroup.Level;
            _tpSetup.Tag = AdvCmdGroup.Setup;

            // The designer already leaves index 0 selected, so SelectedIndexChanged would not fire
            // here; the first group is therefore filled explicitly.
            _tabControl.SelectedIndex = 0;
            PopuplateTableLayoutPanel(AdvCmdGroup.General);
            _tsLpaModel.Text = (model != null) ? model.ToString() : "";
        }

        void OnGroupSelectionChanged(object sender, EventArgs e)
        {
            TabControl ctrl = sender as TabControl;
            if (ctrl != null)
            {
                // The page Tag set in the constructor gives the group to show.
                PopuplateTableLayoutPanel((AdvCmdGroup)ctrl.SelectedTab.Tag);
            }
        }

        void PopuplateTableLayoutPanel(AdvCmdGroup group)
        {
            if (_listAdvCtrls.Count == 0)
            {
                return;
            }

            // The table is created once and reused; Controls.Clear only detaches the rows, which
            // stay in _listAdvCtrls.
            if (_tlpAdvControls != null)
            {
                _tlpAdvControls.RowStyles.Clear();
                _tlpAdvControls.Controls.Clear();
                _tlpAdvControls.RowCount = 0;
            }
            else
            {
                _tlpAdvControls = new TableLayoutPanel();
                // With a fixed grow style the grid adds no rows by itself, so RowCount is raised
                // before each row is placed at the last index.
                _tlpAdvControls.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
                _tlpAdvControls.AutoScroll = true;
                _tlpAdvControls.TabIndex = 0;
                _tlpAdvControls.ColumnCount = 1;
                _tlpAdvControls.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                _tlpAdvControls.Dock = DockStyle.Fill;
                _panPage.Controls.Add(_tlpAdvControls);
            }

            // A 10-pixel spacer row at the top is matched by one at the bottom; for Exposure, with
            // TMEX and TMLN, the table ends with four rows: spacer, TMEX, TMLN, spacer.
            _tlpAdvControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 10));
            _tlpAdvControls.RowCount++;

            foreach (var ctrl in _listAdvCtrls)
            {
                if (ctrl.AdvGroup == group)
                {
                    _tlpAdvControls.RowCount++;
                    // Each row is 10 pixels taller than its control to leave a gap.
                    _tlpAdvControls.RowStyles.Add(new RowStyle(SizeType.Absolute, ctrl.Height + 10));
                    _tlpAdvControls.Controls.Add(ctrl, 0, _tlpAdvControls.RowCount-1);
                }
            }

            _tlpAdvControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 10));
            _tlpAdvControls.RowCount++;
        }

        void OnSendCommandData(string commandData, AdvCmds cmdEnum)
        {
            if (_model != null && _model.Connected)
            {
                AdvancedCmdResponse advResp;
                // The reply and the error code are both passed on; ParseAdvCmd uses the code for
                // the status of every row it updates.
                ErrorCode errCode = _model.ReadWriteEng(commandData, out advResp);
                ParseAdvCmd(advResp, cmdEnum, errCode);
            }
            else
            {
                // Without a connected model the sending row is marked with NoConnection and
                // nothing is sent.
                ParseAdvCmd(null, cmdEnum, ErrorCode.NoConnection);
            }
        }

        void ParseAdvCmd(AdvancedCmdResponse advResp, AdvCmds cmdEnum, ErrorCode errCode)
        {
            // Without a reply the list is a single null entry, which steers the loop into the else
            // branch; String.Split never returns an empty array or null entries, so any reply
            // takes the first branch.
            string[] infoList = (advResp != null) ? advResp.AdvancedInfo.Split(',') : new string[1];
            foreach (var ctrl in _listAdvCtrls)
            {
                if ((infoList.Length != 0) && (infoList[0] != null))
                {
                    // SYST, RSET and SAVE rows get their status from the code even when no segment
                    // names them.
                    if ((cmdEnum == AdvCmds.SYST) ||
                        (cmdEnum == AdvCmds.RSET) ||
                        (cmdEnum == AdvCmds.SAVE))
                    {
                        if (ctrl.Command == cmdEnum)
                        {
                            ctrl.UpdateStatus(errCode);
                        }
                    }

                    foreach (string str in infoList)
                    {
                        // Matching is by substring of the uppercased segment, so a reply of
                        // gain=12,ofst=3 updates the GAIN row from gain=12 and the OFST row from
                        // ofst=3, including rows on other tabs.
                        if (str.ToUpper().Contains(ctrl.CommandText))
                        {
                            // rxStr[1] is the text between the first '=' and any second one;
                            // GAIN=12 gives 12, and a segment with no '=' leaves the row
                            // untouched.
                            string[] rxStr = str.Split('=');
                            if (rxStr.Length > 1)
                            {
                                ctrl.CmdData = rxStr[1];
                                ctrl.UpdateStatus(errCode);
                            }
                        }
                    }
                }
                else
                {
                    // With no reply, only the row that sent the command is marked, found by
                    // comparing its wire name with the enum name.
                    if (ctrl.CommandText == cmdEnum.ToString())
                        ctrl.UpdateStatus(errCode);
                }
            }
        }

        #region Windows Form Design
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

        /// <summary> 
        /// Required method for Designer support, do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tpGeneral = new System.Windows.Forms.TabPage();
            this._tpSetup = new System.Windows.Forms.TabPage();
            this._tpExposure = new System.Windows.Forms.TabPage();
            this._tpLevel = new System.Windows.Forms.TabPage();
            this._tpBinAccu = new System.Windows.Forms.TabPage();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._panPage = new System.Windows.Forms.Panel();
            this._tsLpaModel = new System.Windows.Forms.ToolStripStatusLabel();
            this._tabControl.SuspendLayout();
            this._statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._tpGeneral);
            this._tabControl.Controls.Add(this._tpSetup);
            this._tabControl.Controls.Add(this._tpExposure);
            this._tabControl.Controls.Add(this._tpLevel);
            this._tabControl.Controls.Add(this._tpBinAccu);
            this._tabControl.Location = new System.Drawing.Point(12, 13);
            this._tabControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(465, 27);
            this._tabControl.TabIndex = 0;
            this._tabControl.SelectedIndexChanged += new System.EventHandler(this.OnGroupSelectionChanged);
            // 
            // _tpGeneral
            // 
            this._tpGeneral.Location = new System.Drawing.Point(4, 27);
            this._tpGeneral.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._tpGeneral.Name = "_tpGeneral";
            this._tpGeneral.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._tpGeneral.Size = new System.Drawing.Size(457, 0);
            this._tpGeneral.TabIndex = 0;
            this._tpGeneral.Text = "General";
            this._tpGeneral.UseVisualStyleBackColor = true;
            // 
            // _tpSetup
            // 
            this._tpSetup.Location = new System.Drawing.Point(4, 27);
            this._tpSetup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._tpSetup.Name = "_tpSetup";
            this._tpSetup.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._tpSetup.Size = new System.Drawing.Size(457, 0);
            this._tpSetup.TabIndex = 1;
            this._tpSetup.Text = "Setup";
            this._tpSetup.UseVisualStyleBackColor = true;
            // 
            // _tpExposure
            // 
            this._tpExposure.Location = new System.Drawing.Point(4, 27);
            this._tpExposure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._tpExposure.Name = "_tpExposure";
            this._tpExposure.Size = new System.Drawing.Size(457, 0);
            this._tpExposure.TabIndex = 2;
            this._tpExposure.Text = "Exposure";
            this._tpExposure.UseVisualStyleBackColor = true;
            // 
            // _tpLevel
            // 
            this._tpLevel.Location = new System.Drawing.Point(4, 27);
            this._tpLevel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._tpLevel.Name = "_tpLevel";
            this._tpLevel.Size = new System.Drawing.Size(457, 0);
            this._tpLevel.TabIndex = 3;
            this._tpLevel.Text = "Level";
            this._tpLevel.UseVisualStyleBackColor = true;
            // 
            // _tpBinAccu
            // 
            this._tpBinAccu.Location = new System.Drawing.Point(4, 27);
            this._tpBinAccu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._tpBinAccu.Name = "_tpBinAccu";
            this._tpBinAccu.Size = new System.Drawing.Size(457, 0);
            this._tpBinAccu.TabIndex = 4;
            this._tpBinAccu.Text = "Binary Accumulator";
            this._tpBinAccu.UseVisualStyleBackColor = true;
            // 
            // _statusStrip
            // 
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLpaModel});
            this._statusStrip.Location = new System.Drawing.Point(0, 370);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new System.Drawing.Size(545, 22);
            this._statusStrip.TabIndex = 1;
            this._statusStrip.Text = "statusStrip1";
            // 
            // _panPage
            // 
            this._panPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panPage.BackColor = System.Drawing.Color.White;
            this._panPage.Location = new System.Drawing.Point(12, 40);
            this._panPage.Name = "_panPage";
            this._panPage.Size = new System.Drawing.Size(521, 324);
            this._panPage.TabIndex = 2;
            // 
            // _tsLpaModel
            // 
            this._tsLpaModel.Name = "_tsLpaModel";
            this._tsLpaModel.Size = new System.Drawing.Size(118, 17);
            this._tsLpaModel.Text = "toolStripStatusLabel1";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 392);
            this.Controls.Add(this._panPage);
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._statusStrip);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormMain";
            this.Text = "LPA Advanced Sensor Settings";
            this._tabControl.ResumeLayout(false);
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _tpGeneral;
        private System.Windows.Forms.TabPage _tpSetup;
        private System.Windows.Forms.TabPage _tpExposure;
        private System.Windows.Forms.TabPage _tpLevel;
        private System.Windows.Forms.TabPage _tpBinAccu;
        private System.Windows.Forms.StatusStrip _statusStrip;
        private System.Windows.Forms.Panel _panPage;
        private System.Windows.Forms.ToolStripStatusLabel _tsLpaModel;
        #endregion
    }
}
