/*
 * Holds the program's persisted settings as properties backed by fields, whose initializers serve
 * as the defaults. The XmlSettings base gets its folder and file from SetPaths. Most properties
 * simply pass values through. The directory-path properties are different: when the stored value
 * is null, empty or whitespace, their getters replace it with a fallback path and keep it, so the
 * fallback becomes the stored value from then on. Units follow the callers: InterfaceRetryTimeout
 * is in milliseconds, and InterfacePort is null when no port is saved.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Talrenix.Lpa.Controls;
using Talrenix.Utilities;

namespace WireScan
{
    /// <summary>
    /// Settings class for storing settings.
    /// </summary>
    [XmlRoot, XmlInclude(typeof(Encoding))]
    public class WireScanSettings : XmlSettings
    {
        private int _language = 9;
        private bool _showtoolbar = true;
        private bool _showstatusbar = true;
        /// <summary>
        /// This defaults to FormWindowState.Normal, the zero value of the enum, as does
        /// _scopeState.
        /// </summary>
        private FormWindowState _formstate;
        private Size _size = new Size(640, 480);
        /// <summary>
        /// The path and the file name of the background logger both default to the same bare file
        /// name, which has no directory part.
        /// </summary>
        private string _bgloggerpath = "bg_lpa_log.csv";
        private string _bgloggerFile = "bg_lpa_log.csv";
        private int _bgsplit = 5000;
        private bool _bgcycle = true;
        private int _bgLogHistoryDays = 14;
        /// <summary>
        /// By default the MDI layout is ArrangeIcons.
        /// </summary>
        private MdiLayout _mdilayout = MdiLayout.ArrangeIcons;
        private bool _usebglogger;
        private string _interfaceport;
        /// <summary>
        /// The default matches the first of the three rates offered by the interface server form.
        /// </summary>
        private int _interfacebaud = 115200;
        private Point _location = new Point(0, 0);
        private bool _useDisPopup = true;
        private int _interfaceRetryCount = 2;
        /// <summary>
        /// This is in milliseconds, so 10000 shows as 10.0 seconds on the interface server form.
        /// </summary>
        private int _interfaceRetryTimeout = 10000;
        /// <summary>
        /// The flags are combined with bitwise OR, so by default production counters, fail counters
        /// and actual values are all shown.
        /// </summary>
        private ToleranceDisplayStyle _tolstyle = ToleranceDisplayStyle.ProductionCounters | 
                                                  ToleranceDisplayStyle.FailCounters | 
                                                  ToleranceDisplayStyle.ActualValues;
        private Talrenix.Imaging.TrendGraphType _tgt =                                                  Talrenix.Imaging.TrendGraphType.Standard;
        private bool _useStartData = true;
        private bool _showBadPixels;
        private bool _autoreconnect = true;
        private string _dirpathProfiles;
        private string _dirpathBkgndLogs;
        private string _dirpathLogs;
        /// <summary>
        /// Both paths are built from Application.StartupPath when the instance is created and end
        /// in a backslash, so a file name can be appended directly. Neither has a public property;
        /// they serve only as fallbacks for the directory getters below.
        /// </summary>
        private string _backgrnLogPath = Application.StartupPath + @"\DataLogs\BackgroundLogFiles\";
        private string _defaultLogPath = Application.StartupPath + @"\DataLogs\";
        /// <summary>
        /// These start null and are filled by their getters on first read.
        /// </summary>
        private string _dirPrevPathBkgndLogs;
        private string _dirPrevPathLogs;
        private Point _scopeLocation = new Point(0, 0);
        private Size _scopeSize = new Size(800, 600);
        private Point _hardwLocation = new Point(0, 0);
        private Size _hardwSize = new Size(300, 600);
        private FormWindowState _scopeState;
        private LoggingOptions _loggingoptions;
        private bool _showFailMessage;
        private bool _disableLogger;
        private decimal _opacity= 100;

        /// <summary>
        /// Unlike the other settings, this is a public field rather than a property.
        /// </summary>
        public int AutoSignOutInterval = 300000;

        /// <summary>
        /// DirPath is read from LpaSettings once, when the class is first used. FilePath appends
        /// the file name to it directly, so DirPath must already end with a separator.
        /// </summary>
        static readonly string DirPath = Talrenix.Lpa.Library.LpaSettings.DirPath;
        static readonly string FilePath = DirPath + "app.config";

        /// <summary>
        /// Every instance gets the same static directory and file, computed once above.
        /// </summary>
        protected override void SetPaths(out string directoryPath, out string filePath)
        {
            directoryPath = DirPath;
            filePath = FilePath;
        }

        public decimal PopupOpacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        /// <summary>
        /// These extensions are constants with no setter, so they cannot be changed through the
        /// settings.
        /// </summary>
        public string FilterProfile
        {
            get { return ".lxa"; }
        }

        public string FilterConfig
        {
            get { return ".lxc"; }
        }

        public bool DisableBGLogger
        {
            get { return _disableLogger; }
            set { _disableLogger = value; }
        }

        /// <summary>
        /// These auto-properties have no initializer and so default to false.
        /// </summary>
        public bool StartInSystemTray { get; set; }

        public bool MinimizeToSystemTray { get; set; }

        public int Language
        {
            get { return _language; }
            set { _language = value; }
        }

        public bool ShowStatusBar
        {
            get { return _showstatusbar; }
            set { _showstatusbar = value; }
        }

        public FormWindowState WindowState
        {
            get { return _formstate; }
            set { _formstate = value; }
        }

        public Size WindowSize
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// UseBgLogger and DisableBGLogger are stored as separate flags; how they combine is up to
        /// the code that reads them.
        /// </summary>
        public bool UseBgLogger
        {
            get { return _usebglogger; }
            set { _usebglogger = value; }

        }

        public string BgLoggerPath
        {
            get { return _bgloggerpath; }
            set { _bgloggerpath = value; }
        }

        public string BgLoggerFile
        {
           get { return _bgloggerFile; }
           set { _bgloggerFile = value; }
        }

        public int BgSplit
        {
           get { return _bgsplit; }
           set { _bgsplit = value; }
        }

        public bool BgCycle
        {
           get { return _bgcycle; }
           set { _bgcycle = value; }
        }

        /// <summary>
        /// Background log history is kept for 14 days by default.
        /// </summary>
        public int BackgroundLogHistoryDays
        {
           get { return _bgLogHistoryDays; }
           set { _bgLogHistoryDays = value; }
        }

        public MdiLayout MdiLayout
        {
            get { return _mdilayout; }
            set { _mdilayout = value; }
        }

        /// <summary>
        /// Null means no port is saved. The interface server form sets this after a successful
        /// start and clears it on stop.
        /// </summary>
        public string InterfacePort
        {
            get { return _interfaceport; }
            set { _interfaceport = value; }
        }

        /// <summary>
        /// The interface server form offers only 115200, 57600 and 19200. Any other value leaves
        /// its baud list with no selection.
        /// </summary>
        public int InterfaceBaud
        {
            get { return _interfacebaud; }
            set { _interfacebaud = value; }
        }

        public Point WindowLocation
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// This is bound to the connection-prompt check box on the interface server form and
        /// defaults to true.
        /// </summary>
        public bool UseDisconnectPopup
        {
            get { return _useDisPopup; }
            set { _useDisPopup = value; }
        }

        /// <summary>
        /// The interface server form limits this to 1 to 10 and copies each change to
        /// AckResend.Retries.
        /// </summary>
        public int InterfaceRetryCount
        {
            get { return _interfaceRetryCount; }
            set { _interfaceRetryCount = value; }
        }

        /// <summary>
        /// The interface server form divides this by 1000 for display and copies each change to
        /// AckResend.Timeout.
        /// </summary>
        public int InterfaceRetryTimeout
        {
            get { return _interfaceRetryTimeout; }
            set { _interfaceRetryTimeout = value; }
        }

        /// <summary>
        /// Display style for tolerance indication.
        /// </summary>
        public ToleranceDisplayStyle ToleranceDisplayStyle
        {
            get { return _tolstyle; }
            set { _tolstyle = value; }
        }

        public Talrenix.Imaging.TrendGraphType TrendGraphType
        {
            get { return _tgt; }
            set { _tgt = value; }
        }

        public bool UseStartData
        {
            get { return _useStartData; }
            set { _useStartData = value; }
        }

        public bool ShowBadPixels
        {
            get { return _showBadPixels; }
            set { _showBadPixels = value; }
        }

        public bool AutoReconnect
        {
            get { return _autoreconnect; }
            set { _autoreconnect = value; }
        }

        /// <summary>
        /// Default positions and sizes come from the field initializers: the hardware window is 300
        /// by 600 and the scope window is 800 by 600, both placed at the origin.
        /// </summary>
        public Point HardwLocation
        {
            get { return _hardwLocation; }
            set { _hardwLocation = value; }
        }

        public Size HardwSize
        {
            get { return _hardwSize; }
            set { _hardwSize = value; }
        }

        public Point ScopeLocation
        {
            get { return _scopeLocation; }
            set { _scopeLocation = value; }
        }

        public Size ScopeSize
        {
            get { return _scopeSize; }
            set { _scopeSize = value; }
        }

        public FormWindowState ScopeWindowState        
        {
            get { return _scopeState; }
            set { _scopeState = value; }
        }

        public LoggingOptions LoggingOptions
        {
            get { return _loggingoptions; }
            set { _loggingoptions = value; }
        }

        public bool ShowFailMessage
        {
            get { return _showFailMessage; }
            set { _showFailMessage = value; }
        }

        #region -- Shift Change related tool settings --
        /// <summary>
        /// Gets or sets shift start time as string in 24 hour format. e.g."06:00"
        /// </summary>
        public string ShiftStartTime { get; set; }

        /// <summary>
        /// Gets or sets shift end time as string in 24 hour format. e.g."18:00"
        /// </summary>
        public string ShiftEndTime { get; set; }

        /// <summary>
        /// Gets or sets value to determine if automatic emailing should be disabled
        /// </summary>
        public bool EmailDisable { get; set; }

        /// <summary>
        /// Gets or sets email to be used as Recipient of the email
        /// </summary>
        public string EmailRecipient { get; set; }

        /// <summary>
        /// Gets or sets email to be used as sender.
        /// </summary>
        public string EmailSender { get; set; }

        /// <summary>
        /// Gets or sets email Display Name.
        /// </summary>
        public string EmailDisplayName { get; set; }

        /// <summary>
        /// Gets or sets email copy address.
        /// </summary>
        public string EmailCopy { get; set; }

        /// <summary>
        /// Gets or sets email SMTP address.
        /// </summary>
        public string EmailSMTP { get; set; }

        /// <summary>
        /// Gets or sets email user name.
        /// </summary>
        public string EmailUserName { get; set; }

        /// <summary>
        /// Gets or sets email password.
        /// </summary>
        public string EmailPassword { get; set; }

        /// <summary>
        /// Gets or Sets email SMTP Port
        /// </summary>
        public int EmailSMTPPort { get; set; }

        /// <summary>
        /// Gets or sets email report generation date (at the end of each shift).
        /// </summary>
        public DateTime EmailReportDate { get; set; }

        /// <summary>
        /// Gets or sets value indicate wether report in current shift is initialised and ready
        /// </summary>
        public bool IsReportInitialised { get; set; }

        /// <summary>
        /// Gets or sets value to inidicate if shift report for the current shift has been send or not
        /// </summary>
        public bool IsShiftReportSent { get; set; }

        /// <summary>
        /// Gets or sets End date of current log
        /// </summary>
        public DateTime LogEndDate { get; set; }
        #endregion

        #region -- Default Directory Path Setting --
        /// <summary>
        /// Directory Path for Profiles
        /// </summary>
        public string DirectoryPathProfiles 
        {
            // A null, empty or whitespace value is replaced with Program._profilePath and kept.
            // Setting an empty string therefore makes the next read return that fallback again.
            get
            {
                if (String.IsNullOrWhiteSpace(_dirpathProfiles))
                    _dirpathProfiles = Program._profilePath;

                return _dirpathProfiles;
            }
            set { _dirpathProfiles = value; }
        }

        /// <summary>
        /// Directory Path for Logs
        /// </summary>
        public string DirectoryPathLogs
        {
            // This follows the same lazy fallback, here to Program._autoLogPath.
            get
            {
                if (String.IsNullOrWhiteSpace(_dirpathLogs))
                    _dirpathLogs = Program._autoLogPath;

                return _dirpathLogs;
            }
            set { _dirpathLogs = value; }
        }

        public string DirectoryPathBakgndLogs
        {
            get
            {
                // This falls back to the background log folder under the startup directory built
                // in the field initializer.
                if(String.IsNullOrWhiteSpace(_dirpathBkgndLogs))
                    _dirpathBkgndLogs = this._backgrnLogPath;

                return _dirpathBkgndLogs;
            }
            set { _dirpathBkgndLogs = value; }
        }

        public string PreviousPathBakgndLogs
        {
            get
            {
                // This uses the same fallback as DirectoryPathBakgndLogs, so both return the same
                // path until one of them is set.
                if (String.IsNullOrWhiteSpace(_dirPrevPathBkgndLogs))
                    _dirPrevPathBkgndLogs = this._backgrnLogPath;

                return _dirPrevPathBkgndLogs;
            }
            set { _dirPrevPathBkgndLogs = value; }
        }

        public string PreviousPathLogs
        {
            get
            {
                // This falls back to the DataLogs folder under the startup directory, not to
                // Program._autoLogPath as DirectoryPathLogs does, so the two paths can differ from
                // the start.
                if (String.IsNullOrWhiteSpace(_dirPrevPathLogs))
                    _dirPrevPathLogs = _defaultLogPath;

                return _dirPrevPathLogs;
            }
            set { _dirPrevPathLogs = value; }
        }
        #endregion
    }
}
