/*
 * Defines the sensor command set and a one-row control that reads or writes a single command as
 * text. The constructor calls ConfigureControl, which picks the button label, the tab group and
 * the wire name for the command, and hides the entry box for commands that take no value. The read
 * button sends a query (or a trigger for RSET and SAVE), and Apply sends NAME=value, both through
 * the SendCommandData event. The owner answers by setting CmdData and calling UpdateStatus, which
 * shows a tick or a cross. Focus changes show and hide the Apply button and clear the last status.
 */
using Talrenix.Lpa.Library;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AdvancedLpaTools
{
    /// <summary>
    /// Groups match the tab pages in FormMain, which tags each page with one of these values and
    /// shows only the controls whose AdvGroup equals the selected one.
    /// </summary>
    public enum AdvCmdGroup
    {
        General = 0,
        Setup,
        Exposure,
        Level,
        BinAccu,
    }

    /// <summary>
    /// Member order must match AdvCmdStr, since ConfigureControl indexes that array by the enum
    /// value; Count is not a command and bounds the loop that builds one control per member.
    /// </summary>
    public enum AdvCmds
    {
        SYST = 0,
        RSET,
        SAVE,
        OPMD,
        SENS,
        RESL,
        PIXT,
        WIND,
        SUBS,
        PXDP,
        TMEX,
        TMLN,
        GAIN,
        OFST,
        OFDG,
        OFAG,
        FILW,
        BACT,
        BENA,
        BSTA,
        Count
    };

    public class AdvCmdControl : UserControl
    {
        /// <summary>
        /// Carries the complete text to send, such as GAIN? or GAIN=12, together with the command
        /// it came from so the handler can route the reply back to this row.
        /// </summary>
        public delegate void SendCommand(string commandData, AdvCmds cmdEnum);
        public event SendCommand SendCommandData;

        public AdvCmdGroup AdvGroup { get; private set; }
        public AdvCmds Command { get; private set; }
        public string CommandText { get; private set; }
        /// <summary>
        /// Set from the entry box on each text change and by FormMain from a parsed reply; Apply
        /// sends whatever it holds.
        /// </summary>
        public string CmdData { get; set; }

        /// <summary>
        /// Wire names indexed by AdvCmds value; each entry is spelled the same as its enum member,
        /// which lets FormMain compare CommandText with cmdEnum.ToString().
        /// </summary>
        string[] AdvCmdStr = new string[] {
            "SYST", "RSET", "SAVE", "OPMD", "SENS", "RESL", "PIXT", "WIND", "SUBS", "PXDP",
            "TMEX", "TMLN", "GAIN", "OFST", "OFDG", "OFAG", "FILW", "BACT", "BENA", "BSTA"
        };

        public AdvCmdControl(AdvCmds cmdID)
        {
            InitializeComponent();

            this.Visible = true;
            // Enter and Leave fire as focus moves between rows, so only the focused row shows its
            // Apply button.
            this.Enter += new EventHandler(AdvCmdControl_Enter);
            this.Leave += new EventHandler(AdvCmdControl_Leave);
            AdvCmdGroup grp; string cmdTxt;
            // ConfigureControl also sets the entry box visibility, which the Enter handler reads
            // later.
            _cmdRead.Text = ConfigureControl(cmdID, out grp, out cmdTxt);
            CommandText = cmdTxt;
            AdvGroup = grp;
            Command = cmdID;
        }

        private void AdvCmdControl_Leave(object sender, EventArgs e)
        {
            // The status image and error text are cleared too, so a tick or cross from the last
            // reply lasts only while this row keeps focus.
            _cmdApply.Visible = false;
            _picStatus.Image = null;
            _lblError.Text = "";
        }

        private void AdvCmdControl_Enter(object sender, EventArgs e)
        {
            // Rows without an entry box (SYST, RSET, SAVE) get no Apply button; their read button
            // is their only action.
            if (_txtData.Visible)
            {
                _picStatus.Visible = true;
                _picStatus.Image = Properties.Resources.arrow_go_next;
                _cmdApply.Visible = true;
            }
        }

        void OnDataTextChanged(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            if (box != null)
            {
                // The designer assigns the box's initial text before attaching this handler, so
                // that text is not copied; CmdData changes only on later edits or replies.
                CmdData = box.Text;
            }
        }

        void OnQueryData(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                string cmd;

                // RSET and SAVE are actions, so their button sends RSET=1 or SAVE=1; every other
                // command sends a query such as GAIN?.
                if ((Command == AdvCmds.RSET) || (Command == AdvCmds.SAVE))
                {
                    cmd = Command.ToString() + "=1";
                }
                else
                {
                    cmd = Command.ToString() + "?";
                }
                // The event is null when no handler is attached, and then the click does nothing.
                SendCommandData?.Invoke(cmd, Command);
            }
        }

        void OnApply(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                // Builds NAME=value from CmdData; for example, GAIN with 12 gives GAIN=12. The
                // value is sent as typed, with no checks here.
                string cmd = Command.ToString() + "=" + CmdData;
                SendCommandData?.Invoke(cmd, Command);
            }
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is TextBox)
            {
                // Enter in the entry box acts as a click on Apply.
                if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                { 
                    _cmdApply.PerformClick();
                }
            }
        }

        /// <summary>
        /// Returns the read button label and reports the group and wire name; a value with no case,
        /// such as Count, keeps the General group, the Unknown label and a visible entry box.
        /// </summary>
        private string ConfigureControl(AdvCmds cmdID, out AdvCmdGroup group, out string commandText)
        {
            // The entry box defaults to shown; only the three General actions turn it off.
            bool showEntryBox = true;
            group = AdvCmdGroup.General;
            string rdBtnCmd = "Unknown";
            commandText = "Unknown";

            switch (cmdID)
            {
                case AdvCmds.SYST:
                    showEntryBox = false;
                    group = AdvCmdGroup.General;
                    rdBtnCmd = "System Info";
                    break;
                case AdvCmds.RSET:
                    showEntryBox = false;
                    group = AdvCmdGroup.General;
                    rdBtnCmd = "Reset Defaults ";
                    break;
                case AdvCmds.SAVE:
                    showEntryBox = false;
                    group = AdvCmdGroup.General;
                    rdBtnCmd = "Save";
                    break;
                case AdvCmds.OPMD:
                    group = AdvCmdGroup.Setup;
                    rdBtnCmd = "Operation Mode ";
                    break;
                case AdvCmds.SENS:
                    group = AdvCmdGroup.Setup;
                    rdBtnCmd = "Sensor Enable ";
                    break;
                case AdvCmds.RESL:
                    group = AdvCmdGroup.Setup;
                    rdBtnCmd = "Resolution";
                    break;
                case AdvCmds.PIXT:
                    group = AdvCmdGroup.Setup;
                    rdBtnCmd = "Pixel Type ";
                    break;
                case AdvCmds.WIND:
                    group = AdvCmdGroup.Setup;
                    rdBtnCmd = "Windowing";
                    break;
                case AdvCmds.SUBS:
                    group = AdvCmdGroup.Setup;
                    rdBtnCmd = "Sub Sampling ";
                    break;
                case AdvCmds.PXDP:
                    group = AdvCmdGroup.Setup;
                    rdBtnCmd = "Pixel Depth ";
                    break;
                case AdvCmds.TMEX:
                    group = AdvCmdGroup.Exposure;
                    rdBtnCmd = "Exposure Time ";
                    break;
                case AdvCmds.TMLN:
                    group = AdvCmdGroup.Exposure;
                    rdBtnCmd = "Integration Time ";
                    break;
                case AdvCmds.GAIN:
                    group = AdvCmdGroup.Level;
                    rdBtnCmd = "Gain ";
                    break;
                case AdvCmds.OFST:
                    group = AdvCmdGroup.Level;
                    rdBtnCmd = "Offset";
                    break;
                case AdvCmds.OFDG:
                    group = AdvCmdGroup.Level;
                    rdBtnCmd = "Digital Offset ";
                    break;
                case AdvCmds.OFAG:
                    group = AdvCmdGroup.Level;
                    rdBtnCmd = "Analog Offset ";
                    break;
                case AdvCmds.FILW:
                    group = AdvCmdGroup.Level;
                    rdBtnCmd = "Filter Weight ";
                    break;
                case AdvCmds.BACT:
                    group = AdvCmdGroup.BinAccu;
                    rdBtnCmd = "Bin Acc Threshold ";
                    break;
                case AdvCmds.BENA:
                    group = AdvCmdGroup.BinAccu;
                    rdBtnCmd = "Bin Acc Enable";
                    break;
                case AdvCmds.BSTA:
                    group = AdvCmdGroup.BinAccu;
                    rdBtnCmd = "Bin Acc Status";
                    break;
            }

            // Guards the array index, so Count or an out-of-range value leaves commandText as
            // Unknown.
            if (cmdID < AdvCmds.Count)
            {
                commandText = AdvCmdStr[(int)cmdID];
            }

            // Must run after the switch; the Enter handler, and so the Apply button, depend on
            // this visibility.
            _txtData.Visible = showEntryBox;
            return rdBtnCmd;
        }

        /// <summary>
        /// Tick on None, otherwise cross plus the error name; the entry box is refreshed from
        /// CmdData, which ParseAdvCmd sets before calling this.
        /// </summary>
        public void UpdateStatus(ErrorCode errCode)
        {
            // The status picture is made visible here because Leave only clears its image.
            _picStatus.Visible = true;
            _picStatus.Image = (errCode == ErrorCode.None) ?
                                    Properties.Resources.tick : Properties.Resources.cross;
            _lblError.Text = (errCode == ErrorCode.None) ?
                                    "" : errCode.ToString();
            // Writing the text raises TextChanged, which copies the same value back into CmdData.
            _txtData.Text = CmdData;
        }

        #region Windows Form Design class code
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._cmdApply = new System.Windows.Forms.Button();
            this._txtData = new System.Windows.Forms.TextBox();
            this._cmdRead = new System.Windows.Forms.Button();
            this._picStatus = new System.Windows.Forms.PictureBox();
            this._lblError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // _cmdApply
            // 
            this._cmdApply.Location = new System.Drawing.Point(340, 4);
            this._cmdApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdApply.Name = "_cmdApply";
            this._cmdApply.Size = new System.Drawing.Size(79, 25);
            this._cmdApply.TabIndex = 32;
            this._cmdApply.Text = "Apply";
            this._cmdApply.UseVisualStyleBackColor = true;
            this._cmdApply.Visible = false;
            this._cmdApply.Click += new System.EventHandler(this.OnApply);
            // 
            // _txtData
            // 
            this._txtData.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtData.Location = new System.Drawing.Point(204, 4);
            this._txtData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._txtData.Name = "_txtData";
            this._txtData.Size = new System.Drawing.Size(88, 23);
            this._txtData.TabIndex = 30;
            this._txtData.Text = "0000";
            this._txtData.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._txtData.TextChanged += new System.EventHandler(this.OnDataTextChanged);
            this._txtData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // _cmdRead
            // 
            this._cmdRead.Location = new System.Drawing.Point(43, 4);
            this._cmdRead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdRead.Name = "_cmdRead";
            this._cmdRead.Size = new System.Drawing.Size(155, 25);
            this._cmdRead.TabIndex = 29;
            this._cmdRead.Text = "System Info";
            this._cmdRead.UseVisualStyleBackColor = true;
            this._cmdRead.Click += new System.EventHandler(this.OnQueryData);
            // 
            // _picStatus
            // 
            this._picStatus.Location = new System.Drawing.Point(298, 4);
            this._picStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._picStatus.Name = "_picStatus";
            this._picStatus.Size = new System.Drawing.Size(36, 23);
            this._picStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picStatus.TabIndex = 31;
            this._picStatus.TabStop = false;
            // 
            // _lblError
            // 
            this._lblError.AutoSize = true;
            this._lblError.Location = new System.Drawing.Point(425, 7);
            this._lblError.Name = "_lblError";
            this._lblError.Size = new System.Drawing.Size(0, 18);
            this._lblError.TabIndex = 33;
            this._lblError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AdvCmdControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblError);
            this.Controls.Add(this._cmdApply);
            this.Controls.Add(this._picStatus);
            this.Controls.Add(this._txtData);
            this.Controls.Add(this._cmdRead);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AdvCmdControl";
            this.Size = new System.Drawing.Size(533, 31);
            ((System.ComponentModel.ISupportInitialize)(this._picStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _cmdApply;
        private System.Windows.Forms.PictureBox _picStatus;
        private System.Windows.Forms.TextBox _txtData;
        private System.Windows.Forms.Button _cmdRead;
        private System.Windows.Forms.Label _lblError;
        #endregion
    }
}
