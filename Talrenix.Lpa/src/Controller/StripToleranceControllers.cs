/*
 * Two tolerance editors move a set's measurement tolerances into check boxes and up-down boxes and
 * back. One serves no-strip analysis with a wire-position range only. The other serves strip
 * analysis with wire position, strip length and conductor area. RefreshData fills the controls
 * from a profile or from a copy of the set's last memory, ResetDefaults restores fixed values, and
 * CopySettingsInto writes the controls into a MeasurementsSettings. Lengths are shown multiplied
 * by Scaler and stored divided by it, and the data bindings keep each range box enabled only while
 * its check box is ticked.
 */
using System.Windows.Forms;
using Talrenix.Lpa;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Controller;

namespace Talrenix.Lpa.Controller
{
#region NoStripToleranceController

    /// <summary>
    /// Edits the wire-position tolerance for the NoStrip analysis mode.
    /// </summary>
    public class NoStripToleranceController : ToleranceController 
    {
        //= Designer
        private System.Windows.Forms.CheckBox _chkWP;
        private System.Windows.Forms.NumericUpDown _numWP1;
        private System.Windows.Forms.NumericUpDown _numWP2;

        private System.Windows.Forms.PictureBox _picMode;

        public NoStripToleranceController(LpaSet set, Control parent)
            : base(set, parent)
        {
            // Create bindings
            _numWP1.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numWP2.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));

