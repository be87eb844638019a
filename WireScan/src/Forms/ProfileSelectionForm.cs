/*
 * Lists the profile files with a given extension in the configured profile directory, and,
 * depending on ProfileMode, lets the user pick one to load, type a name to save under, or copy and
 * delete files between that directory and a folder browsed in an explorer tree. The constructor
 * fills the local binding list before the list boxes are bound to it, then sets control visibility
 * per mode, and OnFormLoad sets the width and collapses the remote panel outside Advanced mode.
 * Key, double-click and button handlers all lead to OnApply or OnApplyProfile, which set
 * ProfilePath and a DialogResult for the caller to read. Export and Import copy files in either
 * direction and add a " - Copy (n)" suffix when the target name is taken.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using WindowsExplorer;

namespace WireScan.Forms
{
    public partial class ProfileSelectionForm : Form, ITranslatable
    {
        /// <summary>
        /// Fixed by the constructor; decides which controls show, whether the local list allows
        /// multiple selection, and how Enter, double-click and Apply behave.
        /// </summary>
        private ProfileMode _profileMode;
        /// <summary>
        /// Folder shown in the explorer tree; set only in Advanced mode, by the constructor and
        /// OnPathChanged. Export copies into it and Import reads from it.
        /// </summary>
        private string _remotePath;
        /// <summary>
        /// Copy of the configured profile directory; target of Import, saves and local deletes.
        /// </summary>
        private string _defaultPath;
        /// <summary>
        /// Used both as a search pattern suffix and compared with Path.GetExtension, which includes
        /// the leading dot, so Import matches only when the filter is given with its dot.
        /// </summary>
        private string _extFilter;
        private ImageForm _parent;
        /// <summary>
        /// Bound as DataSource of the local list box, so adding to or clearing it updates the list
        /// on screen without a reload.
        /// </summary>
        private BindingList<FileList> _localFileArray;
        /// <summary>
        /// Bound to the remote list box in the same way as the local list.
        /// </summary>
        private BindingList<FileList> _remoteFileArray;

        #region Public Properties

        public string ProfileSeleced { get; set; }
        /// <summary>
        /// Result for the caller: the path of an existing file from OnApplyProfile, or the path to
        /// save to from OnApply.
        /// </summary>
        public string ProfilePath { get; set; }
        /// <summary>
        /// Copied from the Save Targets checkbox when OnApply runs.
        /// </summary>
        public bool SaveTargets { get; set; }

        #endregion

        #region Constructor and Destructor

        public ProfileSelectionForm(Form parent, string extFilter, ProfileMode profileMode = ProfileMode.Load,
            bool noSaveTargets = false)
        {
            // Designer controls must exist before anything below touches them.
            InitializeComponent();

            // Must run before PopulateFileList, which clears and fills these lists.
            InitializeBindingList();
            // Set before PopulateFileList, which reads it to decide whether Apply may be enabled.
            _profileMode = profileMode;
            _parent = (ImageForm) parent.ActiveMdiChild;
            PopulateFileList(Program.Settings.DirectoryPathProfiles, extFilter);

            // Binding happens after the list is filled, so it shows every file found at once.
            InitializeCustomComponents();
            // Save mode shows the checkbox, Save button and name box; every other mode shows the
            // file info group instead.
            _chkSaveTargets.Enabled = !noSaveTargets;
            _chkSaveTargets.Visible = profileMode == ProfileMode.Save;
            _cmdSave.Visible = profileMode == ProfileMode.Save;
            _txtProfileName.Visible = profileMode == ProfileMode.Save;
            _grpFileInfo.Visible = profileMode != ProfileMode.Save;

            _defaultPath = Program.Settings.DirectoryPathProfiles;
            // Shortens the path to fit the label width; OnDefaultPath_Resize redoes this whenever
            // the label resizes.
            _lblDefaultPath.Text = Program.GetCompactedString(_defaultPath, _lblDefaultPath.Font, _lblDefaultPath.Width);
            // Must be set before Translate, which picks the window title by comparing this value.
            _extFilter = extFilter;

            // The explorer starts at the root of the drive holding the application, e.g. a base
            // directory under D:\ gives D:\. The handler is attached after the explicit fill, so
            // later navigation keeps _remotePath and the remote list in step.
            if (profileMode == ProfileMode.Advanced)
            {
                var path = Directory.GetDirectoryRoot(AppDomain.CurrentDomain.BaseDirectory);
                _explorerTree.SetCurrentPath(path);
                _explorerTree.DefaultHomePath = path;
                _remotePath = path;
                PopulateExplorerFileList(path, extFilter);
                _explorerTree.PathChanged += OnPathChanged;
            }

            // Overwrites designer texts, including resetting the name box to a placeholder ending
            // in "...".
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// If the label resizes before the constructor assigns _defaultPath, the text is left as it
        /// is.
        /// </summary>
        private void OnDefaultPath_Resize(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            if (lbl != null && _defaultPath != null)
            {
                lbl.Text = Program.GetCompactedString(_defaultPath, lbl.Font, lbl.Width);
            }
        }

        private void InitializeCustomComponents()
        {
            InitializeListBox();
        }

        private void InitializeBindingList()
        {
            _localFileArray = new BindingList<FileList>();
            _remoteFileArray = new BindingList<FileList>();
        }

        private void InitializeListBox()
        {
            _lstProfileList.DataSource = _localFileArray;
            _lstProfileList.DisplayMember = "ProfileName";
            _lstProfileList.Sorted = true;

            _lstRemoteFiles.DataSource = _remoteFileArray;
            _lstRemoteFiles.DisplayMember = "ProfileName";
            _lstRemoteFiles.Sorted = true;
        }

        /// <summary>
        /// Width overrides the designer size: 950 shows both panels and allows multi-select for
        /// batch export or delete, 450 shows only the local list with single selection.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            if (_profileMode == ProfileMode.Advanced)
            {
                _lstProfileList.SelectionMode = SelectionMode.MultiExtended;
                _spltContainer.Panel2Collapsed = false;
                Width = 950;
            }
            else
            {
                Width = 450;
                _lstProfileList.SelectionMode = SelectionMode.One;
                _spltContainer.Panel2Collapsed = true;
            }

            _cmdExport.Visible = _profileMode == ProfileMode.Advanced;
            _cmdDeleteLocal.Visible = _profileMode == ProfileMode.Advanced;
            _cmdDeleteRemote.Visible = _profileMode == ProfileMode.Advanced;
            _cmdApply.Visible = _profileMode != ProfileMode.Advanced;

            // Selecting all text lets the user overwrite the placeholder by simply typing.
            if (_profileMode == ProfileMode.Save)
            {
                ActiveControl = _txtProfileName;
                _txtProfileName.SelectAll();
            }
        }

        /// <summary>
        /// Returns with the list untouched for a null or empty path. The pattern is "*" plus the
        /// filter, so ".ext" searches "*.ext". In Save mode Apply is not touched here because
        /// OnProfileNameTextChanged governs it.
        /// </summary>
        private void PopulateFileList(string filePath, string extFilter)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            _localFileArray.Clear();

            // A missing profile directory is created, so a first run shows an empty list rather
            // than failing.
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            if (Directory.Exists(filePath))
            {
                foreach (string file in Directory.GetFiles(filePath, "*" + extFilter))
                {
                    FileList fileItem = new FileList(file);
                    _localFileArray.Add(fileItem);
                }
                if (_profileMode != ProfileMode.Save)
                {
                    _cmdApply.Enabled = _localFileArray.Count > 0;
                }
                _cmdDeleteLocal.Enabled = _localFileArray.Count > 0;
            }
            else
            {
                LpaMessages.ProfilePathNotFound();
            }
        }

        /// <summary>
        /// Unlike PopulateFileList it never creates the folder; for a missing folder the list stays
        /// cleared and the delete button keeps its state.
        /// </summary>
        private void PopulateExplorerFileList(string filePath, string extFilter)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (_remoteFileArray == null)
            {
                return;
            }

            _remoteFileArray.Clear();

            if (Directory.Exists(filePath))
            {
                foreach (string file in Directory.GetFiles(filePath, "*" + extFilter))
                {
                    FileList fileItem = new FileList(file);
                    _remoteFileArray.Add(fileItem);
                }
                _cmdDeleteRemote.Enabled = _remoteFileArray.Count > 0;
            }
        }

        /// <summary>
        /// Copies each selected local file into the explorer folder. Any exception ends the loop
        /// silently; files already copied stay, and the cursor is reset after the catch.
        /// </summary>
        private void OnExport(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (FileList selItem in _lstProfileList.SelectedItems)
                {
                    // Create file name (path + name + extension) of the profile to copy the file to.
                    string fileName = selItem.ProfileFile;
                    string fullPath = Path.Combine(_remotePath, fileName);

                    // Picks the first free name: if "A.ext" and "A - Copy (1).ext" both exist, the
                    // copy becomes "A - Copy (2).ext". The suffix goes after ProfileName, with the
                    // extension taken from the source path.
                    int count = 0;
                    while (File.Exists(fullPath))
                    {
                        count++;
                        string newFileName = selItem.ProfileName;
                        newFileName += @" - Copy (" + count + ")" + Path.GetExtension(selItem.ProfilePath);
                        fullPath = Path.Combine(_remotePath, newFileName);
                    }

                    // Copy file from profile path to explorer path.
                    File.Copy(selItem.ProfilePath, fullPath, true);

                    // Add FileList class file to profile array.
                    FileList fileItem = new FileList(fullPath);
                    // The new entry appears in the remote list without rescanning the folder.
                    _remoteFileArray.Add(fileItem);
                    _lstRemoteFiles.SelectedItem = fileItem;
                }
            }
            catch
            {
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies selected remote files into the profile directory, skipping those whose extension
        /// differs from the filter (case ignored). An exception stops the remaining files silently.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Clears the old local selection so the imported entries, selected as they are
                // added, stand out.
                _lstProfileList.SelectedIndex = -1;
                _lstProfileList.ClearSelected();

                foreach (object selItem in _lstRemoteFiles.SelectedItems)
                {
                    // Create file name (path + name + extension) of the profile to copy the file to.
                    string fileName = ((FileList)selItem).ProfileFile;

                    // Extract file extension from selected remote file.
                    string fileExtension = Path.GetExtension(fileName);

                    // Skip files whose extension does not match the defined extension.
                    if (_extFilter.ToLower() != fileExtension.ToLower())
                    {
                        continue;
                    }

                    var remotePath = Path.Combine(_remotePath, fileName);
                    var localPath = Path.Combine(_defaultPath, fileName);
                    // Same renaming scheme as Export, but based on the file name without its
                    // extension.
                    int count = 0;
                    while (File.Exists(localPath))
                    {
                        count++;
                        string newFileName = Path.GetFileNameWithoutExtension(fileName);
                        newFileName += @" - Copy (" + count + ")" + fileExtension;
                        localPath = Path.Combine(_defaultPath, newFileName);
                    }
                    File.Copy(remotePath, localPath, true);

                    // Add FileList class file to profile array.
                    FileList fileItem = new FileList(localPath);
                    _localFileArray.Add(fileItem);
                    _lstProfileList.SelectedItem = fileItem;
                }
            }
            catch
            {
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Save mode behaves like the Save button; Load and Modify apply the clicked profile;
        /// Advanced ignores double-clicks. This bypasses OnApply, so in Modify mode the path comes
        /// straight from the selected item.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_profileMode == ProfileMode.Save)
            {
                _cmdSave.PerformClick();
            }
            else if (_profileMode != ProfileMode.Advanced)
            {
                OnApplyProfile(sender, null);
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the local list follows the same mode rules as a double-click.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
                if (_profileMode == ProfileMode.Save)
                {
                    _cmdSave.PerformClick();
                }
                else if (_profileMode != ProfileMode.Advanced)
                {
                    OnApplyProfile(sender, null);
                }
            }
        }

        /// <summary>
        /// Needs authorization; if granted, Learn is set even when nothing valid is selected.
        /// DialogResult becomes OK, closing the modal form, only when the selected entry's file
        /// still exists on disk.
        /// </summary>
        private void OnApplyProfile(object sender, EventArgs e)
        {
            if (Program.CheckAuthorization(Program.CurrentUser.PartNumLoad))
            {
                Program.CurrentUser.Learn = true;

                ListBox listBox = sender as ListBox;
                if (listBox != null)
                {
                    FileList fileList = listBox.SelectedItem as FileList;
                    if (fileList != null && File.Exists(fileList.ProfilePath))
                    {
                        ProfilePath = fileList.ProfilePath;
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by Save and Apply, told apart by Tag: "SaveApply" closes with OK, any other tag
        /// with Yes. For Modify, the name comes from the selected item, e.g. default path
        /// C:\Profiles, name Line1 and filter ".ext" give C:\Profiles\Line1.ext. Load and Advanced
        /// fall through to OnApplyProfile.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            Button cmd = sender as Button;
            if (cmd == null)
            {
                return;
            }

            SaveTargets = _chkSaveTargets.Checked;
            if (_profileMode == ProfileMode.Modify || _profileMode == ProfileMode.Save)
            {
                if (_profileMode == ProfileMode.Modify)
                {
                    var fileList = _lstProfileList.SelectedItem as FileList;
                    if (fileList != null)
                    {
                        _txtProfileName.Text = fileList.ProfileName;
                    }
                    else
                    {
                        return;
                    }
                }

                if (Program.ValidateName(_txtProfileName.Text))
                {
                    string fileName = Path.Combine(_defaultPath, _txtProfileName.Text + _extFilter);
                    ProfilePath = fileName;

                    if ((string) cmd.Tag == "SaveApply")
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        DialogResult = DialogResult.Yes;
                    }

                    Close();
                }
                else
                {
                    // The Save button has DialogResult Cancel, which the click has already
                    // assigned to the form; resetting to None keeps the form open so the user can
                    // correct an invalid name.
                    DialogResult = DialogResult.None;
                }
                return;
            }

            OnApplyProfile(_lstProfileList, null);
        }

        /// <summary>
        /// Any answer other than No proceeds. The list is then rescanned from disk, which also
        /// resets Apply and Delete to match the remaining file count.
        /// </summary>
        private void OnDeleteLocal(object sender, EventArgs e)
        {
            if (LpaMessages.DeleteFiles() == DialogResult.No)
            {
                return;
            }
            foreach (FileList selItem in _lstProfileList.SelectedItems)
            {
                if (selItem != null && File.Exists(selItem.ProfilePath))
                {
                    File.Delete(selItem.ProfilePath);
                }
            }
            PopulateFileList(_defaultPath, _extFilter);
        }

        /// <summary>
        /// The title is chosen by the extension filter; if it matches neither setting, the designer
        /// title stays. The default case covers Advanced mode.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Translate titles based on filter extensions.
            if (_extFilter == Program.Settings.FilterConfig)
            {
                Text = resources.GetString("PM_ConfigManager");
            }
            else if (_extFilter == Program.Settings.FilterProfile)
            {
                Text = resources.GetString("PM_ProfileManager");
            }

            // Translate commands.
            switch (_profileMode)
            {
                case ProfileMode.Load:
                    _cmdApply.Text = resources.GetString("dialog_Apply");
                    _cmdClose.Text = resources.GetString("dialog_Cancel");
                    break;
                case ProfileMode.Modify:
                    _cmdApply.Text = resources.GetString("command_Profile");
                    _cmdClose.Text = resources.GetString("dialog_Cancel");
                    break;
                case ProfileMode.Save:
                    _cmdSave.Text = resources.GetString("set_SaveConfig");
                    _cmdApply.Text = resources.GetString("dialog_SaveApply");
                    _cmdClose.Text = resources.GetString("dialog_Cancel");
                    break;
                default:
                    _cmdApply.Text = resources.GetString("dialog_Apply");
                    _cmdClose.Text = resources.GetString("form_Close");
                    break;
            }
            _cmdDeleteLocal.Text = resources.GetString("dialog_Delete");
            _cmdDeleteRemote.Text = resources.GetString("dialog_Delete");
            _cmdExport.Text = resources.GetString("PM_Export");
            _cmdImport.Text = resources.GetString("PM_Import");

            // Translate labels.
            _lblExport.Text = resources.GetString("PM_LocalFiles");
            _lblImport.Text = resources.GetString("PM_RemoteFiles");
            _lblPath.Text = resources.GetString("PM_DefaultProfilePath");
            _lblRemoteFiles.Text = resources.GetString("PM_ImportInstr");

            // Translate rest of controls.
            _txtProfileName.Text = resources.GetString("PM_TextHere") + @"...";
            _chkSaveTargets.Text = resources.GetString("PM_SaveTargets");
        }

        /// <summary>
        /// Enables Delete, Export and, outside Save mode, Apply whenever at least one item is
        /// selected. For the current item it loads the profile to show its analysis-mode image and
        /// the file's last write time in 12-hour form with AM/PM.
        /// </summary>
        private void OnListSelectionChanged(object sender, EventArgs e)
        {
            ListBox lstBox = sender as ListBox;
            if (lstBox != null)
            {
                _cmdDeleteLocal.Enabled = lstBox.SelectedIndices.Count > 0;
                _cmdExport.Enabled = _cmdDeleteLocal.Enabled;

                if (_profileMode != ProfileMode.Save)
                {
                    _cmdApply.Enabled = _cmdDeleteLocal.Enabled;
                }

                FileList fileEntry = lstBox.SelectedItem as FileList;
                if (fileEntry != null)
                {
                    _txtProfileName.Text = fileEntry.ProfileName;
                    _txtProfileName.Focus();

                    var path = fileEntry.ProfilePath;
                    bool failedWarning;
                    var profile = LpaXmlConfig.LoadFromXml(path, out failedWarning);

                    var tempInfo = new FileInfo(path);
                    var createDate = tempInfo.LastWriteTime;


                    _lblLastModified.Visible = true;
                    _lblLastModified.Text = string.Format("Last modified: {0}", createDate.ToString("yyyy/MM/dd  hh:mm:ss tt"));
                    // When the profile fails to load or has no tolerances, the previous image and
                    // mode label stay as they were.
                    if (profile != null && profile.Tolerances != null)
                    {
                        string inspText;
                        var inspImage = Program.DisplayInspImage(profile.Tolerances.AnalysisMode, out inspText);
                        PartColors.ColorizePart(inspImage, profile.ColoredParts);
                        // The old bitmap is disposed before being replaced; the new one is a
                        // 16-bit ARGB1555 copy of the generated image.
                        if (_picInpect.Image != null)
                        {
                            _picInpect.Image.Dispose();
                        }
                        _picInpect.Image = (Bitmap)inspImage.Clone(new Rectangle(0, 0,
                                    inspImage.Width, inspImage.Height), PixelFormat.Format16bppArgb1555);
                        _lblAnaMode.Visible = true;
                        _lblAnaMode.Text = inspText;
                    }
                }
            }
        }

        /// <summary>
        /// Delete and Import on the remote side need at least one selected file.
        /// </summary>
        private void OnRemoteListSelectionChanged(object sender, EventArgs e)
        {
            ListBox lstBox = sender as ListBox;
            if (lstBox != null)
            {
                _cmdDeleteRemote.Enabled = lstBox.SelectedIndices.Count > 0;
                _cmdImport.Enabled = _cmdDeleteRemote.Enabled;
            }
        }

        /// <summary>
        /// Text containing "..." is treated as the placeholder and cleared on focus, so a real name
        /// with three dots is cleared too.
        /// </summary>
        private void OnProfileNameEnter(object sender, EventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null && txtBox.Text.Contains(@"..."))
            {
                txtBox.Text = "";
            }
        }

        /// <summary>
        /// The Visible check stops hidden-box text changes outside Save mode, such as from
        /// Translate or list selection, from toggling Apply. Both buttons need non-empty text free
        /// of the placeholder's "...".
        /// </summary>
        private void OnProfileNameTextChanged(object sender, EventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null && txtBox.Visible)
            {
                _cmdApply.Enabled = txtBox.Text.Length > 0 && !txtBox.Text.Contains(@"...");
                _cmdSave.Enabled = _cmdApply.Enabled;
            }
        }


        /// <summary>
        /// Enter in the name box acts as a click on Save, going through OnApply.
        /// </summary>
        private void OnProfileNameKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is TextBox)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
                {
                    _cmdSave.PerformClick();
                }
            }
        }

        /// <summary>
        /// Keeps _remotePath in step with the explorer so Export and Import use the folder being
        /// shown.
        /// </summary>
        private void OnPathChanged(object sender, EventArgs e)
        {
            ExplorerTree expTree = sender as ExplorerTree;
            if (expTree != null)
            {
                _remotePath = expTree.SelectedPath;
                PopulateExplorerFileList(expTree.SelectedPath, _extFilter);
            }
        }

        /// <summary>
        /// After confirmation, deletes the selected remote files, then rescans the explorer's
        /// current folder so the list and button state match what is left.
        /// </summary>
        private void OnDeleteRemote(object sender, EventArgs e)
        {
            if (LpaMessages.DeleteFiles() == DialogResult.No)
            {
                return;
            }
            foreach (FileList selItem in _lstRemoteFiles.SelectedItems)
            {
                if (selItem != null && File.Exists(selItem.ProfilePath))
                {
                    File.Delete(selItem.ProfilePath);
                }
            }
            string path = _explorerTree.SelectedPath;
            PopulateExplorerFileList(path, _extFilter);
        }

        #endregion
    }
}
