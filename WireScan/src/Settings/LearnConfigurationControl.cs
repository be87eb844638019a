using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;

namespace WireScan.Settings
{
	/// <summary>
	/// Learn settings page of one wire set: learn timeout and sample counts, the seal and wire
	/// thresholds, auto learn and straightening; the LearnConfigurationController fills and
	/// applies it. The auto learn box is a direct child, so its Parent is this control.
	/// </summary>
	internal class LearnConfigurationControl : SettingsPage
	{
		private readonly NumericUpDown _numTimeout = new NumericUpDown(), _numMinSamples = new NumericUpDown(),
			_numMaxSamples = new NumericUpDown(), _numSealStart = new NumericUpDown(),
			_numSealEnd = new NumericUpDown(), _numWireStart = new NumericUpDown();
		private readonly Label _lblLearnTimeout = new Label(), _lblMinNumLearns = new Label(), _lblMaxNumLearns = new Label(),
			_lblSealThreshStart = new Label(), _lblSealThreshEnd = new Label(), _lblWireThreshStart = new Label();
		internal readonly CheckBox _chkAutoLrn = new CheckBox();
		private readonly CheckBox _chkStraightenOn = new CheckBox();

		internal LearnConfigurationControl(LpaSet set)
		{
			this.Rows(10, _lblLearnTimeout, _numTimeout, _lblMinNumLearns, _numMinSamples, _lblMaxNumLearns, _numMaxSamples,
				_lblSealThreshStart, _numSealStart, _lblSealThreshEnd, _numSealEnd, _lblWireThreshStart, _numWireStart);
			this.Put(_chkAutoLrn, 10, 206, 400, 24);
			this.Put(_chkStraightenOn, 10, 236, 400, 24);
			_c = new LearnConfigurationController(set, this);
		}
	}
}
