/*
 * Groups per-input settings pages under one page that also holds a global firing pulse timeout.
 * Each input's control is docked into _panControls and listed in _lstInputs, and selecting an item
 * brings that control to the front. RefreshData and ResetDefaults set the timeout and then forward
 * to every InputsController. Apply writes the timeout with the global settings first and applies
 * the inputs only after that succeeds.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Properties;
using Talrenix.Utilities;
using System.Collections.Generic;
using System.Globalization;
using ResourceManager = Talrenix.Utilities.ResourceManager;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Controller
{
	public class InputSettingsController : Controller
	{
		private ListBox _lstInputs;

		private NumericUpDown _numFiringPulseTimeout;
		private Label _lblFiringPulseTimeout;

		private Panel _panControls;
		
		private List<InputsController> _inputs = new List<InputsController>();

		public InputSettingsController(ILpaController[] inputControllers, LpaModel model, Control parent)
			: base(model, parent)
		{
			// Any exception is shown in a message box instead of propagating, so the object may be
			// only partly set up.
			try
			{
				for (int i = 0; i < inputControllers.Length; i++)
				{
					var ctrl = inputControllers[i].Controller.Control as UserControl;
					ctrl.Dock = DockStyle.Fill;
					ctrl.AutoScroll = true;
					InputsController input = inputControllers[i].Controller as InputsController;
					_inputs.Add(input);
					_panControls.Controls.Add(ctrl);
				}

				SetNumbericUpDown(_numFiringPulseTimeout, 1, LpaLimits.FiringPTimeoutMin, LpaLimits.FiringPTimeoutMax, 0);

				// Every control fills the panel, so only the one brought to the front is visible.
				_lstInputs.SelectedIndexChanged += OnSelectedInputChange;
				_lstInputs.DataSource = _inputs;
				_lstInputs.DisplayMember = "InputName";
				_lstInputs.ValueMember = "InputNum";

				this.ResetMsgKey = "IS_MsgInputDefaults";

				Translate(LpaOps.RM, ResourceManager.CultureInfo);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error,
					                MessageBoxDefaultButton.Button1);
			}
		}

		private void OnSelectedInputChange(object sender, EventArgs e)
		{
			ListBox ctrl = sender as ListBox;

			if (ctrl != null)
				((InputsController)ctrl.SelectedItem).Control.BringToFront();
		}

		public override bool HasPrivileges
		{
			get { return this.LpaModel.State.CurrentUser.MachineConfig; }
		}

		protected override void Translate(ResourceManager resources)
		{
			this._lblFiringPulseTimeout.Text = resources.GetString("IS_FiringPulseTimeout");
		}

		protected override void OnDefaults(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(LpaOps.RM.GetString("IS_MsgDefaults"), "", MessageBoxButtons.YesNo,
				                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				this.ResetDefaults();
		}

		public override void ResetDefaults()
		{
			// Each child receives its position in the list as its reset index.
			this._numFiringPulseTimeout.Value = 4000;

			for (int i = 0; i < this._inputs.Count; i++)
				this._inputs[i].ResetDefaults(i);

		}
		public override void Apply(bool spawnThread, bool queueOnly)
		{
			this.IsApplyValid = false;
			ErrorCode ec = this._model.QueueWrite((int)_numFiringPulseTimeout.Value, 0);

			// WriteGlobalSettings runs only if queuing the timeout succeeded. Each failure is
			// reported through ErrorCodeOnApply.
			if (TriggerErrorOnApply(ec) == ErrorCode.None)
				ec = this._model.WriteGlobalSettings(spawnThread);

			if (TriggerErrorOnApply(ec) == ErrorCode.None)
			{
				this.IsApplyValid = true;

				// All children are applied even after one fails, and any failed child makes the
				// whole apply invalid.
				foreach (InputsController ic in this._inputs)
				{
					ic.Apply(spawnThread, queueOnly);
					if (!ic.IsApplyValid)
						this.IsApplyValid = false;
				}

				// In queue-only mode the inputs each child queued are written here in one go; a
				// failed WriteInputs marks the apply invalid.
				if (queueOnly && this._model.WriteInputs(spawnThread) != ErrorCode.None)
					this.IsApplyValid = false;
			}
		}


		public override void RefreshData(ILpaProfile profile = null)
		{
			GlobalSettings gs = null;

			// A profile's global settings are duplicated before use. Without a profile, the held
			// memory settings are used, if any exist.
			if (profile != null)
				gs = profile.Global.Duplicate();
			else if (_model.MemoryPeek != null)
				if (_model.MemoryPeek.GlobalSettings != null)
					gs = _model.MemoryPeek.GlobalSettings.Settings;

			if (gs != null)
			{
				IOOptionsBits io = gs.IOOptions;

				// When ChopperStation is 0, it is set to 1, and the doubles timeout, learn
				// timeout, double inspection and DontWaitOnOutput get fixed values.
				if (gs.ChopperStation == 0)
				{
					gs.ChopperStation = 1;
					gs.DoublesTimeout = 500;
					gs.LearnTimeout = 0;
					gs.DoubleInspection = false;
					io.DontWaitOnOutput = false;
				}

				if (gs.FiringPulseTimeout > this._numFiringPulseTimeout.Maximum)
					gs.FiringPulseTimeout = (int) this._numFiringPulseTimeout.Maximum;
				if (gs.FiringPulseTimeout < this._numFiringPulseTimeout.Minimum)
					gs.FiringPulseTimeout = (int) this._numFiringPulseTimeout.Minimum;

				this._numFiringPulseTimeout.Value = gs.FiringPulseTimeout;
			}

			// Children are refreshed even when no global settings were found.
			foreach (InputsController ic in this._inputs)
				ic.RefreshData(profile);

		}

	}
}
