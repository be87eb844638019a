/*
 * Keeps per-device window, layout and logging settings, each saved as an XML file named after the
 * device id in a configuration folder under the application's startup directory. The static
 * constructor creates that folder, places a copy of colors.ini in it if none is there, and loads
 * the shared color settings. GetDeviceIds rebuilds one settings object per saved file.
 * LpaColorSettings reads integer ARGB values from colors.ini and, through reflection, writes them
 * into fields of a trend-graph colors object and a scan-image colors object, which the rest of the
 * program reads through Colors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Talrenix.Utilities;
using System.Drawing;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Protocol;
using Talrenix.PcControls;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using System.ComponentModel;

namespace Talrenix.Lpa.Library
{
    public class LpaSettings : XmlSettings
    {
        #region Fields
        string _name;
        int _width = 640; 
        int _height = 480;
        int _selectedtabindex;
        Point _location = new Point(0, 0);
        string _logpath;
        List<LpaSetSettings> _sets = new List<LpaSetSettings>();
        AnchorStyles _anchor = AnchorStyles.Left;
        FormWindowState _formstate = FormWindowState.Maximized;
        /// <summary>
        /// Set by the static constructor with a trailing separator; SetPaths and LpaColorSettings
        /// build paths by plain string concatenation and depend on it.
        /// </summary>
        public static string DirPath;
        /// <summary>
        /// Built once, after the static constructor has made sure colors.ini exists in the
        /// configuration folder.
        /// </summary>
        public static readonly LpaColorSettings Colors;
        bool _showCalReminder = true;
        #endregion

        #region Constructors
        /// <summary>
        /// Both constructors start ProfileFileName with two empty entries, so indexes 0 and 1 can
        /// be read before anything is loaded.
        /// </summary>
        public LpaSettings() 
        {
            this.ProfileFileName = new string[2] { "", "" };
        }

        public LpaSettings(int deviceId) : base(deviceId) 
        {
            this.ProfileFileName = new string[2] { "", "" };
        }

        /// <summary>
        /// Device id 3 maps to "&lt;DirPath&gt;3.config".
        /// </summary>
        protected override void SetPaths(out string directoryPath, out string filePath)
        {
            directoryPath = DirPath;
            filePath = DirPath + this.Id + ".config";
        }
        #endregion

        #region Functions
        /// <summary>
        /// Loads one settings object for each "&lt;number&gt;.config" file in the folder. Names
        /// that are not numbers are ignored, and "0.config" is deleted instead of loaded. An empty
        /// array comes back when the folder is missing or holds no usable files.
        /// </summary>
        public static LpaSettings[] GetDeviceIds()
        {
            List<LpaSettings> ids = new List<LpaSettings>();
            if (Directory.Exists(DirPath))
            {
                foreach (string file in Directory.GetFiles(DirPath, "*.config"))
                {
                    string[] parts = file.Split(new char[] { '\\', '/' });
                    int num;
                    if (int.TryParse(
                        parts[parts.Length - 1].Replace(".config", ""), out num))
                    {
                        if (num == 0)
                        {
                            File.Delete(file);
                            continue;
                        }
                        Parse(num, ids);
                    }
                }
            }
            return ids.ToArray();
        }

        /// <summary>
        /// A file that fails to reload is left out of the list without an error.
        /// </summary>
        private static void Parse(int id, List<LpaSettings> ids)
        {
            try
            {
                LpaSettings var = new LpaSettings(id);
                var.Reload();
                ids.Add(var);
            }
            catch
            {

            }
        }

        #endregion

        #region Muted settings

        public bool ShowCalReminder
        {
            get { return _showCalReminder; }
            set { _showCalReminder = value; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Falls back to "LPA" when no name is set or the name is empty.
        /// </summary>
        public string Name
        {
            get
            {
                if (!String.IsNullOrEmpty(_name))
                    return _name;
                else
                    return "LPA";
            }
            set { _name = value; }
        }

        public List<LpaSetSettings> Sets
        {
            get { return _sets; }
            set { _sets = value; }
        }

        public int SelectedTabIndex
        {
            get { return _selectedtabindex; }
            set { _selectedtabindex = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public Point WindowLocation
        {
            get { return _location; }
            set { _location = value; }
        }

        public string LogPath { set; get; }

        public string MachineName { set; get; }

        public string MachineSideID { set; get; }

        public string DefaultPath { set; get; }

        public bool AutoLogEnabled { set; get; }

        public AnchorStyles ToolLocation
        {
            get { return _anchor; }
            set { _anchor = value; }
        }

        public FormWindowState WindowState
        {
            get { return _formstate; }
            set { _formstate = value; }
        }

        public DateTime LogStartDate { set; get; }
        public DateTime LogEndDate { set; get; }
        public bool Disabled { set; get; }

        public string[] ProfileFileName { set; get; }

        #endregion

        #region Colors
        /// <summary>
        /// Runs before the first use of the class. colors.ini is copied from the startup directory
        /// only when the configuration folder has no copy, so a copy that was already edited is
        /// kept. If the startup copy is missing, File.Copy throws and the type cannot be
        /// initialized.
        /// </summary>
        static LpaSettings()
        {
            DirPath = Application.StartupPath + "\\configuration\\";
            if (!Directory.Exists(DirPath))
                Directory.CreateDirectory(DirPath);
            if (!File.Exists(DirPath + "colors.ini"))
                File.Copy(Application.StartupPath + "\\colors.ini", DirPath + "colors.ini");
            Colors = new LpaColorSettings();
        } 
        #endregion

        #region Component Classes
        /// <summary>
        /// Popup layout for one set, with a second location and size pair for the "2" variants. By
        /// default the popup is off, buttons are shown, auto-learn is on, and both sizes are 192 ×
        /// 145.
        /// </summary>
        public class LpaSetSettings : IPopupSettings
        {
            Point _location = new Point(0, 0);
            Point _location2 = new Point(0, 0);
            public static readonly Size DefaultPopupSize = new Size(192, 145);
            Size _size = DefaultPopupSize;
            Size _size2 = DefaultPopupSize;
            double _opacity = 100;
            bool _popup = false;
            bool _show = true;
            bool _autoLearnEnabled = true;

            public bool UsePopup
            {
                get { return _popup; }
                set { _popup = value; }
            }

            public Point PopupLocation
            {
                get { return _location; }
                set { _location = value; }
            }

            public Size PopupSize
            {
                get { return _size; }
                set { _size = value; }
            }

            public double PopupOpacity
            {
                get { return _opacity; }
                set { _opacity = value; }
            }

            public bool ShowButtons
            {
                get { return _show; }
                set { _show = value; }
            }

            public Size PopupSize2
            {
                get { return _size2; }
                set { _size2 = value; }
            }

            public Point PopupLocation2
            {
                get { return _location2; }
                set { _location2 = value; }
            }

            public bool IsDoubles { set; get; }
            public bool ReversePlot { set; get; }
            public bool ReversePlot2 { set; get; }
            public bool IsAutoLearn
            {
                get { return _autoLearnEnabled; }
                set { _autoLearnEnabled = value; }
            }

            public int WireNumber { set; get; }
        }
        #endregion
    }

    /// <summary>
    /// Each key in colors.ini has the form "TypeName.FieldName" and holds a color as a signed
    /// integer ARGB value. ColorNames and ColorValues are parallel arrays matched by index.
    /// </summary>
    public class LpaColorSettings : IniConfigurationSource
    {
        string[] _colornames;
        int[] _colorvalues;
        protected override string GetNewConfigurationName()
        {
            return "Colors";
        }

        readonly TrendGraphColors _trendColors = new TrendGraphColors();
        readonly ScanImageColors _imageColors = new ScanImageColors();
        public LpaColorSettings()
            : base(LpaSettings.DirPath + "colors.ini")
        {
        }
        public TrendGraphColors TrendColors { get { return _trendColors; } }
        public ScanImageColors ImageColors { get { return _imageColors; } }
        /// <summary>
        /// Every value in the file must parse as an integer, or int.Parse throws. The names and
        /// values are read again from the file each time, then applied to the color objects.
        /// </summary>
        public override void Reload()
        {
            base.Reload();
            _colornames = GetKeys();
            _colorvalues = new int[_colornames.Length];
            for (int i = 0; i < _colorvalues.Length; ++i)
            {
                _colorvalues[i] = int.Parse(this[_colornames[i]]);
            }
            ParseColors();
        }
        /// <summary>
        /// Writes the arrays back as text and updates the color objects before saving. The name
        /// array is null until Reload has run, so Save needs a Reload first.
        /// </summary>
        public override void Save()
        {
            for (int i = 0; i < _colornames.Length; ++i)
                this[_colornames[i]] = _colorvalues[i].ToString();
            ParseColors();
            base.Save();
        }

        /// <summary>
        /// The part before the dot picks the target object by matching a type name, and the part
        /// after it names a public field to assign. Keys for unknown types or unknown fields are
        /// skipped. A key that matches a type name but has no dot throws on parts[1].
        /// </summary>
        private void ParseColors()
        {
            if (_colornames.Length == 0)
                return;
            Type trend = BaseColorChooser._trendType;
            Type image = BaseColorChooser._imageType;
            for (int i = 0; i < _colornames.Length; ++i)
            {
                string[] parts = _colornames[i].Split(new char[] { '.' });
                System.Reflection.FieldInfo field;
                if (string.Equals(parts[0], trend.Name))
                {
                    field = trend.GetField(parts[1]);
                    if (field != null)
                        field.SetValue(_trendColors, Color.FromArgb(_colorvalues[i]));
                }
                else if (string.Equals(parts[0], image.Name))
                {
                    field = image.GetField(parts[1]);
                    if (field != null)
                        field.SetValue(_imageColors, Color.FromArgb(_colorvalues[i]));
                }
            }
        }

        /// <summary>
        /// Replacing one array without the other breaks the pairing by index that Save and
        /// ParseColors rely on.
        /// </summary>
        public int[] ColorValues { get { return _colorvalues; } set { _colorvalues = value; } }
        public string[] ColorNames { get { return _colornames; } set { _colornames = value; } }
    }
}
