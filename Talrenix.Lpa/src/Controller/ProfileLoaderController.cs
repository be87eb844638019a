/*
 * Drives a dialog where the user picks which groups of a profile file to load into the device,
 * then loads them in the background. The constructor presets the group check boxes from the file
 * extension. ApplyProfile reads the boxes back into a ProfileLoad selection and hands it, with the
 * profile, to the model on a thread-pool thread. RaiseEvent_ProfileLoaded reports a successful
 * load. The selection is kept in a static field shared by every instance.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using LpaOps = Talrenix.Lpa.Library.LpaOps;

namespace Talrenix.Lpa.Controller
{
    public class ProfileLoaderController : ITranslatable, IDisposable
    {
        /// <summary>
        /// Receives the wire index that was passed to ApplyProfile.
        /// </summary>
        public delegate void ProfileLoaded(int wireIdx);
        public event ProfileLoaded RaiseEvent_ProfileLoaded;

        //=Designer
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnSelect;

        private System.Windows.Forms.TabControl _tabpictures;

        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.TextBox _txtname;

        //Memory Elements
        private System.Windows.Forms.CheckBox _chkSetup;
        private System.Windows.Forms.CheckBox _chkLearn;
        private System.Windows.Forms.CheckBox _chkCCD;
        private System.Windows.Forms.CheckBox _chkMachineApp;
        private System.Windows.Forms.CheckBox _chkAdvancedWire;
        private System.Windows.Forms.CheckBox _chkOutputSettings;
        private System.Windows.Forms.CheckBox _chkInputSettings;
        // = Members
        private static ProfileLoad _memory = ProfileLoad.Default;

        private LpaModel _model = null;
        private ILpaProfile _profile = null;
        private string _filename;

        private Form _form = null;

        public string Filename
        {
            get { return this._filename; }
        }

        public ILpaProfile Profile
        {
            get { return this._profile; }
        }

        public ProfileLoaderController(Control parent, LpaModel model, ILpaProfile profile, string path)
        {
            // Must come first, because the buttons, boxes and labels used below are not assigned
            // anywhere else in this class.
            ReflectionCache.SetFields(this, parent);
            
            this._form = parent as Form;
            this._model = model;
            this._filename = LpaOps.GetFilename(path);
            this._profile = profile;

            this._btnSelect.Enabled = true;
            this._txtname.Text = this._filename;

            // The test is a case-insensitive substring match on the whole path. A path such as
            // "job.LXC" selects the machine groups (application, CCD, learn, inputs, outputs), and
            // any other path selects the wire groups (targets, tolerances, advanced wire).
            if (path.ToLower().Contains(".lxc"))
            {
                _memory.Targets = false;
                _memory.Tolerances = false;
                _memory.AdvancedWire = false;
                _memory.MachineApplication = true;
                _memory.CcdThreshold = true;
                _memory.Learn = true;
                _memory.Inputs = true;
                _memory.Outputs = true;
            }
            else
            {
                _memory.Targets = true;
                _memory.Tolerances = true;
                _memory.AdvancedWire = true;
                _memory.MachineApplication = false;
                _memory.CcdThreshold = false;
                _memory.Learn = false;
                _memory.Inputs = false;
                _memory.Outputs = false;
            }

            // Targets has no check box; the setup box mirrors tolerances.
            this._chkSetup.Checked = _memory.Tolerances;
            this._chkAdvancedWire.Checked = _memory.AdvancedWire;
            this._chkMachineApp.Checked = _memory.MachineApplication;
            this._chkCCD.Checked = _memory.CcdThreshold;
            this._chkLearn.Checked = _memory.Learn;
            this._chkInputSettings.Checked = _memory.Inputs;
            this._chkOutputSettings.Checked = _memory.Outputs;

            this._btnSelect.Click += new EventHandler(OnSelect);

            // Cancel is wired here only when the parent is not a Form, and then it disposes the
            // parent control.
            if (this._form == null)
            {
                this._btnCancel.Click += delegate(object sender, EventArgs e) { parent.Dispose(); };
            }
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        public void Dispose()
        {
            // Dropping all subscribers stops handlers from being called through this object after
            // disposal, and stops it from keeping them alive.
            this.RaiseEvent_ProfileLoaded = null;
            GC.SuppressFinalize(this);
        }

        public void ApplyProfile(int wireIdx)
        {
            ProfileLoad memory = new ProfileLoad();
            memory.Tolerances = this._chkSetup.Checked;
            // Targets are always loaded, whatever the check boxes show.
            memory.Targets = true;
            memory.AdvancedWire = this._chkAdvancedWire.Checked;
            memory.MachineApplication = this._chkMachineApp.Checked;
            memory.CcdThreshold = this._chkCCD.Checked;
            memory.Learn = this._chkLearn.Checked;
            memory.Inputs = this._chkInputSettings.Checked;
            memory.Outputs = this._chkOutputSettings.Checked;
            // Stored before the load starts, whether or not the load then succeeds.
            _memory = memory;

            ThreadPool.QueueUserWorkItem(
                delegate
                {
                    // Runs on a thread-pool thread, so subscribers are called off the UI thread
                    // and must marshal any control access. The event fires only when LoadProfile
                    // returns ErrorCode.None.
                    if ((this._model.LoadProfile(this._profile, memory, wireIdx) == ErrorCode.None)
                        && (RaiseEvent_ProfileLoaded != null))
                        RaiseEvent_ProfileLoaded(wireIdx);
                }
            );
        }

        private void OnSelect(object sender, EventArgs e)
        {
        }

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            this._btnCancel.Text = resources.GetString("PL_Cancel", culture);
            this._btnSelect.Text = resources.GetString("PL_Select");
            this._chkAdvancedWire.Text = resources.GetString("PL_AdvancedWireSettings");
            this._chkCCD.Text = resources.GetString("PL_CcdSettings");
            this._chkInputSettings.Text = resources.GetString("PL_InputSettings");
            this._chkOutputSettings.Text = resources.GetString("PL_OutputSettings");
            this._chkLearn.Text = resources.GetString("PL_Learn");
            this._chkMachineApp.Text = resources.GetString("PL_MachineApp");
            this._chkSetup.Text = resources.GetString("PL_Setup");
            this._lblName.Text = resources.GetString("PL_Filename");
        }
    }
}
