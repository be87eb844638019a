/*
 * Lets the user browse and reset the colours used for scan images and trend graphs. Edits are made
 * on clones of the colours in LpaSettings. Each public instance field of ScanImageColors and
 * TrendGraphColors is listed by name in a combo box, and choosing a name reads that field by
 * reflection and paints it into a preview panel. Subclasses build the controls through the two
 * abstract initialisers, which the constructor calls before using any of them.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controls {
    public abstract class BaseColorChooser : UserControl, ITranslatable {

        protected const string CustomString = "Color [Custom ...]";

        protected internal static readonly Type _imageType = typeof(ScanImageColors);
        protected internal static readonly Type _trendType = typeof(TrendGraphColors);

        /// <summary>
        /// The field lists are read once per type and shared by all instances. The handlers cast
        /// each field's value to Color, so every public instance field of both types must be a
        /// Color.
        /// </summary>
        protected internal static readonly FieldInfo[] _imageFields =
            typeof(ScanImageColors).GetFields(BindingFlags.Public | BindingFlags.Instance);

        protected internal static readonly FieldInfo[] _trendFields =
            typeof(TrendGraphColors).GetFields(BindingFlags.Public | BindingFlags.Instance);
        protected TrendGraphColors _trendColors;
        protected ScanImageColors _imageColors;
        protected ComboBox _cbImageProperty;
        protected Label _lblImageProperty;
        protected Button _btnSave;
        protected Panel _pnlImageColor;
        protected Button _btnDefaults;
        protected Label _lblTrendProperty;
        protected ComboBox _cbTrendProperty;
        protected Panel _pnlTrendColor;
        protected Button _btnChoose2;
        protected Button _btnChoose1;
        protected Button _btnCancel;
        /// <summary>
        /// The reset prompt is set only by Translate and stays null until Translate has been
        /// called.
        /// </summary>
        string _resetMessage;
        protected abstract void InitializeComponent();
        protected abstract void InheritedInitializeComponent();

        /// <summary>
        /// Both initialisers must run first, because every control used below is created there. If
        /// either Clone returns another type, the "as" cast yields null. Index 0 is selected before
        /// the handlers are attached, so it fires nothing, and the two explicit calls then fill the
        /// panels. Each type needs at least one public field, or selecting index 0 throws.
        /// </summary>
        protected BaseColorChooser() {
            InitializeComponent();
            InheritedInitializeComponent();
            _trendColors = LpaSettings.Colors.TrendColors.Clone() as TrendGraphColors;
            _imageColors = LpaSettings.Colors.ImageColors.Clone() as ScanImageColors;
            foreach (FieldInfo f in _imageFields) {
                _cbImageProperty.Items.Add(f.Name);
            }
            foreach (FieldInfo f in _trendFields) {
                _cbTrendProperty.Items.Add(f.Name);
            }
            _cbImageProperty.SelectedIndex = 0;
            _cbTrendProperty.SelectedIndex = 0;
            _cbImageProperty.SelectedIndexChanged += OnImagePropertyChanged;
            _cbTrendProperty.SelectedIndexChanged += OnTrendPropertyChanged;
            OnImagePropertyChanged(null, null);
            OnTrendPropertyChanged(null, null);
        }

        /// <summary>
        /// The default button is No. Fresh instances take each type's default colours, and the
        /// panels are refreshed to match the current selections.
        /// </summary>
        protected void OnDefaults(object sender, EventArgs e) {
            if (MessageBox.Show(_resetMessage, "WireScan.NET", MessageBoxButtons.YesNo,
             MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult
                  .Yes)
                return;

            _imageColors = new ScanImageColors();
            _trendColors = new TrendGraphColors();
            OnImagePropertyChanged(null, null);
            OnTrendPropertyChanged(null, null);
        }

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture) {
            _lblImageProperty.Text = resources.GetString("CC_ImageProperty", culture);
            _lblTrendProperty.Text = resources.GetString("CC_TrendProperty");
            _btnSave.Text = resources.GetString("CC_Save");
            _btnDefaults.Text = resources.GetString("CC_Defaults");
            _btnCancel.Text = resources.GetString("CC_Cancel");
            _resetMessage = resources.GetString("CC_MsgDefaults");
        }
        private void OnImagePropertyChanged(object sender, EventArgs e) {
            String tn = (string)_cbImageProperty.SelectedItem;
            Color c = (Color)_imageType.GetField(tn).GetValue(_imageColors);
            _pnlImageColor.BackColor = c;
            _imageType.GetField((string)_cbImageProperty.SelectedItem).SetValue(_imageColors, c);

        }
        private void OnTrendPropertyChanged(object sender, EventArgs e) {
            String tn = (string)_cbTrendProperty.SelectedItem;
            Color c = (Color)_trendType.GetField(tn).GetValue(_trendColors);
            _pnlTrendColor.BackColor = c;
            _trendType.GetField((string)_cbTrendProperty.SelectedItem).SetValue(_trendColors, c);
        }

    }
}
