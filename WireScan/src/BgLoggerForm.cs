/*
 * Edits the background logger settings: the constructor copies the enabled flag, log path, reuse
 * flag and split count from Program.Settings into the controls, and hiding the form writes the two
 * check boxes and the split count back and saves them. The read-only path box shows
 * Program.Settings.DirectoryPathLogs shortened to its width on load and on each resize. Control
 * texts come from Program.RM through Translate, called once at construction.
 */
namespace WireScan
{
    using Talrenix.Utilities;
    using System;
    using System.Windows.Forms;

    public class BgLoggerForm : Form, ITranslatable
    {
        private System.ComponentModel.IContainer components;
        private CheckBox _chkEnabled;
        private Button _btnClose;
        private Label _lblLogPath;
        private TextBox _txtPath;
        private Button _btnBrowse;
        private CheckBox _chkReuse;
        private NumericUpDown _numberSplit;
        private Label _lblSplit;

        public BgLoggerForm()
        {
            this.InitializeComponent();
            this._chkEnabled.Checked = Program.Settings.UseBgLogger;
            this._txtPath.Text = Program.Settings.DirectoryPathLogs;
            this._chkReuse.Checked = Program.Settings.BgCycle;
            // A value outside the 500 to 1000000 range set in InitializeComponent makes
            // NumericUpDown throw ArgumentOutOfRangeException, so the stored split must lie in
            // that range.
            this._numberSplit.Value = (decimal)Program.Settings.BgSplit;
            this._btnBrowse.Click += new EventHandler(this.OnBrowse);
            this.VisibleChanged += new EventHandler(this.OnVisibleChanged);
            this.Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both show and hide; only hiding, as when Close ends the
            // dialog, writes the values back.
            if (!base.Visible)
            {
                // The control keeps its default of no decimal places, so this cast drops no
                // fraction.
                Program.Settings.BgSplit = (int)this._numberSplit.Value;
                Program.Settings.BgCycle = this._chkReuse.Checked;
                Program.Settings.UseBgLogger = this._chkEnabled.Checked;
                Program.Settings.Save();
            }
        }

        private void OnBrowse(object sender, EventArgs e)
        {
            string extension = ".csv";
            Program.ModifyDialog(Program.SaveFileDialog, DialogType.None, "Comma Seperated Value|*" + extension, extension, null);
            if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this._txtPath.Text = Program.SaveFileDialog.FileName;
            }
        }

        public void Translate(Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            this._btnBrowse.Text = resources.GetString("BgL_Browse", culture);
            this._btnClose.Text = resources.GetString("BgL_Close");
            this._chkEnabled.Text = resources.GetString("BgL_Enabled");
            this._chkReuse.Text = resources.GetString("BgL_Reuse");
            this._lblLogPath.Text = resources.GetString("BgL_LogPath");
            this._lblSplit.Text = resources.GetString("BgL_Split");
        }

        private void BgLoggerForm_Load(object sender, EventArgs e)
        {
            string path = Program.Settings.DirectoryPathLogs;
            // Replaces the full path with a version compacted to the box width, so after load the
            // box no longer holds the full path.
            this._txtPath.Text = Program.GetCompactedString(path, this._txtPath.Font, this._txtPath.Width);
        }

