/*
 * Wraps the auto step CCD dialog around an AutoStepCcdController, which receives the model, this
 * form and the tick and cross images. The form sets only its own caption and button texts, and its
 * closing result tells the caller whether the controller produced a new value.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan
{
    public partial class AutoStepCcdForm : Form, ITranslatable
    {
        AutoStepCcdController _c;
        
        public AutoStepCcdController Controller 
        {
            get { return _c; }
        }

        public AutoStepCcdForm(LpaModel model)
        {
            InitializeComponent();            
            // The controller must exist before Translate runs, because Translate passes the call
            // on to it.
            _c = new AutoStepCcdController(model, this, Properties.Resources.tick, Properties.Resources.cross);
            Translate(Program.RM, ResourceManager.CultureInfo);

            _btnOKCancel.Click += _btnOKCancel_Click;
        }

        void _btnOKCancel_Click(object sender, EventArgs e)
        {
            // OK tells the caller a new value is ready; otherwise the dialog closes as cancelled.
            if (_c.IsNewValue)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }
        
        public void Translate(Talrenix.Utilities.ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("CCD_AutoStepCCD", culture);
            _btnCover.Text = resources.GetString("CCD_Start", culture);
            _btnUncover.Text = _btnCover.Text;
            _c.Translate(resources, culture);
        }
    }
}
