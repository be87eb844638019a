using System;
using System.Text;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using System.Windows.Forms;

namespace Talrenix.Lpa.Controller
{
    /// <summary>
    /// <para>Tolerance controller that overrides <see cref="ToleranceController"/>. This controller modifies
    /// the window when displaying the seal no strip PCL.</para>
    /// </summary>
    public class SealNoStripToleranceController : ToleranceController
    {
        private CheckBox _chkSP;
        private CheckBox _chkWP;
        private NumericUpDown _numSP1;
        private NumericUpDown _numSP2;
        private NumericUpDown _numWP1;
        private NumericUpDown _numWP2;
        private PictureBox _picMode;

        /// <summary>
        /// <para>Creates a new seal no strip tolerance controller.</para>
        /// </summary>
        public SealNoStripToleranceController(LpaSet set, Control parent) : base(set, parent)
        {
            _numSP1.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
            _numSP2.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
            _numWP1.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numWP2.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));

            // Range 0 to ImageResolution times Scaler with step Scaler and 3 decimals; the stored
            // value is in units of Scaler, e.g. 16 units shows as 16 * Scaler.
            SetNumbericUpDown(_numSP1, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSP2, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numWP1, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numWP2, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            // Checkbox changes go through the base validation so the enabled state of the paired
            // boxes is checked.
            ListenToControlValidating(_chkSP);
            ListenToControlValidating(_chkWP);

            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// True if this controller has privileges to save values, otherwise false.
        /// </summary>
        public override bool HasPrivileges
        {
            // Only users with the Analysis right may save these tolerances.
            get { return LpaModel.State.CurrentUser.Analysis; }
        }

        /// <summary>
        /// Override the default translation in the tolerance controller.
        /// </summary>
        protected override void Translate(ResourceManager resources)
        {
            _chkSP.Text = resources.GetString("i_SP") + " (mm)";
            _chkWP.Text = resources.GetString("i_WP") + " (mm)";
        }

        /// <summary>
        /// Updates values and images.
        /// </summary>
        public override void RefreshData(ILpaProfile profile = null)
        {
            MeasurementsSettings m = null;
            // A profile's tolerances are used directly; the last measurement's settings are
            // duplicated so edits here do not alter the stored measurement.
            if (profile != null)
            {
                // If the profile is not null, use the profile for the tolerance settings
                m = profile.Tolerances;
            } 
            else 
            {
                // Otherwise, update the data from the last saved measurement
                LpaSetMemory lsm = _set.MemoryPeek;
                if (lsm.Measurements != null) m = lsm.Measurements.Settings.Duplicate();
            }

            // Always use the part colors
            PartColors pc = _set.ColoredParts;
            // Part colors come from the profile when one is given, otherwise from the set.
            if (profile != null) pc = profile.ColoredParts;

            // With no profile and no saved measurement the controls keep their current values.
            if (m != null)
            {
                UpdateAnalysisModeImage(m.AnalysisMode, pc);
                EnabledBits m_enabledBits = m.EnabledBits;
                _chkSP.Checked = m_enabledBits.SealPosition;
                _chkWP.Checked = m_enabledBits.WirePosition;
                // 16 * Scaler is the value used when the stored one cannot be shown, matching the
                // default in ResetDefaults.
                Controller.SetValue(_numSP1, m.SealPositionLower * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numSP2, m.SealPositionUpper * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numWP1, m.WirePositionLower * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numWP2, m.WirePositionUpper * Scaler, 16 * Scaler, Scaler);
                // Records the loaded values so later changes can be compared against them.
                SaveIndices();
            }
        }

        /// <summary>
        /// Resets tolerances to default settings.
        /// </summary>
        public override void ResetDefaults()
        {
            // Defaults check seal position only; wire position is off, and all limits are 16
            // units.
            _chkSP.Checked = true;
            _chkWP.Checked = false;
            _numSP1.Value = 16 * Scaler;
            _numSP2.Value = 16 * Scaler;
            _numWP1.Value = 16 * Scaler;
            _numWP2.Value = 16 * Scaler;
        }

        /// <summary>
        /// Copy contents of tolerances into this profile.
        /// </summary>
        protected override void CopySettingsInto(MeasurementsSettings m)
        {
            // Dividing by Scaler and truncating to Int32 turns the shown value back into stored
            // units, dropping any fraction.
            m.SealPositionLower = (Int32)(_numSP1.Value / Scaler);
            m.SealPositionUpper = (Int32)(_numSP2.Value / Scaler);
            m.WirePositionLower = (Int32)(_numWP1.Value / Scaler);
            m.WirePositionUpper = (Int32)(_numWP2.Value / Scaler);

            // Bits are cleared first so only the boxes still checked end up enabled, and the mode
            // is forced to SealNoStrip.
            m.EnabledBits.Clear();
            m.AnalysisMode = AnalysisMode.SealNoStrip;
            if (_chkSP.Checked) m.EnabledBits.SealPosition = true;
            if (_chkWP.Checked) m.EnabledBits.WirePosition = true;

            m.EnabledBits.ExcessiveInsul = false;
        }

        /// <summary>
        /// Get the list of checkboxes and min max combo boxes.
        /// </summary>
        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
        {
            checkboxes = new CheckBox[] { _chkSP, _chkWP };
            boxesMinus = new NumericUpDown[] { _numSP1, _numWP1 };
            boxesPlus = new NumericUpDown[] { _numSP2, _numWP2 };
        }
    }
}
