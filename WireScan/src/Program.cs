/*
 * Runs the WireScan desktop application and holds its process-wide state. The static constructor
 * runs before Main: it claims a single-instance mutex, loads the language database, the user
 * database and the settings, and builds the MDI container. Main then filters the command line and
 * runs the message loop. Each ImageForm is registered in ImageForms and gets one tool-strip button
 * per LPA control, and those buttons switch the visible form. A shift timer and an email event
 * write a CSV profile report and send mail. Status and message boxes run on their own threads, and
 * sign-in checks and an idle sign-out timer control user rights.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using WireScan.Forms;
using WireScan.Properties;
using WireScan.Users;
using Talrenix.Communications;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Interface;
using Talrenix.PcControls;
using Talrenix.Utilities;
using ErrorCode = Talrenix.Lpa.Library.ErrorCode;

namespace WireScan
{
    static partial class Program
    {
        #region Constant Strings
        public const string Version = "3.7.1.0";
        public const string Revision = "";
        #endregion

        #region Public Fields
        public const string EncrypKey = "encryption-key-placeholder";
        #endregion

        #region Internal Fields
        /// <summary>
        /// Server connection arguments built by Main from command-line arguments that CommOps
        /// recognises.
        /// </summary>
        internal static readonly IList<ConnectEventArgs> SocketOverrideList = new List<ConnectEventArgs>();
        /// <summary>
        /// Last port lists reported by PortPoller; OnPortsChanged replaces both together.
        /// </summary>
        internal static IList<string> _comports;
        internal static IList<FT_DeviceInfo> _usbports;
        public static string _profileReportPath = Application.StartupPath + @"\Profiles\ProfileReport.csv"; //37656 Report Path
        public static string _profilePath = Application.StartupPath + @"\Profiles\";
        public static string _defaultMachPath = Application.StartupPath + @"\DefaultSettings\defaults.lxc";
        /// <summary>
        /// The "1" defaults are chosen for index 0 in GetDefaultFileName, and the "2" defaults for
        /// any other index.
        /// </summary>
        public static string _defaultSealOnly1 = Application.StartupPath + @"\DefaultSettings\defaults-0W1-sealonly.lxa";
        public static string _defaultSealStrip1 = Application.StartupPath + @"\DefaultSettings\defaults-1W1-sealstrip.lxa";
        public static string _defaultPartStrip1 = Application.StartupPath + @"\DefaultSettings\defaults-3W1-partialstrip.lxa";
        public static string _defaultStrip1 = Application.StartupPath + @"\DefaultSettings\defaults-4W1-strip.lxa";
        public static string _defaultBigSeal1 = Application.StartupPath + @"\DefaultSettings\defaults-7W1-bigseal.lxa";
        public static string _defaultSealOnly2 = Application.StartupPath + @"\DefaultSettings\defaults-0W2-sealonly.lxa";
        public static string _defaultSealStrip2 = Application.StartupPath + @"\DefaultSettings\defaults-1W2-sealstrip.lxa";
        public static string _defaultPartStrip2 = Application.StartupPath + @"\DefaultSettings\defaults-3W2-partialstrip.lxa";
        public static string _defaultStrip2 = Application.StartupPath + @"\DefaultSettings\defaults-4W2-strip.lxa";
        public static string _defaultBigSeal2 = Application.StartupPath + @"\DefaultSettings\defaults-7W2-bigseal.lxa";
        private static string _learnScriptPath = Application.StartupPath + @"\LearnTime.txt";
        /// <summary>
        /// Last non-empty line read from the learn script; ReadLearnScript compares each new read
        /// against it to detect a change.
        /// </summary>
        private static string _lastLearnTime = "";
        public static string _autoLogPath = Application.StartupPath + @"\DataLogs\";
        private static string _enableEmailPath = Application.StartupPath + @"\UPG45292-H.ini";
        /// <summary>
        /// Set by the static constructor from whether the ini file at _enableEmailPath exists; Main
        /// starts the shift timer only when this is true.
        /// </summary>
        public static bool _enableUpg45292_H = false;

        /// <summary>
        /// Holds the latest IsShiftOver result so the email handler can tell an end-of-shift call
        /// from other null-argument calls.
        /// </summary>
        private static bool _overwriteReport = false;
        #endregion

        #region Private Fields - Time
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread; Main sets it to tick every 10
        /// seconds.
        /// </summary>
        private static System.Windows.Forms.Timer _shiftTimer = new System.Windows.Forms.Timer();
        public static string ShiftStartTime { get; set; }
        public static string ShiftEndTime { get; set; }

        #region add display in case email aren't correct
        /// <summary>
        /// A null argument means "end of shift"; non-null arguments are ImageForm.EmailData
        /// describing a profile load.
        /// </summary>
        public static event EmailProfileAlert RaiseEvent_EmailProfileAlert;
        #endregion
        #endregion

        #region Private Fields
        private static CustomApplicationContext _applicationContext = null;
        /// <summary>
        /// Main always passes these two options to LpaOptions.Parse, ahead of any "interop" found
        /// on the command line.
        /// </summary>
        private static readonly string[] DEFAULTARGS = new string[] { "rt", "su" };

        /// <summary>
        /// Paths of .lpadb log files given on the command line.
        /// </summary>
        public static List<string> LogFileList = new List<string>();
        /// <summary>
        /// Log views opened by LogOpen; when the last one opened this way closes, the application
        /// exits.
        /// </summary>
        private static List<LogViewForm> _logViewForms = new List<LogViewForm>();
        private static ImageForm _activeForm = null;
        private static DialogType _currentDialogType;
        /// <summary>
        /// Window state saved by WindowStateMinimize and restored by WindowStateRestore; it starts
        /// as Maximized.
        /// </summary>
        private static FormWindowState _windowState = FormWindowState.Maximized;
        private static bool _isTileView = false;
        /// <summary>
        /// Non-null while ShowMessageBox's box is showing, which blocks further boxes until it is
        /// reset.
        /// </summary>
        private static Thread _msgBoxThread = null;
        private static FormWait _waitStatusBox = null;
        private static Thread _statusBoxThread = null;
        private static FormStatusBox _statusBox = null;

        internal static DebugControl MemoryReader = null;

        /// <summary>
        /// Created already owned under a fixed name. The static constructor then waits on it with
        /// zero timeout, which fails when another process holds it.
        /// </summary>
        private static Mutex _mutexInstance = new Mutex(true, "WireScan3");
        #endregion

        #region Instance Fields
        internal readonly static SplashForm SplashForm;
        internal readonly static List<ImageForm> ImageForms = new List<ImageForm>();
        internal readonly static SaveFileDialog SaveFileDialog = new SaveFileDialog();
        internal readonly static OpenFileDialog OpenFileDialog = new OpenFileDialog();
        /// <summary>
        /// Assigned once in the static constructor from ResourceManager.Singleton, and used for
        /// every translated string in this class.
        /// </summary>
        internal readonly static ResourceManager RM = null;
        internal readonly static LpaUserDatabase UserDatabase = null;
        internal readonly static WireScan.Users.UserManagerForm UserManager;
        internal readonly static ChangePasswordForm ChangePassword = null;
        internal readonly static LoginForm Login = null;
        /// <summary>
        /// A System.Timers timer, but with SynchronizingObject set to the Container so its Elapsed
        /// event runs on the UI thread.
        /// </summary>
        internal static System.Timers.Timer IdleTimer = null;
        internal readonly static List<string> Paths = new List<string>();
        #endregion

        #region Properties
        /// <summary>
        /// True when the primary screen is shorter than 720 pixels. In this mode OnAddLPAToolButton
        /// and RemoveFromStripTool leave out the tile-view button.
        /// </summary>
        public static bool UseTouchMode = false;
        internal readonly static WireScanSettings Settings;
        #endregion

        #region Global Variables
        internal static MdiContainer Container;
        /// <summary>
        /// Counts calls to CheckSecretCounter. It stops at 3 until the hidden login succeeds, and
        /// then moves to 4 for good.
        /// </summary>
        private static byte _secretCounter = 0;
        private static readonly LoginForm _secretLogin = null;
        #endregion

        #region Dlls
        [DllImport("user32.dll")] 
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")] 
        public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        [DllImport("user32.dll")] 
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
        #endregion

        #region Private Fields
        private static Talrenix.Lpa.Library.LpaUser _currentUser;
        /// <summary>
        /// Windows message that turns a window's redrawing off (wParam 0) or back on (wParam 1).
        /// </summary>
        private const int WM_SETREDRAW = 11;

        /// <summary>
        /// Stops painting of the form until ResumeDrawing is called. Every call must be paired with
        /// ResumeDrawing, or the form stays frozen on screen.
        /// </summary>
        public static void SuspendDrawing(Form target)
        {
            SendMessage(target.Handle, WM_SETREDRAW, 0, 0);
        }

        public static void ResumeDrawing(Form target)
        {
            // Turning redraw back on does not repaint what changed while it was off, so the
            // explicit Refresh that follows is needed.
            SendMessage(target.Handle, WM_SETREDRAW, 1, 0);
            target.Refresh();
        }
        #endregion
        #region Event Handlers - Start here

        #region add display in case email aren't correct
        /// <summary>
        /// Receives either null (end of shift) or an ImageForm.EmailData; see
        /// Program_RaiseEvent_EmailProfileAlert.
        /// </summary>
        public delegate void EmailProfileAlert(object emailInfo);
        #endregion

        [STAThread]
        static void Main(string[] args)
        {
            // Only the defaults and "interop" reach LpaOptions. Log paths are collected
            // separately, and every other non-empty argument, "interop" included, is also offered
            // to CommOps as a possible server connection.
            var validArgs = new List<string>(DEFAULTARGS);
            foreach (string arg in args)
            {
                if (string.IsNullOrEmpty(arg))
                {
                    continue;
                }
                if (arg.EndsWith(".lpadb"))
                {
                    LogFileList.Add(arg);
                    continue;
                }
                if (arg == "interop")
                {
                    validArgs.Add("interop");
                }
                var socketArgs = CommOps.GenerateServerConnectEventArgs(arg);
                if (socketArgs != null)
                {
                    SocketOverrideList.Add(socketArgs);
                }
            }
            args = validArgs.ToArray();

            #region add display in case email aren't correct
            // Subscribed before the shift timer starts, because the timer's Tick raises this event
            // directly without a null check.
            RaiseEvent_EmailProfileAlert += Program_RaiseEvent_EmailProfileAlert;
            #endregion

            // Auto sending of email at the end of every shift
            if (_enableUpg45292_H)
            {
                _shiftTimer.Tick += new EventHandler(_shiftTimer_Tick);
                // A 10000 ms interval means the end-of-shift check in IsShiftOver runs every ten
                // seconds.
                _shiftTimer.Interval = 10000;
                _shiftTimer.Start();
            }
            LpaOptions.Parse(args);

            #region Add a delay to the startup of WireScan.
            //for when there are network issues
            string path = Application.StartupPath + @"\WSDelay.ini";
            // The first line of WSDelay.ini is read as whole seconds, so "5" sleeps 5000 ms before
            // anything else starts. A line that does not parse gives no delay.
            int loopdelay = 0;
            if (File.Exists(path))
            {
                if (Int32.TryParse(new StreamReader(path).ReadLine(), out loopdelay))
                    Thread.Sleep(loopdelay * 1000);
                else
                    loopdelay = 0;
            }
            #endregion

            try
            {
                // The static constructor returns early, without creating the Container, when
                // another instance holds the mutex. Main then ends here, though the finally block
                // still runs.
                if (Container == null)
                {
                    return;
                }
                ClearBackgroundHistoryByDate();
                PortPoller.CheckForUSBAvaliable = false;
                PortPoller.CheckSerialPortAvailable = true;
                // The poller asks this before probing ports; it answers true while at least one
                // image form has no connection arguments, i.e. still needs a port.
                PortPoller.PredicateHandler = () =>
                {
                    foreach (var iform in GetAllImageForms())
                    {
                        if (iform.LpaModel.ConnectionArgs == null)
                        {
                            return true;
                        }
                    }
                    return false;
                };
                Container.SynchronizeOptions();
                Container.CurrentUser = _currentUser;
                if (LpaRegistry.Interop || LpaOptions.Interop)
                {
                    Interop.Initilize();
                }
                // Application.Run blocks until the application context exits, for example through
                // OnLogViewFormClosed.
                _applicationContext = new CustomApplicationContext();
                Application.Run(_applicationContext);
            }
            catch
            {
            }
            finally
            {
                // Cleanup runs whether the loop ended normally or with an exception, because the
                // catch above swallows every exception. It saves settings, stops the server,
                // unhooks static handlers and releases the mutex so another instance can start.
                if (Container != null)
                {
                    Container.SaveSettings();
                }
                Server.Stop();
                PortPoller.PortsChanged -= OnPortsChanged;
                AppDomain.CurrentDomain.AssemblyLoad -= OnAssemblyLoad;

                Interop.CleanUp();
                if (_mutexInstance != null)
                {
                    _mutexInstance.Close();
                }
            }
        }

        /// <summary>
        /// Raised by PortPoller once InitPortsChangedHandler subscribes it. It stores the new
        /// lists, then refreshes the port choices only on forms that are not connected.
        /// </summary>
        private static void OnPortsChanged(IList<string> comports, IList<FT_DeviceInfo> usbports)
        {
            _comports = comports;
            _usbports = usbports;
            foreach (var imageForm in GetAllImageForms())
            {
                var model = imageForm.LpaModel;
                if (model.ConnectionArgs == null)
                {
                    imageForm.RefreshCommOptions();
                }
            }
        }
        // sends email once the shift is over (specified when enabled)
        private static void _shiftTimer_Tick(object sender, EventArgs e)
        {
            #region display error in the generation of report
            // The result is kept in _overwriteReport because the email handler reads it to decide
            // whether a null alert really is the end of shift.
            _overwriteReport = IsShiftOver();
            // IsShiftReportSent stops the report from repeating on every 10-second tick;
            // IsShiftOver clears it again once a new shift is running.
            if (_overwriteReport && !Settings.IsShiftReportSent)
            {
                RaiseEvent_EmailProfileAlert(null);
                Settings.IsShiftReportSent = true;

                #region reset log dates at end of shift
                DateTime EndDate = DateTime.MinValue;
                DateTime StartDate = DateTime.MinValue;

                // A parsed time-only string carries today's date. The end is moved to the next day
                // when the shift crosses midnight or the end time is already past. Example: end
                // 18:00, now 18:00:05, so LogEndDate becomes tomorrow at 18:00. If the end time
                // fails to parse, LogEndDate becomes DateTime.MinValue.
                if (DateTime.TryParse(Settings.ShiftEndTime, out EndDate) && DateTime.TryParse(Settings.ShiftStartTime, out StartDate))
                {
                    if (TimeSpan.Compare(EndDate.TimeOfDay, StartDate.TimeOfDay) < 0 || DateTime.Compare(EndDate, DateTime.Now) <= 0)
                        EndDate = EndDate.AddDays(1);
                }

                Settings.LogEndDate = EndDate;
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Any exception, such as a missing directory, is swallowed, and the cleanup simply stops
        /// where it failed.
        /// </summary>
        public static void ClearBackgroundHistoryByDate()
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(Settings.DirectoryPathBakgndLogs);
                ClearFolder(directory);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recursive cleanup. Files older than BackgroundLogHistoryDays (by last write time) are
        /// deleted, then each subdirectory left with no files or folders is removed. The top folder
        /// itself is never deleted. Example: with 30 days, a file last written 31 days ago is
        /// deleted.
        /// </summary>
        private static void ClearFolder(DirectoryInfo dir)
        {
            foreach (FileInfo fi in dir.GetFiles())
            {
                if ((DateTime.Now - fi.LastWriteTime).TotalDays > Settings.BackgroundLogHistoryDays)
                {
                    fi.Delete();
                }
            }
            foreach (DirectoryInfo di in dir.GetDirectories())
            {
                ClearFolder(di);
                // Checked after the recursive call, so a subtree emptied by this pass is removed
                // in the same pass.
                if (di.GetDirectories().Length == 0 && di.GetFiles().Length == 0)
                {
                    di.Delete();
                }
            }
        }


        /// <summary>
        /// Profile-change alerts pass through here and are dropped when email is disabled. The
        /// shift timer raises the event directly, so it bypasses this check.
        /// </summary>
        public static void SendEmailProfileAlert(object emailInfo)
        {
            if (!Settings.EmailDisable)
            {
                RaiseEvent_EmailProfileAlert(emailInfo);
            }
        }


        /// <summary>
        /// Handles both alert kinds. A null argument closes the report session at the end of shift,
        /// while an EmailData argument sends a profile-change mail and appends a row to the CSV
        /// report. With no recipient configured, it does nothing at all.
        /// </summary>
        private static void Program_RaiseEvent_EmailProfileAlert(Object emailInfo)
        {
            if (string.IsNullOrEmpty(Settings.EmailRecipient))
            {
                return;
            }
            string subject = "";
            string msgBody = "";
            var output = emailInfo as ImageForm.EmailData;
            if (emailInfo != null)
            {
                var msg = new StringBuilder();
                msg.Append(output.MachineName);
                msg.Append(" ");
                msg.Append(output.MachineSideID);
                // Profiles whose name contains "DISABLED" in any case give a "was DISABLED"
                // subject instead of a profile-loaded one.
                if (output.ProfileName.ToUpper().Contains("DISABLED"))
                {
                    msg.Append(" was DISABLED");
                }
                else
                {
                    msg.Append(" profile '");
                    msg.Append(output.ProfileName);
                    msg.Append("' was loaded");
                }
                // The subject is taken here, before user and time are appended. For example,
                // machine "M1", side "2", profile "P" gives the subject "M1 2 profile 'P' was
                // loaded", and the body adds " by user '...' at <time> on yyyy/MM/dd".
                subject = msg.ToString();
                msg.Append(" by user '");
                msg.Append(output.User);
                msg.Append("' at ");
                msg.Append(DateTime.Now.ToLongTimeString());
                msg.Append(" on ");
                msg.Append(DateTime.Today.ToString("yyyy/MM/dd"));

                msgBody = msg.ToString();
            }

            // The session is closed only when the shift timer found the shift over and a report
            // was started. This clears IsReportInitialised so the next profile alert starts a new
            // CSV file with a header.
            if (emailInfo == null && _overwriteReport && Settings.IsReportInitialised) // must be end of shift
            {
                EmailHandler.SendMailMessage(null, null, true);  //user intent to close email session
                Settings.EmailReportDate = DateTime.Now; // marking report was sent at this time
                Settings.IsReportInitialised = false; // drop report intilised at the end of shift
            }
            else if (emailInfo != null)
            {
                // Read before UpdateProfileReport, which sets the flag. The first alert after a
                // reset therefore overwrites the CSV instead of appending to it.
                bool existsReport = Settings.IsReportInitialised;
                EmailHandler.SendMailMessage(subject, msgBody, false);
                UpdateProfileReport(output, msgBody, existsReport);
            }

            // Display Email errors
            if (!string.IsNullOrEmpty(AppHandler.EmailError))
            {
                LpaMessages.EmailError(AppHandler.EmailError);
            }
        }

        /// <summary>
        /// Returns false only while the current time is inside the shift window and LogEndDate is
        /// unset or not yet reached; in that case it also clears IsShiftReportSent. Unparseable
        /// shift times, a time outside the window, or a reached LogEndDate give true.
        /// </summary>
        private static bool IsShiftOver()
        {                                  // implement shift end functionality regardless of profiles loaded after end of shift
            DateTime logEndDate = Settings.LogEndDate;
            DateTime myTime = DateTime.Now;
            DateTime EndDate = DateTime.MinValue;
            DateTime StartDate = DateTime.MinValue;

            if (DateTime.TryParse(Settings.ShiftEndTime, out EndDate) && DateTime.TryParse(Settings.ShiftStartTime, out StartDate))
            {
                //Check if Shift runs through Midnight
                bool runsOverMidnight = false;
                // An end time earlier in the day than the start time, such as 22:00 to 06:00,
                // means the shift runs over midnight.
                if (TimeSpan.Compare(EndDate.TimeOfDay, StartDate.TimeOfDay) < 0)
                    runsOverMidnight = true;

                bool isInsideShift = false;
                if (!runsOverMidnight)
                {
                    if (TimeSpan.Compare(myTime.TimeOfDay, EndDate.TimeOfDay) < 0 && TimeSpan.Compare(myTime.TimeOfDay, StartDate.TimeOfDay) >= 0)
                    {
                        isInsideShift=true;
                    }
                }
                else if (TimeSpan.Compare(myTime.TimeOfDay, EndDate.TimeOfDay) < 0 || TimeSpan.Compare(myTime.TimeOfDay, StartDate.TimeOfDay) >= 0)
                {
                    isInsideShift = true;
                }


                if (isInsideShift)
                {
                    if (logEndDate != DateTime.MinValue)  //avoid restart - restarting would generate another email
                    {
                        if (DateTime.Compare(myTime, logEndDate) < 0)  //if value has been reached before need to reset the shift
                        {
                            Settings.IsShiftReportSent = false;
                            return false; //allow the timer to retest
                        }
                    }
                    else
                    {
                        Settings.IsShiftReportSent = false;
                        return false; //allow the timer to retest
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Picks the default analysis file for a mode and wire. Index 0 gives the first set, any
        /// other index gives the second. Modes not listed here (for example OverLength) return
        /// null.
        /// </summary>
        public static string GetDefaultFileName(AnalysisMode analysisMode, int index)
        {
            string copyDefaultAnalysisFile = null;
            switch (analysisMode)
            {
                case AnalysisMode.Seal:
                    copyDefaultAnalysisFile = (index == 0) ? _defaultSealOnly1 : _defaultSealOnly2;
                    break;
                case AnalysisMode.SealStrip:
                    copyDefaultAnalysisFile = (index == 0) ? _defaultSealStrip1 : _defaultSealStrip2;
                    break;
                case AnalysisMode.StripSlug:
                    copyDefaultAnalysisFile = (index == 0) ? _defaultPartStrip1 : _defaultPartStrip2;
                    break;
                case AnalysisMode.Strip:
                    copyDefaultAnalysisFile = (index == 0) ? _defaultStrip1 : _defaultStrip2;
                    break;
                case AnalysisMode.BigSeal:
                    copyDefaultAnalysisFile = (index == 0) ? _defaultBigSeal1 : _defaultBigSeal2;
                    break;
            }
            return copyDefaultAnalysisFile;
        }

        /// <summary>
        /// Writes one CSV row per profile alert. With append false the StreamWriter truncates the
        /// file first. The header is written only while IsReportInitialised is false, which also
        /// sets the flag so later rows are appended without a header.
        /// </summary>
        private static void UpdateProfileReport(ImageForm.EmailData attachment, string messageBody, bool append)
        {
            StreamWriter stream = new StreamWriter(_profileReportPath, append);

            if (!Settings.IsReportInitialised)
            {
                Settings.IsReportInitialised = true;

                var header = new StringBuilder();
                header.Append("DateStamp");
                header.Append(',');
                header.Append("TimeStamp");
                header.Append(',');
                header.Append("MachineName");
                header.Append(',');
                header.Append("MachineSideID");
                header.Append(',');
                header.Append("ProfileName");
                header.Append(',');
                header.Append("UserName");
                header.Append(',');

                // Track production ID's on the Profile Change Alert.
                header.Append("ProdTotal");
                header.Append(',');
                header.Append("ProdPass");
                header.Append(',');
                header.Append("ProdFail");
                header.Append(',');
                header.Append("ProdScrap");

                stream.WriteLine(header.ToString());
            }

            var openData = new StringBuilder();
            // Each row follows the header's column order: date, time, machine, side, profile,
            // user, then the four production counts.
            openData.Append(DateTime.Today.ToString("yyyy/MM/dd"));
            openData.Append(',');
            openData.Append(DateTime.Now.ToLongTimeString());
            openData.Append(',');
            openData.Append(attachment.MachineName);
            openData.Append(',');
            openData.Append(attachment.MachineSideID);
            openData.Append(',');
            openData.Append(attachment.ProfileName);
            openData.Append(',');
            openData.Append(attachment.User);
            openData.Append(',');
            openData.Append(attachment.ProdTotal);   // Profile Change Alert doesn't Track production ID's
            openData.Append(',');
            openData.Append(attachment.ProdPass);   // Profile Change Alert doesn't Track production ID's
            openData.Append(',');
            openData.Append(attachment.ProdFail);   // Profile Change Alert doesn't Track production ID's
            openData.Append(',');
            openData.Append(attachment.ProdScrap);   // Profile Change Alert doesn't Track production ID's


            stream.WriteLine(openData.ToString());

            stream.Close();
        }
        #endregion Event Handlers - End Here

        #region Internal Non-Static Methods

        /// <summary>
        /// GetHicon creates a GDI icon that Icon.FromHandle does not take ownership of. The
        /// Disposed handler therefore destroys the handle itself, or it would stay allocated for
        /// the life of the process.
        /// </summary>
        internal static void SetIcon(Form f, Bitmap bm)
        {
            IntPtr hIcon = bm.GetHicon();
            f.Icon = System.Drawing.Icon.FromHandle(hIcon);

            f.Disposed += (sender, e) =>
            {
                try { DestroyIcon((sender as Form).Icon.Handle); }
                catch (EntryPointNotFoundException) { } // no user32 under Mono: its icon holds no GDI handle
            };
        }

        /// <summary>
        /// Shows or forwards one message per known error and returns the code unchanged. In interop
        /// mode the message goes to Interop as an exception, except for Unauthorized, which also
        /// shows the local message. None and unknown codes produce nothing.
        /// </summary>
        internal static ErrorCode AnalyzeErrorCode(ErrorCode ec)
        {
            switch (ec)
            {
                case ErrorCode.NoConnection:
                    if (LpaRegistry.Interop || LpaOptions.Interop)
                    {
                        Interop.NotifySecurityEvent(new Exception(RM.GetString("msg_NoConnection")));
                    }
                    else
                    {
                        LpaMessages.NoConnection();
                    }
                    break;
                case ErrorCode.NoResponse:
                    if (LpaRegistry.Interop || LpaOptions.Interop)
                    {
                        Interop.NotifySecurityEvent(new Exception(RM.GetString("msg_ProcessError")));
                    }
                    else
                    {
                        LpaMessages.ProcessError();
                    }
                    break;
                case ErrorCode.Unauthorized:
                    if (LpaRegistry.Interop || LpaOptions.Interop)
                    {
                        Interop.NotifySecurityEvent(new Exception(RM.GetString("msg_Unauthorized")));
                    }
                    LpaMessages.Unauthorized();
                    break;
                case ErrorCode.LogMode:
                    if (LpaRegistry.Interop || LpaOptions.Interop)
                    {
                        Interop.NotifySecurityEvent(new Exception(RM.GetString("msg_LogMode")));
                    }
                    else
                    {
                        LpaMessages.LogMode();
                    }
                    break;
                case ErrorCode.None:
                default:
                    break;
            }
            return ec;
        }

        /// <summary>
        /// Reads learn settings from the model's sets, either all of them or, with forceUpdate
        /// false, only those with pending setting changes. The error codes are combined with OR
        /// before being reported once.
        /// </summary>
        internal static ErrorCode AnalyzeReadLearnData(LpaModel model, bool forceUpdate = true)
        {
            var error = ErrorCode.None;
            foreach (var set in model.Sets)
            {
                if (set.SettingChangesPending || forceUpdate)
                {
                    error |= set.ReadLearnSettingsSoAD();
                }
            }
            AnalyzeErrorCode(error);
            return error;
        }

        /// <summary>
        /// Same pattern as AnalyzeReadLearnData, but reads measurements.
        /// </summary>
        internal static ErrorCode AnalyzeReadMeasurements(LpaModel model, bool forceUpdate = true)
        {
            var error = ErrorCode.None;
            foreach (var set in model.Sets)
            {
                if (set.SettingChangesPending || forceUpdate)
                {
                    error |= set.ReadMeasurements();
                }
            }
            AnalyzeErrorCode(error);
            return error;
        }

        internal static ErrorCode AnalyzeReadGlobalSettings(LpaModel model)
        {
            ErrorCode error = model.ReadGlobalSettings();
            AnalyzeErrorCode(error);
            return error;
        }

        internal static ErrorCode AnalyzeReadInputSettings(LpaModel model)
        {
            ErrorCode error = model.ReadInputs();
            AnalyzeErrorCode(error);
            return error;
        }

        internal static ErrorCode AnalyzeReadOutputSettings(LpaModel model)
        {
            var error = model.ReadOutputs();
            AnalyzeErrorCode(error);
            return error;
        }

        /// <summary>
        /// Prepares a shared dialog before it is shown. Logs start in initDir when one is given,
        /// and otherwise in the log directory. Profiles and Configs both use the profiles
        /// directory. FileName is cleared so an old selection does not carry over.
        /// </summary>
        internal static void ModifyDialog(FileDialog dialog, DialogType type, string filter, string extension, string initDir = null)
        {
            _currentDialogType = type;
            switch (type)
            {
                case DialogType.Logs:
                    dialog.InitialDirectory = initDir == null ? Settings.DirectoryPathLogs : initDir;
                    break;
                case DialogType.Profiles:
                    dialog.InitialDirectory = Settings.DirectoryPathProfiles;
                    break;
                case DialogType.Configs:
                    dialog.InitialDirectory = Settings.DirectoryPathProfiles;
                    break;
                default:
                    dialog.InitialDirectory = null;
                    break;
            }
            dialog.Filter = filter;
            dialog.DefaultExt = extension;
            dialog.FileName = null;
        }

        private static void OnFileDialogOk(object sender, CancelEventArgs e)
        {
        }

        public static void WindowStateRestore(bool restoreWireScan = true)
        {
            WindowStateRestore(null, null, restoreWireScan);
        }

        public static void WindowStateRestore(ILpaControl lpaCtrl)
        {
            WindowStateRestore(null, lpaCtrl, true);
        }

        public static void WindowStateRestore(LpaSet set)
        {
            WindowStateRestore(set, null, true);
        }

        /// <summary>
        /// Popups are closed on every form, even when restoreWireScan is false. A restore then
        /// brings back the saved window state and activates the given control, or else the first
        /// control whose set equals the given set.
        /// </summary>
        public static void WindowStateRestore(LpaSet set, ILpaControl lpaCtrl, bool restoreWireScan = true)
        {
            foreach (var image in GetAllImageForms())
            {
                image.PopupTerminate();
            }

            if (!restoreWireScan) return;

            Container.WindowState = _windowState;
            if (set != null)
            {
                Container.Text = "WireScan " + set.LpaModel;
            }
            Container.ShowInTaskbar = true;
            Container.BringToFront();
            if (lpaCtrl != null)
            {
                ActivateForm(lpaCtrl);
            }
            else if (set != null)
            {
                foreach (var iform in GetAllImageForms())
                {
                    foreach (var ctrl in iform.LpaControls)
                    {
                        if (Equals(ctrl.GetLPASet(), set))
                        {
                            ActivateForm(ctrl);
                            return;
                        }
                    }
                }
            }
        }

        internal static void OpenWireScan()
        {
            if (_applicationContext != null)
            {
                _applicationContext.OpenApplication();
            }
        }

        /// <summary>
        /// Undoes tile view and switches every form to popup mode. If any form refuses, it returns
        /// without minimizing, though forms before it have already switched. The current state is
        /// saved first unless the window is already minimized.
        /// </summary>
        public static void WindowStateMinimize()
        {
            if (_isTileView)
            {
                _isTileView = false;
                (Container.ActiveMdiChild as ImageForm).UndoTileView();
            }
            foreach (var image in GetAllImageForms())
            {
                if (!image.SwitchToPopup())
                {
                    return;
                }
            }
            if (Container.WindowState != FormWindowState.Minimized)
            {
                _windowState = Container.WindowState;
            }
            Container.WindowState = FormWindowState.Minimized;
        }

        public static bool IsLearnScript()
        {
            return File.Exists(_learnScriptPath);
        }

        public static bool IsEmailEnabled()
        {
            return File.Exists(_enableEmailPath); //UPG45292_H - have to create file
        }

        /// <summary>
        /// Returns true only when the first line is non-empty and differs from the last non-empty
        /// line read. The first read just records the value. Example: reads "08:00", then "08:00",
        /// then "09:00" give false, false, true.
        /// </summary>
        public static bool ReadLearnScript(out string learnTime)
        {
            var stream = new StreamReader(_learnScriptPath);
            learnTime = stream.ReadLine();
            stream.Close();

            if (!string.IsNullOrEmpty(learnTime))
            {
                if (_lastLearnTime != "" && _lastLearnTime != learnTime)
                {
                    _lastLearnTime = learnTime;
                    return true;
                }
                _lastLearnTime = learnTime;
            }
            return false;
        }

        /// <summary>
        /// The index passed is the form's position in ImageForms. It counts every form, including
        /// ones whose model does not match.
        /// </summary>
        public static void ToggleDisableLPA(LpaModel model)
        {
            int index = 0;
            foreach (var image in GetAllImageForms())
            {
                if (image.LpaModel == model)
                {
                    image.ToggleDisableLPA(index);
                }
                index++;
            }
        }

        public static void OpenHelpManual()
        {
            var helpdocPath = Application.StartupPath + @"\HelpDocs";
            if (Directory.Exists(helpdocPath))
            {
                Process.Start(helpdocPath);
            }
        }

        /// <summary>
        /// Re-translates the shared forms, the container and each image form with the same
        /// resources and culture.
        /// </summary>
        internal static void Translate(ResourceManager resources, CultureInfo culture)
        {
            UserManager.Translate(resources, culture);
            ChangePassword.Translate(resources, culture);
            Login.Translate(resources, culture);


            if (Container != null)
            {
                Container.Translate(resources, culture);
            }
            foreach (var imageForm in GetAllImageForms())
            {
                imageForm.Translate(resources, culture);
            }
        }

        /// <summary>
        /// Registers a new image form: it starts the port poller (or resets its count), hooks
        /// activation and disposal, adds the form's tool buttons, makes its name unique, tells the
        /// server when one is attached, and refreshes the Learn All buttons.
        /// </summary>
        internal static ImageForm InitializeNewImageForm(LpaModel model, LpaUser user, string comport = null)
        {
            if (!PortPoller.IsRunning)
            {
                PortPoller.Start();
            }
            else
            {
                PortPoller.ResetCount();
            }
            var imageForm = new ImageForm(model, user, comport);
            imageForm.CurrentUser = CurrentUser;
            imageForm.ControlBox = false;
            imageForm.MinimizeBox = false;
            imageForm.MinimizeBox = false;
            imageForm.Activated += OnImageFormActivated;
            imageForm.Disposed += OnImageFormDisposed;
            ImageForms.Add(imageForm);
            OnAddLPAToolButton(imageForm);

            // The default name gets the form count appended, otherwise every new LPA button gets the same name.
            if (string.Compare(model.Registry.Name, "LPA") == 0)
            {
                model.Registry.Name = "LPA" + ImageForms.Count.ToString();
            }

            int cpt = 0;
            foreach (ToolStripButton tempButton in Container._toolStrip.Items)
            {
                if (tempButton != null)
                {
                    // Any tool button whose text matches the name, ignoring case, adds a numbered
                    // suffix. For example, "LPA2" next to an existing "LPA2" becomes "LPA2(1)".
                    if (string.Compare(model.Registry.Name, tempButton.Text, true) == 0)
                    {
                        model.Registry.Name = model.Registry.Name + "(" + ++cpt + ")";
                    }
                }
            }

            if (Server.ComPort != null)
            {
                Server.SendCreateDevice(model.Id);
            }

            UpdateToolButtonName(imageForm, model.Registry.Name);
            SetLearnAllButtons();
            return imageForm;
        }

        /// <summary>
        /// Compares against every tool-button text without regard to case.
        /// </summary>
        internal static bool IsDuplicateName(string tempName)
        {
            bool returnValue = false;
            foreach (ToolStripButton tempButton in Container._toolStrip.Items)
            {
                if (tempButton != null)
                {
                    if (string.Compare(tempName, tempButton.Text, true) == 0)
                    {
                        returnValue = true;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// The Learn All button is shown on all forms only when more than one form exists. A single
        /// form hides it, and with no forms nothing changes.
        /// </summary>
        internal static void SetLearnAllButtons()
        {
            if (ImageForms.Count > 1)
            {
                foreach (var form in ImageForms)
                {
                    form.ShowLearnAllButton(true);
                }
            }
            else if (ImageForms.Count > 0)
            {
                ImageForms[0].ShowLearnAllButton(false);
            }
        }

        public static ImageForm GetActiveImageForm()
        {
            return _activeForm;
        }

        /// <summary>
        /// Keeps _activeForm in step with MDI activation so GetActiveImageForm returns the form
        /// last activated.
        /// </summary>
        private static void OnImageFormActivated(object sender, EventArgs e)
        {
            var imgForm = sender as ImageForm;
            if (imgForm != null)
            {
                _activeForm = imgForm;
                Container.Text = imgForm.LpaModel.ToString();
            }
        }

        /// <summary>
        /// Unregisters the form and tells an attached server that its device is gone.
        /// </summary>
        private static void OnImageFormDisposed(object o, EventArgs e)
        {
            var imgForm = o as ImageForm;
            ImageForms.Remove(imgForm);
            if (Server.ComPort != null)
            {
                Server.SendDeleteDevice(imgForm.LpaModel.Id);
            }
        }

        /// <summary>
        /// Inserted at index 0 and tagged with the string "TileView". Other code relies on both to
        /// tell it apart from buttons tagged with an ILpaControl.
        /// </summary>
        private static void AddTileViewButton()
        {
            var toolButton = new ToolStripButton();
            toolButton.Tag = "TileView";
            toolButton.Text = RM.GetString("menu_TileView");
            toolButton.ImageScaling = ToolStripItemImageScaling.None;
            toolButton.Image = Resources.Tiles24;
            toolButton.Font = new Font("Arial", 12F);
            toolButton.Font = new Font(toolButton.Font, FontStyle.Regular);
            toolButton.CheckOnClick = true;
            toolButton.Font = new Font(toolButton.Font, FontStyle.Bold);
            toolButton.Checked = true;
            toolButton.Click += OnToolButtonClick;
            Container._toolStrip.Items.Insert(0, toolButton);
        }

        /// <summary>
        /// Adds one checked, highlighted button per LPA control and resets every existing button to
        /// unchecked and grey. With isDoubles, control 0 is skipped and each new button goes just
        /// after the first button for the same model; if no such button exists, it is not added.
        /// </summary>
        public static void OnAddLPAToolButton(ImageForm form, bool isDoubles = false)
        {
            int start = isDoubles ? 1 : 0;
            // The tile-view button is added only when the strip holds exactly one item at this
            // point, for example one existing LPA button, and never in touch mode.
            if (!UseTouchMode && Container._toolStrip.Items.Count == 1)
            {
                AddTileViewButton();
            }
            for (int i = start; i < form.LpaControls.Count; i++)
            {
                var lpaCtrl = form.LpaControls[i];
                var toolButton = new ToolStripButton();
                toolButton.Tag = lpaCtrl;
                toolButton.Font = new Font("Arial", 12F);
                toolButton.Font = new Font(toolButton.Font, FontStyle.Regular);
                toolButton.CheckOnClick = true;
                foreach (ToolStripButton tool in Container._toolStrip.Items)
                {
                    if (tool != null)
                    {
                        tool.Font = new Font(tool.Font, FontStyle.Regular);
                        tool.Checked = false;
                        if (tool.Tag.ToString() != "TileView")
                        {
                            tool.ImageScaling = ToolStripItemImageScaling.None;
                            tool.Image = Resources.LPA58_gray;
                        }
                    }
                }
                toolButton.Font = new Font(toolButton.Font, FontStyle.Bold);
                toolButton.ImageScaling = ToolStripItemImageScaling.None;
                toolButton.Image = Resources.LPA58_x24;
                toolButton.Checked = true;
                toolButton.Click += OnToolButtonClick;
                if (isDoubles)
                {
                    int count = Container._toolStrip.Items.Count;
                    for (int j = 0; j < count; j++)
                    {
                        var lpaCtrl2 = Container._toolStrip.Items[j].Tag as ILpaControl;
                        if (lpaCtrl2 != null && Equals(lpaCtrl2.Model, lpaCtrl.Model))
                        {
                            Container._toolStrip.Items.Insert(j + 1, toolButton);
                            break;
                        }
                    }
                }
                else
                {
                    Container._toolStrip.Items.Add(toolButton);
                }
            }
        }

        /// <summary>
        /// PerformClick runs OnToolButtonClick, so activation goes through the same path as a user
        /// click.
        /// </summary>
        public static void ActivateForm(ILpaControl lpaCtrl)
        {
            foreach (ToolStripButton toolButton in Container._toolStrip.Items)
            {
                if (toolButton.Tag is ILpaControl && Equals(toolButton.Tag, lpaCtrl))
                {
                    toolButton.PerformClick();
                }
            }
        }
        public static void ActivateLastForm()
        {
            if (Container._toolStrip.Items.Count > 0)
            {
                var toolButton = (ToolStripButton)Container._toolStrip.Items[Container._toolStrip.Items.Count - 1];
                toolButton.Checked = true;
                toolButton.PerformClick();
            }
        }

        private static void HighlightSelectedToolButton(ToolStripButton toolButton)
        {
            foreach (ToolStripButton currButton in Container._toolStrip.Items)
            {
                if (currButton != null)
                {
                    if (currButton == toolButton)
                    {
                        currButton.Font = new Font(currButton.Font, FontStyle.Bold);
                        currButton.Checked = true;
                        if (currButton.Tag.ToString() != "TileView")
                        {
                            currButton.Image = Resources.LPA58_x24;
                        }
                    }
                    else
                    {
                        currButton.Font = new Font(currButton.Font, FontStyle.Regular);
                        currButton.Checked = false;
                        if (currButton.Tag.ToString() != "TileView")
                        {
                            currButton.Image = Resources.LPA58_gray;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two roles. The tile-view button tiles the active MDI child, if it is not already tiled.
        /// An LPA button undoes tile view, finds the form that owns its control, selects the
        /// control's wire and shows the form maximized.
        /// </summary>
        public static void OnToolButtonClick(object sender, EventArgs e)
        {
            var toolButton = sender as ToolStripButton;
            if (toolButton != null)
            {
                HighlightSelectedToolButton(toolButton);
                if (!string.IsNullOrEmpty(toolButton.Tag.ToString()) && toolButton.Tag.ToString() == "TileView")
                {
                    var imageForm = Container.ActiveMdiChild as ImageForm;
                    if (imageForm != null && !_isTileView)
                    {
                        _isTileView = true;
                        imageForm.InitializeTileView();
                        Container.Text = "WireScan - " + RM.GetString("menu_TileView");
                    }
                    return;
                }
                if (_isTileView)
                {
                    _isTileView = false;
                    (Container.ActiveMdiChild as ImageForm).UndoTileView();
                }
                var lpaCtrl = toolButton.Tag as ILpaControl;
                if (lpaCtrl != null)
                {
                    foreach (var image in GetAllImageForms())
                    {
                        for (int i = 0; i < image.LpaControls.Count; i++)
                        {
                            if (Equals(image.LpaControls[i], lpaCtrl))
                            {
                                var set = lpaCtrl.GetLPASet();
                                // Wire numbers start at 1 and indexes at 0, so wire 2 uses profile
                                // slot 1.
                                image.WireIndex = set.WireNumber - 1;
                                image.SetProfileStatus(set.LpaModel.Registry.ProfileFileName[image.WireIndex], image.WireIndex);

                                // Redraw stays off while the form is activated, switched and
                                // maximized, so the user sees only the final layout.
                                Program.SuspendDrawing(image);
                                image.Activate();
                                image.ViewLpaControl(i, lpaCtrl);
                                image.Show();
                                image.WindowState = FormWindowState.Maximized;

                                Program.ResumeDrawing(image);

                                Container.Text = "WireScan " + image.LpaModel;
                                return;
                            }
                        }
                    }
                }
            }
        }

        #region Added Functions to remove and update LPA_ names in the tab
        internal static void RemoveFromStripTool(ILpaControl lpaCtrl)
        {
            RemoveFromStripTool(null, lpaCtrl);
        }

        internal static void RemoveFromStripTool(ImageForm form)
        {
            RemoveFromStripTool(form, null);
        }

        /// <summary>
        /// With a form given, every button for its controls is removed. With a control given, only
        /// that button goes, and the button before it is remembered for selection afterwards.
        /// </summary>
        internal static void RemoveFromStripTool(ImageForm form, ILpaControl lpaCtrl)
        {
            var toolsToRemove = new List<ToolStripButton>();
            int nextIdx = -1;
            foreach (ToolStripButton toolButton in Container._toolStrip.Items)
            {
                if (toolButton.Tag is ILpaControl)
                {
                    if (form != null)
                    {
                        foreach (var ctrl in form.LpaControls)
                        {
                            if (Equals(toolButton.Tag, ctrl))
                            {
                                toolsToRemove.Add(toolButton); break;
                            }
                        }
                    }
                    else
                        if (toolButton.Tag is ILpaControl && Equals(toolButton.Tag, lpaCtrl))
                        {
                            nextIdx = Container._toolStrip.Items.IndexOf(toolButton) - 1;
                            toolsToRemove.Add(toolButton);
                            break;
                        }
                }
            }
            // Buttons are collected first and removed afterwards, because removing items while
            // iterating Items would break the foreach.
            foreach (var tool in toolsToRemove)
            {
                Container._toolStrip.Items.Remove(tool);
            }
            toolsToRemove.Clear();
            if (Container._toolStrip.Items.Count > 1)
            {
                // The index is clamped to at least 1 so index 0, where the tile-view button sits,
                // is not clicked. Example: removing the button at index 3 clicks index 2, and
                // removing the one at index 1 clicks index 1.
                if (nextIdx < 1)
                {
                    nextIdx = 1;
                }
                ((ToolStripButton)Container._toolStrip.Items[nextIdx]).PerformClick();
            }
            // When only two items remain, presumably tile view plus one LPA button, item 0 is
            // removed because tiling a single view is no longer useful.
            if (!UseTouchMode && Container._toolStrip.Items.Count > 1 && Container._toolStrip.Items.Count < 3)
            {
                Container._toolStrip.Items.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns the button text for the control and puts the part before the first space, plus a
        /// space, in baseName. Example: "LPA1 - Wire: 2" gives baseName "LPA1 ". When no button
        /// matches, a generated name is returned and baseName stays empty.
        /// </summary>
        internal static string GetToolButtonName(ILpaControl lpaCtrl, out string baseName)
        {
            baseName = "";
            foreach (ToolStripButton toolButton in Container._toolStrip.Items)
            {
                if (toolButton.Tag is ILpaControl && Equals(toolButton.Tag, lpaCtrl))
                {
                    string name = toolButton.Text;
                    var idx = name.IndexOf(' ');
                    if (idx != -1)
                    {
                        baseName = name.Substring(0, idx) + " ";
                    }
                    return name;
                }
            }
            return "LPA\0" + (Container._toolStrip.Items.Count + 1) + " ";
        }

        /// <summary>
        /// Forms with several controls get "name - Wire: n", with n counted from 1 in control
        /// order; a single-control form gets the bare name. The tile-view text is re-translated on
        /// the same pass.
        /// </summary>
        internal static void UpdateToolButtonName(ImageForm form, string lpaID)
        {
            var idx = 0;
            foreach (var ctrl in form.LpaControls)
            {
                idx++;
                foreach (ToolStripButton tool in Container._toolStrip.Items)
                {
                    if (tool.Tag is string && (string)tool.Tag == "TileView")
                    {
                        tool.Text = RM.GetString("menu_TileView");
                    }
                    else if (tool.Tag is ILpaControl && Equals(tool.Tag as ILpaControl, ctrl))
                    {
                        if (form.LpaControls.Count > 1)
                        {
                            tool.Text = lpaID + " - " + RM.GetString("image_Wire") + ": " + idx;
                        }
                        else
                        {
                            tool.Text = lpaID;
                        }
                        form.CustomName = lpaID;
                        break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// If any form is still busy, the whole operation is abandoned, so learning is never queued
        /// on only some devices. Learning then requires the user's Learn right, and each form's
        /// learn job shares the same two-element pauses array.
        /// </summary>
        public static void LearnAllDevices(LpaUser user)
        {
            foreach (var iform in ImageForms)
            {
                var model = iform.LpaModel;
                if (NotClearToSend(iform, model))
                {
                    return;
                }
            }
            if (CheckAuthorization(user.Learn))
            {
                var pauses = new bool[2];
                foreach (var iform in ImageForms)
                {
                    var model = iform.LpaModel;
                    iform.QueueThread(Comm.Learn, model, 0, pauses, model.DoubleInspection, true, false);
                }
            }
        }
        #endregion

        #region Event Handler Section

        #region Events for menu items (Data, Configure, Help)

        internal static void OnLogExporter(object sender, EventArgs e)
        {
            using (var logDialog = new LogExporterForm(null))
            {
                logDialog.StartPosition = FormStartPosition.CenterParent;
                SetIcon(logDialog, Resources.page_white_copy);
                logDialog.ShowDialog();
            }
        }
        #endregion

        #region Events for important states changing
        internal static event UserChangedEventHandler UserChanged;

        internal delegate void UserChangedEventHandler(string userName);

        /// <summary>
        /// Tolerances can be dragged only when the current user has the Analysis right and the
        /// set's model is connected.
        /// </summary>
        internal static void UserSignedInOut()
        {
            var usr = CurrentUser;
            foreach (var iform in GetAllImageForms())
            {
                for (int i = 0; i < iform.LpaControls.Count; i++)
                {
                    var curSet = iform.LpaControls[i].GetLPASet();
                    curSet.SetTolerancesDraggable(usr.Analysis && curSet.LpaModel.Connected);
                }
            }
        }
        #endregion

        #endregion Event Handler Section

        #region Internal static methods
        /// <summary>
        /// Opens a log either from a dialog (logFile null) or from a path supplied by the caller.
        /// initDir is updated by reference so the next dialog opens in the same folder. A log with
        /// no entries, or whose first entry is empty, gets an empty-log message instead of a view.
        /// </summary>
        internal static void LogOpen(ref string initDir, string logFile = null)
        {
            bool fromCaller = false;
            if (logFile == null)
            {
                ModifyDialog(OpenFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb", initDir);
                if (OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    logFile = OpenFileDialog.FileName;
                    initDir = Path.GetDirectoryName(logFile);
                    if (Paths.Contains(logFile))
                    {
                        LpaMessages.LogAlreadyOpened();
                        return;
                    }
                }
            }
            else
            {
                fromCaller = true;
                if (!File.Exists(logFile))
                {
                    LpaMessages.InvalidLogFile(logFile);
                    return;
                }
            }

            if (logFile != null)
            {
                try
                {
                    var log = new LpaDbLogReader(logFile);
                    log.Read();
                    if (log.Entries.Count == 0 || log.Entries[0].Count == 0)
                    {
                        LpaMessages.EmptyLog(Path.GetFileName(logFile));
                    }
                    else
                    {
                        var logViewForm = new LogViewForm(log);
                        if (fromCaller)
                        {
                            // Only caller-supplied logs get this handler, so closing the last of
                            // them ends the application.
                            logViewForm.FormClosed += OnLogViewFormClosed;
                        }
                        _logViewForms.Add(logViewForm);
                        logViewForm.Show();
                    }
                }
                catch
                {
                    LpaMessages.InvalidLogFile(logFile);
                }
            }
        }

        /// <summary>
        /// Unhooks, forgets and disposes the closed view. When no tracked views remain, it ends the
        /// application context's message loop, which returns control to Main's finally block.
        /// </summary>
        private static void OnLogViewFormClosed(object sender, FormClosedEventArgs e)
        {
            var form = sender as LogViewForm;
            if (form != null)
            {
                form.FormClosed -= OnLogViewFormClosed;
                _logViewForms.Remove(form);
                form.Dispose();
                if (_logViewForms.Count == 0)
                {
                    _applicationContext.ExitThread();
                }
            }
        }

        /// <summary>
        /// Every check restarts the idle sign-out timer. When rights are missing and the user
        /// chooses to sign in, the check is repeated once for the newly signed-in user, which may
        /// prompt again. Cancelling the login keeps the result false.
        /// </summary>
        internal static bool CheckAuthorization(bool authorized)
        {
            OnResetIdleTimer(null, null);
            if (!authorized)
            {
                if (LpaMessages.UnauthorizedEx() == DialogResult.Yes)
                {
                    while (Login.ShowDialog() != DialogResult.Cancel)
                    {
                        authorized = CheckAuthorization(
                            CurrentUser.Get(LpaUser.PreviousGetIndex));
                        break;
                    }
                }
            }
            return authorized;
        }

        // Keep the previous user when a service user logs into WireScan
        internal static bool SignInHandler(string username, string password)
        {
           LpaUser user;
            user = UserDatabase.GetUser(username, null);
            // Note that the password comparison ignores case.
            if (user != null && string.Equals(user.Password, password, StringComparison.OrdinalIgnoreCase))
            {
                // The previous user is saved only when the current account is none of the three
                // built-in accounts. A chain of built-in sign-ins therefore keeps the last
                // ordinary user as PreviousUser.
                if ((CurrentUser.Username != UserDatabase.TalrenixUser.Username) &&
                    (CurrentUser.Username != UserDatabase.MaintUser.Username) &&
                    (CurrentUser.Username != UserDatabase.AdmintUser.Username))
                {
                    PreviousUser = CurrentUser;

                }
                CurrentUser = user;
                return true;
            }
            LpaMessages.InvalidUsernamePassword();
            return false;
        }

        /// <summary>
        /// Returns true when the model's manual-reset event stays unsignalled past its timeout. In
        /// that case the wait box is shown modally before returning, which blocks the caller until
        /// it is closed.
        /// </summary>
        public static bool NotClearToSend(Form parent, LpaModel model)
        {
            if (model.IsManualResetValid())
            {
                if (!model.ManualResetEvt.WaitOne(model.ManualResetTimeout))
                {
                    Program.WaitStatusBox(parent, LpaOps.RM.GetString("msg_PendingImageProcessing"));
                    parent.Cursor = Cursors.Default;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The box runs on its own thread so the caller is not blocked. Calls made while one is
        /// showing are dropped, not queued.
        /// </summary>
        public static void ShowMessageBox(string text, string caption, MessageBoxIcon icon,
            MessageBoxOptions options = MessageBoxOptions.DefaultDesktopOnly)
        {
            if (_msgBoxThread == null)
            {
                _msgBoxThread = new Thread(new ThreadStart(() => MyMessageBox(text, caption, icon, options)));
                _msgBoxThread.Start();
            }
        }

        private static void MyMessageBox(string text, string caption, MessageBoxIcon icon, MessageBoxOptions options)
        {
            try
            {
                MessageBox.Show(text, caption, MessageBoxButtons.OK, icon,
                    MessageBoxDefaultButton.Button1, options);
                // When the box closes, the thread aborts itself. The catch resets the abort and
                // clears _msgBoxThread so ShowMessageBox can start another box.
                _msgBoxThread.Abort();
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                _msgBoxThread = null;
            }
        }

        /// <summary>
        /// Builds the wait box once and shows it modally over the parent. Closing it disposes the
        /// box and clears the field, so the next call makes a fresh one.
        /// </summary>
        public static void WaitStatusBox(Form parent, string text)
        {
            if (_waitStatusBox == null)
            {
                _waitStatusBox = new FormWait(parent.Text, text);
                _waitStatusBox.FormClosed += (c, e) =>
                {
                    _waitStatusBox.Dispose();
                    _waitStatusBox = null;
                };
            }
            _waitStatusBox.ShowDialog(parent);
        }

        public static void DestroyWaitStatusBox()
        {
            if (_waitStatusBox != null && _waitStatusBox.IsHandleCreated)
            {
                if (_waitStatusBox.InvokeRequired)
                {
                    // The close is posted to the box's own thread when called from elsewhere, and
                    // the method re-enters there to close it.
                    _waitStatusBox.BeginInvoke(new MethodInvoker(() => DestroyWaitStatusBox()));
                    return;
                }
                if (_waitStatusBox != null) 
                { 
                _waitStatusBox.Close(); 
                }

            }
        }
        
        #region display of the status box if an operator misses it. 
        public static bool ShowStatusBox(ImageForm imageFrm, string text, bool hideOK = true)
        {
            
            if (_statusBoxThread == null)
            {
                _statusBoxThread = new Thread(() => MyStatusBox(imageFrm, text, hideOK));
                _statusBoxThread.Start();
                // The box is up before the caller goes on, so a DestroyStatusBox that follows closes it.
                while (_statusBoxThread.IsAlive && (_statusBox == null || !_statusBox.IsHandleCreated)) Thread.Sleep(10);
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Runs on the status thread. Reading Handle forces the window handle to be created on this
        /// thread, which lets ShowStatusBox stop waiting and lets other threads marshal calls to
        /// the box. A Cancel result clears the form's connection arguments for the current user.
        /// </summary>
        private static DialogResult MyStatusBox(ImageForm imageFrm, string text, bool hideOK)
        {
            try
            {
                
                if (_statusBox == null)
                {
                _statusBox = new FormStatusBox(imageFrm, text, hideOK);
                _statusBox.FormClosed += (c, e) =>
                {
                    if (!_statusBox.IsDisposed)
                    {
                        _statusBox.Dispose();
                        _statusBox = null;
                    }
                };
                    var handle = _statusBox.Handle;
                DialogResult dr = _statusBox.ShowDialog();
                if (dr == DialogResult.Cancel)
                {
                    imageFrm.ClearConnectionArgs(CurrentUser);
                }
                if (_statusBoxThread != null && _statusBoxThread.IsAlive)
                {
                    // The thread aborts itself after the dialog. The catch clears _statusBoxThread
                    // so a later ShowStatusBox can open a new box.
                    _statusBoxThread.Abort();
                }
                return dr;
            }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                _statusBoxThread = null;
            }
            return DialogResult.None;
        }

        // shows status box in front of windows.
        internal static void RepromptMsgBox(ImageForm parent)
        {
            // Acts only when called from a thread other than the box's own, and then marshals
            // BringToFront onto the box's thread.
            if (_statusBox != null && _statusBox.IsHandleCreated && _statusBox.InvokeRequired)
            {
                _statusBox.Invoke(new MethodInvoker(() => { _statusBox.BringToFront(); }));
            }
        }

        // Shows and closes status box for writing reports and profiles
        #region closing status box failed when operator missed box opening. 
        public static void DestroyStatusBox(ImageForm parent)
        {
            try
            {
                if (_statusBox != null && _statusBox.IsHandleCreated && _statusBox.InvokeRequired)
                {
                    // Setting OK before closing keeps MyStatusBox from treating the close as a
                    // Cancel, which would clear connection arguments. Any exception during the
                    // close is ignored.
                    _statusBox.Invoke(new MethodInvoker(() => { _statusBox.DialogResult = System.Windows.Forms.DialogResult.OK;
                                                                _statusBox.Close();
                    }));
                }
            }
            catch (Exception ee)
            { }

        }
        #endregion
        /// <summary>
        /// Builds a topmost window around a new DebugControl and stores the control in
        /// MemoryReader. Disposing the control also disposes the window and clears the field.
        /// </summary>
        internal static Form GenerateMemoryReader(LpaModel model)
        {
            var frm = new Form();
            frm.Size = new Size(500, 500);
            frm.TopMost = true;
            frm.Text = "Memory Reader";
            MemoryReader = new DebugControl(model);
            MemoryReader.Dock = DockStyle.Fill;
            MemoryReader.Parent = frm;
            MemoryReader.Disposed += (c, e) =>
            {
                frm.Dispose();
                MemoryReader = null;
            };
            return frm;
        }

        /// <summary>
        /// Returns the default inspection image for a mode and its translated label. Unknown modes
        /// return null with an empty label.
        /// </summary>
        public static Bitmap DisplayInspImage(AnalysisMode analysisMode, out string modeText)
        {
            modeText = "";
            switch (analysisMode)
            {
                case AnalysisMode.OverLength:
                    modeText = RM.GetString("IR_OverLength");
                    return Resources.DefltOvrLen;
                case AnalysisMode.Seal:
                    modeText = RM.GetString("IR_SealOnly");
                    return Resources.DefltSealOnly;
                case AnalysisMode.SealStrip:
                    modeText = RM.GetString("IR_SealStrip");
                    return Resources.DefltSealStrip;
                case AnalysisMode.Strip:
                    modeText = RM.GetString("IR_StripOnly");
                    return Resources.DefltStripOnly;
                case AnalysisMode.StripSlug:
                    modeText = RM.GetString("IR_PartialStrip");
                    return Resources.DefltPartStrip;
                case AnalysisMode.NoStrip:
                    modeText = RM.GetString("IR_NoStrip");
                    return Resources.DefltWireOnly;
                case AnalysisMode.SealNoStrip:
                    modeText = RM.GetString("IR_SealNoStrip");
                    return Resources.DefltSealNoStrip;
                case AnalysisMode.BigSeal:
                    modeText = RM.GetString("IR_BigSeal");
                    return Resources.DefltBigSealOnly;
                default:
                    return null;
            }
        }

        /// <summary>
        /// An XML parse error is shown with the file name and message. Otherwise the library's
        /// general last error is shown, and if neither is set nothing appears.
        /// </summary>
        internal static void PromptXmlFileError(string file)
        {
            Exception ex = LpaXmlConfig.LastXmlError;
            if (ex != null)
            {
                string filename = Path.GetFileName(file);
                LpaMessages.ErrorMessage(
                    string.Format("File parsing error in {0}:{1}{2}", filename, Environment.NewLine, ex.Message));
            }
            else
            {
                ex = LpaXmlConfig.LastError;
                if (ex != null)
                {
                    LpaMessages.ExceptionError(ex);
                }
            }
        }
        #endregion
        #region Internal static methods that are helper functions.

        /// <summary>
        /// The lock is taken on the first MoveNext and held until enumeration ends or is disposed.
        /// Monitor is reentrant, so the same thread can still change ImageForms, but doing that
        /// while enumerating throws InvalidOperationException.
        /// </summary>
        internal static IEnumerable<ImageForm> GetAllImageForms()
        {
            lock (ImageForms)
            {
                foreach (var iform in ImageForms)
                {
                    yield return iform;
                }
            }
        }


        internal static int GetChannelCount()
        {
            // One strip item is not counted, on the basis that it is the tile-view button.
            return Container._toolStrip.Items.Count - 1;
        }

        public static string GetCompactedString(string stringToCompact, Font font, int maxWidth)
        {
            // TextFormatFlags.ModifyString makes MeasureText write the shortened text into the
            // string it is given. Copying first keeps the caller's string, and any interned
            // literal, unchanged. Text wider than maxWidth - 10 pixels gets a path-style ellipsis.
            var stringCopy = string.Copy(stringToCompact);
            Size size = new Size(maxWidth - 10, 0);
            TextFormatFlags flags = TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis;
            TextRenderer.MeasureText(stringCopy, font, size, flags);
            return stringCopy;
        }

        /// <summary>
        /// Copies only the top-level files of folderOrg and asks about each one that already
        /// exists: Yes overwrites, No skips, Cancel stops and returns false. Returns true only if
        /// the loop finishes; access errors and other exceptions are reported and give false.
        /// </summary>
        internal static bool CopyFiles(string folderOrg, string folderNew)
        {
            bool status = false;
            try
            {
                foreach (string file in Directory.GetFiles(folderOrg))
                {
                    var newFile = Path.Combine(folderNew, Path.GetFileName(file));
                    if (File.Exists(newFile))
                    {
                        switch (LpaMessages.FileExistOverwrite())
                        {
                            case DialogResult.Yes:
                                break;
                            case DialogResult.No:
                                continue;
                            case DialogResult.Cancel:
                                return false;
                        }
                    }
                    File.Copy(file, newFile, true);
                }
                status = true;
            }
            catch (UnauthorizedAccessException unauthEx)
            {
                LpaMessages.UnauthFileAccess(unauthEx);
            }
            catch (Exception ex)
            {
                LpaMessages.ExceptionError(ex);
            }
            return status;
        }

        /// <summary>
        /// Rejects empty names and names with characters that are not valid in file names, and
        /// shows a message for each.
        /// </summary>
        public static bool ValidateName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("Please specify a name.", "Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) > -1)
            {
                MessageBox.Show("Invalid character used. " +
                    "The Name cannot contain the following characters: # \\ / : * ? \" < > | ",
                    "Invalid Character", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
        #endregion
        internal static void StopPolling()
        {
            // The poller stops only when no image forms remain; InitializeNewImageForm starts it
            // again.
            if (ImageForms.Count == 0)
            {
                PortPoller.Stop();
            }
        }

        internal static void InitPortsChangedHandler()
        {
            PortPoller.PortsChanged += OnPortsChanged;
        }

        private static void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e)
        {
            // Each assembly loaded during startup advances the splash screen. SplashForm_Disposed
            // unsubscribes this once the splash is gone.
            if (SplashForm != null)
            {
                SplashForm.Append();
            }
        }
        private static void OnContainer_Resize(object sender, EventArgs e)
        {
        }

        private static void SplashForm_Disposed(object sender, EventArgs e)
        {
            AppDomain.CurrentDomain.AssemblyLoad -= OnAssemblyLoad;
        }

        /// <summary>
        /// Runs before Main and builds all shared state. If another process holds the mutex, it
        /// returns early, leaving Container and the other fields unset, and Main then returns at
        /// once.
        /// </summary>
        static Program()
        {
            // Sets the working directory to the executable's folder by removing the exe file name
            // from its full path.
            Environment.CurrentDirectory = Assembly.GetExecutingAssembly().Location.Replace("WireScan3.exe", "");

            if (!_mutexInstance.WaitOne(0, false))
            {
                MessageBox.Show("Another instance of the application is already running.", "WireScan3", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            ThreadPool.SetMaxThreads(Environment.ProcessorCount * 50, Environment.ProcessorCount * 1000);
            AppDomain.CurrentDomain.AssemblyLoad += OnAssemblyLoad;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // At exit, every static field and property of Program that holds an IDisposable is
            // disposed through reflection. This covers the forms, dialogs, timers and the mutex,
            // without needing a list kept in step with the fields.
            Application.ApplicationExit += (c, e) =>
            {
                BindingFlags bindFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
                PropertyInfo[] properties = typeof(Program).GetProperties(bindFlags);
                FieldInfo[] fields = typeof(Program).GetFields(bindFlags);
                foreach (PropertyInfo prop in properties)
                {
                    var val = prop.GetValue(null, null) as IDisposable;
                    if (val != null)
                    {
                        val.Dispose();
                    }
                }
                foreach (FieldInfo field in fields)
                {
                    var val = field.GetValue(null) as IDisposable;
                    if (val != null)
                    {
                        val.Dispose();
                    }
                }
            };
            // Example: an 800x600 primary screen turns touch mode on, while 1920x1080 leaves it
            // off.
            UseTouchMode = Screen.PrimaryScreen.Bounds.Height < 720;
            SplashForm = new SplashForm(UseTouchMode);
            SplashForm.Disposed += SplashForm_Disposed;
            SplashForm.Show();
            SplashForm.Refresh();
            ResourceManager.CultureInfo = CultureInfo.GetCultureInfo("en");

            #region check which language db file is newer.
            string dbPath = Path.Combine(Application.StartupPath, "language.db");
            string wsDBPath = Path.Combine(Application.StartupPath, @"language\language.db");
            // When both language databases exist, the one written more recently wins; otherwise
            // whichever exists is used. With neither present, ResourceManager.Singleton is left as
            // it was.
            if ((File.Exists(dbPath)) && (File.Exists(wsDBPath)))
            {
                DateTime dbDate = File.GetLastWriteTime(dbPath);
                DateTime wsDBDate = File.GetLastWriteTime(wsDBPath);

                if (dbDate > wsDBDate)
                {
                    ResourceManager.Singleton = new DbResourceManager(@dbPath);
                }
                else
                {
                    ResourceManager.Singleton = new DbResourceManager(@wsDBPath);
                }
            }
            else if (File.Exists(wsDBPath))
            {
                ResourceManager.Singleton = new DbResourceManager(@wsDBPath);
            }
            else if (File.Exists(dbPath))
            {
                ResourceManager.Singleton = new DbResourceManager(@dbPath);
            }
            #endregion

            RM = ResourceManager.Singleton;
            RM.RedirectEmpty = true;
            RM.DefaultLanguage = "en";
            RM.ThrowExceptionNotFound = false; //true breaks when there is no reference table for the chosen language

            Messages.RM = RM;
            LpaOps.RM = RM;
            // The library reports its errors back through this class's AnalyzeErrorCode, so
            // library errors produce the same messages.
            LpaOps.AnalyzeErrorCode = AnalyzeErrorCode;

            LpaRegistry.Initialize();

            // Transfer all the user to WireScan\\wirescan.net_users.db
            string strUserPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\wirescan.net_users.db";
            string strOrgPath = LpaSettings.DirPath + "wirescan.net_users.db";
            // A user database found in the roaming AppData folder is moved, with overwrite, into
            // the settings directory before it is opened. After one run only the
            // settings-directory copy remains.
            if (File.Exists(strUserPath))
            {
                File.Copy(strUserPath, strOrgPath, true);
                File.Delete(strUserPath);
            }

            UserDatabase = new LpaUserDatabase(strOrgPath); // Don't overwrite existing user DB
            _currentUser = UserDatabase.DefaultUser;
            _enableUpg45292_H = IsEmailEnabled(); //UPG45292_H

            UserManager = new UserManagerForm(UserDatabase);
            UserManager.StartPosition = FormStartPosition.CenterParent;

            Login = new LoginForm(EventHandlers.LoginHandler, RM, ResourceManager.CultureInfo);
            Login.StartPosition = FormStartPosition.CenterParent;

            // A separate login used only by CheckSecretCounter. It checks the password alone,
            // without regard to case.
            _secretLogin = new LoginForm((username, password) =>
            {
                var flag = password.ToLower().Equals("secret-password-placeholder");
                if (!flag)
                {
                    MessageBox.Show("Wrong username/password.", "Easter Egg", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return flag;
            }, RM, ResourceManager.CultureInfo);
            _secretLogin.StartPosition = FormStartPosition.CenterParent;

            ChangePassword = new ChangePasswordForm(EventHandlers.ChangePasswordHandler, RM, ResourceManager.CultureInfo);
            ChangePassword.StartPosition = FormStartPosition.CenterParent;

            Settings = new WireScanSettings();
            Settings.Reload();

            IdleTimer = new System.Timers.Timer();
            // The idle interval comes from settings, so Settings must be loaded before this line.
            IdleTimer.Interval = Settings.AutoSignOutInterval;
            IdleTimer.Elapsed += OnIdleTick;

            Container = new MdiContainer();
            // Elapsed is marshalled to the container's UI thread, so OnIdleTick can touch forms
            // directly.
            IdleTimer.SynchronizingObject = Container;
            Container.Resize += OnContainer_Resize;
            LpaOps.Invoker = Container;

            Translate(RM, ResourceManager.CultureInfo);

            SaveFileDialog.FileOk += new CancelEventHandler(OnFileDialogOk);
            OpenFileDialog.FileOk += new CancelEventHandler(OnFileDialogOk);
            Server.CreateDevice += EventHandlers.OnServerCreateDevice;
            Server.DeleteDevice += EventHandlers.OnServerDeleteDevice;

        }

        #region Internal static methods
        internal static void OnResetIdleTimer(object sender, EventArgs e)
        {
            // Stopping and then starting restarts the full interval, which is how each activity
            // postpones the automatic sign-out.
            IdleTimer.Stop();
            IdleTimer.Start();
        }

        private static void OnIdleTick(object sender, ElapsedEventArgs e)
        {
            // Stopped first so the sign-out runs once. The timer restarts only through
            // OnResetIdleTimer.
            IdleTimer.Stop();
            EventHandlers.OnSecuritySignOut(null, null);
        }

        /// <summary>
        /// The first two calls return false. The third and later calls show the hidden login until
        /// it succeeds. After a success the counter moves to 4, and every call after that returns
        /// true without asking.
        /// </summary>
        internal static bool CheckSecretCounter()
        {
            if (_secretCounter < 3)
            {
                _secretCounter++;
            }
            if (_secretCounter == 3)
            {
                DialogResult result = _secretLogin.ShowDialog();
                if (result == DialogResult.OK)
                {
                    _secretCounter++;
                    return true;
                }
            }
            else if (_secretCounter > 3)
            {
                return true;
            }
            return false;
        }

        internal static LpaUser PreviousUser { get; set; }

        /// <summary>
        /// Setting a different user passes it to the container, every image form and the server,
        /// then raises UserChanged with the username. Setting the same user does nothing.
        /// </summary>
        internal static LpaUser CurrentUser
        {
            get
            {
                return _currentUser;
            }
            set
            {
                if (value != _currentUser)
                {
                    _currentUser = value;
                    if (Container != null)
                    {
                        Container.CurrentUser = value;
                    }
                    foreach (var iform in GetAllImageForms())
                    {
                        iform.CurrentUser = value;
                    }
                    Server.User = value;
                    if (UserChanged != null)
                    {
                        UserChanged(value.Username);
                    }
                }
            }
        }
        #endregion
    }
}
