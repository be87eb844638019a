/*
 * Edits seal tolerances for a wire set: seal position, seal length and seal width, each with a
 * lower and an upper box. Two checkboxes turn checks on or off and, through data bindings, enable
 * the matching boxes. Position and length appear in millimetres as raw values times Scaler, and
 * CopySettingsInto divides them back. CopySettingsInto always sets the mode to Seal and clears the
 * enabled bits first.
 */
#region Using Directives

using System.Windows.Forms;

using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Controller;

#endregion

namespace Talrenix.Lpa.Controller {
    public class SealToleranceController : ToleranceController {

        CheckBox _chkSP, _chkSLL;
        Label _lblSealLength, _lblSealWidth;
        NumericUpDown _numSP1, _numSP2, _numSLL1, _numSLL2, _numSW1, _numSW2;
        PictureBox _picMode;

        /// <summary>
        /// The width boxes are bound to the seal length checkbox, so one checkbox enables four
        /// boxes.
        /// </summary>
        public SealToleranceController(LpaSet set, Control parent) : base (set, parent) {
            _numSP1.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
            _numSP2.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
            _numSLL1.DataBindings.Add(GetBinding("Enabled", _chkSLL, "Checked"));
            _numSLL2.DataBindings.Add(GetBinding("Enabled", _chkSLL, "Checked"));
            _numSW1.DataBindings.Add(GetBinding("Enabled", _chkSLL, "Checked"));
            _numSW2.DataBindings.Add(GetBinding("Enabled", _chkSLL, "Checked"));

            // The scaled boxes get limits of Scaler and ImageResolution times Scaler, in
            // millimetres with three decimals. The width boxes get whole-number limits of 1 to
            // 255.
            SetNumbericUpDown(_numSP1, 0M, Scaler, _set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSP2, 0M, Scaler, _set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSLL1, 0M, Scaler, _set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSLL2, 0M, Scaler, _set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSW1, 1M, 1M, 255M, 0);
            SetNumbericUpDown(_numSW2, 1M, 1M, 255M, 0);

            ListenToControlValidating(_chkSP);
            ListenToControlValidating(_chkSLL);
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        public override bool HasPrivileges {
            get { return LpaModel.State.CurrentUser.Analysis; }
        }

        protected override void Translate(Talrenix.Utilities.ResourceManager resources) {
            _chkSP.Text = resources.GetString("i_SP") + " (mm)";
            _chkSLL.Text = resources.GetString("i_SealMismatch") + " (mm)";
            _lblSealLength.Text = resources.GetString("i_SLL") + " (mm)";
            _lblSealWidth.Text = resources.GetString("i_SW") + " (%)";
        }

        /// <summary>
        /// Memory settings are duplicated so that refreshing never touches the live object. A
        /// profile's part colours replace the set's colours for the mode image.
        /// </summary>
        public override void RefreshData(ILpaProfile profile = null) {
            MeasurementsSettings ms = null;
            PartColors pc;
            if (profile != null) { ms = profile.Tolerances; } 
            else {
                LpaSetMemory lsm = _set.MemoryPeek;
                if (lsm.Measurements != null) {
                    ms = lsm.Measurements.Settings.Duplicate();
                }
            }
            pc = _set.ColoredParts;
            if (profile != null) { pc = profile.ColoredParts; }
            if (ms != null) {
                UpdateAnalysisModeImage(ms.AnalysisMode, pc);
                EnabledBits eb = ms.EnabledBits;
                _chkSP.Checked = eb.SealPosition;
                _chkSLL.Checked = ms.OtherBits.CheckSealMismatch;
                // Raw values are multiplied by Scaler for display; 16 and 10 are the same values
                // that ResetDefaults uses.
                SetValue(_numSP1, ms.SealPositionLower * Scaler, 16 * Scaler, Scaler);
                SetValue(_numSP2, ms.SealPositionUpper * Scaler, 16 * Scaler, Scaler);
                SetValue(_numSLL1, ms.SealLengthLower * Scaler, 10 * Scaler, Scaler);
                SetValue(_numSLL2, ms.SealLengthUpper * Scaler, 10 * Scaler, Scaler);
                SetValue(_numSW1, ms.SealWidthLower, 50, 1);
                SetValue(_numSW2, ms.SealWidthUpper, 50, 1);
                // Runs only after a successful load, when the boxes hold the loaded values.
                SaveIndices();
            }
        }

        public override void ResetDefaults() {            
            _chkSP.Checked = true;
            _numSP1.Value = 16 * Scaler;
            _numSP2.Value = 16 * Scaler;
            _chkSLL.Checked = true;
            _numSLL1.Value = 10 * Scaler;
            _numSLL2.Value = 10 * Scaler;
            _numSW1.Value = 50;
            _numSW2.Value = 50;
        }

        /// <summary>
        /// The int cast truncates the scaled value. For example, with a Scaler of 0.1 a box showing
        /// 1.65 gives 16.5, which is stored as 16.
        /// </summary>
        protected override void CopySettingsInto(MeasurementsSettings m) {
            m.SealPositionLower = (int)(_numSP1.Value / Scaler);
            m.SealPositionUpper = (int)(_numSP2.Value / Scaler);
            m.SealLengthLower = (int)(_numSLL1.Value / Scaler);
            m.SealLengthUpper = (int)(_numSLL2.Value / Scaler);
            m.SealWidthLower = (int)_numSW1.Value;
            m.SealWidthUpper = (int)_numSW2.Value;
            // The bits are cleared before this controller's own flag is set, so other enabled bits
            // from earlier calls do not survive.
            m.EnabledBits.Clear();
            m.AnalysisMode = AnalysisMode.Seal;
            m.EnabledBits.SealPosition = _chkSP.Checked;
            m.OtherBits.CheckSealMismatch = _chkSLL.Checked;
        }

        /// <summary>
        /// Lower and upper boxes pair up by array index: position, then length, then width. Only
        /// two checkboxes are listed for three pairs.
        /// </summary>
        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes) {
            checkboxes = new CheckBox[] { _chkSP, _chkSLL };
            boxesMinus = new NumericUpDown[] { _numSP1, _numSLL1, _numSW1 };
            boxesPlus = new NumericUpDown[] { _numSP2, _numSLL2, _numSW2 };
        }
    }
} 
