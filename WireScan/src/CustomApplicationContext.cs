using System;
using System.Drawing;
using System.Windows.Forms;

namespace WireScan
{
  /// <summary>
  /// Application context class used only for managing the system tray features.
  /// </summary>
  public class CustomApplicationContext : ApplicationContext
  {
    private NotifyIcon _trayIcon;
    private ContextMenuStrip _trayMenu;
    /// <summary>
    /// True while the main window is still open; ExitThreadCore uses it to close that window first,
    /// and it is cleared once the window has closed by itself.
    /// </summary>
    private bool _needDisposeMdi;

    public CustomApplicationContext()
    {
      InitializeContext();
    }

    #region Application Context Initialization
    /// <summary>
    /// This method initializes the context to be used with the notify icon.
    /// This method must be called before the Application.Run() call to add
    /// the system tray icon to display in the OS.
    /// </summary>
    private void InitializeContext()
    {
      _trayMenu = new ContextMenuStrip();
      _trayMenu.Items.Add(Program.RM.GetString("menu_ToolsSecuritySignIn"), Properties.Resources.user_add, OnLogIn);
      _trayMenu.Items.Add(Program.RM.GetString("menu_ToolsSecuritySignOut"), Properties.Resources.user_delete, OnLogOut);
      _trayMenu.Items.Add(new ToolStripSeparator());
      _trayMenu.Items.Add(Program.RM.GetString("cmd_Open") + " WireScan", Properties.Resources.WireScanIcon.ToBitmap(), OnOpening);
      _trayMenu.Items.Add(new ToolStripSeparator());
      _trayMenu.Items.Add(Program.RM.GetString("menu_HelpAbout"), Properties.Resources.help, OnHelpAbout);
      _trayMenu.Items.Add(new ToolStripSeparator());
      _trayMenu.Items.Add(Program.RM.GetString("menu_SystemExit"), Properties.Resources.cross, OnExit);

      _trayIcon = new NotifyIcon();
      // The tray icon is loaded from a file beside the executable, so a missing icon file makes
      // construction throw.
      _trayIcon.Icon = new Icon(Application.StartupPath + "\\WireScanIcon.ico");
      _trayIcon.Text = "WireScan";
      _trayIcon.ContextMenuStrip = _trayMenu;
      // Kept hidden until the main window is minimised while tray mode is on.
      _trayIcon.Visible = false;
      _trayIcon.DoubleClick += _trayIcon_DoubleClick;

      Program.Container.Resize += MdiParent_Resize;
      Program.Container.Closed += MdiParentOnClosed;
      // With no log files queued the main window is shown straight away; otherwise it is left to
      // LogOpen to bring each log up.
      if (Program.LogFileList.Count == 0)
      {
        _needDisposeMdi = true;
        Program.Container.Show();
      }
      else
      {
        // hide the splash screen if logs are being opened so they can see the window
        // opened up behind the splash.
        Program.SplashForm.StartTimerToDestruction();
        string filePath = null;
        foreach (string file in Program.LogFileList)
        {
          // filePath is passed by ref and shared across the loop, so each call sees what the
          // previous one left there.
          Program.LogOpen(ref filePath, file);
        }
      }
    }

    private void OnLogOut(object sender, EventArgs e)
    {
      // Only acts for menu clicks; any other sender is ignored.
      if (sender is ToolStripItem)
      {
        // Signing out falls back to the database's default user rather than to no user.
        Program.CurrentUser = Program.UserDatabase.DefaultUser;
      }
    }

    private void OnLogIn(object sender, EventArgs e)
    {
      if(sender is ToolStripItem)
      {
        if (Program.Login.ShowDialog() == DialogResult.OK)
        {
          OpenApplication();
        }
      }
    }

    private void MdiParentOnClosed(object sender, EventArgs eventArgs)
    {
      // Cleared before ExitThread so ExitThreadCore does not try to close the window that has
      // already closed.
      _needDisposeMdi = false;
      ExitThread();
    }

    private void MdiParent_Resize(object sender, EventArgs e)
    {
      MdiContainer form = sender as MdiContainer;
      if (form != null)
      {
        // Either tray setting turns on hiding into the tray on minimise.
        if (Program.Settings.MinimizeToSystemTray || Program.Settings.StartInSystemTray)
        {
          if (form.WindowState == FormWindowState.Minimized)
          {
            form.ShowInTaskbar = false;
            _trayIcon.Visible = true;
            _trayIcon.ShowBalloonTip(5000, "WireScan", Program.RM.GetString("ST_WireScanStillRunning"), ToolTipIcon.Info);
          }
          else
          {
            form.ShowInTaskbar = true;
            _trayIcon.Visible = false;
          }
        }
      }
    }
    #endregion

    public void OpenApplication()
    {
      OnOpening(null, null);
    }

    #region System Tray Functionality Event Handlers
    /// <summary>
    /// This method opens the main dialog again, hiding the system tray icon.
    /// </summary>
    /// <param name="sender">Parent object sender</param>
    /// <param name="e">Event arguments</param>
    private void _trayIcon_DoubleClick(object sender, EventArgs e)
    {
      OnOpening(sender, e);
    }

    /// <summary>
    /// This method shows the Help->About dialog.
    /// </summary>
    /// <param name="sender">Parent object sender</param>
    /// <param name="e">Event arguments</param>
    private void OnHelpAbout(object sender, EventArgs e)
    {
      if (Program.Container != null)
      {
        Program.Container.OnHelpAbout(null, null);
      }
    }

    /// <summary>
    /// This method shuts down the application by calling the ExitThread() method.
    /// </summary>
    /// <param name="sender">Parent object sender</param>
    /// <param name="e">Event arguments</param>
    private void OnExit(object sender, EventArgs e)
    {
      ExitThread();
    }

    /// <summary>
    /// This method opens the application. It checks that the system does not require login and if it does
    /// it shows the login screen. After the screen, it calls the OpenApplication method to open the
    /// application.
    /// </summary>
    /// <param name="sender">Parent object sender</param>
    /// <param name="e">Event arguments</param>
    private void OnOpening(object sender, EventArgs e)
    {
      // Once the main window is disposed it cannot be restored, so the request is dropped.
      if (Program.Container.IsDisposed)
        return;

      // The current user must hold the system-tray right to reopen the window from the tray.
      if (!Program.CheckAuthorization(Program.CurrentUser.SystemTray))
        return;

      Program.WindowStateRestore(true);
    }

    #endregion

    #region Dispose & Exit Handling
    protected override void Dispose(bool isDisposing)
    {
      if (isDisposing)
      {
        // release any managed resources
        _trayIcon.Dispose();
      }
      base.Dispose(isDisposing);
    }

    protected override void ExitThreadCore()
    {
      if (_needDisposeMdi && Program.Container != null)
      {
        // If the current user lacks shutdown rights, the exit is cancelled and the message loop
        // keeps running.
        if(!Program.CheckAuthorization(Program.CurrentUser.AppShutdown))
          return;
        Program.Container.OnCloseApplication(null, null);
      }
      // Hidden before exiting so the tray icon is not left behind after the process ends.
      _trayIcon.Visible = false;
      base.ExitThreadCore();
    }
    #endregion
  }
}
