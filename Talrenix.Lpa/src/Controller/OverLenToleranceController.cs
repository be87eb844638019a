/*
 * Tolerance page for the OverLength analysis mode, with two checkbox-gated pairs of lower and
 * upper boxes. _numSL1 and _numSL2 show StripLengthLower and StripLengthUpper in mm (raw value
 * times Scaler). _numCA1 and _numCA2 show ConductorAreaLower and ConductorAreaUpper as whole
 * numbers from 1 to 255. RefreshData loads these from a profile or the set's memory and redraws
 * the mode image, and CopySettingsInto writes them back in raw units.
 */
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Properties;
using Talrenix.Utilities;
using System.Globalization;
using ResourceManager = Talrenix.Utilities.ResourceManager;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Controller
{
	public class OverLenToleranceController : ToleranceController
	{
		NumericUpDown _numSL1;
		NumericUpDown _numSL2;
		NumericUpDown _numCA1;
		NumericUpDown _numCA2;

		CheckBox _chkCA;
		CheckBox _chkSL;

		Label _lblInspectionMode;
		PictureBox _picMode;

		public OverLenToleranceController(LpaSet set, Control parent) : base(set, parent)
		{
			// Unchecking a checkbox disables both of its boxes through data binding.
			_numSL1.DataBindings.Add(this.GetBinding("Enabled", _chkSL, "Checked"));
			_numSL2.DataBindings.Add(this.GetBinding("Enabled", _chkSL, "Checked"));
			_numCA1.DataBindings.Add(this.GetBinding("Enabled", _chkCA, "Checked"));
			_numCA2.DataBindings.Add(this.GetBinding("Enabled", _chkCA, "Checked"));

			// An increment of 0 makes the box step by Scaler, and Tag 0 turns off snapping on
			// Validating. The range runs from 1 to ImageResolution raw units, shown in mm.
			SetNumbericUpDown(_numSL1, 0, this.Scaler, this._set.ImageResolution * this.Scaler, 3);
			SetNumbericUpDown(_numSL2, 0, this.Scaler, this._set.ImageResolution * this.Scaler, 3);

			SetNumbericUpDown(_numCA1, 1, 1, 255, 0);
			SetNumbericUpDown(_numCA2, 1, 1, 255, 0);

			ListenToControlValidating(this._chkSL);
			ListenToControlValidating(this._chkCA);

			Translate(LpaOps.RM, ResourceManager.CultureInfo);
		}

        public override bool HasPrivileges
        {
            get { return this.LpaModel.State.CurrentUser.Analysis; }
        }

		protected override void Translate(ResourceManager resources)
		{
			_chkCA.Text = resources.GetString("i_WS")+" (%)";
			_chkSL.Text = resources.GetString("i_SL")+" (mm)";
		}


		public override void RefreshData(ILpaProfile profile = null)
		{
			Talrenix.Lpa.Protocol.MeasurementsSettings ms = null;
			if (profile != null)
                ms = profile.Tolerances;
			else
			{
				LpaSetMemory _memory = this._set.MemoryPeek;
				if (_memory.Measurements != null)
				    ms = _memory.Measurements.Settings.Duplicate();
			}

			PartColors pc = this._set.ColoredParts;

            // A profile's part colors replace the set's colors for the mode image.
            if (profile != null)
                pc = profile.ColoredParts;

			if (ms != null)
			{
            
                this.UpdateAnalysisModeImage(ms.AnalysisMode, pc);

				EnabledBits enb = ms.EnabledBits;

				this._chkCA.Checked = enb.ConductorArea;
				this._chkSL.Checked = enb.StripLength;

				// Raw values are shown in mm: 100 times 0.028 shows as 2.800. SetValue clamps
				// out-of-range values to the box's limits.
				SetValue(this._numSL1, ms.StripLengthLower * Scaler, 16 * Scaler, Scaler);
				SetValue(this._numSL2, ms.StripLengthUpper * Scaler, 16 * Scaler, Scaler);

				SetValue(this._numCA1, ms.ConductorAreaLower, 50, 1);
				SetValue(this._numCA2, ms.ConductorAreaUpper, 50, 1);

				SaveIndices();
			}
		}

		public override void ResetDefaults()
		{
			this._chkCA.Checked = true;
			this._chkSL.Checked = true;

			this._numSL1.Value = 16 * this.Scaler;
			this._numSL2.Value = 16 * this.Scaler;

			this._numCA1.Value = 50;
			this._numCA2.Value = 50;

		}

		protected override void CopySettingsInto(MeasurementsSettings m)
		{
			// The int cast truncates, so 2.81 / 0.028 = 100.36 is stored as 100.
			m.StripLengthLower = (int)(this._numSL1.Value / this.Scaler);
			m.StripLengthUpper = (int)(this._numSL2.Value / this.Scaler);

			m.ConductorAreaLower = (int)this._numCA1.Value;
			m.ConductorAreaUpper = (int)this._numCA2.Value;

			// All enabled bits are cleared first, so only the two checked measurements stay
			// enabled.
			m.EnabledBits.Clear();
			m.AnalysisMode = AnalysisMode.OverLength;

			if (_chkCA.Checked)
				m.EnabledBits.ConductorArea = true;
			if (_chkSL.Checked)
				m.EnabledBits.StripLength = true;
		}

		protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
		{
			// The three arrays share one order: index 0 is the SL pair and index 1 is the CA pair.
			checkboxes = new CheckBox[] { this._chkSL, this._chkCA};
			boxesMinus = new NumericUpDown[] { this._numSL1, this._numCA1};
			boxesPlus = new NumericUpDown[] { this._numSL2, this._numCA2};
		}
	}

}
