/*
 * A modal settings dialog that copies values from Program.Settings into its controls, lets the
 * user change three folders (profiles, logs and background logs), and writes everything back when
 * OK is pressed. Each full folder path lives in a private field, because its read-only text box
 * shows only a version compacted to the box width. Resize and hover handlers redraw that compacted
 * text and show the full path in a tooltip. When a folder changes and the old one exists, the user
 * is asked whether to copy its files. The copy is recorded as pending and run only inside OnOK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan
{
    /// <summary>
    /// Implements ITranslatable, so Translate can relabel every control from a resource manager.
    /// The constructor also calls it once.
    /// </summary>
    public class GlobalOptionsForm : Form, ITranslatable
    {
        // Class variables
        private string _defaultProfilePath = "";    // local copies of defaults
        private string _defaultLogPath = "";
        private string _defaultLogPathBakgnd = "";
        /// <summary>
        /// Source and destination of a pending copy. These are captured only when the user answers
        /// Yes in a browse handler, and read only by OnOK when the matching copy flag is set.
        /// </summary>
        private string _folderOrgProf = "";
        private string _folderNewProf = "";
        private string _folderOrgLogs = "";
        private string _folderNewLogs = "";
        private string _folderOrgBakgndLogs = "";
        private string _folderNewBakgndLogs = "";
        /// <summary>
        /// Pending-copy flags, one per folder kind. Each is set by its browse handler and cleared
        /// in OnOK just before that copy runs.
        /// </summary>
        bool _copyProfiles;
        bool _copyLogFiles;
        bool _copyBakgndLogFiles;


        /// <summary>
        /// Owns _toolTip, which is created with this container, so disposing it in Dispose also
        /// releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first, because every control used below is created there.
        /// Translate runs last so resource strings replace the designer's English text.
        /// </summary>
        public GlobalOptionsForm()
        {
            InitializeComponent();
            _chkShowFailMessage.Checked = Program.Settings.ShowFailMessage;
            _numOpacity.Value = Program.Settings.PopupOpacity;

            _defaultProfilePath = Program.Settings.DirectoryPathProfiles;
            // The field keeps the full path for saving and tooltips. The box gets the compacted
            // form measured against its own font and width.
            _txtProfilePath.Text = Program.GetCompactedString(_defaultProfilePath, _txtProfilePath.Font, _txtProfilePath.Width);

            _defaultLogPath     = Program.Settings.DirectoryPathLogs; 
            _txtLogPath.Text = Program.GetCompactedString(_defaultLogPath, _txtLogPath.Font, _txtLogPath.Width);

            _defaultLogPathBakgnd = Program.Settings.DirectoryPathBakgndLogs;
            _txtBakgndLogPath.Text = Program.GetCompactedString(_defaultLogPathBakgnd, _txtBakgndLogPath.Font, _txtBakgndLogPath.Width);

            _chkMinimizeToTray.Checked = Program.Settings.MinimizeToSystemTray;
            _chkStartInSystemTray.Checked = Program.Settings.StartInSystemTray;

            _chkDisableBGLogger.Checked = Program.Settings.DisableBGLogger;

            // The designer limits this control to 1 through 1095. NumericUpDown throws
            // ArgumentOutOfRangeException when a stored value falls outside its Minimum and
            // Maximum; the opacity control has minimum 25 and the default maximum of 100.
            _numDaysDelete.Value = Program.Settings.BackgroundLogHistoryDays;

            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Wired to the OK button's Click. That button has no DialogResult of its own, so whether
        /// the dialog closes depends only on the last line.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            Program.Settings.BackgroundLogHistoryDays = (int)_numDaysDelete.Value;

            // Written unconditionally; no control on this form selects the graph type.
            Program.Settings.TrendGraphType = TrendGraphType.XAreaYLines;
            Program.Settings.ShowFailMessage = _chkShowFailMessage.Checked;
            Program.Settings.PopupOpacity = _numOpacity.Value;

            // Saves the full paths from the fields, not the text boxes, which may hold shortened
            // text.
            Program.Settings.DirectoryPathProfiles = _defaultProfilePath;
            Program.Settings.DirectoryPathLogs = _defaultLogPath;
            Program.Settings.DirectoryPathBakgndLogs = _defaultLogPathBakgnd;

            // The fail-message choice also goes to LpaSet, besides the saved settings.
            LpaSet.ShowFailMessage = _chkShowFailMessage.Checked;

            Program.Settings.MinimizeToSystemTray = _chkMinimizeToTray.Checked;
            Program.Settings.StartInSystemTray = _chkStartInSystemTray.Checked;

            Program.Settings.DisableBGLogger = _chkDisableBGLogger.Checked;


            // Settings are already written by this point, so a failed copy below does not undo the
            // new paths.
            bool ok = true;
            if (_copyProfiles)
            {
                // Clearing the flag before copying means a second OK press does not repeat this
                // copy.
                _copyProfiles = false;
                Cursor = Cursors.WaitCursor;
                if (!Program.CopyFiles(_folderOrgProf, _folderNewProf))
                {
                    ok = false;
                }
                Cursor = Cursors.Default;
            }
            if (_copyLogFiles)
            {
                _copyLogFiles = false;
                Cursor = Cursors.WaitCursor;
                if (!Program.CopyFiles(_folderOrgLogs, _folderNewLogs))
                {
                    ok = false;
                }
                Cursor = Cursors.Default;
            }
            if (_copyBakgndLogFiles)
            {
                _copyBakgndLogFiles = false;
                Cursor = Cursors.WaitCursor;
                if (!Program.CopyFiles(_folderOrgBakgndLogs, _folderNewBakgndLogs))
                {
                    ok = false;
                }
                Cursor = Cursors.Default;
            }

            // With None the modal dialog stays open after a failed copy. OK closes it and returns
            // OK to the ShowDialog caller.
            DialogResult = (ok) ? DialogResult.OK : DialogResult.None;
        }

        /// <summary>
        /// Suffixes such as ":", "." and " (%)" are added here, outside the resource strings. All
        /// three browse buttons share one string.
        /// </summary>
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            Text                        = resources.GetString("menu_GlobalOptions"); 
            _chkMinimizeToTray.Text     = resources.GetString("PO_MinimizeSystemTray"); 
            _chkStartInSystemTray.Text  = resources.GetString("PO_StartInSystemTray");
            _chkDisableBGLogger.Text    = resources.GetString("PO_DisableBGLogger");
            _lblAutoDelete.Text         = resources.GetString("PO_DeleteAfterDays") + ":";
            _lblDays.Text               = resources.GetString("PO_Days") + ".";

            _grpProcessOption.Text      = resources.GetString("GO_WireProcessOpts");
            _chkShowFailMessage.Text    = resources.GetString("GO_DisplayFails");
            _lblPopupOpac.Text          = resources.GetString("GO_PopupOpacity") + " (%)";

            _grpFileOptions.Text        = resources.GetString("GO_FilePathOptions");
            _lblPathProf.Text           = resources.GetString("GO_ProfilePath");
            _lblPathLog.Text            = resources.GetString("GO_LogPath");
            _lblPathBakgndLog.Text      = resources.GetString("GO_BkGndLogPath");

            _btnBrowse.Text             = resources.GetString("LE_Browse") + "...";
            _btnBrowse2.Text            = resources.GetString("LE_Browse") + "...";
            _btnBrowse3.Text            = resources.GetString("LE_Browse") + "...";

            _btnOK.Text                 = resources.GetString("dialog_OK");
            _btnCancel.Text             = resources.GetString("dialog_Cancel");
        }

        /// <summary>
        /// Returns null when the user cancels. The callers treat null or empty as "no change".
        /// </summary>
        private string GetDirPath(string initialDirectory)
        {
            string filepath = null;

            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = initialDirectory;
                dlg.ShowNewFolderButton = true;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    filepath = dlg.SelectedPath;
                }
            }

            return filepath;
        }// end GetDirPath

        /// <summary>
        /// Profiles folder browse. The same sequence is repeated below for log and background log
        /// folders, each with its own field, text box and copy flag.
        /// </summary>
        private void OnBrowseDirProfile(object sender, EventArgs e)
        {
            string orgFolder = _defaultProfilePath;      // save copy of original
            string newFolder = GetDirPath(orgFolder);

            // The comparison ignores case, so picking "c:\data" when the stored path is "C:\Data"
            // counts as unchanged and nothing happens.
            if ((String.Compare(newFolder, orgFolder, true) == 0) || (String.IsNullOrEmpty(newFolder))) return;

            // The new path is applied before the copy question, so answering No still changes the
            // folder.
            _defaultProfilePath = newFolder;
            _txtProfilePath.Text = Program.GetCompactedString(newFolder, _txtProfilePath.Font, _txtProfilePath.Width);

            // A copy is offered only when the old folder exists on disk.
            if (System.IO.Directory.Exists(orgFolder))
            {
                DialogResult result = LpaMessages.CopyFiles();
                if (result == DialogResult.Yes)
                {
                    _folderOrgProf = orgFolder;
                    _folderNewProf = newFolder;
                    _copyProfiles = true;
                }
                else
                {
                    // Declining also cancels a copy that an earlier pick in this same dialog made
                    // pending.
                    _copyProfiles = false;
                }
            }
        }// end OnBrowseDirProfile

        /// <summary>
        /// Same steps as OnBrowseDirProfile, for the default log folder.
        /// </summary>
        private void OnBrowseDirLog(object sender, EventArgs e)
        {
            string orgFolder = _defaultLogPath;      // save copy of original
            string newFolder = GetDirPath(orgFolder);

            if ((String.Compare(newFolder, orgFolder, true) == 0) || (String.IsNullOrEmpty(newFolder))) return;

            _defaultLogPath = newFolder;
            _txtLogPath.Text = Program.GetCompactedString(newFolder, _txtLogPath.Font, _txtLogPath.Width);

            if (System.IO.Directory.Exists(orgFolder))
            {
                DialogResult result = LpaMessages.CopyFiles();
                if (result == DialogResult.Yes)
                {
                    _folderOrgLogs = orgFolder;
                    _folderNewLogs = newFolder;
                    _copyLogFiles = true;
                }
                else
                {
                    _copyLogFiles = false;
                }
            }
        }// end OnBrowseDirLog

        /// <summary>
        /// Same steps as OnBrowseDirProfile, for the background log folder.
        /// </summary>
        private void OnBrowseDirBakgndLog(object sender, EventArgs e)
        {
            string orgFolder = _defaultLogPathBakgnd;      // save copy of original
            string newFolder = GetDirPath(orgFolder);

            if ((String.Compare(newFolder, orgFolder, true) == 0) || (String.IsNullOrEmpty(newFolder))) return;

            _defaultLogPathBakgnd = newFolder;
            _txtBakgndLogPath.Text = Program.GetCompactedString(newFolder, _txtBakgndLogPath.Font, _txtBakgndLogPath.Width);

            if (System.IO.Directory.Exists(orgFolder))
            {
                DialogResult result = LpaMessages.CopyFiles();
                if (result == DialogResult.Yes)
                {
                    _folderOrgBakgndLogs = orgFolder;
                    _folderNewBakgndLogs = newFolder;
                    _copyBakgndLogFiles = true;
                }
                else
                {
                    _copyBakgndLogFiles = false;
                }
            }
        }// end OnBrowseDirBakgndLog

        /// <summary>
        /// Shared Resize handler for all three path boxes. It picks the path by the control's Name
        /// and recompacts it to the new width.
        /// </summary>
        private void OnTextBoxResize(object sender, EventArgs e)
        {
            TextBox txtBox = sender as TextBox;

            if (txtBox != null)
            {
                // The order of checks matters. "_txtBakgndLogPath" upper-cases to
                // "_TXTBAKGNDLOGPATH", which contains both "BAKGND" and "LOG", so the background
                // test must come before the log test.
                if (txtBox.Name.ToUpper().Contains("PROFILE"))
                {
                    txtBox.Text = Program.GetCompactedString(_defaultProfilePath, txtBox.Font, txtBox.Width);
                }
                else if (txtBox.Name.ToUpper().Contains("BAKGND"))
                {
                    txtBox.Text = Program.GetCompactedString(_defaultLogPathBakgnd, txtBox.Font, txtBox.Width);
                }
                else if (txtBox.Name.ToUpper().Contains("LOG"))
                {
                    txtBox.Text = Program.GetCompactedString(_defaultLogPath, txtBox.Font, txtBox.Width);
                }
            }
        }

        /// <summary>
        /// On hover, the full path is registered as the tooltip text, so the user can read what the
        /// compacted box hides.
        /// </summary>
        private void _txtLogPath_MouseHover(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                ShowToolTip(_defaultLogPath, sender);
            }
        }

        private void _txtProfilePath_MouseHover(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                ShowToolTip(_defaultProfilePath, sender);
            }
        }

        private void _txtBakgndLogPath_MouseHover(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                ShowToolTip(_defaultLogPathBakgnd, sender);
            }
        }

        /// <summary>
        /// SetToolTip replaces any earlier text for that box. The designer sets a 100 ms initial
        /// delay and a 10 second auto-pop.
        /// </summary>
        private void ShowToolTip(string msg, object sender)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null)
            {
                _toolTip.SetToolTip(txtBox, msg);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            // components holds the tooltip. The child controls are disposed by base.Dispose.
            if (disposing && (components != null))  components.Dispose();

            base.Dispose( disposing );
        }

        private Button _btnCancel;
        private Button _btnOK;
        private GroupBox _grpProcessOption;
        private CheckBox _chkShowFailMessage;
        private GroupBox _grpFileOptions;
        private Button _btnBrowse;
        private TextBox _txtProfilePath;
        private Label _lblPathProf;
        private Label _lblPathLog;
        /// <summary>
        /// _btnBrowse3 is the log folder button and _btnBrowse2 the background log one; the numbers
        /// do not follow their on-screen order.
        /// </summary>
        private Button _btnBrowse3;
        private TextBox _txtLogPath;
        private Label _lblPopupOpac;
        private NumericUpDown _numOpacity;
        private ToolTip _toolTip;
        private CheckBox _chkMinimizeToTray;
        private CheckBox _chkStartInSystemTray;
        private Label _lblPathBakgndLog;
        private Button _btnBrowse2;
        private TextBox _txtBakgndLogPath;
        private CheckBox _chkDisableBGLogger;
        private Label _lblDays;
        private NumericUpDown _numDaysDelete;
        private Label _lblAutoDelete;

        /// <summary>
        /// Designer layout. It wires the OK, browse, hover and resize events and sets the numeric
        /// ranges and defaults. _chkDisableBGLogger is hidden, yet its value is still loaded and
        /// saved. CancelButton lets Esc close the dialog with Cancel, and nothing is saved on that
        /// path.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._grpProcessOption = new System.Windows.Forms.GroupBox();
            this._lblPopupOpac = new System.Windows.Forms.Label();
            this._numOpacity = new System.Windows.Forms.NumericUpDown();
            this._chkShowFailMessage = new System.Windows.Forms.CheckBox();
            this._grpFileOptions = new System.Windows.Forms.GroupBox();
            this._chkDisableBGLogger = new System.Windows.Forms.CheckBox();
            this._lblPathBakgndLog = new System.Windows.Forms.Label();
            this._btnBrowse2 = new System.Windows.Forms.Button();
            this._txtBakgndLogPath = new System.Windows.Forms.TextBox();
            this._lblPathLog = new System.Windows.Forms.Label();
            this._btnBrowse3 = new System.Windows.Forms.Button();
            this._txtLogPath = new System.Windows.Forms.TextBox();
            this._lblPathProf = new System.Windows.Forms.Label();
            this._btnBrowse = new System.Windows.Forms.Button();
            this._txtProfilePath = new System.Windows.Forms.TextBox();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._chkMinimizeToTray = new System.Windows.Forms.CheckBox();
            this._chkStartInSystemTray = new System.Windows.Forms.CheckBox();
            this._lblDays = new System.Windows.Forms.Label();
            this._numDaysDelete = new System.Windows.Forms.NumericUpDown();
            this._lblAutoDelete = new System.Windows.Forms.Label();
            this._grpProcessOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numOpacity)).BeginInit();
            this._grpFileOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numDaysDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.Location = new System.Drawing.Point(452, 375);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(109, 32);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnOK.Image = global::WireScan.Properties.Resources.tick;
            this._btnOK.Location = new System.Drawing.Point(337, 375);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(109, 32);
            this._btnOK.TabIndex = 4;
            this._btnOK.Text = "OK";
            this._btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // _grpProcessOption
            // 
            this._grpProcessOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpProcessOption.Controls.Add(this._lblPopupOpac);
            this._grpProcessOption.Controls.Add(this._numOpacity);
            this._grpProcessOption.Controls.Add(this._chkShowFailMessage);
            this._grpProcessOption.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpProcessOption.Location = new System.Drawing.Point(9, 12);
            this._grpProcessOption.Name = "_grpProcessOption";
            this._grpProcessOption.Size = new System.Drawing.Size(549, 88);
            this._grpProcessOption.TabIndex = 3;
            this._grpProcessOption.TabStop = false;
            this._grpProcessOption.Text = "Wire Process Options";
            // 
            // _lblPopupOpac
            // 
            this._lblPopupOpac.AutoSize = true;
            this._lblPopupOpac.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPopupOpac.Location = new System.Drawing.Point(13, 57);
            this._lblPopupOpac.Name = "_lblPopupOpac";
            this._lblPopupOpac.Size = new System.Drawing.Size(112, 18);
            this._lblPopupOpac.TabIndex = 7;
            this._lblPopupOpac.Text = "Popup Opacity (%)";
            // 
            // _numOpacity
            // 
            this._numOpacity.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numOpacity.Location = new System.Drawing.Point(168, 55);
            this._numOpacity.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this._numOpacity.Name = "_numOpacity";
            this._numOpacity.Size = new System.Drawing.Size(50, 23);
            this._numOpacity.TabIndex = 1;
            this._numOpacity.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // _chkShowFailMessage
            // 
            this._chkShowFailMessage.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkShowFailMessage.Location = new System.Drawing.Point(14, 25);
            this._chkShowFailMessage.Name = "_chkShowFailMessage";
            this._chkShowFailMessage.Size = new System.Drawing.Size(246, 29);
            this._chkShowFailMessage.TabIndex = 0;
            this._chkShowFailMessage.Text = "Display Fail Message";
            this._chkShowFailMessage.UseVisualStyleBackColor = true;
            // 
            // _grpFileOptions
            // 
            this._grpFileOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpFileOptions.Controls.Add(this._lblDays);
            this._grpFileOptions.Controls.Add(this._numDaysDelete);
            this._grpFileOptions.Controls.Add(this._lblAutoDelete);
            this._grpFileOptions.Controls.Add(this._chkDisableBGLogger);
            this._grpFileOptions.Controls.Add(this._lblPathBakgndLog);
            this._grpFileOptions.Controls.Add(this._btnBrowse2);
            this._grpFileOptions.Controls.Add(this._txtBakgndLogPath);
            this._grpFileOptions.Controls.Add(this._lblPathLog);
            this._grpFileOptions.Controls.Add(this._btnBrowse3);
            this._grpFileOptions.Controls.Add(this._txtLogPath);
            this._grpFileOptions.Controls.Add(this._lblPathProf);
            this._grpFileOptions.Controls.Add(this._btnBrowse);
            this._grpFileOptions.Controls.Add(this._txtProfilePath);
            this._grpFileOptions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpFileOptions.Location = new System.Drawing.Point(9, 106);
            this._grpFileOptions.Name = "_grpFileOptions";
            this._grpFileOptions.Size = new System.Drawing.Size(549, 245);
            this._grpFileOptions.TabIndex = 9;
            this._grpFileOptions.TabStop = false;
            this._grpFileOptions.Text = "File Path Options";
            // 
            // _chkDisableBGLogger
            // 
            this._chkDisableBGLogger.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkDisableBGLogger.Location = new System.Drawing.Point(13, 213);
            this._chkDisableBGLogger.Name = "_chkDisableBGLogger";
            this._chkDisableBGLogger.Size = new System.Drawing.Size(265, 20);
            this._chkDisableBGLogger.TabIndex = 16;
            this._chkDisableBGLogger.Text = "Disable Background Logging";
            this._chkDisableBGLogger.UseVisualStyleBackColor = true;
            this._chkDisableBGLogger.Visible = false;
            // 
            // _lblPathBakgndLog
            // 
            this._lblPathBakgndLog.AutoSize = true;
            this._lblPathBakgndLog.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPathBakgndLog.Location = new System.Drawing.Point(13, 140);
            this._lblPathBakgndLog.Name = "_lblPathBakgndLog";
            this._lblPathBakgndLog.Size = new System.Drawing.Size(129, 18);
            this._lblPathBakgndLog.TabIndex = 15;
            this._lblPathBakgndLog.Text = "Background Log Path";
            // 
            // _btnBrowse2
            // 
            this._btnBrowse2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowse2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnBrowse2.Image = global::WireScan.Properties.Resources.folder;
            this._btnBrowse2.Location = new System.Drawing.Point(443, 160);
            this._btnBrowse2.Name = "_btnBrowse2";
            this._btnBrowse2.Size = new System.Drawing.Size(100, 26);
            this._btnBrowse2.TabIndex = 14;
            this._btnBrowse2.Text = "Browse...";
            this._btnBrowse2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowse2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnBrowse2.UseVisualStyleBackColor = true;
            this._btnBrowse2.Click += new System.EventHandler(this.OnBrowseDirBakgndLog);
            // 
            // _txtBakgndLogPath
            // 
            this._txtBakgndLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtBakgndLogPath.BackColor = System.Drawing.Color.White;
            this._txtBakgndLogPath.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtBakgndLogPath.Location = new System.Drawing.Point(13, 161);
            this._txtBakgndLogPath.Name = "_txtBakgndLogPath";
            this._txtBakgndLogPath.ReadOnly = true;
            this._txtBakgndLogPath.Size = new System.Drawing.Size(424, 23);
            this._txtBakgndLogPath.TabIndex = 13;
            this._txtBakgndLogPath.MouseHover += new System.EventHandler(this._txtBakgndLogPath_MouseHover);
            this._txtBakgndLogPath.Resize += new System.EventHandler(this.OnTextBoxResize);
            // 
            // _lblPathLog
            // 
            this._lblPathLog.AutoSize = true;
            this._lblPathLog.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPathLog.Location = new System.Drawing.Point(13, 85);
            this._lblPathLog.Name = "_lblPathLog";
            this._lblPathLog.Size = new System.Drawing.Size(104, 18);
            this._lblPathLog.TabIndex = 12;
            this._lblPathLog.Text = "Default Log Path";
            // 
            // _btnBrowse3
            // 
            this._btnBrowse3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowse3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnBrowse3.Image = global::WireScan.Properties.Resources.folder;
            this._btnBrowse3.Location = new System.Drawing.Point(443, 105);
            this._btnBrowse3.Name = "_btnBrowse3";
            this._btnBrowse3.Size = new System.Drawing.Size(100, 26);
            this._btnBrowse3.TabIndex = 11;
            this._btnBrowse3.Text = "Browse...";
            this._btnBrowse3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowse3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnBrowse3.UseVisualStyleBackColor = true;
            this._btnBrowse3.Click += new System.EventHandler(this.OnBrowseDirLog);
            // 
            // _txtLogPath
            // 
            this._txtLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtLogPath.BackColor = System.Drawing.Color.White;
            this._txtLogPath.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtLogPath.Location = new System.Drawing.Point(13, 106);
            this._txtLogPath.Name = "_txtLogPath";
            this._txtLogPath.ReadOnly = true;
            this._txtLogPath.Size = new System.Drawing.Size(424, 23);
            this._txtLogPath.TabIndex = 10;
            this._txtLogPath.MouseHover += new System.EventHandler(this._txtLogPath_MouseHover);
            this._txtLogPath.Resize += new System.EventHandler(this.OnTextBoxResize);
            // 
            // _lblPathProf
            // 
            this._lblPathProf.AutoSize = true;
            this._lblPathProf.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPathProf.Location = new System.Drawing.Point(13, 30);
            this._lblPathProf.Name = "_lblPathProf";
            this._lblPathProf.Size = new System.Drawing.Size(120, 18);
            this._lblPathProf.TabIndex = 6;
            this._lblPathProf.Text = "Default Profile Path";
            // 
            // _btnBrowse
            // 
            this._btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowse.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnBrowse.Image = global::WireScan.Properties.Resources.folder;
            this._btnBrowse.Location = new System.Drawing.Point(443, 50);
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.Size = new System.Drawing.Size(100, 26);
            this._btnBrowse.TabIndex = 5;
            this._btnBrowse.Text = "Browse...";
            this._btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnBrowse.UseVisualStyleBackColor = true;
            this._btnBrowse.Click += new System.EventHandler(this.OnBrowseDirProfile);
            // 
            // _txtProfilePath
            // 
            this._txtProfilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtProfilePath.BackColor = System.Drawing.Color.White;
            this._txtProfilePath.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtProfilePath.Location = new System.Drawing.Point(13, 51);
            this._txtProfilePath.Name = "_txtProfilePath";
            this._txtProfilePath.ReadOnly = true;
            this._txtProfilePath.Size = new System.Drawing.Size(424, 23);
            this._txtProfilePath.TabIndex = 0;
            this._txtProfilePath.MouseHover += new System.EventHandler(this._txtProfilePath_MouseHover);
            this._txtProfilePath.Resize += new System.EventHandler(this.OnTextBoxResize);
            // 
            // _toolTip
            // 
            this._toolTip.AutoPopDelay = 10000;
            this._toolTip.InitialDelay = 100;
            this._toolTip.ReshowDelay = 100;
            // 
            // _chkMinimizeToTray
            // 
            this._chkMinimizeToTray.AutoSize = true;
            this._chkMinimizeToTray.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkMinimizeToTray.Location = new System.Drawing.Point(23, 357);
            this._chkMinimizeToTray.Name = "_chkMinimizeToTray";
            this._chkMinimizeToTray.Size = new System.Drawing.Size(172, 22);
            this._chkMinimizeToTray.TabIndex = 10;
            this._chkMinimizeToTray.Text = "Minimize To System Tray";
            this._chkMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // _chkStartInSystemTray
            // 
            this._chkStartInSystemTray.AutoSize = true;
            this._chkStartInSystemTray.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkStartInSystemTray.Location = new System.Drawing.Point(23, 385);
            this._chkStartInSystemTray.Name = "_chkStartInSystemTray";
            this._chkStartInSystemTray.Size = new System.Drawing.Size(146, 22);
            this._chkStartInSystemTray.TabIndex = 10;
            this._chkStartInSystemTray.Text = "Start In System Tray";
            this._chkStartInSystemTray.UseVisualStyleBackColor = true;
            // 
            // _lblDays
            // 
            this._lblDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblDays.AutoSize = true;
            this._lblDays.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDays.Location = new System.Drawing.Point(443, 192);
            this._lblDays.Name = "_lblDays";
            this._lblDays.Size = new System.Drawing.Size(39, 18);
            this._lblDays.TabIndex = 19;
            this._lblDays.Text = "days.";
            // 
            // _numDaysDelete
            // 
            this._numDaysDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numDaysDelete.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numDaysDelete.Location = new System.Drawing.Point(374, 190);
            this._numDaysDelete.Maximum = new decimal(new int[] {
            1095,
            0,
            0,
            0});
            this._numDaysDelete.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numDaysDelete.Name = "_numDaysDelete";
            this._numDaysDelete.Size = new System.Drawing.Size(63, 23);
            this._numDaysDelete.TabIndex = 18;
            this._numDaysDelete.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numDaysDelete.Value = new decimal(new int[] {
            365,
            0,
            0,
            0});
            // 
            // _lblAutoDelete
            // 
            this._lblAutoDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblAutoDelete.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAutoDelete.Location = new System.Drawing.Point(82, 192);
            this._lblAutoDelete.Name = "_lblAutoDelete";
            this._lblAutoDelete.Size = new System.Drawing.Size(286, 18);
            this._lblAutoDelete.TabIndex = 17;
            this._lblAutoDelete.Text = "Delete Background log files older than:";
            this._lblAutoDelete.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GlobalOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(573, 419);
            this.Controls.Add(this._chkStartInSystemTray);
            this.Controls.Add(this._chkMinimizeToTray);
            this.Controls.Add(this._grpFileOptions);
            this.Controls.Add(this._grpProcessOption);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GlobalOptionsForm";
            this.Text = "Program Options";
            this._grpProcessOption.ResumeLayout(false);
            this._grpProcessOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numOpacity)).EndInit();
            this._grpFileOptions.ResumeLayout(false);
            this._grpFileOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numDaysDelete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
