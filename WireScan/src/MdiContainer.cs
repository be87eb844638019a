/*
 * Runs the main MDI window that hosts one ImageForm child per LPA device and owns the File,
 * Device, Tools and Help menus. The constructor wires menus, loads languages and settings, sets
 * the default user and restores window placement; devices open only after the window is first
 * shown, through AutoStartDevices. Settings pass in both directions between Program.Settings and
 * static state in AppHandler, ResourceManager, AckResend and LpaOptions: LoadSettings reads them
 * and SaveSettings writes them back. View toggles such as mirroring and bad pixels change
 * Program.Settings first, then push the new value into every ImageForm's sets and every MiniView.
 * Closing, adding devices and most dialogs are gated by Program.CheckAuthorization against the
 * current user's rights.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Concurrent;
using Talrenix.Utilities;
using Talrenix.Diagnostics;
using Talrenix.Communications;
using Talrenix.PcControls;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;
using WireScan.Realtime;
using WireScan.Properties;
using Transitions;

namespace WireScan {
  /// <summary>
  /// Top-level form; it implements ITranslatable so that Program.Translate can relabel its menus
  /// and status bar when the display language changes.
  /// </summary>
  public class MdiContainer : Form, ITranslatable {
    /// <summary>
    /// The setter stores the user at once, but queues the menu and status updates to the UI thread
    /// with BeginInvoke. If the window handle does not exist yet, only the field changes and the
    /// menu states stay as they are.
    /// </summary>
    public LpaUser CurrentUser
    {
      get { return _user; }
      set
      {
        _user = value;
        if (IsHandleCreated) {
          BeginInvoke(
            new MethodInvoker(
              () => {
                bool isDefaultUser = LpaUser.IsDefault(value);
                bool isExpertUser = LpaUser.IsExpert(value);
                // Change Password is enabled only for a named, non-expert user. Sign In is enabled
                // only while the default user is active, and Sign Out in every other case. Experts
                // also get the Engineering Tools submenu through EnabledExpertTools.
                _mChangePassword.Enabled = !isExpertUser && !isDefaultUser;
                _mSignIn.Enabled = isDefaultUser;
                _mSignOut.Enabled = !isDefaultUser;
                _mUserManager.Enabled = LpaUser.IsAdmin(value);
                EnabledExpertTools(isExpertUser);
                _tsCurrentUser.Text = Program.RM.GetString("status_CurrentUser") + ": " + value.Username;
              }));
        }
      }
    }
    private LpaUser _user;
    /// <summary>
    /// Created only when a learn script is active at startup; each tick calls SetAllToLearn(false),
    /// and the timer turns itself off once Program.IsLearnScript() returns false.
    /// </summary>
    private Timer _timReadLrn;
    /// <summary>
    /// Interval in milliseconds for _timReadLrn, so the learn script is checked once a second.
    /// </summary>
    private const int ReadLearn = 1000; 

    /// <summary>
    /// Counts double-clicks on the tool strip while an ImageForm is active; the third one opens the
    /// expert login and the count resets to zero.
    /// </summary>
    private int _tooldoublecount;
    /// <summary>
    /// Created on the first update check and kept for reuse, so its InstallerDownloaded handler is
    /// attached only once.
    /// </summary>
    private CheckUpdatesForm _checkupdates;
    private string _currentMdiText = string.Empty;
    /// <summary>
    /// Resolution passed to CcdVoltageForm by the Scope Mode menu item; the tool strip's
    /// context-menu variant uses the first set's ImageResolution instead.
    /// </summary>
    private const int SCOPE_RES = 1024;
    /// <summary>
    /// Single non-modal scope window; OnCloseScopeMode disposes it and sets it back to null so the
    /// next menu click builds a fresh one.
    /// </summary>
    private CcdVoltageForm _ccdScope;

    private System.ComponentModel.IContainer components;
    private MenuStrip _menuStrip;
    private StatusStrip _statusStrip;
    private ToolStripStatusLabel _tsCurrentUser;
    private ToolStripMenuItem _tsFile;
    private ToolStripMenuItem _mSystemExit;
    private ToolStripMenuItem _tsTools;
    private ToolStripMenuItem _mSecurity;
    private ToolStripMenuItem _mSignIn;
    private ToolStripMenuItem _mSignOut;
    private ToolStripMenuItem _mChangePassword;
    private ToolStripMenuItem _mUserManager;
    private ToolStripStatusLabel _tsVersion;
    private ToolStripMenuItem _mBackgroundLogger;
    private ToolStripMenuItem _mGlobalOptions;
    private ToolStripMenuItem _mCheckUpdates;
    private ToolStripMenuItem _mMoreTools;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem _mSetAllLearn;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem _mComm;
    private ToolStripMenuItem _mAutoLogging;
    private ToolStripMenuItem _mEmailAlertSetup;
    private ToolStripMenuItem _tsHelp;
    private ToolStripMenuItem _mHelpAbout;
    private ToolStripMenuItem _tsLpaDevice;
    private ToolStripMenuItem _mLogOpen;
    private ToolStripMenuItem _mLogExporter;
    private ToolStripMenuItem _mAddDevice;
    private ToolStripMenuItem _mHelpDoc;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem _mLanguage;
    private ToolStripMenuItem _mColors;
    public ToolStrip _toolStrip;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem _mEngineeringTools;
    private ToolStripMenuItem _mScopeMode;
    private ToolStripMenuItem _mDataTracker;
    private ToolStripMenuItem _mMemoryReader;
    private ToolStripMenuItem _mDynamicMemoryReader;
    private ToolStripMenuItem _mMirrorImageToggle;
    private ToolStripMenuItem _tsToolsAutogen;
    private ToolStripMenuItem _mAdvancedEngSetup;
    private ToolStripMenuItem _mShowBadPixels;
    private ToolStripMenuItem _mBakgrnLogOpen;


    public MdiContainer() {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
      // Same 800x480 size that AddNewDevice applies in touch mode, so the window can't be shrunk
      // below that layout.
      MinimumSize = new Size(800, 480);

      ///--- Visual Updates
      _toolStrip.Renderer.RenderButtonBackground += _toolRenderer_RenderButtonBackground;

      ///--- Event Handlers
      _mSignIn.Click += EventHandlers.OnSecuritySignIn;
      // Security actions live in the shared EventHandlers class; the enabled state of these items
      // is driven by the CurrentUser setter.
      _mSignOut.Click += EventHandlers.OnSecuritySignOut;
      _mChangePassword.Click += EventHandlers.OnSecurityPassword;
      _mUserManager.Click += EventHandlers.OnSecurityManager;

      ///--- Enable most advanced log features
      _mAutoLogging.Visible = Program._enableUpg45292_H;
      _mEmailAlertSetup.Visible = Program._enableUpg45292_H;

      ///--- Resources
      LoadLanguages();

      ///--- Read settings
      LoadSettings();
      // Runs after LoadSettings so the status label text uses the language that was just restored.
      CurrentUser = Program.UserDatabase.DefaultUser;

      // The mirror toggle is the inverse of UseStartData: checked means mirrored, which means
      // start data is not used.
      _mMirrorImageToggle.Checked = !Program.Settings.UseStartData;
      _mShowBadPixels.Checked = Program.Settings.ShowBadPixels;

      ///--- Clean off the bottom edge and restore to the window state
      RestoreToPreviousMonitor();

      ///--- Start Devices
      Shown += (c, e) => {
        // Runs when the window is first displayed: the splash form's removal timer starts, then
        // the saved or overridden devices are opened as MDI children.
        Program.SplashForm.StartTimerToDestruction();
        AutoStartDevices();
      };

      // The learn script is checked once here; if none is active at startup, no timer is created
      // and later scripts are only run through the menu item.
      if (Program.IsLearnScript()) {
        _timReadLrn = new Timer();
        _timReadLrn.Interval = ReadLearn;
        _timReadLrn.Tick += _timReadLrn_Tick;
        _timReadLrn.Enabled = true;
      }

      ///--- Interop
      /// These reach interop clients only (Interop does nothing before Initilize); the window is made before Main reads the interop argument
      {
        Program.UserChanged += (name) => {
          Interop.NotifySystemEvent(LpaSystemEvents.UserChanged, new SystemEventData { User = name });
        };
        ResourceManager.LanguageChanged += (lang) => {
          Interop.NotifySystemEvent(LpaSystemEvents.DisplayLanguageChanged, new SystemEventData { Language = lang });
        };
      }
    }
     


    /// <summary>
    /// Places the window from the saved settings. A saved location off the primary screen is kept
    /// when more than one monitor exists and reset to (0,0) with a single monitor; a location on
    /// the primary screen leaves the designer's start position in force.
    /// </summary>
    private void RestoreToPreviousMonitor() {
      if (!Screen.PrimaryScreen.Bounds.Contains(Program.Settings.WindowLocation)) {
        /// WindowLocation coordinates are outside of screen bounds
        StartPosition = FormStartPosition.Manual;
        // Example: a saved location of (2100, 50) on a 1920-wide primary screen gives (2100, 50)
        // with two monitors and (0, 0) with one.
        if (Screen.AllScreens.Length == 1)
          Location = new Point(0, 0);
        else
          Location = Program.Settings.WindowLocation;
      }
      var windowState = Program.Settings.WindowState;
      WindowState = Program.Settings.WindowState;

      // Size is restored only for a Normal window, because the saved WindowSize may have been
      // captured while the window was maximized.
      if (windowState == FormWindowState.Normal)
        Size = Program.Settings.WindowSize;
    }

    /// <summary>
    /// Opens one ImageForm per device. With socket overrides, each override gets a settings id
    /// counting up from 255 and the stored device list is not read at all. Without overrides, the
    /// stored ids are loaded and any at 255 or above are dropped.
    /// </summary>
    public void AutoStartDevices() {
      var id = 255;
      var list = new List<LpaSettings>();

      // Overrides are dequeued in the same order their ids were assigned, so the first override
      // pairs with id 255, the second with 256, and so on.
      var socketlist = new Queue<ConnectEventArgs>();
      foreach (var c in Program.SocketOverrideList) {
        socketlist.Enqueue(c);
        list.Add(new LpaSettings(id++));
      }

      if (socketlist.Count == 0) {
        /// Get default ids and remove the virtual ones
        list.AddRange(LpaSettings.GetDeviceIds());
        // Ids of 255 and above belong to override devices, so stored entries in that range are
        // removed when no override is given.
        list.RemoveAll((s) => { return s.Id >= 255; });
      }

      foreach (var s in list) {
        // Writes the dequeued override's connection arguments into the settings for that id before
        // the model is built from it.
        if (socketlist.Count > 0 && s.Id >= 255) {
          var newargs = socketlist.Dequeue();
          XmlSettings.SetRegistry(s, newargs);
        }
        var newForm = Program.InitializeNewImageForm(new LpaModel(s), Program.CurrentUser);
        newForm.MdiParent = this;
        newForm.Show();
        newForm.WindowState = FormWindowState.Maximized;
      }
      // Port change handling is set up only after every startup form exists.
      Program.InitPortsChangedHandler();

      ///--- Select the last device
      Program.ActivateLastForm();

      // Start-in-tray minimizes the window and removes it from the taskbar after the devices have
      // been created.
      if (Program.Settings.StartInSystemTray) {
        WindowState = FormWindowState.Minimized;
        ShowInTaskbar = false;
      }
    }

    /// <summary>
    /// Paints tool-strip button backgrounds: light gray normally, sandy brown while pressed or
    /// checked, with a dark border. A darker bottom line is drawn only when the item one pixel
    /// below the button is not another ToolStripButton, so stacked buttons in the flow layout share
    /// a single edge.
    /// </summary>
    void _toolRenderer_RenderButtonBackground(object sender, ToolStripItemRenderEventArgs e) {
      var source = sender as ToolStripProfessionalRenderer;
      if (source == null) return;

      var g = e.Graphics;
      var rect = new Rectangle(Point.Empty, e.Item.Size);
      var backcolor = Color.LightGray;
      var button = e.Item as ToolStripButton;
      if (button.Pressed || button.Checked) {
        backcolor = Color.SandyBrown;
      }
      using (var br = new SolidBrush(backcolor)) {
        g.FillRectangle(br, rect);
      }
      e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
      g.DrawLine(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Y);
      g.DrawLine(SystemPens.ControlDark, rect.X, rect.Y, rect.X, rect.Height - 1);
      var toolstrip = button.Owner;
      // Probes the item directly under this button by using the button's left X and the Y just
      // past its bottom edge.
      var next = toolstrip.GetItemAt(button.Bounds.X, button.Bounds.Bottom + 1);
      if (!(next is ToolStripButton))
        g.DrawLine(SystemPens.ControlDarkDark, rect.X, rect.Height - 1, rect.X + rect.Width - 1, rect.Height - 1);
    }

    /// <summary>
    /// Keeps re-sending Learn while the learn script remains active. SetAllToLearn(false) still
    /// asks ReadLearnScript whether to act on this tick.
    /// </summary>
    private void _timReadLrn_Tick(object sender, EventArgs e) {
      if (Program.IsLearnScript()) {
        SetAllToLearn(false);
      }
      else {
        _timReadLrn.Enabled = false;
      }
    }

#region Override Methods_______________________________________________
    /// <summary>
    /// Does nothing if an earlier handler already cancelled the close. Only a user close by a user
    /// with AppShutdown rights goes ahead; every other close reason is cancelled. The port poller
    /// is stopped only when the FormClosing handlers raised by the base call also let the close
    /// proceed.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e) {
      if (!e.Cancel) {
        if (e.CloseReason == CloseReason.UserClosing && Program.CheckAuthorization(CurrentUser.AppShutdown)) {
          Program.DestroyStatusBox(null);
          base.OnFormClosing(e);
          if (!e.Cancel) {
            PortPoller.Stop();
          }
        }
        else {
          e.Cancel = true;
        }
      }
    }
#endregion

    internal void SynchronizeOptions() {
    }

    public CultureInfo[] GetCultureInfo() {
      return ResourceManager.GetCultures(Program.RM);
    }

    /// <summary>
    /// Builds one Language menu item per available culture, skipping "pt". Each item stores its
    /// CultureInfo in Tag, which CheckLanguageMenuItem and the click handler read back.
    /// </summary>
    private void LoadLanguages() {
      foreach(var c in ResourceManager.GetCultures(Program.RM)) {
        if(c.Name == "pt") continue;
        var item = new ToolStripMenuItem(c.NativeName);
        item.Tag = c;
        item.Click += new EventHandler((sender, e) => {
          var culture = (sender as ToolStripMenuItem).Tag as CultureInfo;
          OnLanguageCommon(sender, culture);
        });
        _mLanguage.DropDownItems.Add(item);
      }
    }

    /// <summary>
    /// Copies email alert settings into AppHandler's static fields; SaveSettings reverses this
    /// step. The password is decrypted with XTea, and SaveSettings must encrypt it with the same
    /// key string or it will not read back.
    /// </summary>
    private void LoadSettings() {
      var settings = Program.Settings;
      AppHandler.EmailDisable = settings.EmailDisable;
      AppHandler.EmailRecipient = settings.EmailRecipient;
      AppHandler.EmailSender = settings.EmailSender;
      AppHandler.EmailDisplayName = settings.EmailDisplayName;
      AppHandler.EmailCopy = settings.EmailCopy;
      AppHandler.EmailSMTP = settings.EmailSMTP;
      AppHandler.EmailSMTPport = settings.EmailSMTPPort;
      AppHandler.EmailUserName = settings.EmailUserName;
      AppHandler.EmailPassword = XTea.Decrypt(settings.EmailPassword, "EMAIL_KEY_PLACEHOLDER");

      // If the stored language id is not a valid culture, it is replaced with 9, that culture is
      // used, and the new value is saved with the next call to settings.Save.
      try {
        ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(settings.Language);
      }
      catch {
        settings.Language = 9;
        ResourceManager.CultureInfo = CultureInfo.GetCultureInfo((int) settings.Language);
      }
      CheckLanguageMenuItem();

      AckResend.Retries = settings.InterfaceRetryCount;
      AckResend.Timeout = settings.InterfaceRetryTimeout;
      // The interface server starts only when a port name is configured, using the stored baud
      // rate.
      if (!string.IsNullOrEmpty(settings.InterfacePort))
        Server.Start(settings.InterfacePort, settings.InterfaceBaud);
    }

    /// <summary>
    /// Leaves exactly one item checked, the one whose Tag equals the current culture; if none
    /// matches, every item ends up unchecked.
    /// </summary>
    public void CheckLanguageMenuItem() {
      foreach(ToolStripMenuItem item in _mLanguage.DropDownItems) {
        item.Checked = false;
        var culture = item.Tag as CultureInfo;
        if(culture != null && culture.Equals(ResourceManager.CultureInfo)) {
          item.Checked = true;
        }
      }
    }

    /// <summary>
    /// Writes window geometry, the language LCID and the email fields back to Program.Settings,
    /// then saves. The location and size are stored even while the window is maximized;
    /// RestoreToPreviousMonitor ignores the size in that case.
    /// </summary>
    internal void SaveSettings() {
      var settings = Program.Settings;

      // Stored as an LCID, which LoadSettings passes back to CultureInfo.GetCultureInfo.
      settings.Language = ResourceManager.CultureInfo.LCID;
      settings.ShowStatusBar = _statusStrip.Visible;
      settings.WindowState = WindowState;
      settings.WindowSize = Size;
      settings.WindowLocation = Location;

      settings.EmailDisable = AppHandler.EmailDisable;
      settings.EmailRecipient = AppHandler.EmailRecipient;
      settings.EmailSender = AppHandler.EmailSender;
      settings.EmailDisplayName = AppHandler.EmailDisplayName;
      settings.EmailCopy = AppHandler.EmailCopy;
      settings.EmailSMTP = AppHandler.EmailSMTP;
      settings.EmailSMTPPort = AppHandler.EmailSMTPport;
      settings.EmailUserName = AppHandler.EmailUserName;
      // Must use the same key string as the decrypt call in LoadSettings.
      settings.EmailPassword = XTea.Encrypt(AppHandler.EmailPassword, "EMAIL_KEY_PLACEHOLDER");

      settings.Save();
    }

    /// <summary>
    /// Relabels menus and the status bar in the given culture. The version label shows only
    /// Major.Minor.Build of this assembly; the revision number is left out.
    /// </summary>
    public void Translate(ResourceManager resources, CultureInfo culture) {
      var verMajor = typeof(MdiContainer).Assembly.GetName().Version.Major.ToString();
      var verMinor = typeof(MdiContainer).Assembly.GetName().Version.Minor.ToString();
      var verBuild = typeof(MdiContainer).Assembly.GetName().Version.Build.ToString();
      var appver = "" + verMajor + '.' + verMinor + '.' + verBuild;
      _tsVersion.Text = Program.RM.GetString("status_Version") + ": " + appver;

      _tsFile.Text = resources.GetString("menu_File", culture);
      _mLogOpen.Text = resources.GetString("menu_OpenLogFile");
      _mBakgrnLogOpen.Text = resources.GetString("menu_OpenBakgrnLogFile");
      _mLogExporter.Text = resources.GetString("menu_LogExporter");
      _mSystemExit.Text = resources.GetString("menu_SystemExit");

      _tsLpaDevice.Text = resources.GetString("menu_LpaDevice");
      _mAddDevice.Text = resources.GetString("menu_AddLpaDevice");

      _tsTools.Text = resources.GetString("menu_Tools");
      _mEmailAlertSetup.Text = resources.GetString("menu_EmailAlertSetup");
      _mSecurity.Text = resources.GetString("menu_ToolsSecurity");
      _mSignIn.Text = resources.GetString("menu_ToolsSecuritySignIn");
      _mSignOut.Text = resources.GetString("menu_ToolsSecuritySignOut");
      _mChangePassword.Text = resources.GetString("menu_ToolsSecurityChangePassword");
      _mUserManager.Text = resources.GetString("menu_ToolsSecurityUserManager");
      _mAutoLogging.Text = resources.GetString("menu_ToolsConfigAutoLogging");
      _mColors.Text = resources.GetString("menu_ViewColors");
      _mLanguage.Text = resources.GetString("menu_ToolsLanguage");
      _tsToolsAutogen.Text = resources.GetString("MDI_ToolsAutogen") + "...";
      _mBackgroundLogger.Text = resources.GetString("menu_ToolsBackgroundLogger");
      _mGlobalOptions.Text = resources.GetString("menu_GlobalOptions") + "...";
      _mSetAllLearn.Text = resources.GetString("menu_SetAllLpaLearn");

      _tsHelp.Text = resources.GetString("menu_Help");
      _mHelpDoc.Text = resources.GetString("menu_HelpDoc");
      _mHelpAbout.Text = resources.GetString("menu_HelpAbout");

      _tsCurrentUser.Text = Program.RM.GetString("status_CurrentUser") + ": " + Program.CurrentUser.Username;
    }

    void OnAddNewDevice(object sender, EventArgs e) {
      AddNewDevice(Program.CurrentUser);
    }

    /// <summary>
    /// Opens a new device window and returns its id, or -1 if the user lacks AddRemoveDevice rights
    /// or any step throws. The id is the smallest positive integer not used by an open ImageForm:
    /// with open ids {1, 2, 4} the result is 3.
    /// </summary>
    public int AddNewDevice(LpaUser user, string comport=null) {
      if (Program.CheckAuthorization(user.AddRemoveDevice)) {
        var id = 1;
        var currids = new int[Program.ImageForms.Count];
        for (var i = 0; i < currids.Length; i++) {
          currids[i] = Program.ImageForms[i].LpaModel.Id;
        }
        while (Array.IndexOf(currids, id) > -1)
          id++;
        try {
          // If an ImageForm is in tile mode, the first one found undoes tiling before the new
          // child is added.
          for (var i = 0; i < currids.Length; i++) {
            if (Program.ImageForms[i].IsTileMode) {
              Program.ImageForms[i].UndoTileView();
              break;
            }
          }
          // Child forms must be created on the UI thread, so callers on other threads block here
          // through Invoke until AddImageForm finishes.
          if (InvokeRequired)
            Invoke(
              new MethodInvoker(
                () => { AddImageForm(id, user, comport); }));
          else
            AddImageForm(id, user, comport);
          if (Program.UseTouchMode)
            Size = new Size(800, 480);
          // Marks the last tool-strip item as checked whenever the strip holds more than one item.
          if (_toolStrip.Items.Count > 1)
            (_toolStrip.Items[_toolStrip.Items.Count - 1] as ToolStripButton).Checked = true;
        }
        catch (Exception) {
          return -1;
        }
        return id;
      }
      return -1;
    }


    /// <summary>
    /// Reload pulls the persisted values for this id into the settings object before the model and
    /// form are built from it.
    /// </summary>
    private void AddImageForm(int deviceId, LpaUser user, string comport = "") {
      var settings = new LpaSettings(deviceId);
      settings.Reload();
      var newForm = Program.InitializeNewImageForm(new LpaModel(settings), user, comport);
      newForm.MdiParent = this;
      newForm.Show();
      newForm.WindowState = FormWindowState.Maximized;

      ///--- hack to refrech putting to maximized
      if (newForm.Top < 0 && WindowState == FormWindowState.Maximized) {
        // When the new child sits above the client area, toggling the parent from Normal back to
        // Maximized, or widening it by 2 pixels when not maximized, forces the MDI layout to be
        // redone.
        SuspendLayout();
        WindowState = FormWindowState.Normal;
        ResumeLayout();
        WindowState = FormWindowState.Maximized;
      }
      else if (newForm.Top < 0) {
				Width += 2;
      }
    }


    ///<summary>
    ///  Event Handlers : MDI FORM
    ///</summary>
    public void OnCloseApplication(object sender, FormClosingEventArgs e) {
      // Callers on other threads are reposted to the UI thread with a null sender and the same
      // arguments.
      if (InvokeRequired) {
        BeginInvoke(
          new MethodInvoker(() => {
            OnCloseApplication(null, e);
          }));
        return;
      }

      // A null argument skips the rights check here, but Close still goes through OnFormClosing,
      // which checks AppShutdown again.
      if (e != null) {
        if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.ApplicationExitCall) {
          if (!Program.CheckAuthorization(Program.CurrentUser.AppShutdown)) {
            e.Cancel = true;
            return;
          }
        }
      }
      Close();
    }

    private void CascadeToolStripMenuItem_Click(object sender, EventArgs e) {
      LayoutMdi(MdiLayout.Cascade);
    }

    private void TileVerticleToolStripMenuItem_Click(object sender, EventArgs e) {
      LayoutMdi(MdiLayout.TileVertical);
    }

    private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e) {
      LayoutMdi(MdiLayout.TileHorizontal);
    }

    private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e) {
      // Each child may cancel its own close, so MdiChildren can still hold forms afterward.
      foreach(Form childForm in MdiChildren) { childForm.Close(); }
    }

    void OnBakgndLogOpen(object sender, EventArgs e) {
      if (Program.CheckAuthorization(Program.CurrentUser.LogFileAccess)) {
        // The last folder is passed by reference; LogOpen may update it, and the result is stored
        // for the next open.
        var filename = Program.Settings.PreviousPathBakgndLogs;
        Program.LogOpen(ref filename, null);
        Program.Settings.PreviousPathBakgndLogs = filename;
      }
    }

    void OnLogOpen(object sender, EventArgs e) {
      if (Program.CheckAuthorization(Program.CurrentUser.LogFileAccess)) {
        var filename = Program.Settings.PreviousPathLogs;
        Program.LogOpen(ref filename, null);
        Program.Settings.PreviousPathLogs = filename;
      }
    }

    void OnAutoLogging(object sender, EventArgs e) {
      // The shift times are copied into the active form before its auto-logging dialog runs and
      // copied back afterward, so Program.Settings keeps the last values edited.
      var form = ActiveMdiChild as ImageForm;
      if (form != null) {
        form.ShiftStartTime = Program.Settings.ShiftStartTime;
        form.ShiftEndTime = Program.Settings.ShiftEndTime;
        form.OnAutoLogging(sender, e);
        Program.Settings.ShiftStartTime = form.ShiftStartTime;
        Program.Settings.ShiftEndTime = form.ShiftEndTime;
      }
      else LpaMessages.NoWindows();
    }

    void OnEmailAlertSetup(object sender, EventArgs e) {
      if (Program.CheckAuthorization(Program.CurrentUser.ConfigEmail)) {
        var dlg = new Forms.EmailSetup();
        using (dlg) {
          if (dlg.ShowDialog() == DialogResult.OK) {
            // Computes the time at which logging ends. The shift end moves forward by one day if
            // its time of day is earlier than the start's, or if it has already passed. Example:
            // start 22:00 and end 06:00 give 06:00 on the next day. The adjustment applies only
            // when both strings parse.
            DateTime dtstart = DateTime.Now, dtend = DateTime.Now;
            if (DateTime.TryParse(Program.Settings.ShiftEndTime, out dtend) &&
                DateTime.TryParse(Program.Settings.ShiftStartTime, out dtstart)) {
              if (TimeSpan.Compare(dtend.TimeOfDay, dtstart.TimeOfDay) < 0 || DateTime.Compare(dtend, DateTime.Now) <= 0) {
                dtend = dtend.AddDays(1); // Shift ends the following day
              }
            }
            Program.Settings.LogEndDate = dtend;
            SaveSettings();
          }
        }
      }
    }

    void OnProfileLoad(object sender, EventArgs e) {
    }

    void OnProfileSave(object sender, EventArgs e) {
    }

    void OnInterfaceSettings(object sender, EventArgs e) {
    }

    void OnInputSettings(object sender, EventArgs e) {
    }

    void OnCcdSettings(object sender, EventArgs e) {
    }

    void OnLearnOptions(object sender, EventArgs e) {
    }
    
    void OnInspectionMode(object sender, EventArgs e) {
    }
   
    void OnMachineType(object sender, EventArgs e) {
    }

    void OnConfigColors(object sender, EventArgs e) {
      using (ColorChooserForm form = new ColorChooserForm()) {
        form.Text = Program.RM.GetString("dialog_ColorEditor");
        form.StartPosition = FormStartPosition.CenterParent;
        form.ShowDialog();
      }
    }

    /// <summary>
    /// Checks only the clicked language item, switches the shared culture, then lets
    /// Program.Translate relabel every translatable window.
    /// </summary>
    void OnLanguageCommon(object sender, CultureInfo culture) {
      foreach(var item in _mLanguage.DropDownItems) {
        var ddi = item as ToolStripMenuItem;
        if(null != ddi)
          ddi.Checked = false;
      }
      (sender as ToolStripMenuItem).Checked = true;
      ResourceManager.CultureInfo = culture;
      Program.Translate(Program.RM, ResourceManager.CultureInfo);
    }

    void OnResetDefaults(object sender, EventArgs e) {
      var form = ActiveMdiChild as ImageForm;
      if (form != null) {
        if (LpaMessages.ResetDefaults() == DialogResult.Yes)
          form.OnResetDefaults(sender, e);
      }
      else LpaMessages.NoWindows();
    }

    void OnLogExporter(object sender, EventArgs e) {
			if (!Program.CheckAuthorization(Program.CurrentUser.LogFileAccess)) 				
        return;

	    Program.OnLogExporter(sender, e);
    }

    void OnBackgroundLogger(object sender, EventArgs e) {
    }

    void OnInterfaceServer(object sender, EventArgs e) {
      using (InterfaceServerForm form = new InterfaceServerForm()) {
        Program.SetIcon(form, Resources.link);
        form.StartPosition = FormStartPosition.CenterParent;
        form.ShowDialog();
      }
    }

    /// <summary>
    /// The dialog is gated by the LogFileAccess right. After OK, each ImageForm reloads global
    /// settings, gets the new UseStartData in every set, and has its background logger matched to
    /// DisableBGLogger: stopped if it is disabled and running, started if it is enabled and
    /// stopped. MiniViews are repainted as well.
    /// </summary>
    void OnGlobalOptions(object sender, EventArgs e) {
			if (!Program.CheckAuthorization(Program.CurrentUser.LogFileAccess)) 				
        return;

			using (GlobalOptionsForm form = new GlobalOptionsForm()) {
			  form.StartPosition = FormStartPosition.CenterParent;
			  if (form.ShowDialog() == DialogResult.OK) {
			    foreach (var frm in Program.GetAllImageForms()) {
						frm.LoadGlobalSettings();

						foreach (var lpaset in frm.LpaModel.Sets) {
				      lpaset.ScanImage.UseStartData = Program.Settings.UseStartData;
							lpaset.ScanImage.Invalidate();
						}

			      if (Program.Settings.DisableBGLogger && frm.LpaModel.IsBackgroundLoggingEnabled()) {
			        frm.LpaModel.BackgroundLogStop();
			      }
			      else if (!Program.Settings.DisableBGLogger && !frm.LpaModel.IsBackgroundLoggingEnabled()) {
			        frm.BackgroundLogAppend();
			      }
			    }
			    foreach (var mv in MiniView.Collection) {
			      mv.ScanImage.UseStartData = Program.Settings.UseStartData;
			      mv.ScanImage.Invalidate();
			    }
			  }
			}
		}

    /// <summary>
    /// Builds a hidden context menu on the status strip, once, when CheckSecretCounter allows it.
    /// The double-click handler is then removed so the menu is never rebuilt. Items are reached by
    /// their index in insertion order (0 to 6), so inserting or reordering an item shifts every
    /// later index.
    /// </summary>
    void OnStatusDoubleClick(object sender, EventArgs e) {
      var ss = sender as StatusStrip;
      if (ss.ContextMenuStrip == null && Program.CheckSecretCounter()) {
        ss.ContextMenuStrip = new ContextMenuStrip();
        ss.ContextMenuStrip.Items.Add("Disable Checksum");
        (ss.ContextMenuStrip.Items[0] as ToolStripMenuItem).CheckOnClick = true;
        (ss.ContextMenuStrip.Items[0] as ToolStripMenuItem).Checked = CommHandlers.IgnoreChecksum;
        ss.ContextMenuStrip.Items[0].Click += (o, ee) => {
          CommHandlers.IgnoreChecksum = (o as ToolStripMenuItem).Checked;
        };
        ss.ContextMenuStrip.Items.Add("Acquire Administrator Privileges");
        ss.ContextMenuStrip.Items[1].Click += (c, i) => {
          Program.CurrentUser = Program.UserDatabase.GetUser("admin");
        };
        ss.ContextMenuStrip.Items.Add("Performance Monitor");
        var menuitem = ss.ContextMenuStrip.Items[2] as ToolStripMenuItem;
        menuitem.DropDownItems.Add("All monitors ...");
        menuitem.DropDownItems[0].Click += (c, m) => {
          var ccInfo = new PerformanceForm();
          ccInfo.Show();
        };
        menuitem.DropDownItems.Add("CLR Memory ...");
        menuitem.DropDownItems[1].Click += (c, s) => {
          var ccInfo = new PerformanceForm("Memory");
          ccInfo.Show();
        };
        menuitem.DropDownItems.Add("CLR Locks and Threads ...");
        menuitem.DropDownItems[2].Click += (c, t) => {
          var ccInfo = new PerformanceForm("Thread");
          ccInfo.Show();
        };
        menuitem.DropDownItems.Add("CLR Loading ...");
        menuitem.DropDownItems[3].Click += (c, x) => {
          var ccInfo = new PerformanceForm("Loading");
          ccInfo.Show();
        };
        menuitem.DropDownItems.Add("CLR Exceptions ...");
        menuitem.DropDownItems[4].Click += (c, y) => {
          var ccInfo = new PerformanceForm("Exception");
          ccInfo.Show();
        };
        menuitem.DropDownItems.Add("CLR JIT ...");
        menuitem.DropDownItems[5].Click += (c, @as) => {
          var ccInfo = new PerformanceForm("JIT");
          ccInfo.Show();
        };
        menuitem.DropDownItems.Add("CLR Security ...");
        menuitem.DropDownItems[6].Click += (c, bm) => {
          var ccInfo = new PerformanceForm("Security");
          ccInfo.Show();
        };
        menuitem.DropDownItems.Add("CLR Remoting ...");
        menuitem.DropDownItems[7].Click += (c, by) => {
          var ccInfo = new PerformanceForm("Remoting");
          ccInfo.Show();
        };
        menuitem.DropDownItems.Add("CLR Interop ...");
        menuitem.DropDownItems[8].Click += (c, db) => {
          var ccInfo = new PerformanceForm("Interop");
          ccInfo.Show();
        };
        ss.ContextMenuStrip.Items.Add("Redirect Empty Translations");
        (ss.ContextMenuStrip.Items[3] as ToolStripMenuItem).CheckOnClick = true;
        (ss.ContextMenuStrip.Items[3] as ToolStripMenuItem).Checked = Program.RM.RedirectEmpty;
        ss.ContextMenuStrip.Items[3].Click += (o, ee) => {
          Program.RM.RedirectEmpty = (o as ToolStripMenuItem).Checked;
        };
        // The check mark shows polling on, which is the inverse of LpaOptions.NoIdPoll; clicking
        // stores the inverse back.
        ss.ContextMenuStrip.Items.Add("ID Connection Polling");
        (ss.ContextMenuStrip.Items[4] as ToolStripMenuItem).CheckOnClick = true;
        (ss.ContextMenuStrip.Items[4] as ToolStripMenuItem).Checked = !LpaOptions.NoIdPoll;
        ss.ContextMenuStrip.Items[4].Click += (o, ee) => {
          LpaOptions.NoIdPoll = !(o as ToolStripMenuItem).Checked;
        };
        // Mirrored is synchronized from UseStartData before the item reads it, so the initial
        // check mark matches the settings.
        LpaOptions.Mirrored = !Program.Settings.UseStartData;
        ss.ContextMenuStrip.Items.Add("Show Image Mirrored");
        (ss.ContextMenuStrip.Items[5] as ToolStripMenuItem).CheckOnClick = true;
        (ss.ContextMenuStrip.Items[5] as ToolStripMenuItem).Checked = LpaOptions.Mirrored;
        ss.ContextMenuStrip.Items[5].Click += (o, ee) => {
          LpaOptions.Mirrored = (o as ToolStripMenuItem).Checked;
          Program.Settings.UseStartData = !LpaOptions.Mirrored;
          foreach (var frm in Program.GetAllImageForms()) {
            frm.LoadGlobalSettings();
            foreach (var set in frm.LpaModel.Sets) {
              set.ScanImage.UseStartData = Program.Settings.UseStartData;
              set.ScanImage.Invalidate();
            }
          }

          foreach (var mv in MiniView.Collection) {
            mv.ScanImage.UseStartData = Program.Settings.UseStartData;
            mv.ScanImage.Invalidate();
          }
        };
        ss.ContextMenuStrip.Items.Add("Interface Server ...");
        (ss.ContextMenuStrip.Items[6] as ToolStripMenuItem).CheckOnClick = true;
        ss.ContextMenuStrip.Items[6].Click += (o, ee) => {
          OnInterfaceServer(null, null);
        };
        ss.DoubleClick -= OnStatusDoubleClick;
      }
    }

    /// <summary>
    /// Only double-clicks made while an ImageForm is active count toward the three needed. The
    /// login validator accepts a user only if the database returns one, that user is an expert, and
    /// the stored password matches exactly. On success, a context menu with Data Tracker and a
    /// modal Scope Mode is attached and this handler is removed.
    /// </summary>
    void OnToolDoubleClick(object sender, EventArgs e) {
      if (ActiveMdiChild is ImageForm) {
        _tooldoublecount++;
        if (_tooldoublecount == 3) {
          _tooldoublecount = 0;
          using (LoginForm form = new LoginForm((username, password) => {
                    var user = Program.UserDatabase.GetUser(username, password);
                    var success = user != null && LpaUser.IsExpert(user) &&
                                  string.Equals(user.Password, password, StringComparison.Ordinal);
                    if (!success) {
                      MessageBox.Show("Wrong username/password.", "Easter Egg", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return success;
                  }, Program.RM, ResourceManager.CultureInfo)) {
          form.StartPosition = FormStartPosition.CenterParent;
          if (form.ShowDialog() == DialogResult.OK) {
            _toolStrip.ContextMenuStrip = new ContextMenuStrip();
            var item = new ToolStripMenuItem("Data Tracker...");
            item.Image = Resources.table_refresh;
            item.Click += (c, r) => {
              var imgForm = ActiveMdiChild as ImageForm;
              if (imgForm != null) {
                if (imgForm.LpaModel.Connected) {
                  var dataTrackForm = new Form();
                  dataTrackForm.Size = new Size(500, 500);
                  dataTrackForm.Show();
                  var dataTracker = new DataTracker(imgForm.LpaModel.Connection);
                  dataTracker.Dock = DockStyle.Fill;
                  dataTracker.Parent = dataTrackForm;
                }
              }
            };
            _toolStrip.ContextMenuStrip.Items.Add(item);
            item = new ToolStripMenuItem("Scope Mode...");
            item.Image = Resources.application_view_icons;
            item.Click += (c, y) => {
              var imgForm = ActiveMdiChild as ImageForm;
              if (imgForm != null) {
                // This scope window is modal and is disposed on return, unlike the single
                // non-modal _ccdScope used by the menu item.
                using (var scopeForm = new CcdVoltageForm(imgForm.LpaModel.Connection,
                  imgForm.LpaModel.Sets[0].ImageResolution)) {
                  scopeForm.StartPosition = FormStartPosition.Manual;
                  scopeForm.WindowState = Program.Settings.ScopeWindowState;
                  if (scopeForm.WindowState == FormWindowState.Normal) {
                    scopeForm.Size = Program.Settings.ScopeSize;
                    scopeForm.Location = Program.Settings.ScopeLocation;
                  }
                  scopeForm.ShowDialog();
                }
              }
            };
            _toolStrip.ContextMenuStrip.Items.Add(item);
            _toolStrip.DoubleClick -= OnToolDoubleClick;
          }
          }
        }
      }
    }

    /// <summary>
    /// Only admins may check; others get the Unauthorized error path. The form is built once and
    /// reused on later clicks.
    /// </summary>
    void OnCheckForUpdates(object sender, EventArgs e) {
      if (LpaUser.IsAdmin(Program.CurrentUser)) {
        if (_checkupdates == null) {
          _checkupdates = new CheckUpdatesForm(this, "203.0.113.10",
              "http://203.0.113.10/downloads/WireScan/",
              "WireScan", "update1023");
          _checkupdates.InstallerDownloaded += OnInstallerDownloaded;
          _checkupdates.ShowMessages = true;
        }
        _checkupdates.StartPosition = FormStartPosition.CenterParent;
        _checkupdates.CheckForUpdates("3.7.1.0");
      }
      else {
        Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
      }
    }

    /// <summary>
    /// The window closes after the installer starts, so it passes through the OnFormClosing rights
    /// check; any exception from StartInstaller shows a message instead.
    /// </summary>
    void OnInstallerDownloaded(string exepath) {
      try {
        Updater.StartInstaller(exepath);
        Close();
      }
      catch {
        MessageBox.Show("A problem occurred trying to download the installer.  Please try again.",
          "WireScan3", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    void selectToolbarToolStripMenuItem_Click(object sender, EventArgs e) {
      var form = ActiveMdiChild as ImageForm;
      if (form != null) form.SetToolStripFocus();
    }

    private void _mSetAllLearn_Click(object sender, EventArgs e) {
      SetAllToLearn(true);
    }

    /// <summary>
    /// With ignorScript true, Learn is sent at once; otherwise it is sent only when ReadLearnScript
    /// returns true. The command is queued on every ImageForm with a two-element bool array that is
    /// left all false.
    /// </summary>
    private void SetAllToLearn(bool ignorScript) {
      string scriptFileName;
      bool executeScript = ignorScript || Program.ReadLearnScript(out scriptFileName);
      if (executeScript) {
        var fakeargs = new bool[2];
        foreach (var a in Program.ImageForms) {
          a.QueueThread(Comm.Learn, a.LpaModel, 0, fakeargs, true, true);
        }
      }
    }

    void selectConnectionsToolStripMenuItem_Click(object sender, EventArgs e) {
      var form = ActiveMdiChild as ImageForm;
      if (form != null) form.SetConnectionFocus();
    }

    public void OnHelpAbout(object sender, EventArgs e) {
      using(AboutForm form = new AboutForm("WireScan", null, LpaRegistry.Interop)) {
        form.StartPosition = FormStartPosition.CenterParent;
        form.ShowDialog();
      }
    }

    void OnHelpManual(object sender, EventArgs e) {
      Program.OpenHelpManual();
    }

    private void MdiContainer_TextChanged(object sender, EventArgs e) {
      var str = this.Text;
    }

    /// <summary>
    /// Interop clients are told the application is ready when the registry or the options enable
    /// interop.
    /// </summary>
    private void MdiContainer_Shown(object sender, EventArgs e) {
      if (LpaRegistry.Interop || LpaOptions.Interop) {
        Interop.NotifySystemEvent(LpaSystemEvents.ApplicationReady);
      }
    }

    /// <summary>
    /// Shows or hides the Engineering Tools submenu together with its separator.
    /// </summary>
    public void EnabledExpertTools(bool show = true) {
      toolStripSeparator4.Visible = show;
      _mEngineeringTools.Visible = show;
    }

    private void MdiContainer_SizeChanged(object sender, EventArgs e) {
      if (LpaRegistry.Interop || LpaOptions.Interop) {
        Interop.NotifySystemEvent(LpaSystemEvents.WindowStatusChanged, new SystemEventData { WindowState = WindowState });
      }
    }

    private void _mSystemExit_Click(object sender, EventArgs e) {
      Close();
    }

    /// <summary>
    /// Opens a 500x500 window for the active device only while it is connected; the DataTracker
    /// fills it after it is shown.
    /// </summary>
    private void _mDataTracker_Click(object sender, EventArgs e) {
      var imgForm = ActiveMdiChild as ImageForm;
      if (imgForm != null) {
        if (imgForm.LpaModel.Connected) {
          var dataTrackForm = new Form();
          dataTrackForm.Size = new Size(500, 500);
          dataTrackForm.Show();
          var dataTracker = new DataTracker(imgForm.LpaModel.Connection);
          dataTracker.Dock = DockStyle.Fill;
          dataTracker.Parent = dataTrackForm;
        }
      }
    }

    /// <summary>
    /// The first click creates the scope from the active form's connection; later clicks reuse that
    /// same window until it is closed, even if another device is active. A saved location beyond
    /// the primary screen is reset to (0,0) only when a single monitor exists.
    /// </summary>
    private void _mScopeMode_Click(object sender, EventArgs e) {
      var imgForm = ActiveMdiChild as ImageForm;
      if (imgForm != null) {
        if (_ccdScope == null) {
          _ccdScope = new CcdVoltageForm(imgForm.LpaModel.Connection, SCOPE_RES);
          _ccdScope.FormClosed += OnCloseScopeMode;
        }
        _ccdScope.StartPosition = FormStartPosition.Manual;
        _ccdScope.WindowState = Program.Settings.ScopeWindowState;
        if (_ccdScope.WindowState == FormWindowState.Normal) {
          _ccdScope.Size = Program.Settings.ScopeSize;
          _ccdScope.Location = Program.Settings.ScopeLocation;
          if (_ccdScope.Location.X > Screen.PrimaryScreen.Bounds.Width ||
              _ccdScope.Location.Y > Screen.PrimaryScreen.Bounds.Height) {
            if (Screen.AllScreens.Length == 1) {
              _ccdScope.Location = new Point(0, 0);
            }
          }
        }
        _ccdScope.Show(this);
      }
    }

    /// <summary>
    /// Unsubscribes before disposing so the handler does not run again for the same form, then
    /// clears the field so the next click creates a new scope.
    /// </summary>
    void OnCloseScopeMode(object sender, FormClosedEventArgs e) {
      if (sender is CcdVoltageForm) {
        if (!_ccdScope.IsDisposed) {
          _ccdScope.FormClosed -= OnCloseScopeMode;
          _ccdScope.Dispose();
        }
        _ccdScope = null;
      }
    }

    private void _mMemoryReader_Click(object sender, EventArgs e) {
      var imgForm = ActiveMdiChild as ImageForm;
      if (imgForm != null) {
        if (imgForm.LpaModel.Connected) {
          Program.GenerateMemoryReader(imgForm.LpaModel).Show();
        }
      }
    }

    private void _mDynamicMemoryReader_Click(object sender, EventArgs e) {
      var frm = new MemoryViewerForm();
      frm.StartPosition = FormStartPosition.CenterParent;
      frm.TopMost = true;
      frm.Show();
    }

    /// <summary>
    /// Flips UseStartData, derives Mirrored as its inverse, and repaints every set and MiniView.
    /// Example: UseStartData true becomes false, Mirrored becomes true, and the item is checked.
    /// </summary>
    private void _mMirrorImageToggle_Click(object sender, EventArgs e) {
      var item = sender as ToolStripMenuItem;
      if (item != null) {
        Program.Settings.UseStartData = !Program.Settings.UseStartData;
        LpaOptions.Mirrored = !Program.Settings.UseStartData;
        item.Checked = LpaOptions.Mirrored;
        foreach (var frm in Program.GetAllImageForms()) {
          frm.LoadGlobalSettings();
          foreach (var lpaset in frm.LpaModel.Sets) {
            lpaset.ScanImage.UseStartData = Program.Settings.UseStartData;
            lpaset.ScanImage.Invalidate();
          }
        }
        foreach (var mv in MiniView.Collection) {
          mv.ScanImage.UseStartData = Program.Settings.UseStartData;
          mv.ScanImage.Invalidate();
        }
      }
    }

    private void OnMdiMainLoad(object sender, EventArgs e) {

    }

    private void OnRunAutogen(object sender, EventArgs e) {
      AutoGenLaunch();
    }

    /// <summary>
    /// Requires Maintenance rights. It captures the active device's connection arguments, closes
    /// every child, and aborts if any child stays open. Otherwise it runs the AutoGen dialog with
    /// those arguments and reopens the devices afterward through AutoStartDevices.
    /// </summary>
    private void AutoGenLaunch(string s19File=null) {
      if (!Program.CheckAuthorization(Program.CurrentUser.Maintenance)) {
        return;
      }
      if (Program.ImageForms.Count > 0) {
        MessageBox.Show("All devices are going to be automatically closed.", "WireScan3",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      // Captured before the children close, because the form and its model go away with them.
      ConnectEventArgs argsCaptured = null;
      var ifrm = Program.GetActiveImageForm();
      if (ifrm != null) {
        argsCaptured = ifrm.LpaModel.ConnectionArgs;
      }
  
      foreach (var child in MdiChildren) {
        child.Close();
      }

      if (MdiChildren.Length > 0) {
        MessageBox.Show("Failed to close connections. Please try manually.", "WireScan3",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      using (var frm = new AutogenNET.AutogenForm()) {
        frm.StartPosition = FormStartPosition.CenterParent;
        frm.SetConnectionArgs(argsCaptured, s19File);
        frm.ShowDialog();
      }

      AutoStartDevices(); // restart
    }

    /// <summary>
    /// Connection polling is paused while the modal tool owns the device. The finally block
    /// restarts it even if the tool throws, and exceptions from the tool are discarded.
    /// </summary>
    private void _mAdvancedEngSetup_Click(object sender, EventArgs e) {
      LpaModel model = null;
      try {
        var frm = ActiveMdiChild as ImageForm;
        if (frm != null) {
          model = frm.LpaModel;
          frm.LpaModel.StopConnPolling();
          using (var form = new AdvancedLpaTools.FormMain(frm.LpaModel)) {
            form.ShowDialog();
          }
        }
      }
      catch {
      }
      finally {
        if(model != null) {
          model.StartConnPolling();
        }
      }
    }

    /// <summary>
    /// Toggles the saved flag, mirrors it on the check mark, and redraws every image.
    /// </summary>
    private void _mShowBadPixels_Click(object sender, EventArgs e) {
      var item = sender as ToolStripMenuItem;
      if (item != null) {
        Program.Settings.ShowBadPixels = !Program.Settings.ShowBadPixels;
        item.Checked = Program.Settings.ShowBadPixels;
        RefreshImage();
      }
    }

    /// <summary>
    /// Redraws each set from its MemoryPeek data using the learned width average and line-scan
    /// count, so the new ShowBadPixels value takes effect without new data from the device.
    /// </summary>
    private void RefreshImage() {
      foreach (var frm in Program.GetAllImageForms()) {
        foreach (var lpaset in frm.LpaModel.Sets) {
          lpaset.ShowBadPixels = Program.Settings.ShowBadPixels;
          lpaset.DrawImage(LpaOps.GetScanData(lpaset.MemoryPeek, lpaset.WidthAvgLearned, lpaset.LineScansLearned));
        }
      }
    }


    protected override void Dispose(bool disposing) {
      // ExceptionCatcher is turned off first, so errors raised during teardown are not handled by
      // it.
      ExceptionCatcher.Enabled = false;

      // The scope window is not in components, so it is disposed here when it is still open.
      if (_ccdScope != null && !_ccdScope.IsDisposed) {
        _ccdScope.Dispose();
      }
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    
//______________________________________________________________________

    private void InitializeComponent() {
      System.Windows.Forms.ToolStripSeparator toolStripSeparator5, toolStripMenuItem3;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiContainer));
      this._menuStrip = new System.Windows.Forms.MenuStrip();
      this._tsFile = new System.Windows.Forms.ToolStripMenuItem();
      this._mLogOpen = new System.Windows.Forms.ToolStripMenuItem();
      this._mBakgrnLogOpen = new System.Windows.Forms.ToolStripMenuItem();
      this._mLogExporter = new System.Windows.Forms.ToolStripMenuItem();
      toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this._mCheckUpdates = new System.Windows.Forms.ToolStripMenuItem();
      this._mSystemExit = new System.Windows.Forms.ToolStripMenuItem();
      this._tsLpaDevice = new System.Windows.Forms.ToolStripMenuItem();
      this._mAddDevice = new System.Windows.Forms.ToolStripMenuItem();
      this._tsTools = new System.Windows.Forms.ToolStripMenuItem();
      this._mSecurity = new System.Windows.Forms.ToolStripMenuItem();
      this._mSignIn = new System.Windows.Forms.ToolStripMenuItem();
      this._mSignOut = new System.Windows.Forms.ToolStripMenuItem();
      toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this._mChangePassword = new System.Windows.Forms.ToolStripMenuItem();
      this._mUserManager = new System.Windows.Forms.ToolStripMenuItem();
      this._mLanguage = new System.Windows.Forms.ToolStripMenuItem();
      this._tsToolsAutogen = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this._mGlobalOptions = new System.Windows.Forms.ToolStripMenuItem();
      this._mColors = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this._mBackgroundLogger = new System.Windows.Forms.ToolStripMenuItem();
      this._mAutoLogging = new System.Windows.Forms.ToolStripMenuItem();
      this._mEmailAlertSetup = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this._mSetAllLearn = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this._mMoreTools = new System.Windows.Forms.ToolStripMenuItem();
      this._mComm = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this._mEngineeringTools = new System.Windows.Forms.ToolStripMenuItem();
      this._mScopeMode = new System.Windows.Forms.ToolStripMenuItem();
      this._mMirrorImageToggle = new System.Windows.Forms.ToolStripMenuItem();
      this._mDynamicMemoryReader = new System.Windows.Forms.ToolStripMenuItem();
      this._mMemoryReader = new System.Windows.Forms.ToolStripMenuItem();
      this._mDataTracker = new System.Windows.Forms.ToolStripMenuItem();
      this._mAdvancedEngSetup = new System.Windows.Forms.ToolStripMenuItem();
      this._mShowBadPixels = new System.Windows.Forms.ToolStripMenuItem();
      this._tsHelp = new System.Windows.Forms.ToolStripMenuItem();
      this._mHelpDoc = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      this._mHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this._statusStrip = new System.Windows.Forms.StatusStrip();
      this._tsCurrentUser = new System.Windows.Forms.ToolStripStatusLabel();
      this._tsVersion = new System.Windows.Forms.ToolStripStatusLabel();
      this._toolStrip = new System.Windows.Forms.ToolStrip();
      this._menuStrip.SuspendLayout();
      this._statusStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // _menuStrip
      // 
      this._menuStrip.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsFile,
            this._tsLpaDevice,
            this._tsTools,
            this._tsHelp});
      this._menuStrip.Location = new System.Drawing.Point(0, 0);
      this._menuStrip.Name = "_menuStrip";
      this._menuStrip.Size = new System.Drawing.Size(630, 32);
      this._menuStrip.TabIndex = 0;
      this._menuStrip.Text = "MenuStrip";

      // 
      // _tsFile
      // 
      this._tsFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mLogOpen,
            this._mBakgrnLogOpen,
            this._mLogExporter,
            toolStripSeparator5,
            this._mCheckUpdates,
            this._mSystemExit});
      this._tsFile.Image = global::WireScan.Properties.Resources.server;
      this._tsFile.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
      this._tsFile.Name = "_tsFile";
      this._tsFile.Size = new System.Drawing.Size(56, 28);
      this._tsFile.Text = "&File";
      // 
      // _mLogOpen
      // 

      this._mLogOpen.Image = global::WireScan.Properties.Resources.book_open;
      this._mLogOpen.Name = "_mLogOpen";
      this._mLogOpen.Size = new System.Drawing.Size(236, 22);
      this._mLogOpen.Text = "&Open Log File ...";
      this._mLogOpen.Click += new System.EventHandler(this.OnLogOpen);
      // 
      // _mBakgrnLogOpen
      // 
      this._mBakgrnLogOpen.Image = global::WireScan.Properties.Resources.book;
      this._mBakgrnLogOpen.Name = "_mAutoLogOpen";
      this._mBakgrnLogOpen.Size = new System.Drawing.Size(236, 22);
      this._mBakgrnLogOpen.Text = "Open Background Log File...";
      this._mBakgrnLogOpen.Click += new System.EventHandler(this.OnBakgndLogOpen);
      // 
      // _mLogExporter
      // 
      this._mLogExporter.Image = global::WireScan.Properties.Resources.page_white_copy;
      this._mLogExporter.Name = "_mLogExporter";
      this._mLogExporter.Size = new System.Drawing.Size(236, 22);
      this._mLogExporter.Text = "Log Exporter ...";
      this._mLogExporter.Click += new System.EventHandler(this.OnLogExporter);
      // 
      // toolStripSeparator5
      // 
      toolStripSeparator5.Name = "toolStripSeparator5";
      toolStripSeparator5.Size = new System.Drawing.Size(233, 6);
      // 
      // _mCheckUpdates
      // 
      this._mCheckUpdates.Image = global::WireScan.Properties.Resources.transmit;
      this._mCheckUpdates.Name = "_mCheckUpdates";
      this._mCheckUpdates.Size = new System.Drawing.Size(236, 22);
      this._mCheckUpdates.Text = "Check for Updates";
      this._mCheckUpdates.Visible = false;
      this._mCheckUpdates.Click += new System.EventHandler(this.OnCheckForUpdates);
      // 
      // _mSystemExit
      // 
      this._mSystemExit.Image = global::WireScan.Properties.Resources.door_open;
      this._mSystemExit.Name = "_mSystemExit";
      this._mSystemExit.Size = new System.Drawing.Size(236, 22);
      this._mSystemExit.Text = "E&xit";
      this._mSystemExit.Click += new System.EventHandler(this._mSystemExit_Click);

      // 
      // _tsLpaDevice
      // 
      this._tsLpaDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mAddDevice});
      this._tsLpaDevice.Image = global::WireScan.Properties.Resources.LPA58_x24;
      this._tsLpaDevice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsLpaDevice.Name = "_tsLpaDevice";
      this._tsLpaDevice.Size = new System.Drawing.Size(98, 28);
      this._tsLpaDevice.Text = "LPA Device";
      // 
      // _mAddDevice
      // 
      this._mAddDevice.Image = global::WireScan.Properties.Resources.LPA58_add;
      this._mAddDevice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._mAddDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._mAddDevice.Name = "_mAddDevice";
      this._mAddDevice.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
      this._mAddDevice.Size = new System.Drawing.Size(183, 30);
      this._mAddDevice.Text = "&Add Device";
      this._mAddDevice.Click += new System.EventHandler(this.OnAddNewDevice);
      // 
      // _tsTools
      // 
      this._tsTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mSecurity,
            this._mLanguage,
            this._tsToolsAutogen,
            this.toolStripSeparator2,
            this._mGlobalOptions,
            this._mColors,
            this.toolStripSeparator3,
            this._mBackgroundLogger,
            this._mAutoLogging,
            this._mEmailAlertSetup,
            this.toolStripSeparator6,
            this._mSetAllLearn,
            this.toolStripSeparator1,
            this._mMoreTools,
            this._mComm,
            this.toolStripSeparator4,
            this._mEngineeringTools});
      this._tsTools.Image = global::WireScan.Properties.Resources.cog;
      this._tsTools.Name = "_tsTools";
      this._tsTools.Size = new System.Drawing.Size(67, 28);
      this._tsTools.Text = "&Tools";
      // 
      // _mSecurity
      // 
      this._mSecurity.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mSignIn,
            this._mSignOut,
            toolStripMenuItem3,
            this._mChangePassword,
            this._mUserManager});
      this._mSecurity.Image = global::WireScan.Properties.Resources.locked;
      this._mSecurity.Name = "_mSecurity";
      this._mSecurity.Size = new System.Drawing.Size(240, 22);
      this._mSecurity.Text = "&Security";
      // 
      // _mSignIn
      // 
      this._mSignIn.Image = global::WireScan.Properties.Resources.user_add;
      this._mSignIn.Name = "_mSignIn";
      this._mSignIn.Size = new System.Drawing.Size(194, 22);
      this._mSignIn.Text = "Sign &In ...";
      // 
      // _mSignOut
      // 
      this._mSignOut.Enabled = false;
      this._mSignOut.Image = global::WireScan.Properties.Resources.user_delete;
      this._mSignOut.Name = "_mSignOut";
      this._mSignOut.Size = new System.Drawing.Size(194, 22);
      this._mSignOut.Text = "Sign &Out ...";
      // 
      // toolStripMenuItem3
      // 
      toolStripMenuItem3.Name = "toolStripMenuItem3";
      toolStripMenuItem3.Size = new System.Drawing.Size(191, 6);
      // 
      // _mChangePassword
      // 
      this._mChangePassword.Enabled = false;
      this._mChangePassword.Image = global::WireScan.Properties.Resources.user_edit;
      this._mChangePassword.Name = "_mChangePassword";
      this._mChangePassword.Size = new System.Drawing.Size(194, 22);
      this._mChangePassword.Text = "Change &Password ...";
      // 
      // _mUserManager
      // 
      this._mUserManager.Enabled = false;
      this._mUserManager.Image = global::WireScan.Properties.Resources.user_suit;
      this._mUserManager.Name = "_mUserManager";
      this._mUserManager.Size = new System.Drawing.Size(194, 22);
      this._mUserManager.Text = "User &Manager ...";
      // 
      // _mLanguage
      // 
      this._mLanguage.Image = global::WireScan.Properties.Resources.flag_blue;
      this._mLanguage.Name = "_mLanguage";
      this._mLanguage.Size = new System.Drawing.Size(240, 22);
      this._mLanguage.Text = "&Language";
      // 
      // _tsToolsAutogen
      // 
      this._tsToolsAutogen.Image = global::WireScan.Properties.Resources.AutoGen;
      this._tsToolsAutogen.Name = "_tsToolsAutogen";
      this._tsToolsAutogen.Size = new System.Drawing.Size(240, 22);
      this._tsToolsAutogen.Text = "AutoGen Programmer ...";
      this._tsToolsAutogen.Click += new System.EventHandler(this.OnRunAutogen);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(237, 6);
      // 
      // _mGlobalOptions
      // 
      this._mGlobalOptions.Image = global::WireScan.Properties.Resources.cog;
      this._mGlobalOptions.Name = "_mGlobalOptions";
      this._mGlobalOptions.Size = new System.Drawing.Size(240, 22);
      this._mGlobalOptions.Text = "Global Options...";
      this._mGlobalOptions.Click += new System.EventHandler(this.OnGlobalOptions);
      // 
      // _mColors
      // 
      this._mColors.Image = global::WireScan.Properties.Resources.palette;
      this._mColors.Name = "_mColors";
      this._mColors.Size = new System.Drawing.Size(240, 22);
      this._mColors.Text = "C&olors...";
      this._mColors.Visible = false;
      this._mColors.Click += new System.EventHandler(this.OnConfigColors);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(237, 6);
      this.toolStripSeparator3.Visible = false;
      // 
      // _mBackgroundLogger
      // 
      this._mBackgroundLogger.Image = global::WireScan.Properties.Resources.chart_line_edit;
      this._mBackgroundLogger.Name = "_mBackgroundLogger";
      this._mBackgroundLogger.Size = new System.Drawing.Size(240, 22);
      this._mBackgroundLogger.Text = "Background Logger...";
      this._mBackgroundLogger.Visible = false;
      this._mBackgroundLogger.Click += new System.EventHandler(this.OnBackgroundLogger);
      // 
      // _mAutoLogging
      // 
      this._mAutoLogging.Name = "_mAutoLogging";
      this._mAutoLogging.Size = new System.Drawing.Size(240, 22);
      this._mAutoLogging.Text = "Automatic Logging...";
      this._mAutoLogging.Click += new System.EventHandler(this.OnAutoLogging);
      // 
      // _mEmailAlertSetup
      // 
      this._mEmailAlertSetup.Name = "_mEmailAlertSetup";
      this._mEmailAlertSetup.Size = new System.Drawing.Size(240, 22);
      this._mEmailAlertSetup.Text = "Email Alert Setup...";
      this._mEmailAlertSetup.Click += new System.EventHandler(this.OnEmailAlertSetup);


      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(237, 6);
      this.toolStripSeparator6.Visible = false;
      // 
      // _mSetAllLearn
      // 
      this._mSetAllLearn.Image = global::WireScan.Properties.Resources.tick;
      this._mSetAllLearn.Name = "_mSetAllLearn";
      this._mSetAllLearn.Size = new System.Drawing.Size(240, 22);
      this._mSetAllLearn.Text = "Set All LPA\'s to Learn";
      this._mSetAllLearn.Visible = false;
      this._mSetAllLearn.Click += new System.EventHandler(this._mSetAllLearn_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(237, 6);
      this.toolStripSeparator1.Visible = false;
      // 
      // _mMoreTools
      // 
      this._mMoreTools.Name = "_mMoreTools";
      this._mMoreTools.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this._mMoreTools.Size = new System.Drawing.Size(240, 22);
      this._mMoreTools.Text = "Select Command Bar";
      this._mMoreTools.Visible = false;
      this._mMoreTools.Click += new System.EventHandler(this.selectToolbarToolStripMenuItem_Click);
      // 
      // _mComm
      // 
      this._mComm.Name = "_mComm";
      this._mComm.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
      this._mComm.Size = new System.Drawing.Size(240, 22);
      this._mComm.Text = "Select Connections";
      this._mComm.Visible = false;
      this._mComm.Click += new System.EventHandler(this.selectConnectionsToolStripMenuItem_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(237, 6);
      this.toolStripSeparator4.Visible = false;
      // 
      // _mEngineeringTools
      // 
      this._mEngineeringTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mScopeMode,
            this._mMirrorImageToggle,
            this._mDynamicMemoryReader,
            this._mMemoryReader,
            this._mDataTracker,
            this._mAdvancedEngSetup,
            this._mShowBadPixels});
      this._mEngineeringTools.Name = "_mEngineeringTools";
      this._mEngineeringTools.Size = new System.Drawing.Size(240, 22);
      this._mEngineeringTools.Text = "Engineering Tools";
      this._mEngineeringTools.Visible = false;
      // 
      // _mScopeMode
      // 
      this._mScopeMode.Name = "_mScopeMode";
      this._mScopeMode.Size = new System.Drawing.Size(231, 22);
      this._mScopeMode.Text = "Scope Mode...";
      this._mScopeMode.Click += new System.EventHandler(this._mScopeMode_Click);
      // 
      // _mMirrorImageToggle
      // 
      this._mMirrorImageToggle.Name = "_mMirrorImageToggle";
      this._mMirrorImageToggle.Size = new System.Drawing.Size(231, 22);
      this._mMirrorImageToggle.Text = "Mirror Image Toggle";
      this._mMirrorImageToggle.Click += new System.EventHandler(this._mMirrorImageToggle_Click);
      // 
      // _mDynamicMemoryReader
      // 
      this._mDynamicMemoryReader.Name = "_mDynamicMemoryReader";
      this._mDynamicMemoryReader.Size = new System.Drawing.Size(231, 22);
      this._mDynamicMemoryReader.Text = "Dynamic Memory Reader...";
      this._mDynamicMemoryReader.Click += new System.EventHandler(this._mDynamicMemoryReader_Click);
      // 
      // _mMemoryReader
      // 
      this._mMemoryReader.Name = "_mMemoryReader";
      this._mMemoryReader.Size = new System.Drawing.Size(231, 22);
      this._mMemoryReader.Text = "Memory Reader...";
      this._mMemoryReader.Click += new System.EventHandler(this._mMemoryReader_Click);
      // 
      // _mDataTracker
      // 
      this._mDataTracker.Name = "_mDataTracker";
      this._mDataTracker.Size = new System.Drawing.Size(231, 22);
      this._mDataTracker.Text = "Comm Dialog...";
      this._mDataTracker.Click += new System.EventHandler(this._mDataTracker_Click);
      // 
      // _mAdvancedEngSetup
      // 
      this._mAdvancedEngSetup.Name = "_mAdvancedEngSetup";
      this._mAdvancedEngSetup.Size = new System.Drawing.Size(231, 22);
      this._mAdvancedEngSetup.Text = "Advanced Eng Setup...";
      this._mAdvancedEngSetup.Click += new System.EventHandler(this._mAdvancedEngSetup_Click);
      // 
      // _mShowBadPixels
      // 
      this._mShowBadPixels.Name = "_mShowBadPixels";
      this._mShowBadPixels.Size = new System.Drawing.Size(231, 22);
      this._mShowBadPixels.Text = "Show Bad Pixels";
      this._mShowBadPixels.Click += new System.EventHandler(this._mShowBadPixels_Click);
      // 
      // _tsHelp
      // 
      this._tsHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._mHelpDoc,
            this.toolStripSeparator8,
            this._mHelpAbout});
      this._tsHelp.Image = global::WireScan.Properties.Resources.help;
      this._tsHelp.Name = "_tsHelp";
      this._tsHelp.Size = new System.Drawing.Size(61, 28);
      this._tsHelp.Text = "Help";
      // 
      // _mHelpDoc
      // 
      this._mHelpDoc.Image = global::WireScan.Properties.Resources.help;
      this._mHelpDoc.Name = "_mHelpDoc";
      this._mHelpDoc.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this._mHelpDoc.Size = new System.Drawing.Size(182, 22);
      this._mHelpDoc.Text = "WireScan Help";
      this._mHelpDoc.Click += new System.EventHandler(this.OnHelpManual);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new System.Drawing.Size(179, 6);
      // 
      // _mHelpAbout
      // 
      this._mHelpAbout.Image = global::WireScan.Properties.Resources.information;
      this._mHelpAbout.Name = "_mHelpAbout";
      this._mHelpAbout.Size = new System.Drawing.Size(182, 22);
      this._mHelpAbout.Text = "About";
      this._mHelpAbout.Click += new System.EventHandler(this.OnHelpAbout);
      // 
      // _statusStrip
      // 
      this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsCurrentUser,
            this._tsVersion});
      this._statusStrip.Location = new System.Drawing.Point(0, 443);
      this._statusStrip.Name = "_statusStrip";
      this._statusStrip.Size = new System.Drawing.Size(630, 22);
      this._statusStrip.TabIndex = 2;
      this._statusStrip.Text = "StatusStrip";
      this._statusStrip.DoubleClick += new System.EventHandler(this.OnStatusDoubleClick);
      // 
      // _tsCurrentUser
      // 
      this._tsCurrentUser.Name = "_tsCurrentUser";
      this._tsCurrentUser.Size = new System.Drawing.Size(118, 17);
      this._tsCurrentUser.Text = "Current user:  default";
      // 
      // _tsVersion
      // 
      this._tsVersion.Name = "_tsVersion";
      this._tsVersion.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this._tsVersion.Size = new System.Drawing.Size(497, 17);
      this._tsVersion.Spring = true;
      this._tsVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _toolStrip
      // 
      this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this._toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
      this._toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
      this._toolStrip.Location = new System.Drawing.Point(0, 32);
      this._toolStrip.Name = "_toolStrip";
      this._toolStrip.Size = new System.Drawing.Size(630, 0);
      this._toolStrip.TabIndex = 1;
      this._toolStrip.Text = "ToolStrip";
      this._toolStrip.DoubleClick += new System.EventHandler(this.OnToolDoubleClick);
      // 
      // MdiContainer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(630, 465);
      this.Controls.Add(this._statusStrip);
      this.Controls.Add(this._toolStrip);
      this.Controls.Add(this._menuStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.IsMdiContainer = true;
      this.MainMenuStrip = this._menuStrip;
      this.Name = "MdiContainer";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "WireScan.NET";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Shown += new System.EventHandler(this.MdiContainer_Shown);
      this.SizeChanged += new System.EventHandler(this.MdiContainer_SizeChanged);
      this.TextChanged += new System.EventHandler(this.MdiContainer_TextChanged);
      this._menuStrip.ResumeLayout(false);
      this._menuStrip.PerformLayout();
      this._statusStrip.ResumeLayout(false);
      this._statusStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
