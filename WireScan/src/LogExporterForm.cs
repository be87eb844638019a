/*
 * Exports an LPA database log (.lpadb) to a CSV file. A source is read as soon as it is chosen,
 * either from the constructor or from the Browse button. The _hasSource and _hasDestination flags
 * together enable the Export button. Export flattens the reader's per-package entry lists into one
 * interleaved list and reads the log header with a second reader. It then hands both to an
 * LpaMinimalExporter, whose events drive the progress bar and the completion or error message.
 * Translate replaces the designer's English captions with resource strings.
 */
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using WireScan.Properties;

namespace WireScan
{
    public class LogExporterForm : Form, ITranslatable
    {
        #region Class Variables

        /// <summary>
        /// Reads source lpa log file
        /// </summary>
        private LpaDbLogReader _logreader;

        /// <summary>
        /// Property showing whether or not a source file has been opened
        /// </summary>
        private bool _hasSource;

        /// <summary>
        /// Property showing whether or not a destination file is selected
        /// </summary>
        private bool _hasDestination;

        /// <summary>
        /// The source log file path
        /// </summary>
        private string _fileSource;

        /// <summary>
        /// The exportation destination
        /// </summary>
        private string _fileDest;

        #endregion Class Variables

        #region Components

        private IContainer components;

        private TextBox _txtSource;
        private Label _lblSource;
        private Button _btnBrowseSource;
        private Label _lblDestination;
        private TextBox _txtDestination;
        private ProgressBar _progress;
        private Button _btnBrowseDestination;
        private Button _btnClose;
        private Button _btnExport;

        #endregion Components

        #region Constructors