        private void _txtPath_Resize(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                string s = Program.Settings.DirectoryPathLogs;
                // Compacts the setting rather than the box text, so repeated resizes never shorten
                // an already shortened string.
                tb.Text = Program.GetCompactedString(s, tb.Font, tb.Width);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // dispose runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._chkEnabled = new CheckBox();
            this._btnClose = new Button();
            this._lblLogPath = new Label();
            this._txtPath = new TextBox();
            this._btnBrowse = new Button();
            this._chkReuse = new CheckBox();
            this._numberSplit = new NumericUpDown();
            this._lblSplit = new Label();
            this._numberSplit.BeginInit();
            base.SuspendLayout();
            this._chkEnabled.AutoSize = true;
            this._chkEnabled.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._chkEnabled.Location = new System.Drawing.Point(15, 0x3b);
            this._chkEnabled.Name = "_chkEnabled";
            this._chkEnabled.Size = new System.Drawing.Size(0x48, 0x16);
            this._chkEnabled.TabIndex = 0;
            this._chkEnabled.Text = "Enabled";
            this._chkEnabled.UseVisualStyleBackColor = true;
            this._btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btnClose.DialogResult = DialogResult.OK;
            this._btnClose.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._btnClose.Image = Properties.Resources.tick;
            this._btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnClose.Location = new System.Drawing.Point(0x11f, 150);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(100, 0x1c);
            this._btnClose.TabIndex = 4;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClose.UseVisualStyleBackColor = true;
            this._lblLogPath.AutoSize = true;
            this._lblLogPath.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblLogPath.Location = new System.Drawing.Point(12, 0x11);
            this._lblLogPath.Name = "_lblLogPath";
            this._lblLogPath.Size = new System.Drawing.Size(0x40, 0x12);
            this._lblLogPath.TabIndex = 5;
            this._lblLogPath.Text = "Log path:";
            this._txtPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._txtPath.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._txtPath.Location = new System.Drawing.Point(0x52, 14);
            this._txtPath.Name = "_txtPath";
            this._txtPath.ReadOnly = true;
            this._txtPath.Size = new System.Drawing.Size(0x131, 0x17);
            this._txtPath.TabIndex = 6;
            this._txtPath.Resize += new EventHandler(this._txtPath_Resize);
            this._btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._btnBrowse.AutoSize = true;
            this._btnBrowse.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._btnBrowse.Image = Properties.Resources.chart_line_edit;
            this._btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnBrowse.Location = new System.Drawing.Point(0x11f, 0x35);
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.Size = new System.Drawing.Size(100, 0x1c);
            this._btnBrowse.TabIndex = 7;
            this._btnBrowse.Text = "Browse ...";
            this._btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowse.UseVisualStyleBackColor = true;
            this._btnBrowse.Visible = false;
            this._chkReuse.AutoSize = true;
            this._chkReuse.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._chkReuse.Location = new System.Drawing.Point(15, 0x57);
            this._chkReuse.Name = "_chkReuse";
            this._chkReuse.Size = new System.Drawing.Size(0x8e, 0x16);
            this._chkReuse.TabIndex = 1;
            this._chkReuse.Text = "Reuse and cycle file";
            this._chkReuse.UseVisualStyleBackColor = true;
            this._numberSplit.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._numberSplit.Location = new System.Drawing.Point(0x7e, 0x72);
            int[] bits = new int[4];
            bits[0] = 0xf4240;
            this._numberSplit.Maximum = new decimal(bits);
            bits = new int[4];
            bits[0] = 500;
            this._numberSplit.Minimum = new decimal(bits);
            this._numberSplit.Name = "_numberSplit";
            this._numberSplit.Size = new System.Drawing.Size(0x4f, 0x17);
            this._numberSplit.TabIndex = 3;
            bits = new int[4];
            bits[0] = 0x1388;
            this._numberSplit.Value = new decimal(bits);
            this._lblSplit.AutoSize = true;
            this._lblSplit.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblSplit.Location = new System.Drawing.Point(12, 0x74);
            this._lblSplit.Name = "_lblSplit";
            this._lblSplit.Size = new System.Drawing.Size(0x55, 0x12);
            this._lblSplit.TabIndex = 2;
            this._lblSplit.Text = "Split/cycle at";
            base.AcceptButton = this._btnClose;
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this._btnClose;
            base.ClientSize = new System.Drawing.Size(0x18f, 0xbd);
            base.Controls.Add(this._lblSplit);
            base.Controls.Add(this._numberSplit);
            base.Controls.Add(this._chkReuse);
            base.Controls.Add(this._btnBrowse);
            base.Controls.Add(this._txtPath);
            base.Controls.Add(this._lblLogPath);
            base.Controls.Add(this._btnClose);
            base.Controls.Add(this._chkEnabled);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.MinimumSize = new System.Drawing.Size(415, 0xdf);
            base.Name = "BgLoggerForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Error Logger Settings";
            base.Load += new EventHandler(this.BgLoggerForm_Load);
            this._numberSplit.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
