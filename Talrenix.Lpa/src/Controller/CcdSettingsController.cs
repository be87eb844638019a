/*
 * Shows the CCD threshold from the model's global settings in a label and writes the label's value
 * back on Apply. The defaults command changes the label only after a Yes answer. Nothing reaches
 * the model's write until Apply queues the value and, unless queueOnly is set, writes the global
 * settings.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
namespace Talrenix.Lpa.Controller
{
    public class CcdSettingsController : Controller
    {
        #region Fields

        private Button _btnAutoStepCcd;

        private Label _lblThreshold, _lblCCDNum;

        #endregion

        public CcdSettingsController(LpaModel model, Control parent)
            : base(model, parent)
        {
            // The auto-step calibration button is usable only by maintenance users.
            _btnAutoStepCcd.Enabled = this.HasPrivileges;
            base.ResetMsgKey = "CCD_MsgDefaults";

            this.Translate(LpaOps.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Gets a value indicating whether the current login user can modify the configuraiton.
        /// </summary>
        public override bool HasPrivileges { get { return LpaModel.State.CurrentUser.Maintenance; } }

		/// <summary>
		/// Translates all strings in resourceManager.
		/// </summary>
		protected override void Translate(ResourceManager resources)
		{	
			_lblThreshold.Text = resources.GetString("CCD_CCDThreshold");
            _btnAutoStepCcd.Text = resources.GetString("CCD_AutoStepCCD");
        }

        public override void RefreshData(ILpaProfile profile = null)
        {
            var memory = _model.MemoryPeek;

            // Without global settings in memory, the label keeps its previous text.
            if (null != memory.GlobalSettings)
            {
                var settings = memory.GlobalSettings.Settings;
                _lblCCDNum.Text = (settings.CcdThreshold).ToString();
            }
        }

        public override void ResetDefaults()
        {
            // Only the display changes; Apply is what writes the value.
            _lblCCDNum.Text = LpaDefaults.Ccd.CcdThreshold.ToString();
        }

        public override void Apply(bool spawnThread, bool queueOnly)
        {

            // The label holds the threshold as text, so an empty label queues nothing; otherwise
            // int.Parse reads the number back.
            if(!string.IsNullOrEmpty(_lblCCDNum.Text))
            {
                ErrorCode code = ErrorCode.None;

                code |= _model.QueueWrite(int.Parse(_lblCCDNum.Text));
                // The write is skipped when the queued value reports an error, or when only
                // queueing is asked for.
                if (TriggerErrorOnApply(code) == ErrorCode.None)
                {
                    if (!queueOnly)
                        _model.WriteGlobalSettings(spawnThread);
                }
            }
        }

        protected override void OnDefaults(object sender, EventArgs e)
        {
            if (MessageBox.Show(LpaOps.RM.GetString("CCD_MsgDefaults"),
                "WireScan.NET", 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes )
            {
                ResetDefaults();
            }
        }
    }
}