        public LogExporterForm(string sourceFile)
        {
            InitializeComponent();
            // A non-empty sourceFile is read right away, but Export stays disabled until a
            // destination is picked. Only the browse handlers recompute its Enabled state.
            if (string.IsNullOrEmpty(sourceFile) == false)
            {
                _fileSource = sourceFile;
                _txtSource.Text = Path.GetFileName(_fileSource);
                _hasSource = ReadSourceFile(sourceFile);
            }
            // Translate runs after InitializeComponent, so the resource strings replace the
            // designer's captions.
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// Called whenever the Browse button for source file is pressed.
        /// Prompts the user with a dialog explorer to open the appropriate file.
        /// </summary>
        /// <param name="sender">The object calling this method.</param>
        /// <param name="e">The arguments passed to this method.</param>
        private void OnBrowseSource(object sender, EventArgs e)
        {
            // The open dialog is set up for .lpadb files, starting in the last used log folder
            // from Program.Settings.
            Program.ModifyDialog(Program.OpenFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb", Program.Settings.PreviousPathLogs);

            if (Program.OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A log already listed in Program.Paths is refused with a message. The handler
                // then returns before touching the source state or the Export button.
                if (Program.Paths.Contains(Program.OpenFileDialog.FileName))
                {
                    LpaMessages.LogAlreadyOpened();
                    return;
                }

                string fullpath = Program.OpenFileDialog.FileName;
                _txtSource.Text = Path.GetFileName(fullpath);

                // _hasSource takes the read result, so a file that fails to read still shows its
                // name but keeps Export disabled.
                _hasSource = ReadSourceFile(fullpath);
                _fileSource = fullpath;
            }

            // Export needs both a readable source and a destination. This runs even when the
            // dialog is cancelled, leaving the earlier choice in force.
            _btnExport.Enabled = _hasSource && _hasDestination;
        }

        /// <summary>
        /// Open and read the source lpa log file
        /// </summary>
        /// <param name="sourceFile">The lpa log file path source</param>
        /// <returns>true if success, otherwise false</returns>
        private bool ReadSourceFile(string sourceFile)
        {
            // Every exception from opening or reading is swallowed and reported only as false. If
            // the constructor succeeds but Read throws, _logreader still refers to the new reader.
            try
            {
                _logreader = new LpaDbLogReader(sourceFile);
                _logreader.Read();
                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Called whenever the Browse button for destination file is pressed.
        /// Prompts the user with a dialog explorer to open the appropriate file.
        /// </summary>
        /// <param name="sender">The object calling this method.</param>
        /// <param name="e">The arguments passed to this method.</param>
        private void OnBrowseDestination(object sender, EventArgs e)
        {
            Program.ModifyDialog(Program.SaveFileDialog, DialogType.Exports, "Comma Seperated Value|*.csv", ".csv", null);

            // Cancelling keeps any earlier destination and leaves _hasDestination unchanged.
            if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _fileDest = Program.SaveFileDialog.FileName;
                _txtDestination.Text = Path.GetFileName(_fileDest);
                _hasDestination = true;
            }

            _btnExport.Enabled = _hasSource && _hasDestination;
        }

        /// <summary>
        /// Called whenever the Export button is pressed.
        /// </summary>
        /// <param name="sender">The object calling this method.</param>
        /// <param name="e">The arguments passed to this method.</param>
        private void OnExport(object sender, EventArgs e)
        {
            List<ConvertedPackage> entries = new List<ConvertedPackage>();

            bool hasMoar = true;
            int index = 0;

            // Entries holds one list per package. The loop takes element 0 of every list, then
            // element 1, and so on, until no list is long enough for the index. For list A of 3
            // items and list B of 1 item, the result is A0, B0, A1, A2.
            while (hasMoar)
            {
                // hasMoar starts false on each pass and becomes true if any list still has an
                // element at index.
                hasMoar = false;

                foreach (List<ConvertedPackage> package in _logreader.Entries)
                {
                    hasMoar |= index < package.Count;

                    if (index < package.Count)
                    {
                        entries.Add(package[index]);
                    }
                }

                index++;
            }

            // The header and calibration factor come from a fresh reader on the same path, which
            // is disposed once ReadHeader returns. _logreader is left untouched.
            LpaDbLogReader logReader = new LpaDbLogReader(_logreader.Path);
            string calFactor;
            LpaDeviceID_Info header = logReader.ReadHeader(out calFactor);
            logReader.Dispose();

            LpaMinimalExporter exporter = new LpaMinimalExporter(_fileDest, entries, header, calFactor, this);
            exporter.EntryParsed += ((object s, EventArgs args) =>
               {
                   // Progress is a whole percentage of the entries parsed: a CurrentIndex of 5 out
                   // of 20 entries gives 25.
                   _progress.Value = exporter.CurrentIndex * 100 / entries.Count;
               });

            exporter.Finished += OnFinished;

            // OnFinished is detached first, so if Finished still fires, the success message does
            // not follow the error box.
            exporter.ExceptionThrown += ((object s, EventArgs args) =>
                {
                    // Delegate for tidying up if Unauthorized Access Exception is thrown
                    exporter.Finished -= OnFinished;
                    MessageBox.Show("Access violation!  Please check if you have permission or if the file is being used by another program.", "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });

            // OnExport returns right after Start. The outcome reaches the user only through the
            // handlers attached above.
            exporter.Start();
        }

        private void OnFinished(object sender, EventArgs e)
        {
            // The bar is set to 100 whatever value EntryParsed last produced.
            _progress.Value = 100;
            MessageBox.Show(Program.RM.GetString("msg_LogExported"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion Event Handlers

        #region Public Methods

        /// <summary>
        /// Each caption is looked up by key in the given resources, and both Browse captions get "
        /// ..." appended.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            this.Text = resources.GetString("dialog_LogExporter");

            _btnBrowseDestination.Text = resources.GetString("LE_Browse") + " ...";
            _btnBrowseSource.Text = resources.GetString("LE_Browse") + " ...";
            _btnClose.Text = resources.GetString("form_Close");
            _btnExport.Text = resources.GetString("LE_Export");
            _lblDestination.Text = resources.GetString("LE_DestinationCsvFile");
            _lblSource.Text = resources.GetString("LE_SourceLogFile");
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose call, before the
            // base Form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._txtSource = new System.Windows.Forms.TextBox();
            this._lblSource = new System.Windows.Forms.Label();
            this._btnBrowseSource = new System.Windows.Forms.Button();
            this._lblDestination = new System.Windows.Forms.Label();
            this._txtDestination = new System.Windows.Forms.TextBox();
            this._progress = new System.Windows.Forms.ProgressBar();
            this._btnBrowseDestination = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // _txtSource
            //
            this._txtSource.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this._txtSource.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._txtSource.Location = new System.Drawing.Point(12, 34);
            this._txtSource.Name = "_txtSource";
            this._txtSource.ReadOnly = true;
            this._txtSource.Size = new System.Drawing.Size(354, 23);
            this._txtSource.TabIndex = 1;
            //
            // _lblSource
            //
            this._lblSource.AutoSize = true;
            this._lblSource.Font = new System.Drawing.Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblSource.Location = new System.Drawing.Point(12, 9);
            this._lblSource.Name = "_lblSource";
            this._lblSource.Size = new System.Drawing.Size(125, 22);
            this._lblSource.TabIndex = 0;
            this._lblSource.Text = "Source Log File:";
            //
            // _btnBrowseSource
            //
            this._btnBrowseSource.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._btnBrowseSource.Font = new System.Drawing.Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnBrowseSource.Image = (Image)global::WireScan.Properties.Resources.book_open;
            this._btnBrowseSource.Location = new System.Drawing.Point(372, 29);
            this._btnBrowseSource.Name = "_btnBrowseSource";
            this._btnBrowseSource.Size = new System.Drawing.Size(138, 32);
            this._btnBrowseSource.TabIndex = 2;
            this._btnBrowseSource.Text = "Browse ...";
            this._btnBrowseSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowseSource.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._btnBrowseSource.UseVisualStyleBackColor = true;
            this._btnBrowseSource.Click += new System.EventHandler(this.OnBrowseSource);
            //
            // _lblDestination
            //
            this._lblDestination.AutoSize = true;
            this._lblDestination.Font = new System.Drawing.Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblDestination.Location = new System.Drawing.Point(12, 72);
            this._lblDestination.Name = "_lblDestination";
            this._lblDestination.Size = new System.Drawing.Size(159, 22);
            this._lblDestination.TabIndex = 3;
            this._lblDestination.Text = "Destination CSV File:";
            //
            // _txtDestination
            //
            this._txtDestination.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this._txtDestination.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._txtDestination.Location = new System.Drawing.Point(12, 97);
            this._txtDestination.Name = "_txtDestination";
            this._txtDestination.ReadOnly = true;
            this._txtDestination.Size = new System.Drawing.Size(354, 23);
            this._txtDestination.TabIndex = 4;
            //
            // _progress
            //
            this._progress.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this._progress.Location = new System.Drawing.Point(12, 194);
            this._progress.Name = "_progress";
            this._progress.Size = new System.Drawing.Size(498, 23);
            this._progress.TabIndex = 6;
            //
            // _btnBrowseDestination
            //
            this._btnBrowseDestination.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._btnBrowseDestination.Font = new System.Drawing.Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnBrowseDestination.Image = (Image)global::WireScan.Properties.Resources.book_add;
            this._btnBrowseDestination.Location = new System.Drawing.Point(372, 92);
            this._btnBrowseDestination.Name = "_btnBrowseDestination";
            this._btnBrowseDestination.Size = new System.Drawing.Size(138, 32);
            this._btnBrowseDestination.TabIndex = 5;
            this._btnBrowseDestination.Text = "Browse ...";
            this._btnBrowseDestination.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowseDestination.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._btnBrowseDestination.UseVisualStyleBackColor = true;
            this._btnBrowseDestination.Click += new System.EventHandler(this.OnBrowseDestination);
            //
            // _btnClose
            //
            this._btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Font = new System.Drawing.Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnClose.Image = (Image)global::WireScan.Properties.Resources.cross;
            this._btnClose.Location = new System.Drawing.Point(372, 223);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(138, 32);
            this._btnClose.TabIndex = 8;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClose.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._btnClose.UseVisualStyleBackColor = true;
            //
            // _btnExport
            //
            this._btnExport.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this._btnExport.Enabled = false;
            this._btnExport.Font = new System.Drawing.Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnExport.Image = (Image)global::WireScan.Properties.Resources.tick;
            this._btnExport.Location = new System.Drawing.Point(228, 223);
            this._btnExport.Name = "_btnExport";
            this._btnExport.Size = new System.Drawing.Size(138, 32);
            this._btnExport.TabIndex = 7;
            this._btnExport.Text = "Export";
            this._btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnExport.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._btnExport.UseVisualStyleBackColor = true;
            this._btnExport.Click += new System.EventHandler(this.OnExport);
            //
            // LogExporterForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(522, 267);
            this.Controls.Add(this._btnExport);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnBrowseDestination);
            this.Controls.Add(this._progress);
            this.Controls.Add(this._lblDestination);
            this.Controls.Add(this._txtDestination);
            this.Controls.Add(this._btnBrowseSource);
            this.Controls.Add(this._lblSource);
            this.Controls.Add(this._txtSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LogExporterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log Exporter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer Generated Code

        #endregion Private Methods
    }
}
