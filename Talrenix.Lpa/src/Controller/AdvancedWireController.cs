/*
 * Edits a wire set's advanced analysis settings: a variation filter, seal and strip variation
 * limits, a seal orientation limit, a choice between manual and seal/strip variation, and two
 * flags. RefreshData loads the values from a profile's tolerances or from a duplicate of the set's
 * measurement settings, clamping them into the widgets' ranges. ResetDefaults loads the
 * LpaDefaults values. Apply queues the values on the set and runs the queue unless queueOnly is
 * set. The variation radio button controls the seal label text and whether the strip limit widgets
 * are visible.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Properties;
using Talrenix.Utilities;
using System.Globalization;
using ResourceManager = Talrenix.Utilities.ResourceManager;

using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Controller
{
	public class AdvancedWireController : Controller
	{
		// widgets
		private RadioButton _rdoAutoManual;
		private RadioButton _rdoAutoVariation;

		private NumericUpDown _numVarFilter;
		private NumericUpDown _numSealVarLim;
		private NumericUpDown _numStripVarLim;
		private NumericUpDown _numSealOrientLim;
		private Label _lblVariationLimitSeal;

		private Label _lblVariationLimitStrip;
		private Label _lblVariationFilter;
		private Label _lblSealOrientationLimit;

		private CheckBox _chkStraightenOn;

		private CheckBox _chkSealAnalysisBack;

		/// <summary>
		/// Passing true makes the base constructor show the Apply and Defaults buttons.
		/// </summary>
		public AdvancedWireController(LpaSet set, Control parent)
			: base(set, parent, true)
		{
			// The increment 0.125 is below 1, so the box steps by Scaler while Tag keeps 0.125. On
			// Validating the value is snapped down to a multiple of 0.125, so 1.3 becomes 1.25
			// (remainder 0.05), and it is then held within 1 to 80 mm.
			this.SetNumbericUpDown(_numVarFilter, 0.125M, 1M, 80M, 3);
			this.SetNumbericUpDown(_numSealVarLim, 1M, LpaLimits.VariationLimitMin, LpaLimits.VariationLimitMax, 0);
			this.SetNumbericUpDown(_numStripVarLim, 1M, LpaLimits.VariationLimitMin, LpaLimits.VariationLimitMax, 0);
			this.SetNumbericUpDown(_numSealOrientLim, 1M, LpaLimits.SealOrientationMin, LpaLimits.SealOrientationMax, 0);

			//Listeners using controller.ControllerSettingsChanged
			_rdoAutoManual.CheckedChanged += new EventHandler(OnAutoManualChanged);	
			// Validating on each listened control raises the static ControllerSettingChanged with
			// this set's wire index. The numeric boxes already get this through SetNumbericUpDown.
			ListenToControlValidating(_rdoAutoManual);
	
			// Both radio buttons share OnAutoManualChanged, so one toggle runs it twice. It reads
			// only _rdoAutoVariation, so both runs give the same result.
			_rdoAutoVariation.CheckedChanged += new EventHandler(OnAutoManualChanged);
			ListenToControlValidating(_rdoAutoVariation);
			ListenToControlValidating(_chkStraightenOn);
			ListenToControlValidating(_chkSealAnalysisBack);

			this.ResetMsgKey = "adv_MsgDefaults";
            
			this.Translate(LpaOps.RM, ResourceManager.CultureInfo);
		}

		public override bool HasPrivileges
		{
			get { return this.LpaModel.State.CurrentUser.Analysis; }
		}

		protected override void Translate(ResourceManager resources)
		{
			//_labels
			_lblVariationLimitSeal.Text = this._rdoAutoVariation.Checked
			                              	? resources.GetString("adv_SealVariationLimit") + " (%)"
			                              	: resources.GetString("adv_VariationLimit") + " (%)";
			_lblVariationFilter.Text = resources.GetString("adv_VariationFilter") + " (mm)";
			_lblVariationLimitStrip.Text = resources.GetString("adv_StripVariationLimit") + " (%)";
			_lblSealOrientationLimit.Text = resources.GetString("adv_SealOrientation") + " (%)";

			_rdoAutoManual.Text = resources.GetString("adv_Manual");
			_rdoAutoVariation.Text = resources.GetString("adv_SealStripVariation");
			_chkStraightenOn.Text = resources.GetString("adv_UseStraightening");
			_chkSealAnalysisBack.Text = resources.GetString("adv_AnalizeBackOfSeal");
		}

		/// <summary>
		/// Copies only the strip limit, the seal orientation limit, the variation choice and the
		/// two flags, casting the limits to int. A null ms is ignored.
		/// </summary>
		public void CopySettings(MeasurementsSettings ms)
        {
            if (ms != null)
            {
                ms.StripVariationLimit = (int) _numStripVarLim.Value;
                ms.SealOrientationLimit = (int) _numSealOrientLim.Value;

                ms.OtherBits.SealStripVariation = _rdoAutoVariation.Checked;

                ms.AdvancedFlags.SealAnalysisBack = this._chkSealAnalysisBack.Checked;
                ms.AdvancedFlags.StraightenOn = this._chkStraightenOn.Checked;

            }
		}

		public override void RefreshData(ILpaProfile profile = null)
		{
			MeasurementsSettings ms=null;
			if (profile != null)
                ms = profile.Tolerances;
			else
			{
				LpaSetMemory _memory = this._set.MemoryPeek;
				if (_memory.Measurements != null)
					ms = _memory.Measurements.Settings.Duplicate();
			}

			// Values are clamped first because a NumericUpDown throws when Value is set outside
			// Minimum..Maximum. For example, a stored strip limit above VariationLimitMax is shown
			// as VariationLimitMax.
			if (ms!=null)
			{
				//clamp
				if (ms.StripVariationLimit > LpaLimits.VariationLimitMax)
					ms.StripVariationLimit = LpaLimits.VariationLimitMax;
				if (ms.StripVariationLimit < LpaLimits.VariationLimitMin)
					ms.StripVariationLimit = LpaLimits.VariationLimitMin;
				if (ms.SealOrientationLimit > LpaLimits.SealOrientationMax)
					ms.SealOrientationLimit = LpaLimits.SealOrientationMax;
				if (ms.SealOrientationLimit < LpaLimits.SealOrientationMin)
					ms.SealOrientationLimit = LpaLimits.SealOrientationMin;

				_numStripVarLim.Value = ms.StripVariationLimit;
				_numSealOrientLim.Value = ms.SealOrientationLimit;
				
				_rdoAutoManual.Checked = !ms.OtherBits.SealStripVariation;
				_rdoAutoVariation.Checked = ms.OtherBits.SealStripVariation;

				// The manual/variation choice is offered only in SealStrip mode. The seal
				// variation limit and its label are hidden only in OverLength mode.
				var visible = ms.AnalysisMode == AnalysisMode.SealStrip;
				_rdoAutoManual.Visible = visible;
				_rdoAutoVariation.Visible = visible;
				_numSealVarLim.Visible = !(ms.AnalysisMode == AnalysisMode.OverLength);
				_lblVariationLimitSeal.Visible = !(ms.AnalysisMode == AnalysisMode.OverLength);

				_chkStraightenOn.Checked = ms.AdvancedFlags.StraightenOn;
				_chkSealAnalysisBack.Checked = ms.AdvancedFlags.SealAnalysisBack;
			}
		}


		public override void ResetDefaults()
		{
			// Defaults are in raw units, and multiplying by Scaler shows them in mm: a raw value
			// of 100 at 0.028 shows as 2.8.
			this._numVarFilter.Value = LpaDefaults.Setup.Advanced.VariationFilter * this.Scaler;
			this._numSealVarLim.Value = LpaDefaults.Setup.Advanced.SealVariationLimit;
			this._numStripVarLim.Value = LpaDefaults.Setup.Advanced.StripVariationLimit;

			this._numSealOrientLim.Value = LpaDefaults.Setup.Advanced.SealOrientationLimit;

			this._rdoAutoVariation.Checked = true;
			this._chkSealAnalysisBack.Checked = false;
			this._chkStraightenOn.Checked = true;
		}

		/// <summary>
		/// IsApplyValid is cleared first and set again only when no error comes back.
		/// </summary>
		public override void Apply(bool spawnThread, bool queueOnly)
		{
			ErrorCode ec = ErrorCode.None;
			this.IsApplyValid = false;

			// The error codes of both writes are OR-ed, so either failure stops execution. The
			// filter goes back from mm to raw units: 2.8 / 0.028 = 100, and the int cast truncates
			// any fraction.
			ec |= this._set.QueueWrite(
				this._rdoAutoVariation.Checked, 
				(int)this._numSealVarLim.Value, 
				(int)this._numStripVarLim.Value, 
				(int)(this._numVarFilter.Value / this.Scaler), 
				(int)this._numSealOrientLim.Value, 
				this._chkSealAnalysisBack.Checked,
				this._chkStraightenOn.Checked);
			ec |= this._set.QueueWrite((int)this._numSealOrientLim.Value);

			if (TriggerErrorOnApply(ec) == ErrorCode.None)
			{
				//execute it right away.
				if (!queueOnly)
					this._set.ExecuteQueue(spawnThread);

				this.IsApplyValid = true;
			}
		}

		private void OnAutoManualChanged(object sender, EventArgs e)
		{
			_numStripVarLim.Visible = _rdoAutoVariation.Checked;
			_lblVariationLimitStrip.Visible = _rdoAutoVariation.Checked;
			this._lblVariationLimitSeal.Text = this._rdoAutoVariation.Checked
				? LpaOps.RM.GetString("adv_SealVariationLimit") + " (%)"
				: LpaOps.RM.GetString("adv_VariationLimit") + " (%)";
		}

	}
}
