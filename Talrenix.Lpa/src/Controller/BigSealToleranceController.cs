/*
 * Binds the big seal tolerance controls of a tolerance window to a MeasurementsSettings object in
 * both directions. RefreshData reads tolerances from a profile, or from the set's last saved
 * measurement, into checkboxes and pairs of lower/upper numeric boxes. CopySettingsInto writes the
 * boxes back and marks the settings as big seal analysis. Position and length tolerances are held
 * as integers in the settings and shown multiplied by Scaler, while seal width and conductor area
 * are shown unscaled as percentages. ResetDefaults and SetBoxesAndCombos supply the base
 * ToleranceController with a default state and the control lists it works with.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    /// <summary>
    /// <para>Tolerance controller that overrides <see cref="ToleranceController"/>. This controller modifies
    /// the window when displaying the big seal PCL.</para>
    /// </summary>
    public class BigSealToleranceController : ToleranceController
    {
        private PictureBox _picMode;
        private CheckBox _chkSP;
        private CheckBox _chkCA;
        private CheckBox _chkWP;
        private CheckBox _chkSL;
        private CheckBox _chkFSW;
        private NumericUpDown _numSP1;
        private NumericUpDown _numSP2;
        private NumericUpDown _numCA1;
        private NumericUpDown _numCA2;
        private NumericUpDown _numWP1;
        private NumericUpDown _numWP2;
        private NumericUpDown _numSL1;
        private NumericUpDown _numSL2;
        private NumericUpDown _numSW1;
        private NumericUpDown _numSW2;


        /// <summary>
        /// <para>Creates a new big seal tolerance controller.</para>
        /// </summary>
        public BigSealToleranceController(LpaSet set, Control parent) : base(set, parent)
        {
            // Each lower/upper box pair is enabled only while its checkbox is checked, and the
            // seal width boxes follow the seal mismatch checkbox _chkFSW. The control fields are
            // never assigned in this class, so they must already be filled when the base
            // constructor returns, or these lines throw.
            _numSP1.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
            _numSP2.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
            _numCA1.DataBindings.Add(GetBinding("Enabled", _chkCA, "Checked"));
            _numCA2.DataBindings.Add(GetBinding("Enabled", _chkCA, "Checked"));
            _numSL1.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
            _numSL2.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
            _numWP1.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numWP2.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numSW1.DataBindings.Add(GetBinding("Enabled", _chkFSW, "Checked"));
            _numSW2.DataBindings.Add(GetBinding("Enabled", _chkFSW, "Checked"));

            // The length boxes get bounds built from Scaler and the set's image resolution, with 3
            // as the last argument, to fit the scaled millimetre values. The percentage boxes
            // below use the fixed arguments 1, 1, 255, 0.
            SetNumbericUpDown(_numSP1, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSP2, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numWP1, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numWP2, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSL1, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSL2, 0, Scaler, (Decimal)_set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(_numSW1, 1, 1, 255, 0);
            SetNumbericUpDown(_numSW2, 1, 1, 255, 0);
            SetNumbericUpDown(_numCA1, 1, 1, 255, 0);
            SetNumbericUpDown(_numCA2, 1, 1, 255, 0);
            
            ListenToControlValidating(_chkSP);
            ListenToControlValidating(_chkSL);
            ListenToControlValidating(_chkWP);
            ListenToControlValidating(_chkCA);
            ListenToControlValidating(_chkFSW);

            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// True if this controller has privileges to save values, otherwise false.
        /// </summary>
        public override bool HasPrivileges
        {
            // Saving is allowed only when the signed-in user has the Analysis flag set.
            get { return LpaModel.State.CurrentUser.Analysis; }
        }

        private void OnSealOrienChanged(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Override the default translation in the tolerance controller.
        /// </summary>
        protected override void Translate(ResourceManager resources)
        {
            // Length labels get a millimetre suffix and the two percentage tolerances get a
            // percent suffix, matching how their boxes are scaled.
            _chkSL.Text = resources.GetString("i_SL") + " (mm)";
            _chkSP.Text = resources.GetString("i_SP") + " (mm)";
            _chkWP.Text = resources.GetString("i_WP") + " (mm)";
            _chkCA.Text = resources.GetString("i_WS") + " (%)";
            _chkFSW.Text = resources.GetString("i_SW") + " (%)";
        }

        /// <summary>
        /// Updates values and images.
        /// </summary>
        public override void RefreshData(ILpaProfile profile = null)
        {
            MeasurementsSettings m = null;
            if (profile != null) 
            {
                // If the profile is not null, use the profile for the tolerance settings
                m = profile.Tolerances;
            } 
            else 
            {
                // Otherwise, update the data from the last saved measurement
                LpaSetMemory lsm = _set.MemoryPeek;
                // Settings from memory are taken through Duplicate(), while a profile's Tolerances
                // object is used as it is. If no measurement has been saved, m stays null.
                if (lsm.Measurements != null) m = lsm.Measurements.Settings.Duplicate();
            }

            // Always use the part colors
            PartColors pc = _set.ColoredParts;
            // Colors come from the profile when one is given, otherwise from the set.
            if (profile != null) pc = profile.ColoredParts;

            // With no settings found, the controls keep their current values and SaveIndices is
            // not called.
            if (m != null)
            {
                UpdateAnalysisModeImage(m.AnalysisMode, pc);
                EnabledBits m_enabledBits = m.EnabledBits;
                OtherBits m_otherBits = m.OtherBits;
                _chkSP.Checked = m_enabledBits.SealPosition;
                _chkWP.Checked = m_enabledBits.WirePosition;
                _chkSL.Checked = m_enabledBits.StripLength;
                _chkCA.Checked = m_enabledBits.ConductorArea;
                _chkFSW.Checked = m_otherBits.CheckSealMismatch;
                // Stored integers are shown multiplied by Scaler. The third argument to SetValue
                // equals the value ResetDefaults uses: 16 * Scaler for lengths and 50 for
                // percentages.
                Controller.SetValue(_numSP1, m.SealPositionLower * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numSP2, m.SealPositionUpper * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numWP1, m.WirePositionLower * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numWP2, m.WirePositionUpper * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numSL1, m.StripLengthLower * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numSL2, m.StripLengthUpper * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(_numSW1, m.SealWidthLower, 50, 1);
                Controller.SetValue(_numSW2, m.SealWidthUpper, 50, 1);
                Controller.SetValue(_numCA1, m.ConductorAreaLower, 50, 1);
                Controller.SetValue(_numCA2, m.ConductorAreaUpper, 50, 1);
                SaveIndices();
            }
        }

        /// <summary>
        /// Resets tolerances to default settings.
        /// </summary>
        public override void ResetDefaults()
        {
            // By default every check is on except wire position, lengths are 16 in stored units
            // and percentages are 50.
            _chkSP.Checked = true;
            _chkWP.Checked = false;
            _chkSL.Checked = true;
            _chkCA.Checked = true;
            _chkFSW.Checked = true;
            _numSP1.Value = 16 * Scaler;
            _numSP2.Value = 16 * Scaler;
            _numWP1.Value = 16 * Scaler;
            _numWP2.Value = 16 * Scaler;
            _numSL1.Value = 16 * Scaler;
            _numSL2.Value = 16 * Scaler;
            _numSW1.Value = 50;
            _numSW2.Value = 50;
            _numCA1.Value = 50;
            _numCA2.Value = 50;
        }

        /// <summary>
        /// Copy contents of tolerances into this profile.
        /// </summary>
        protected override void CopySettingsInto(MeasurementsSettings m)
        {
            // Dividing by Scaler reverses the display scaling, and the Int32 cast truncates toward
            // zero. The default 16 * Scaler therefore becomes 16 again, and any fraction below one
            // stored unit is dropped.
            m.SealPositionLower = (Int32)(_numSP1.Value / Scaler);
            m.SealPositionUpper = (Int32)(_numSP2.Value / Scaler);
            m.WirePositionLower = (Int32)(_numWP1.Value / Scaler);
            m.WirePositionUpper = (Int32)(_numWP2.Value / Scaler);
            m.StripLengthLower = (Int32)(_numSL1.Value / Scaler);
            m.StripLengthUpper = (Int32)(_numSL2.Value / Scaler);
            m.SealWidthLower = (Int32)_numSW1.Value;
            m.SealWidthUpper = (Int32)_numSW2.Value;
            m.ConductorAreaLower = (Int32)_numCA1.Value;
            m.ConductorAreaUpper = (Int32)_numCA2.Value;

            // Clearing first means only the checked tolerances end up enabled. The seal mismatch
            // flag lives in OtherBits and is assigned directly, so it is both set and cleared
            // here.
            m.EnabledBits.Clear();
            // The mode is set to BigSeal whatever mode the settings held before.
            m.AnalysisMode = AnalysisMode.BigSeal;
            if (_chkSP.Checked) m.EnabledBits.SealPosition = true;
            if (_chkWP.Checked) m.EnabledBits.WirePosition = true;
            if (_chkSL.Checked) m.EnabledBits.StripLength = true;
            if (_chkCA.Checked) m.EnabledBits.ConductorArea = true;
            m.OtherBits.CheckSealMismatch = _chkFSW.Checked;

            // Big seal only
            m.EnabledBits.ExcessiveInsul = false;
        }

        /// <summary>
        /// Gives the base class the controls it works with. Index i of boxesMinus and boxesPlus are
        /// the lower and upper box of the same tolerance, so the two arrays must be kept in the
        /// same order.
        /// </summary>
        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
        {
            checkboxes = new CheckBox[] { _chkSL, _chkSP, _chkWP, _chkCA };
            boxesMinus = new NumericUpDown[] { _numSL1, _numSP1, _numCA1, _numWP1, _numSW1 };
            boxesPlus = new NumericUpDown[] { _numSL2, _numSP2, _numCA2, _numWP2, _numSW2 };
        }
    }
}
