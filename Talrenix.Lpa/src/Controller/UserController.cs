/*
 * Shows one user's permissions as checkboxes that are data-bound to a single LpaUser instance.
 * When editing is not allowed, every CheckBox field found by reflection is disabled. Assigning
 * User copies the name, password and security string into the bound instance and re-reads every
 * binding, so the boxes show the new values without being rebound.
 */
#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;

using Talrenix.Utilities;
using Talrenix.Lpa.Library;

#endregion

namespace Talrenix.Lpa.Controller { 
    /// <summary>
    /// Stands alone, not derived from Controller, and implements only translation.
    /// </summary>
    public class UserController : ITranslatable {

        CheckBox _chkLearn, _chkAnalysis, _chkAdvAnalysis, _chkMaintenance, _chkMachineConfig, _chkClearCountersTrends,
            _chkAddRemoveDevice, _chkPartNumLoad, _chkLogFile, _chkPopups, _chkLogCfg, _chkEnableLPA, _chkConfigEmail, 
            _chkDefaults, _chkSysTray, _chkAppClose;
        /// <summary>
        /// The object stays the same for the controller's lifetime because every binding points at
        /// it; replacing it would leave the checkboxes bound to the old user.
        /// </summary>
        LpaUser _user = LpaUser.GeneratorDefaultUser();
        List<Binding> _binding = new List<Binding>();

        /// <summary>
        /// SetFields must come first; the disabling loop reads the checkbox fields and would find
        /// them null otherwise.
        /// </summary>
        public UserController(Control parent, bool canEdit) {
            ReflectionCache.SetFields(this, parent);
            if (!canEdit) {
                foreach (FieldInfo f in ReflectionCache.GetPrivateInstanceFields(GetType())) {
                    if (f.FieldType == typeof(CheckBox)) {
                        CheckBox c = (f.GetValue(this) as CheckBox);
                        c.Enabled = false;
                    }
                }
            }
            _chkMaintenance.DataBindings.Add(GetBinding("Maintenance"));
            _chkAddRemoveDevice.DataBindings.Add(GetBinding("AddRemoveDevice"));
            _chkClearCountersTrends.DataBindings.Add(GetBinding("ClearCountersAndTrends"));
            _chkLearn.DataBindings.Add(GetBinding("Learn"));
            _chkLogFile.DataBindings.Add(GetBinding("LogFileAccess"));
            _chkMachineConfig.DataBindings.Add(GetBinding("MachineConfig"));
            _chkPartNumLoad.DataBindings.Add(GetBinding("PartNumLoad"));
            _chkAnalysis.DataBindings.Add(GetBinding("Analysis"));
            _chkAdvAnalysis.DataBindings.Add(GetBinding("AdvAnalysis"));
            _chkLogCfg.DataBindings.Add(GetBinding("AutoLogConfig"));
            _chkEnableLPA.DataBindings.Add(GetBinding("EnableLPA"));
            _chkConfigEmail.DataBindings.Add(GetBinding("ConfigEmail"));
            _chkDefaults.DataBindings.Add(GetBinding("FactoryDefaults"));
            _chkSysTray.DataBindings.Add(GetBinding("SystemTray"));
            _chkAppClose.DataBindings.Add(GetBinding("AppShutdown"));
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Each binding links a checkbox's Checked to a property of _user and is kept so the User
        /// setter can refresh it.
        /// </summary>
        Binding GetBinding(string property) {
            Binding b = new Binding("Checked", _user, property);
            _binding.Add(b);
            return b;
        }

        public LpaUser User {
            get { return _user; }
            // A null value is ignored. Only three fields are copied, and ReadValue then pulls each
            // bound property from _user into its checkbox.
            set {
                if (value != null) {
                    _user.Username = value.Username;
                    _user.Password = value.Password;
                    _user.SecurityString = value.SecurityString;
                    foreach (Binding b in _binding) {
                        b.ReadValue();
                    }                    
                }
            }
        }

        /// <summary>
        /// Only the maintenance text is looked up with the culture argument; the other keys use the
        /// resource manager's default lookup.
        /// </summary>
        public void Translate(Talrenix.Utilities.ResourceManager resources, CultureInfo culture) {
            _chkMaintenance.Text = resources.GetString("users_Maintenance", culture);
            _chkAddRemoveDevice.Text = resources.GetString("users_AddRemoveDevice");
            _chkClearCountersTrends.Text = resources.GetString("users_Counters");
            _chkLearn.Text = resources.GetString("users_Learn");
            _chkLogFile.Text = resources.GetString("users_LogAccess");
            _chkMachineConfig.Text = resources.GetString("users_MachineConfig");
            _chkPartNumLoad.Text = resources.GetString("users_ProfileLoad");
            _chkAnalysis.Text = resources.GetString("users_Analysis");
            _chkAdvAnalysis.Text = resources.GetString("users_AdvAnalysis");
            _chkLogCfg.Text = resources.GetString("users_LogConfig");
            _chkEnableLPA.Text = resources.GetString("users_EnableLPA");
            _chkConfigEmail.Text = resources.GetString("users_ConfigEmail");
            _chkDefaults.Text = resources.GetString("users_Defaults");
            _chkSysTray.Text = resources.GetString("users_RestoreSystemTray");
            _chkAppClose.Text = resources.GetString("users_AppShutdown");
        }
    }
} 
