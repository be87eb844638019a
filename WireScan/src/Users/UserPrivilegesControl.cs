/*
 * Builds the privilege checkboxes from the designer code and pairs this control with a
 * UserController created over it. It then applies translated text. Translate can also be called
 * again later to switch culture.
 */
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Users
{
    public partial class UserPrivilegesControl : UserControl, ITranslatable
    {
        #region Fields

        private UserController _c;

        public UserController Controller
        {
            get { return _c; }
        }

        #endregion

        #region Constructors

        public UserPrivilegesControl()
        {
            // InitializeComponent must run first, because Translate writes _grpTitle.Text. The
            // controller must exist before Translate too, since Translate calls _c.Translate.
            InitializeComponent();
            _c = new UserController(this, true);
            Translate(Program.RM, ResourceManager.CultureInfo);
        }
        #endregion

        #region Methods

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _c.Translate(resources, culture);
            _grpTitle.Text = resources.GetString("users_Title");
        }

        /// <summary>
        /// Shows or hides three checkboxes together. The top-down flow panel only lays out visible
        /// controls, so the remaining boxes close up without gaps.
        /// </summary>
        public void ShowUpg45292_H(bool show)
        {
            _chkConfigEmail.Visible = show;
            _chkEnableLPA.Visible = show;
            _chkLogCfg.Visible = show;
        }
        #endregion
    }

}
