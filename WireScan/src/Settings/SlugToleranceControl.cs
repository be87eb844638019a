using System;
using System.Windows.Forms;

using Talrenix.Utilities;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;

namespace WireScan.Settings
{
    /// <summary>
    /// The UserControl that offers the slug tolerance settings:
    /// [controller] = Controller
    /// </summary>
    public partial class SlugToleranceControl : UserControl, ILpaController, ITranslatable
    {
        /// <summary>
        /// The [controller] = Controller
        /// </summary>
        public Controller Controller
        {
            // Returns the concrete controller as the base Controller type, so callers outside this
            // control see only the shared controller interface.
            get { return (_c); }
        }

        // The controller that runs this control
        private SlugToleranceController _c;

        /// <summary>
        /// Construct the User Control with a [set] = the LpaSet to control
        /// </summary>
        /// <param name="set">The LpaSet to control</param>
        public SlugToleranceControl(LpaSet set)
			:
            base()
        {            
            // Must run before the controller is built, since the controller is handed this control
            // and may reach its child controls at once.
            InitializeComponent();

            // Construct the controller
            _c = new SlugToleranceController(set, this);
        }

        /// <summary>
        /// Set the current language to [culture] = CultureInfo
        /// </summary>
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {            
            // Translation is left to the controller, which holds the text for every label and
            // check box.
            _c.Translate(resources, culture);
        }

        // The event handler for the inspection mode
        private void OnDisplayInspMode(object sender, EventArgs e)
        {
            // The null check covers a click that arrives while the controller is not yet set.
            if (Controller != null) Controller.RequestDisplayInspectionMode();
        }
    }
}
