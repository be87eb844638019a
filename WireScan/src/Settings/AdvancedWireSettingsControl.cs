/*
 * Settings page for one LpaSet: two radio buttons for the auto mode, four labelled number boxes
 * for the variation and orientation limits, and two check boxes. The AdvancedWireController
 * receives the page and fills and applies these controls.
 */
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;

namespace WireScan.Settings
{
	/// <summary>
	/// Advanced settings page of one wire set: variation limits and filter, seal orientation,
	/// straightening and back of seal; the AdvancedWireController fills and applies it.
	/// </summary>
	internal class AdvancedWireSettingsControl : SettingsPage
	{
		private readonly RadioButton _rdoAutoManual = new RadioButton(), _rdoAutoVariation = new RadioButton();
		private readonly NumericUpDown _numVarFilter = new NumericUpDown(), _numSealVarLim = new NumericUpDown(),
			_numStripVarLim = new NumericUpDown(), _numSealOrientLim = new NumericUpDown();
		private readonly Label _lblVariationFilter = new Label(), _lblVariationLimitSeal = new Label(),
			_lblVariationLimitStrip = new Label(), _lblSealOrientationLimit = new Label();
		private readonly CheckBox _chkStraightenOn = new CheckBox(), _chkSealAnalysisBack = new CheckBox();

		internal AdvancedWireSettingsControl(LpaSet set)
		{
			this.Put(_rdoAutoManual, 10, 10, 200, 24);
			this.Put(_rdoAutoVariation, 215, 10, 300, 24);
			this.Rows(44, _lblVariationFilter, _numVarFilter, _lblVariationLimitSeal, _numSealVarLim,
				_lblVariationLimitStrip, _numStripVarLim, _lblSealOrientationLimit, _numSealOrientLim);
			this.Put(_chkStraightenOn, 10, 176, 400, 24);
			this.Put(_chkSealAnalysisBack, 10, 206, 400, 24);
			// The controller is created only after every control is placed, so it receives the
			// finished page.
			_c = new AdvancedWireController(set, this);
		}
	}
}
