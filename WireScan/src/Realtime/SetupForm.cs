/*
 * Shows a setup dialog for one LpaSet, whose work is done by a SetupModeController given this form
 * and the set. The labels are translated while the form is built.
 */
using System.Windows.Forms;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Realtime;
using Talrenix.Lpa.Interop;

namespace WireScan.Realtime
{
    public partial class SetupForm : Form, ITranslatable
    {
        private readonly SetupModeController _c;

        public SetupModeController Controller { get { return this._c; } }

        #region Construction / Destruction

        public SetupForm(LpaSet set)
        {
            this.InitializeComponent();
            this._c = new SetupModeController(this, set);
            // This must come after the controller is created, because Translate forwards to _c.
            this.Translate(Program.RM, ResourceManager.CultureInfo);
        }

        #endregion

        #region ITranslatable

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            this.Text = Program.RM.GetString("SU_Title", culture);
            this._btnClose.Text = Program.RM.GetString("form_Close");
            this._lblMax.Text = Program.RM.GetString("SU_Maximum");
            this._lblMin.Text = Program.RM.GetString("SU_Minimum");

            // The form's own labels come from Program.RM, while the resources and culture passed
            // in go to the controller.
            this._c.Translate(resources, culture);
        }

        #endregion
    }
}
