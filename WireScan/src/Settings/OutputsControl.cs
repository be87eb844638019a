/*
 * Hosts the widgets for one numbered output of a model and exposes itself as an ILpaController,
 * with its logic and translation handled by an OutputsController.
 */
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System.Globalization;
using System.Windows.Forms;
namespace WireScan.Settings
{
	public partial class OutputsControl : UserControl, ILpaController, ITranslatable
	{
		private OutputsController _c;

		public Controller Controller
		{
			get
			{
				return this._c;
			}
		}

		public Control Control
		{
			get
			{
				return this;
			}
		}

		public OutputsControl(LpaModel model, int number)
		{
			this.InitializeComponent();
			// Created after InitializeComponent, so the designer controls already exist when the
			// controller receives this view.
			this._c = new OutputsController(model, number, this);
			this._grpState.Text = WireScan.Program.RM.GetString("IS_State");
			this._grpTimerReset.Text = WireScan.Program.RM.GetString("IS_TimerReset");
		}

		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			this._c.Translate(resources, culture);
		}
	}
}
