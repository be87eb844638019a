/*
 * Lets the user pick one analysis mode for a wire set from a group of radio buttons and writes
 * that choice into the set's measurement settings. RefreshData checks the button that matches the
 * mode held in a profile's tolerances or, failing that, in the set's memory. CopySettingsInto maps
 * the checked button back to a mode, pins fixed tolerance values for modes that skip some checks,
 * and then calls EnableAnalysis. ApplyWorker runs that copy on the settings object held in memory
 * and raises the set's pending flags; it writes nothing to the device itself.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Controller;

#endregion

namespace Talrenix.Lpa.Controller {

    /// <summary>
    /// The radio buttons are used straight after the base constructor returns, so they must be
    /// populated by then.
    /// </summary>
    public class InspectionModeController : ToleranceController {

        RadioButton _rdoSealStrip, _rdoStrip, _rdoSeal, _rdoOverLen, _rdoSlug, _rdoNoStrip, _rdoSealNoStrip, _rdoBigSeal;

        /// <summary>
        /// Each button is passed to ListenToControlValidating so that changing it goes through the
        /// base class's validation handling; the strings are then set in the current culture.
        /// </summary>
        public InspectionModeController(LpaSet set, Control parent) : base (set, parent) {
            ListenToControlValidating(_rdoSealStrip);
            ListenToControlValidating(_rdoStrip);
            ListenToControlValidating(_rdoSeal);
            ListenToControlValidating(_rdoOverLen);
            ListenToControlValidating(_rdoSlug);
            ListenToControlValidating(_rdoNoStrip);
            ListenToControlValidating(_rdoSealNoStrip);
            ListenToControlValidating(_rdoBigSeal);
            // The same resource key that OnDefaults shows in its confirmation box.
            ResetMsgKey = "IR_MsgDefaults";
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Only users with the Analysis permission may change the mode.
        /// </summary>
        public override bool HasPrivileges {
            get { return LpaModel.State.CurrentUser.Analysis; }
        }

        /// <summary>
        /// The No button is the default (Button2), so pressing Enter does not reset anything; Yes
        /// only changes the radio buttons and applies nothing.
        /// </summary>
        protected override void OnDefaults(object sender, EventArgs e) {
            if (MessageBox.Show(LpaOps.RM.GetString("IR_MsgDefaults"), "WireScan.NET", MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
                ResetDefaults();
            }
        }

        /// <summary>
        /// A profile, when given, wins over device memory. If neither supplies settings, the
        /// buttons keep their current state.
        /// </summary>
        public override void RefreshData(ILpaProfile profile = null) {
            MeasurementsSettings ms = null;
            if (profile != null) { ms = profile.Tolerances; } 
            else if (_set.MemoryPeek.Measurements != null) { ms = _set.MemoryPeek.Measurements.Settings; }

            if (ms != null) {
                // The default branch covers OverLength and any mode value not listed, so some
                // button is always checked when settings exist.
                switch (ms.AnalysisMode) {
                    case AnalysisMode.SealStrip:
                        _rdoSealStrip.Checked = true;
                        break;
                    case AnalysisMode.Strip:
                        _rdoStrip.Checked = true;
                        break;
                    case AnalysisMode.Seal:
                        _rdoSeal.Checked = true;
                        break;
                    case AnalysisMode.StripSlug:
                        _rdoSlug.Checked = true;
                        break;
                    case AnalysisMode.NoStrip:
                        _rdoNoStrip.Checked = true;
                        break;
                    case AnalysisMode.SealNoStrip:
                        _rdoSealNoStrip.Checked = true;
                        break;
                    case AnalysisMode.BigSeal:
                        _rdoBigSeal.Checked = true;
                        break;
                    default:
                        _rdoOverLen.Checked = true;
                        break;
                }
            }            
        }

        /// <summary>
        /// Seal plus Strip is the default mode. Only the UI changes here; CopySettingsInto picks it
        /// up on the next apply.
        /// </summary>
        public override void ResetDefaults() {
            _rdoSealStrip.Checked = true;
        }

        /// <summary>
        /// The branches are tested in order and the first checked button wins. The final else
        /// stands for the Seal button, so it is also the result if no button is checked. Most modes
        /// overwrite the tolerances they do not inspect with the fixed values 16 and 50, and leave
        /// the others untouched.
        /// </summary>
        protected override void CopySettingsInto(MeasurementsSettings ms) {
            if (_rdoSealStrip.Checked) {
                ms.AnalysisMode = AnalysisMode.SealStrip;             
                // Only Seal plus Strip carries the auto-learn flag across, taken from the registry
                // entry for this wire.
                ms.OtherBits.AutoLearnEnable = _model.Registry.Sets[WireIndex].IsAutoLearn;
            } else if (_rdoOverLen.Checked) {
                ms.AnalysisMode = AnalysisMode.OverLength;
                ms.WirePositionLower = 16;
                ms.WirePositionUpper = 16;
                ms.SealPositionLower = 16;
                ms.SealPositionUpper = 16;
            } else if (_rdoSlug.Checked) {                
                ms.AnalysisMode = AnalysisMode.StripSlug;
            } else if (_rdoStrip.Checked) {
                ms.AnalysisMode = AnalysisMode.Strip;
                ms.SealPositionLower = 16;
                ms.SealPositionUpper = 16;
            } else if (_rdoNoStrip.Checked) {
                ms.AnalysisMode = AnalysisMode.NoStrip;
                ms.SealPositionLower = 16;
                ms.SealPositionUpper = 16;
                ms.ConductorAreaLower = 50;
                ms.ConductorAreaUpper = 50;
                ms.StripLengthLower = 16;
                ms.StripLengthUpper = 16;
            } else if (_rdoSealNoStrip.Checked) {
                ms.AnalysisMode = AnalysisMode.SealNoStrip;
                ms.ConductorAreaLower = 50;
                ms.ConductorAreaUpper = 50;
                ms.StripLengthLower = 16;
                ms.StripLengthUpper = 16;
            } else if (_rdoBigSeal.Checked) {
                ms.AnalysisMode = AnalysisMode.BigSeal;
                ms.WirePositionLower = 16;
                ms.WirePositionUpper = 16;
                ms.SealPositionLower = 16;
                ms.SealPositionUpper = 16;
                ms.StripLengthLower = 16;
                ms.StripLengthUpper = 16;
            } else {
                ms.AnalysisMode = AnalysisMode.Seal;
                ms.ConductorAreaLower = 50;
                ms.ConductorAreaUpper = 50;
                ms.StripLengthLower = 16;
                ms.StripLengthUpper = 16;
                ms.WirePositionLower = 16;
                ms.WirePositionUpper = 16;
            }
            // Runs after AnalysisMode is set so the enabled bits match the mode just chosen.
            EnableAnalysis(ms.EnabledBits, ms.AnalysisMode);
        }

        /// <summary>
        /// spawnThread and queueOnly are ignored. The live settings object in memory is changed in
        /// place, not a duplicate, and the two flags leave the actual write to other code.
        /// </summary>
        protected override void ApplyWorker(bool spawnThread, bool queueOnly) {
            MeasurementsSettings ms = _set.MemoryPeek.Measurements.Settings;
            CopySettingsInto(ms);
            _set.AnalysisSettingApplied = true;
            _set.SettingChangesPending = true;
        }

        protected override void Translate(ResourceManager resources) {
            _rdoStrip.Text = resources.GetString("IR_StripOnly");
            _rdoSeal.Text = resources.GetString("IR_SealOnly");
            _rdoSealStrip.Text = resources.GetString("IR_SealStrip");
            _rdoOverLen.Text = resources.GetString("IR_OverLength");
            _rdoSlug.Text = resources.GetString("IR_PartialStrip");
            _rdoNoStrip.Text = resources.GetString("IR_NoStrip");
            _rdoSealNoStrip.Text = resources.GetString("IR_SealNoStrip");
            _rdoBigSeal.Text = resources.GetString("IR_BigSeal");
        }

        /// <summary>
        /// All three outputs are null because this controller has no numeric tolerance boxes or
        /// checkboxes.
        /// </summary>
        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes) {
            boxesMinus = null;
            boxesPlus = null;
            checkboxes = null;
        }
    }
}
