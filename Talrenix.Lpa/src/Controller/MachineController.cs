/*
 * Switches the machine between single and double wire inspection with two radio buttons. The
 * buttons can only be used when the connected machine reports that it can do doubles. Apply queues
 * the choice and, unless queueOnly is set, writes the global settings to the device.
 */
#region Using Directives

using System.Windows.Forms;

using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Controller;

#endregion

namespace Talrenix.Lpa.Controller {
    public class MachineController : Controller {

        RadioButton _rdoSingles, _rdoDoubles;

        /// <summary>
        /// When not connected the constructor returns early, and both buttons keep their designer
        /// Enabled state.
        /// </summary>
        public MachineController(LpaModel model, Control parent) : base(model, parent) {
            ResetMsgKey = "MC_MsgDefaults";
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
            if (!model.Connected) { return; }
            _rdoSingles.Enabled = model.MemoryPeek.GlobalSettings.Settings.DoubleCapable;
            _rdoDoubles.Enabled = model.MemoryPeek.GlobalSettings.Settings.DoubleCapable;
        }

        public override bool HasPrivileges {
            get { return LpaModel.State.CurrentUser.MachineConfig; }
        }

        protected override void Translate(Talrenix.Utilities.ResourceManager resources) {
            _rdoSingles.Text = resources.GetString("MC_Singles");
            _rdoDoubles.Text = resources.GetString("MC_Doubles");
        }

        /// <summary>
        /// A profile's global settings are duplicated before they are read; otherwise the object in
        /// memory is read directly.
        /// </summary>
        public override void RefreshData(ILpaProfile profile = null) {
            GlobalSettings gs = null;
            if (profile != null) { gs = profile.Global.Duplicate(); } 
            else if (_model.MemoryPeek.GlobalSettings != null) { gs = _model.MemoryPeek.GlobalSettings.Settings; }

            if (gs != null) {
                _rdoDoubles.Checked = gs.DoubleInspection;
                _rdoSingles.Checked = !gs.DoubleInspection;
            }
        }

        public override void ResetDefaults() {
            _rdoSingles.Checked = true;
        }

        /// <summary>
        /// IsApplyValid stays false if no global settings are loaded. A machine that cannot do
        /// doubles counts as valid without any write. Otherwise it becomes true once the write has
        /// been queued, whatever error code comes back. The device write is skipped on a queue
        /// error or when queueOnly is set.
        /// </summary>
        public override void Apply(bool spawnThread, bool queueOnly) {
            IsApplyValid = false;
            if (_model.MemoryPeek.GlobalSettings == null) { return; }
            if (!_model.MemoryPeek.GlobalSettings.Settings.DoubleCapable) { IsApplyValid = true; return; }
            ErrorCode lsr = TriggerErrorOnApply(_model.QueueWrite(_rdoDoubles.Checked));
            IsApplyValid = true;
            if (lsr != ErrorCode.None) { return; }
            if (!queueOnly) {
                _model.WriteGlobalSettings(spawnThread);
            }
        }
    }
} 
