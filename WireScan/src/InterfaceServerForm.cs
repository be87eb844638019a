/*
 * Lets the user pick a serial port and baud rate, start or stop the shared interface Server, and
 * set the disconnect prompt and the AckResend retry count and timeout. The constructor fills the
 * controls from Program.Settings and then wires each option control to write straight back to the
 * settings, so edits take effect without pressing Close. Start and Stop update the saved port, and
 * UpdateStatus then redraws the labels and button states from Server.ComPort and Server.Enabled.
 * The form subscribes to Server.CommunicationsEnabledChanged in the constructor and unsubscribes
 * in Dispose, and UpdateStatus re-invokes itself on the UI thread when it is called from another
 * thread.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Library;
using Talrenix.PcControls;

namespace WireScan
{
    public partial class InterfaceServerForm : Form, Talrenix.Utilities.ITranslatable
    {
        /// <summary>
        /// These are default texts that Translate replaces. _statusOn is a prefix joined to the
        /// port name, giving text like "Status: Running on COM3".
        /// </summary>
        private string _statusOn = "Status: Running on ";
        private string _statusOff = "Status: Off";
        private string _serverEnabled = "Enabled: Yes";
        private string _serverDisabled = "Enabled: No";

        public InterfaceServerForm()
        {
            InitializeComponent();

            // Construct the control.
            _cmbports.Items.AddRange(SerialPort.GetPortNames());
            // If no ports are found, nothing is selected, so OnStart stops at its no-selection
            // check.
            if (_cmbports.Items.Count > 0)
            {
                if (!string.IsNullOrEmpty(Program.Settings.InterfacePort))
                {
                    // If the saved port is no longer in the list, this leaves the drop-down list
                    // with no selection.
                    _cmbports.SelectedItem = Program.Settings.InterfacePort;
                }
                else
                {
                    _cmbports.SelectedIndex = 0;
                }
            }
            // The items are boxed ints, so the next line selects an entry only when the saved
            // InterfaceBaud equals one of these three. OnStart casts the selection back to int.
            _cmbBaudRate.Items.Add(115200);
            _cmbBaudRate.Items.Add(57600);
            _cmbBaudRate.Items.Add(19200);
            _cmbBaudRate.SelectedItem = Program.Settings.InterfaceBaud;
            _chkDisconnectPopup.Checked = Program.Settings.UseDisconnectPopup;
            // The handler is attached after the initial value is set, so loading the setting does
            // not write it back.
            _chkDisconnectPopup.CheckedChanged += (c, e) =>
            {
                Program.Settings.UseDisconnectPopup = _chkDisconnectPopup.Checked;
            };

            _numRetries.Value = Program.Settings.InterfaceRetryCount;
            _numRetries.ValueChanged += (c, e) =>
            {
                Program.Settings.InterfaceRetryCount = (int) _numRetries.Value;
                // The new count is applied to AckResend immediately, not just saved.
                AckResend.Retries = Program.Settings.InterfaceRetryCount;
            };
            // Settings store milliseconds, while the control shows seconds with one decimal. For
            // example, 10000 ms shows as 10.0, and entering 2.5 saves 2500. The saved value must
            // fall within 1000–20000 ms to fit the control's 1 to 20 range.
            _numTimeout.Value = Program.Settings.InterfaceRetryTimeout / 1000m;
            _numTimeout.ValueChanged += (c, e) =>
            {
                Program.Settings.InterfaceRetryTimeout = (int) (_numTimeout.Value * 1000);
                AckResend.Timeout = Program.Settings.InterfaceRetryTimeout;
            };


            // Add handlers.
            Server.CommunicationsEnabledChanged += OnCommunicationsEnabledChanged;

            // Translate ends by calling UpdateStatus, so the form opens already showing the
            // current server state.
            Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
        }

        private void OnCommunicationsEnabledChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        private void OnStart(object sender, EventArgs e)
        {
            // Both selections are required before the cast and the Start call below.
            if (_cmbBaudRate.SelectedItem == null || _cmbports.SelectedItem == null)
            {
                Messages.NoSelection();
                return;
            }
            var com = _cmbports.SelectedItem as string;
            // The port is saved and every open image form's LpaModel is added only when the start
            // succeeds. If it fails, the saved port keeps its previous value.
            if (Server.Start(com, (int) _cmbBaudRate.SelectedItem))
            {
                Program.Settings.InterfacePort = com;      // Save com port setting if server started.
                foreach (ImageForm image in Program.GetAllImageForms())
                {                    
                    Server.Add(image.LpaModel);
                }
            }
            UpdateStatus();
        }

        private void OnStop(object sender, EventArgs e)
        {
            Server.Stop();
            // With the saved port cleared, the next time the form opens it selects the first
            // listed port.
            Program.Settings.InterfacePort = null;          // Reset saved com port setting if server stopped.
            UpdateStatus();
        }

        /// <summary>
        /// A non-null Server.ComPort means the server is running. In that state Stop is enabled and
        /// Start is disabled, and the reverse applies when it is null.
        /// </summary>
        private void UpdateStatus()
        {
            if (InvokeRequired)
            {
                // Invoke runs UpdateStatus synchronously on the UI thread, and the return skips
                // the rest of this call.
                this.Invoke(new MethodInvoker(UpdateStatus));
                return;
            }
            _lblstatus.Text = Server.ComPort != null ? _statusOn + Server.ComPort : _statusOff;
            _lblcommenabled.Text = Server.Enabled ? _serverEnabled : _serverDisabled;
            _btnstop.Enabled = (Server.ComPort != null);
            _btnstart.Enabled = (Server.ComPort == null);
        }

        #region ITranslatable
        public void Translate(Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _btnclose.Text = resources.GetString("form_Close", culture);
            _btnstart.Text = resources.GetString("ISrv_Start");
            _btnstop.Text = resources.GetString("ISrv_Stop");
            _chkDisconnectPopup.Text = resources.GetString("ISrv_ConnectPrompt");
            _lblBaudRate.Text = resources.GetString("ISrv_BaudRate");
            _lblcomport.Text = resources.GetString("ISrv_ComPort");
            _lblRetryCount.Text = resources.GetString("ISrv_RetryCount");
            _lblRetryTimeout.Text = resources.GetString("ISrv_RetryTimeout");
            _serverEnabled = resources.GetString("ISrv_ServerEnabled");
            _serverDisabled = resources.GetString("ISrv_ServerDisabled");
            _statusOff = resources.GetString("ISrv_StatusOff");
            _statusOn = resources.GetString("ISrv_StatusOn");
            // This ensures a space between the translated prefix and the port name that
            // UpdateStatus appends.
            if (_statusOn[_statusOn.Length - 1] != ' ') _statusOn += " ";

            UpdateStatus();
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {       
            // Detaching here stops the Server event from calling UpdateStatus on this form after
            // it is disposed.
            Server.CommunicationsEnabledChanged -= OnCommunicationsEnabledChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
