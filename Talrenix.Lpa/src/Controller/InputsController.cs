/*
 * Binds one numbered device input to a pair of combo boxes, one for its active edge and one for
 * its mode, and moves values between those boxes and InputSettings objects. RefreshData fills the
 * boxes from a loaded profile or from the model's memory snapshot. ResetDefaults(int) fills them
 * from LpaDefaults. Apply copies the box selections onto a duplicate of the input's memory
 * settings, queues it on the model, and writes the inputs unless only queuing is asked. The input
 * number is 1-based and picks array slot number - 1 in every lookup.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    public class InputsController : Talrenix.Lpa.Controller.Controller
    {
        // Designer
        private System.Windows.Forms.ComboBox _cmbInput1EdgeMode;
        private System.Windows.Forms.Label _lblInput1EdgeMode;
        private System.Windows.Forms.ComboBox _cmbInput1EdgeActive;
        private System.Windows.Forms.Label _lblInput1EdgeActive;

        private int _number;

        public bool FiringPulse { get; set; }

        public string InputName
        { get { return this._number.ToString(); } }

        public int InputNum
        { get { return this._number; } }

        public InputsController(LpaModel model, int number, Control parent)
            : base(model, parent)
        {
            try
            {
                // Must run before anything else here, because the combo boxes and labels used
                // below are not assigned anywhere else in this class.
                ReflectionCache.SetFields(this, parent);
            
                EnumKeyReader.ModifyStringDisplay(this._cmbInput1EdgeMode);
                EnumKeyReader.ModifyStringDisplay(this._cmbInput1EdgeActive);

                // Items are added in enum field order, and LoadValues and SetValues convert
                // between SelectedIndex and the enum by plain casts. This relies on each enum's
                // values being 0, 1, 2 and so on in declaration order.
                foreach (var f in ReflectionCache.GetEnumFields(typeof(InputMode)))
                    this._cmbInput1EdgeMode.Items.Add(f.GetValue(null));

                foreach (var f in ReflectionCache.GetEnumFields(typeof(InputActive)))
                    this._cmbInput1EdgeActive.Items.Add(f.GetValue(null));

                // The number is 1-based; for example number 2 reads Inputs[1] in RefreshData and
                // Apply.
                _number = number;

                InitializeBindings();
                this.ResetMsgKey = "IS_MsgInputDefaults";
                Translate(LpaOps.RM, ResourceManager.CultureInfo);
            }
            catch (Exception ex)
            { 
                // Any failure during setup is shown in a message box rather than thrown to the
                // code creating the controller.
                MessageBox.Show(ex.Message, "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void RefreshData(ILpaProfile profile = null)
        {
            InputSettings settings = null;

            if (profile != null)
            {
                // Both the length test and the null test must pass, otherwise settings stays null;
                // for number 3 the array needs at least 3 slots. The profile entry is duplicated
                // before use.
                if ((profile.Inputs.Length >= this._number)
                    && (profile.Inputs[this._number - 1] != null))
                    settings = (InputSettings)profile.Inputs[this._number - 1].Duplicate();
            }
            else
            {
                if ((this._model.MemoryPeek.Inputs.Length >= this._number)
                    && (this._model.MemoryPeek.Inputs[this._number - 1] != null))
                    settings = this._model.MemoryPeek.Inputs[this._number - 1].Settings;
            }

            LoadValues(settings);
        }

        private void LoadValues(InputSettings ins)
        {
            // With null input, such as a missing slot, the combo boxes keep their current
            // selections.
            if (ins != null)
            {
                this._cmbInput1EdgeActive.SelectedIndex = (int)ins.InputActive;
                this._cmbInput1EdgeMode.SelectedIndex = (int)ins.InputMode;
            }
        }

        public override void ResetDefaults()
        {
        }

        public void ResetDefaults(int inputIndex)
        {
            InputSettings defaults = null;
            // Only fills the combo boxes; nothing reaches the device until Apply is called.
            LpaDefaults.GetInputDefaults((InputNumber)inputIndex, out defaults);
            LoadValues(defaults);
        }
        
        private void SetValues(InputSettings s)
        {
            s.InputActive = (InputActive)this._cmbInput1EdgeActive.SelectedIndex;
            s.InputMode = (InputMode)this._cmbInput1EdgeMode.SelectedIndex;
        }

        public override void Apply(bool spawnThread, bool queueOnly)
        {
            // Cleared first so that every early exit leaves the apply marked invalid: a missing
            // input slot, a queue or write error, or an exception.
            IsApplyValid = false;
            try
            {
                if ((this._model.MemoryPeek.Inputs.Length >= this._number)
                    && (this._model.MemoryPeek.Inputs[this._number - 1] != null))
                {
                    // Starts from a duplicate of the current memory settings, so fields other than
                    // edge and mode keep their present values.
                    InputSettings inputs_copy = (InputSettings)this._model.MemoryPeek.Inputs[this._number - 1].Settings.Duplicate();
                    SetValues(inputs_copy);
                    if (TriggerErrorOnApply(this._model.QueueWrite(inputs_copy)) == ErrorCode.None)
                    {
                        // With queueOnly the change stays queued and success is reported right
                        // away; the write is left to the caller.
                        if (queueOnly == false)
                        {
                            var erc = this._model.WriteInputs(spawnThread);
                            if (erc == ErrorCode.None)
                            {
                                IsApplyValid = true;
                            }
                        }
                        else
                        {
                            IsApplyValid = true;
                        }
                    }
                }
            }
            catch { }
        }

        protected override void Translate(ResourceManager resources)
        {
            string TextIS_Active = resources.GetString("IS_Active");
            string TextIS_Mode = resources.GetString("IS_Mode");
            this._lblInput1EdgeActive.Text = TextIS_Active;
            this._lblInput1EdgeMode.Text = TextIS_Mode;
        }

        public override bool HasPrivileges
        {
            get
            {
                // Editing inputs requires the current user's machine configuration right.
                return LpaModel.State.CurrentUser.MachineConfig;
            }
        }
    }
}
