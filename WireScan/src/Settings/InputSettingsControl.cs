using System.Windows.Forms;

using Talrenix.Utilities;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;

namespace WireScan.Settings
{
    /// <summary>
    /// The UserControl that offers the inputs parameter settings:
    /// [_controller] = the InputSettingsController
    /// </summary>
    public partial class InputSettingsControl : UserControl, ILpaController, ITranslatable
    {
        /// <summary>
        /// The [_controller] = the InputSettingsController
        /// </summary>
        public Controller Controller
        {
            // Exposes the concrete InputSettingsController only through the base Controller type.
            get { return _c; }
        }

        // The controller that runs this control
        private InputSettingsController _c;

        /// <summary>
        /// Construct the User Control from the [model] = the Model object to control
        /// </summary>
        /// <param name="model">The Model object to control</param>
        public InputSettingsControl(LpaModel model)
            : base()
        {
            // Builds the list box and panel first, since the controller built below is given this
            // control.
            InitializeComponent();

            // Create an InputsControl for each input
            InputsControl[] controls = new InputsControl[2];
            // One InputsControl per slot; changing the array size changes how many inputs the
            // controller manages.
            for (int i = 0; i < controls.Length; i++)
            {
                // Inputs are numbered from 1, so array slot 0 holds input 1 and slot 1 holds input
                // 2.
                controls[i] = new InputsControl(model, i + 1);
            }

            // Construct the controller
            _c = new InputSettingsController(controls, model, this);
        }

        /// <summary>
        /// Set the current language to [culture] = CultureInfo
        /// </summary>
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            // The controller translates both its own text and that of the input controls.
            _c.Translate(resources, culture);
        }
    }
}
