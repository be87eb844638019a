/*
 * Hosts a set of output sub-controllers in one panel and adds the global output options: a
 * don't-wait-on-output check box and a doubles timeout. A list box bound to the sub-controllers
 * picks which one's control sits on top of the stacked panel. RefreshData and Apply handle the
 * global settings first and then pass on to every sub-controller. Apply writes the global settings
 * to the device before any output is applied. In queue-only mode it writes all queued outputs once
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    public class OutputSettingsController : Talrenix.Lpa.Controller.Controller
    {
        //= Designer
        private System.Windows.Forms.ListBox _lstOutputs;
        private System.Windows.Forms.CheckBox _chkDontWaitOutput;
        private System.Windows.Forms.NumericUpDown _numDoublesTimeout;
        private System.Windows.Forms.Label _lblDoubleTimeout;
        private System.Windows.Forms.Label _lblUnitsMs;
        private System.Windows.Forms.Panel _panControls;

        private List<OutputsController> _outputs = new List<OutputsController>();

        public OutputSettingsController(ILpaController[] outputsControllers, LpaModel model, Control parent)
            : base(model, parent)
        {
            try
            {
                // Every child control is docked to fill the same panel, so they overlap and only
                // the front one is visible; OnSelectedOutputChange decides which one that is.
                for (int i = 0; (i < outputsControllers.Length); i++)
                {
                    UserControl uc = outputsControllers[i].Controller.Control as UserControl;
                    uc.Dock = System.Windows.Forms.DockStyle.Fill;
                    uc.AutoScroll = true;
                    OutputsController oc = outputsControllers[i].Controller as OutputsController;
                    this._outputs.Add(oc);
                    this._panControls.Controls.Add(uc);
                }

                // Limits the timeout box to the range given by LpaLimits.
                SetNumbericUpDown(this._numDoublesTimeout, 1, LpaLimits.DoubleTimeoutMin, LpaLimits.DoubleTimeoutMax, 0);

                // Subscribed before DataSource is set, so the selection made when the list binds
                // also brings its control to the front.
                this._lstOutputs.SelectedIndexChanged += new EventHandler(OnSelectedOutputChange);
                this._lstOutputs.DataSource = this._outputs;
                // The list shows each child's OutputName property and uses OutputNumber as the
                // value.
                this._lstOutputs.DisplayMember = "OutputName";
                this._lstOutputs.ValueMember = "OutputNumber";

                this.ResetMsgKey = "IS_MsgOutputDefaults";
                Translate(LpaOps.RM, ResourceManager.CultureInfo);
            }
            catch (Exception ex)
            { 
                MessageBox.Show(ex.Message, "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnSelectedOutputChange(object sender, EventArgs e)
        {
            ListBox listBox = sender as ListBox;
            if (listBox != null)
            {
                OutputsController oc = listBox.SelectedItem as OutputsController;
                oc.Control.BringToFront();
            }
        }

        public override bool HasPrivileges
        {
            get
            {
                return LpaModel.State.CurrentUser.MachineConfig;
            }
        }

        protected override void Translate(ResourceManager resources)
        {
            this._lblDoubleTimeout.Text = resources.GetString("IS_DoublesTimeout");
            this._chkDontWaitOutput.Text = resources.GetString("IS_DontWaitOnOutput");
        }

        protected override void OnDefaults(object sender, EventArgs e)
        {
            var resources = LpaOps.RM;
            // The No button is the default, so pressing Enter keeps the current values; only Yes
            // resets them.
            DialogResult answer = MessageBox.Show(resources.GetString("IS_MsgDefaults"), "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (answer == System.Windows.Forms.DialogResult.Yes)
                ResetDefaults();
        }

        public override void ResetDefaults()
        {
            // Only the controls change here; the values reach the device on the next Apply.
            // Requires at least two output sub-controllers, which are reset as outputs 1 and 2.
            this._chkDontWaitOutput.Checked = false;
            this._numDoublesTimeout.Value = LpaDefaults.InterfaceSettings.DoubleInspectionTimeout;
            this._outputs[0].ResetDefaults(1);
            this._outputs[1].ResetDefaults(2);
        }

        public override void Apply(bool spawnThread, bool queueOnly)
        {
            IsApplyValid = false;

            // The global settings are queued from the check box and timeout, with the other
            // arguments passed as fixed values. They are written at once, even when queueOnly is
            // set.
            ErrorCode erc = this._model.QueueWrite(this._chkDontWaitOutput.Checked, false, false, 1, (int)this._numDoublesTimeout.Value);
            
            if (TriggerErrorOnApply(erc) == ErrorCode.None)
                erc = this._model.WriteGlobalSettings(spawnThread);
            if (TriggerErrorOnApply(erc) == ErrorCode.None)
            {
                IsApplyValid = true;
                // Every child is applied even after one fails; any invalid child clears
                // IsApplyValid for the whole page.
                foreach (OutputsController oc in this._outputs)
                {
                    oc.Apply(spawnThread, queueOnly);
                    if (!oc.IsApplyValid)
                        IsApplyValid = false;
                }

                // In queue-only mode the outputs each child queued are written here in one go; a
                // failed WriteOutputs marks the apply invalid. Without queueOnly, each child is
                // expected to have written already.
                if (queueOnly && IsApplyValid)
                {
                    var erc_wo = this._model.WriteOutputs(spawnThread);
                    if (erc_wo != ErrorCode.None)
                    {
                        IsApplyValid = false;
                    }
                }
            }
        }

        public override void RefreshData(ILpaProfile profile = null)
        {
            GlobalSettings settings = null;

            if (profile != null)
            {
                // A profile's global settings are duplicated before use.
                settings = profile.Global.Duplicate();
            }
            else
            {
                if ((this._model.MemoryPeek != null) && (this._model.MemoryPeek.GlobalSettings != null))
                    settings = (GlobalSettings)this._model.MemoryPeek.GlobalSettings.Settings;
            }

            if (settings != null)
            {
                IOOptionsBits iob = settings.IOOptions;
                // A ChopperStation of 0 is replaced by fixed values before display: station 1,
                // doubles timeout 500, learn timeout 0, double inspection off and don't-wait off.
                // Such settings therefore show 500 in a hidden timeout box.
                if (settings.ChopperStation == 0)
                {
                    settings.ChopperStation = 1;
                    settings.DoublesTimeout = 500;
                    settings.LearnTimeout = 0;
                    settings.DoubleInspection = false;
                    iob.DontWaitOnOutput = false;
                }

                this._chkDontWaitOutput.Checked = iob.DontWaitOnOutput;
                this._numDoublesTimeout.Value = settings.DoublesTimeout;
                // The timeout box, its label and its ms unit label are shown only when double
                // inspection is on.
                _numDoublesTimeout.Visible = settings.DoubleInspection;
                _lblDoubleTimeout.Visible = settings.DoubleInspection;
                _lblUnitsMs.Visible = settings.DoubleInspection;
            }

            // Children are refreshed from the same profile, or from memory when profile is null,
            // even if no global settings were found.
            foreach (OutputsController oc in this._outputs)
            {
                oc.RefreshData(profile);
            }
        }
    }
}
