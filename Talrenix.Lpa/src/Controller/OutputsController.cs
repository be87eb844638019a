/*
 * Edits the settings of one relay output: its mode, the wire it follows, its pulse delay and
 * duration, and whether it is normally open or closed. The constructor fills the combo boxes from
 * enum values and fixes the numeric limits. RefreshData loads one entry of a profile's or the
 * device's output array, using the 1-based output number. In single wire mode it also narrows the
 * wire list. Apply duplicates the stored settings, overlays the UI values, queues the result and
 * optionally writes all outputs. Changing the mode raises RelayModeChanged and enables the pulse
 * boxes only for pulsing modes.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;

using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;

#endregion

namespace Talrenix.Lpa.Controller {

    public class OutputsController : Controller {

        /// <summary>
        /// 1-based output number; array lookups use _number - 1.
        /// </summary>
        int _number;
        Label _lblDuration, _lblDelay, _lblMode, _lblWire;
        ComboBox _cmbMode, _cmbWire;
        NumericUpDown _numDelay, _numDuration;
        RadioButton _rdoStateNO, _rdoStateNC;
        GroupBox _grpExtraOptions;
        SortedDictionary<string, RelayMode> _dictRelayModes = new SortedDictionary<string, RelayMode>();
        SortedDictionary<string, WireNumber> _dictWires = new SortedDictionary<string, WireNumber>();

        public event EventHandler RelayModeChanged;

        public string OutputName { get { return _number.ToString(); } }
        public int OutputNumber { get { return _number; } }

        public OutputsController(LpaModel model, int number, Control parent) : base(model, parent) {
            // Fills the control fields from the parent; every field used below depends on this
            // running first.
            ReflectionCache.SetFields(this, parent);
            EnumKeyReader.ModifyStringDisplay(_cmbMode);
            EnumKeyReader.ModifyStringDisplay(_cmbWire);

            foreach (FieldInfo relayMode in ReflectionCache.GetEnumFields(typeof(RelayMode))) {
                _cmbMode.Items.Add(relayMode.GetValue(null));
            }
            // Chopper is offered nowhere in this combo, even though it is an enum value.
            _cmbMode.Items.Remove(RelayMode.Chopper);

            foreach (FieldInfo wireNumber in ReflectionCache.GetEnumFields(typeof(WireNumber))) {
                _cmbWire.Items.Add(wireNumber.GetValue(null));
            }

            _model = model;
            _number = number;
            SetNumbericUpDown(_numDelay, 1M, LpaLimits.RelayDelayMin, LpaLimits.RelayDelayMax, 0);
            SetNumbericUpDown(_numDuration, 1M, LpaLimits.RelayDurationMin, LpaLimits.RelayDurationMax, 0);
            // The index is set before the handler is attached, so building the form does not raise
            // RelayModeChanged.
            _cmbMode.SelectedIndex = 0;
            _cmbMode.SelectedIndexChanged += new EventHandler(OnRelayModeChanged);
            // must be last item in constructor
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        public override bool HasPrivileges {
            get { return LpaModel.State.CurrentUser.MachineConfig; }
        }
        
        /// <summary>
        /// Subscribers get a null EventArgs. The delay and duration boxes stay usable for every
        /// mode except Disabled, Learn and Ready.
        /// </summary>
        void OnRelayModeChanged(object sender, System.EventArgs e) {
            if (RelayModeChanged != null) {
                RelayModeChanged(this, null);
            }
            RelayMode mode = SelectedRelayMode;
            bool b = mode != RelayMode.Disabled && mode != RelayMode.Learn && mode != RelayMode.Ready;
            _numDelay.Enabled = b;
            _numDuration.Enabled = b;
        }

        /// <summary>
        /// Unboxes the selected item, so a selection is required.
        /// </summary>
        public RelayMode SelectedRelayMode {
            get { return (RelayMode)_cmbMode.SelectedItem; }
        }

        protected override void Translate(Talrenix.Utilities.ResourceManager resources) {
            _lblDelay.Text = resources.GetString("IS_Delay") + " (ms)";
            _lblDuration.Text = resources.GetString("IS_Duration") + " (ms)";
            _lblMode.Text = resources.GetString("IS_Mode");
            _lblWire.Text = resources.GetString("IS_Wire");
            _rdoStateNC.Text = resources.GetString("IS_NormallyClosed");
            _rdoStateNO.Text = resources.GetString("IS_NormallyOpen");            
        }

        /// <summary>
        /// Any state other than NormallyClosed shows as normally open.
        /// </summary>
        void RefreshRelayState(RelayState rs) {
            if (rs == RelayState.NormallyClosed) {
                _rdoStateNC.Checked = true;
            } else {
                _rdoStateNO.Checked = true;
            }
        }

        /// <summary>
        /// A profile is read at index _number - 1 with no null check. Device memory is used only
        /// when its entry is not null.
        /// </summary>
        public override void RefreshData(ILpaProfile profile = null) {
            OutputSettings os = null;

            if (profile != null) {
                os = profile.Outputs[_number - 1];
            } else if (_model.MemoryPeek.Outputs[_number - 1] != null) {
                os = _model.MemoryPeek.Outputs[_number - 1].Settings;
            }

            if (os != null) {
                _cmbMode.SelectedItem = os.OutputRelayMode;
                _cmbWire.SelectedItem = os.OutputWireNumber;
                // NumericUpDown throws if a stored delay or duration lies outside the limits set
                // in the constructor.
                _numDelay.Value = os.PulseDelay;
                _numDuration.Value = os.PulseDuration;
                RefreshRelayState(os.OutputRelayState);
            }            

            GlobalSettings gs = null;
            if (profile != null) { gs = profile.Global.Duplicate(); } 
            else if (_model.MemoryPeek.GlobalSettings != null) { gs = _model.MemoryPeek.GlobalSettings.Settings; }
            // In single wire mode the Both and Wire2 choices are removed and Wire1 is forced; they
            // are added back if the mode later turns to doubles.
            if (gs != null && !gs.DoubleInspection) {
                _cmbWire.Items.Remove(WireNumber.Both);
                _cmbWire.Items.Remove(WireNumber.Wire2);
                _cmbWire.SelectedItem = WireNumber.Wire1;
            } else if (gs != null && !_cmbWire.Items.Contains(WireNumber.Wire2)) {
                _cmbWire.Items.Clear();
                foreach (FieldInfo wireNumber in ReflectionCache.GetEnumFields(typeof(WireNumber))) {
                    _cmbWire.Items.Add(wireNumber.GetValue(null));
                }
                if (os != null) { _cmbWire.SelectedItem = os.OutputWireNumber; }
            }

            if (profile != null) {
                for (int i = 0; i < profile.Inputs.Length; i++) {
                    if (profile.Inputs[i] != null &&  profile.Inputs[i].Duplicate().InputMode == InputMode.FiringPulse) {
                        break;
                    }
                }
            } else {                
                for (int i = 0; i < _model.MemoryPeek.Inputs.Length; i++) {
                    if (_model.MemoryPeek.Inputs[i] != null &&  _model.MemoryPeek.Inputs[i].Settings.InputMode == InputMode.FiringPulse) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The Length check stops _number - 1 from running past the array. Work is done on a
        /// duplicate, so memory changes only through QueueWrite. IsApplyValid becomes true only
        /// after the queue and any device write both return None; the catch also swallows
        /// exceptions and leaves it false.
        /// </summary>
        public override void Apply(bool spawnThread, bool queueOnly) {
            IsApplyValid = false;
            try {
                if (_model.MemoryPeek.Outputs.Length >= _number && _model.MemoryPeek.Outputs[_number - 1] != null) {
                    OutputSettings os = _model.MemoryPeek.Outputs[_number - 1].Settings.Duplicate();
                    os.OutputNumber = _number;
                    os.OutputRelayState = _rdoStateNO.Checked ? RelayState.NormallyOpen : RelayState.NormallyClosed;
                    os.OutputRelayMode = (RelayMode)_cmbMode.SelectedItem;
                    os.OutputWireNumber = (WireNumber)_cmbWire.SelectedItem;
                    os.PulseDelay = (int)_numDelay.Value;
                    os.PulseDuration = (int)_numDuration.Value;
                    ErrorCode lsr = TriggerErrorOnApply(_model.QueueWrite(os));
                    if (lsr != ErrorCode.None) { return; }
                    if (!queueOnly) {
                        lsr = _model.WriteOutputs(spawnThread);
                        if (lsr != ErrorCode.None) { return; }
                    }
                    IsApplyValid = true;
                }                
            } catch { }
        }

        /// <summary>
        /// The mode is chosen by index, taken from the enum's numeric value, while the wire is
        /// chosen by item.
        /// </summary>
        public void ResetDefaults(int outputNumber) {
            OutputSettings os;
            LpaDefaults.GetOutputDefaults(outputNumber, out os);
            _cmbWire.SelectedItem = os.OutputWireNumber;
            _cmbMode.SelectedIndex = (byte)os.OutputRelayMode;
            _numDelay.Value = os.PulseDelay;
            _numDuration.Value = os.PulseDuration;
            RefreshRelayState(os.OutputRelayState);
        }

        /// <summary>
        /// Does nothing; output defaults need a number, so callers use the overload above.
        /// </summary>
        public override void ResetDefaults() { }
    }
} 