            // The arguments here scale with both Scaler and the set's ImageResolution, so the
            // limits are in displayed units.
            SetNumbericUpDown(this._numWP1, 0, Scaler, _set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(this._numWP2, 0, Scaler, _set.ImageResolution * Scaler, 3);

            // Only the check box is registered; its boxes are tied to it through the Enabled
            // bindings above.
            ListenToControlValidating(_chkWP);

            // Sets the label texts once, at construction, with the current resource culture.
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        public override bool HasPrivileges
        {
            get
            {
                // Editing is allowed only while the current user has the Analysis right.
                return LpaModel.State.CurrentUser.Analysis;
            }
        }
        
        protected override void Translate(ResourceManager resources)
        {
            // The unit is appended after the lookup, so the resource string holds only the name.
            this._chkWP.Text = resources.GetString("i_WP") + " (mm)";
        }

        /// <summary>
        /// With a profile, its own Tolerances and ColoredParts are shown. Without one, the editor
        /// shows a duplicate of the last memory's settings and the set's colours. If the memory
        /// holds no measurements, the controls keep their values and SaveIndices is not called.
        /// </summary>
        public override void RefreshData(ILpaProfile profile = null)
        {
            MeasurementsSettings tolerance = null;
            PartColors colors;

            if (profile != null)
            {
                tolerance = profile.Tolerances;
            }
            else
            {
                LpaSetMemory mem = _set.MemoryPeek;
                if (mem.Measurements != null)
                {
                    tolerance = (MeasurementsSettings)mem.Measurements.Settings.Duplicate();
                }
            }

            colors = _set.ColoredParts;
            // A profile's part colours take precedence, matching the tolerance source chosen
            // above.
            if (profile != null)
                colors = profile.ColoredParts;

            if (tolerance != null)
            {
                UpdateAnalysisModeImage(tolerance.AnalysisMode, colors);

                EnabledBits enabledbits = tolerance.EnabledBits;
                OtherBits otherbits = tolerance.OtherBits;

                this._chkWP.Checked = enabledbits.WirePosition;
                // Stored limits are whole units; multiplying by Scaler gives the displayed value.
                // 16 * Scaler is the same value ResetDefaults uses.
                Controller.SetValue(this._numWP1, tolerance.WirePositionLower * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(this._numWP2, tolerance.WirePositionUpper * Scaler, 16 * Scaler, Scaler);

                // Reached only after the controls were filled from actual settings.
                SaveIndices();
            }
        }

        public override void ResetDefaults()
        {
            this._chkWP.Checked = false;

            // 16 * Scaler reads back as 16 in CopySettingsInto.
            this._numWP1.Value = 16 * Scaler;
            this._numWP2.Value = 16 * Scaler;
        }

        protected override void CopySettingsInto(MeasurementsSettings m)
        {
            // Dividing by Scaler undoes the display scaling and the cast truncates. A box showing
            // 16 * Scaler stores 16, and any remainder below one unit is dropped.
            m.WirePositionLower = (int)(this._numWP1.Value / Scaler);
            m.WirePositionUpper = (int)(this._numWP2.Value / Scaler);

            // Clear runs after the limits are written, so limits are stored even when their check
            // box is off; only the enable bits say which limits apply.
            m.EnabledBits.Clear();
            // Fixes the mode, so settings copied from this editor always describe no-strip
            // analysis.
            m.AnalysisMode = AnalysisMode.NoStrip;

            // Bits are only set here, never cleared, which is why Clear must come first.
            if (this._chkWP.Checked) m.EnabledBits.WirePosition = true;
            m.EnabledBits.ExcessiveInsul = false;
        }

        /// <summary>
        /// Hands out the controls by role: lower-bound boxes in boxesMinus and upper-bound boxes in
        /// boxesPlus, at matching indices.
        /// </summary>
        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
        {
            checkboxes = new CheckBox[]
            {
                this._chkWP
            };

            boxesMinus = new NumericUpDown[]
            {
                this._numWP1,
            };

            boxesPlus = new NumericUpDown[]
            {
                this._numWP2,
            };
        }
    }
#endregion

#region StripToleranceController

    /// <summary>
    /// Edits the strip-mode tolerances: wire position and strip length in scaled millimetres, and
    /// conductor area in whole percent.
    /// </summary>
    public class StripToleranceController : ToleranceController 
    {
        //= Designer
        private System.Windows.Forms.NumericUpDown _numWP1;
        private System.Windows.Forms.NumericUpDown _numWP2;
        private System.Windows.Forms.NumericUpDown _numSL1;
        private System.Windows.Forms.NumericUpDown _numSL2;
        private System.Windows.Forms.NumericUpDown _numCA1;
        private System.Windows.Forms.NumericUpDown _numCA2;
        
        private System.Windows.Forms.CheckBox _chkWP;
        private System.Windows.Forms.CheckBox _chkCA;
        private System.Windows.Forms.CheckBox _chkSL;
        private System.Windows.Forms.CheckBox _chkEns;

        public StripToleranceController(LpaSet set, Control parent)
            : base(set, parent)
        {
            // Create bindings
            _numWP1.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numWP2.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numSL1.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
            _numSL2.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
            _numCA1.DataBindings.Add(GetBinding("Enabled", _chkCA, "Checked"));
            _numCA2.DataBindings.Add(GetBinding("Enabled", _chkCA, "Checked"));

            SetNumbericUpDown(this._numWP1, 0, Scaler, _set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(this._numWP2, 0, Scaler, _set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(this._numSL1, 0, Scaler, _set.ImageResolution * Scaler, 3);
            SetNumbericUpDown(this._numSL2, 0, Scaler, _set.ImageResolution * Scaler, 3);
            // Conductor-area boxes get fixed arguments instead of Scaler-based ones, because their
            // values are stored unscaled.
            SetNumbericUpDown(this._numCA1, 1, 1, 255, 0);
            SetNumbericUpDown(this._numCA2, 1, 1, 255, 0);

            // _chkEns is not registered and has no boxes bound to it.
            ListenToControlValidating(_chkWP);
            ListenToControlValidating(_chkSL);
            ListenToControlValidating(_chkCA);

            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        public override bool HasPrivileges
        {
            get
            {
                return LpaModel.State.CurrentUser.Analysis;
            }
        }

        protected override void Translate(ResourceManager resources)
        {
            this._chkWP.Text = resources.GetString("i_WP") + " (mm)";
            this._chkSL.Text = resources.GetString("i_SL") + " (mm)";
            this._chkCA.Text = resources.GetString("i_WS") + " (%)";
        }

        public override void RefreshData(ILpaProfile profile = null)
        {
            MeasurementsSettings tolerance = null;
            PartColors colors;

            if (profile != null)
            {
                tolerance = profile.Tolerances;
            }
            else
            {
                LpaSetMemory mem = _set.MemoryPeek;
                if (mem.Measurements != null)
                {
                    tolerance = (MeasurementsSettings)mem.Measurements.Settings.Duplicate();
                }
            }

            colors = _set.ColoredParts;
            if (profile != null)
                colors = profile.ColoredParts;

            if (tolerance != null)
            {
                UpdateAnalysisModeImage(tolerance.AnalysisMode, colors);

                EnabledBits enabledbits = tolerance.EnabledBits;

                this._chkWP.Checked = enabledbits.WirePosition;
                this._chkSL.Checked = enabledbits.StripLength;
                this._chkCA.Checked = enabledbits.ConductorArea;
                // _chkEns is unchecked on every refresh, whatever the settings hold, and
                // CopySettingsInto never reads it.
                this._chkEns.Checked = false;

                Controller.SetValue(this._numWP1, tolerance.WirePositionLower * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(this._numWP2, tolerance.WirePositionUpper * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(this._numSL1, tolerance.StripLengthLower * Scaler, 16 * Scaler, Scaler);
                Controller.SetValue(this._numSL2, tolerance.StripLengthUpper * Scaler, 16 * Scaler, Scaler);
                // Conductor area uses a factor of 1, so shown and stored values are equal; 50
                // matches ResetDefaults.
                Controller.SetValue(this._numCA1, tolerance.ConductorAreaLower, 50, 1);
                Controller.SetValue(this._numCA2, tolerance.ConductorAreaUpper, 50, 1);

                SaveIndices();
            }
        }

        public override void ResetDefaults()
        {
            this._chkWP.Checked = false;
            // Strip length and conductor area start enabled, and wire position starts disabled.
            this._chkSL.Checked = true;
            this._chkCA.Checked = true;
            this._chkEns.Checked = false;

            this._numSL1.Value = 16 * Scaler;
            this._numSL2.Value = 16 * Scaler;
            this._numWP1.Value = 16 * Scaler;
            this._numWP2.Value = 16 * Scaler;
            this._numCA1.Value = 50;
            this._numCA2.Value = 50;
        }

        protected override void CopySettingsInto(MeasurementsSettings m)
        {
            m.StripLengthLower = (int)(this._numSL1.Value / Scaler);
            m.StripLengthUpper = (int)(this._numSL2.Value / Scaler);
            m.WirePositionLower = (int)(this._numWP1.Value / Scaler);
            m.WirePositionUpper = (int)(this._numWP2.Value / Scaler);
            // No Scaler division here: a box showing 50 stores 50.
            m.ConductorAreaLower = (int)(this._numCA1.Value);
            m.ConductorAreaUpper = (int)(this._numCA2.Value);

            // As in the no-strip editor, all limits are written before the bits are cleared and
            // only the ticked ranges are re-enabled.
            m.EnabledBits.Clear();
            m.AnalysisMode = AnalysisMode.Strip;

            if (this._chkWP.Checked) m.EnabledBits.WirePosition = true;
            if (this._chkSL.Checked) m.EnabledBits.StripLength = true;
            if (this._chkCA.Checked) m.EnabledBits.ConductorArea = true;
            // ExcessiveInsul is forced off whatever the check boxes say.
            m.EnabledBits.ExcessiveInsul = false;
        }

        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
        {
            // The first three check boxes follow the SL, CA, WP order of both box arrays; _chkEns
            // is a fourth entry with no boxes.
            checkboxes = new CheckBox[]
            {
                this._chkSL,
                this._chkCA,
                this._chkWP,
                this._chkEns,
            };

            boxesMinus = new NumericUpDown[]
            {
                this._numSL1,
                this._numCA1,
                this._numWP1,
            };
            boxesPlus = new NumericUpDown[] 
            { 
                this._numSL2, 
                this._numCA2,
                this._numWP2,
            };
        }
    }
#endregion
}
