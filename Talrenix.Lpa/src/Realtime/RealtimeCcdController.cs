/*
 * Drives a live CCD scope view on a Windows Forms window over a device connection. The constructor
 * wires controls to handlers, reads the device CCD threshold, and sends the scope setup commands.
 * Collect and Stop then toggle collection, while the threshold box can write a manual threshold to
 * the device's global settings. Frames drawn by _ccd can be frozen and browsed, saved to a
 * .snapshots file, or loaded back into a view mode, all through one BinaryFormatter with a
 * type-checking binder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using Talrenix.Communications;
using Talrenix.Utilities;

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Talrenix.Lpa.Realtime
{
    public class RealtimeCcdController : ITranslatable
    {
        public RealtimeCcdController(Form parent, int imageRes)
        {
            // No control field is assigned anywhere else in this class, so this call has to fill
            // them before the event hookups below.
            ReflectionCache.SetFields(this, parent);
            _parent = parent;
            _numThreshold.KeyDown += OnKeyDownCCDThreshold;
            _cmdApply.Click += OnApplyCCDThreshold;
            // Without a connection every Send and device read is skipped, so the window still
            // opens.
            if (_c != null)
            {
                var s = _c as SerialConnection;
                if (s != null) 
                {
                    // Raised to 2 while the scope is open; the FormClosing handler sets it back to
                    // 1.
                    s.BasePort.ReceivedBytesThreshold = 2;
                    System.Diagnostics.Debug.WriteLine("FrmCcdViewer - 2 bytes");
                }
                _c.ConnectionClosed += OnConnectionClosed;
            }
            _btnCollect.Click += OnCollect;
            _btnCapture.Click += OnCapture;
            _chkHold.CheckedChanged += OnHoldCheckChanged;
            _scrollBar.ValueChanged += OnScrollChanged;
            _scrollView.ValueChanged += OnScrollChanged;
            _tsLoadSnapList.Click += OnLoadSnapList;
            _tsBackToOnline.Click += OnBackToOnline;
            // On close, scope mode is exited first; removing a new EventHandler for the same
            // method detaches the handler added above.
            _parent.FormClosing += delegate {
                if (_c != null)
                {
                    Send(ScopeMode.Exit);
                    _c.ConnectionClosed -= new EventHandler(OnConnectionClosed);
                }
                var s = _c as SerialConnection;
                if (s != null) s.BasePort.ReceivedBytesThreshold = 1;
            };
            _tsGridCombo.Items.Add(LpaOps.RM.GetString("SCM_ShowGrid"));
            _tsGridCombo.Items.Add(LpaOps.RM.GetString("SCM_HideGrid"));
            _tsGridCombo.SelectedIndexChanged += OnGridOptionChanged;
            // Set after the handler is attached, so the initial Show grid choice reaches DrawGrid
            // through OnGridOptionChanged.
            _tsGridCombo.SelectedIndex = 0;
            _ccd.Initialize(imageRes, Voltages);
            _ccd.SampleCollected += OnSampleCollected;
            // Runs synchronously, so the box and _ccd hold the device threshold before the scope
            // commands below are queued.
            GetCCDThreshold();
            // Arguments go as four lowercase hex digits: an image resolution of 512 becomes
            // "0200", and 100 becomes "0064".
            Send(ScopeMode.Samples, string.Format("{0:x4}", imageRes));
            System.Threading.Thread.Sleep(250);
            Send(ScopeMode.Refresh, string.Format("{0:x4}",100));
        }

        public bool IsCollecting { get { return _collecting; } }
        public event EventHandler ConnectionClosed;
        public event EventHandler CollectionStateChanged;
        public event EventHandler ThresholdApplied;
        public const string FileFilter = "CCD Snapshots File|*.snapshots";

        private void OnApplyCCDThreshold(object sender, EventArgs e)
        {
            var result = ApplyThreshold((int)_numThreshold.Value);
            // The boxed bool result of ApplyThreshold is passed as the sender.
            if (ThresholdApplied != null) ThresholdApplied(result, null);
        }

        private void OnKeyDownCCDThreshold(object sender, KeyEventArgs e)
        {
            NumericUpDown n = sender as NumericUpDown;
            if (n == null) return;
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                var result = ApplyThreshold((int)n.Value);
                if (ThresholdApplied != null) ThresholdApplied(result, null);
            }
        }

        /// <summary>
        /// Reads global settings synchronously, sets the CCD mode to manual with the new threshold,
        /// and queues the write with no callback. True means the write was queued, not confirmed;
        /// false means no connection, a read error, or a reply that is not a
        /// GlobalSettingsResponse.
        /// </summary>
        private bool ApplyThreshold(int ccdThreshold)
        {
            try
            {
                Instruction i = InstructionGenerator.CreateReadGlobalSettings();
                if (_c != null && _c.Process(i) == ProcessError.None)
                {
                    GlobalSettingsResponse gsetting = i.Tag as GlobalSettingsResponse;
                    if (gsetting != null)
                    {
                        gsetting.Settings.CcdMode = CcdMode.SetManually;
                        gsetting.Settings.CcdThreshold = ccdThreshold;
                        if (_c != null) _c.BeginProcess(null, InstructionGenerator.CreateWriteGlobalSettings(gsetting.Settings));
                        return true;
                    }
                }
            }
            catch (Exception) { throw; }
            return false;
        }

        /// <summary>
        /// Clamps the device value into the LpaDefaults range before it becomes the box value, then
        /// copies it to _ccd; if the read fails, both keep their values.
        /// </summary>
        private void GetCCDThreshold()
        {
            Instruction i = InstructionGenerator.CreateReadGlobalSettings();
            if (_c != null && _c.Process(i) == ProcessError.None)
            {
                GlobalSettingsResponse gsetting = i.Tag as GlobalSettingsResponse;
                if (gsetting != null)
                {
                    if (gsetting.Settings.CcdThreshold > LpaDefaults.Ccd.CcdThresholdMax)
                    {
                        _numThreshold.Value = LpaDefaults.Ccd.CcdThresholdMax;
                    }
                    else if (gsetting.Settings.CcdThreshold < LpaDefaults.Ccd.CcdThresholdMin)
                    {
                        _numThreshold.Value = LpaDefaults.Ccd.CcdThresholdMin;
                    }
                    else
                        _numThreshold.Value = gsetting.Settings.CcdThreshold;
                    _ccd.CCDThreshold = (int)_numThreshold.Value;
                }
            }
        }

        /// <summary>
        /// The Send overloads queue asynchronously and do nothing without a connection.
        /// </summary>
        private void Send(ScopeMode control, string data = "")
        {
            if (_c != null) _c.BeginProcess(null, InstructionGenerator.CreateWriteScopeModeControl(control, data));
        }

        private void Send(RTControl control)
        {
            if (_c != null) _c.BeginProcess(null, InstructionGenerator.CreateWriteRealtimeControl(control));
        }

        private void Send(RTType type)
        {
            if (_c != null) _c.BeginProcess(null, InstructionGenerator.CreateWriteRealtimeTrigger(type, 0, 0, 0));
        }

        private void OnGridOptionChanged(object sender, EventArgs e)
        {
            _ccd.DrawGrid = _tsGridCombo.SelectedIndex == 0;
        }

        private void OnBackToOnline(object sender, EventArgs e)
        {
            ViewMode = false;
        }

        /// <summary>
        /// Shared by both scroll bars, which run from 1 to the frame count, so Value - 1 is the
        /// index: with 30 frames and Value 30, frame 29 is drawn. The box then shows that frame's
        /// stored threshold, or _ccd's if not positive; nothing is written to the device.
        /// </summary>
        private void OnScrollChanged(object sender, EventArgs e)
        {
            var scrollBar = sender as HScrollBar;
            if (scrollBar != null)
            {
                _ccd.Draw(_memory[scrollBar.Value - 1]);
                var plot = _memory[scrollBar.Value - 1];
                if (plot[0].CCDThreshold > 0)
                    _numThreshold.Value = plot[0].CCDThreshold;
                else
                    if (_ccd.CCDThreshold > 0)
                        _numThreshold.Value = _ccd.CCDThreshold;
            }
        }

        private void OnHoldCheckChanged(object sender, EventArgs e)
        {
            var chk = sender as CheckBox;
            if(chk!= null)
            {
                // Freezing and unfreezing both regenerate _memory; with frames present the bar
                // spans 1..Count, selects the newest, and is enabled only while held.
                _ccd.Freeze = chk.Checked;
                _memory = _ccd.GenerateMemory();
                if (_memory.Count > 0)
                {
                    _scrollBar.Enabled = chk.Checked;
                    _scrollBar.Minimum = 1;
                    _scrollBar.Maximum = _memory.Count;
                    _scrollBar.Value = _scrollBar.Maximum;
                }
            }
        }

        private void OnCapture(object sender, EventArgs e)
        {
            List<ScopeDataResponse[]> items;
            var captureCount = (int)_numCaptureCount.Value;
            // While held, the frozen _memory being browsed is saved; otherwise a fresh copy is
            // taken from _ccd.
            if (_chkHold.Checked)
                items = _memory;
            else
                items = _ccd.GenerateMemory();
            // Example: 50 frames and a count of 10 give index 40, so frames 40 to 49 are saved; a
            // count above 50 gives a negative index and the whole list is saved.
            var index = items.Count - captureCount;
            // Stamps the current threshold into every sample of every frame, before the dialog and
            // beyond the saved range.
            for(int i = 0; i < items.Count; i++)
            {
                foreach (var k in items[i])
                {
                    k.CCDThreshold = (int)_numThreshold.Value;
                }
            }
            using (var sfd = new SaveFileDialog { Filter = FileFilter })
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    if (index < 0)
                        Serialize(items, sfd.FileName);
                    else
                        Serialize(items.GetRange(index, captureCount), sfd.FileName);
                }
            }
        }

        private void OnLoadSnapList(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Filter = FileFilter })
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // A file the binder rejects, a graph of another type (the as cast yields null,
                    // so Count throws) and an empty list all end in the same message box.
                    try
                    {
                        _memory = Deserialize(ofd.FileName);
                        if (_memory.Count > 0)
                        {
                            _scrollView.Minimum = 1;
                            _scrollView.Maximum = _memory.Count;
                            _scrollView.Value = _scrollView.Maximum;
                            // Called directly so the newest frame is drawn even if setting Value
                            // raised no ValueChanged.
                            OnScrollChanged(_scrollView, null);
                            ViewMode = true;
                        }
                        else throw new System.IO.InvalidDataException();
                    }
                    catch
                    {
                        MessageBox.Show(LpaOps.RM.GetString("SCM_MsgInvalidFile"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private bool ViewMode
        {
            get { return _chkHold.Visible; }
            set
            {
                // Swaps the live controls for the view scroll bar and back; entering view mode
                // while collecting goes through OnCollect, which sends Exit and raises
                // CollectionStateChanged.
                _btnCollect.Visible = !value;
                _btnCapture.Visible = !value;
                _chkHold.Visible = !value;
                _numCaptureCount.Visible = !value;
                _scrollBar.Visible = !value;
                _lblSamplesToCapture.Visible = !value;
                _scrollView.Visible = value;
                _tsBackToOnline.Enabled = value;
                if (value && _collecting) OnCollect(null, null);
            }
        }

        private void OnSampleCollected(object sender, EventArgs e)
        {
            if (!_collecting) _btnCollect.Enabled = true;
        }

        /// <summary>
        /// Stop sends ScopeMode.Exit and Collect sends ScopeMode.Collect; the button then shows the
        /// opposite action, using the captions cached by Translate.
        /// </summary>
        private void OnCollect(object sender, EventArgs e)
        {
            if (_collecting)
            {
                Send(ScopeMode.Exit);
                _collecting = false;
                _btnCollect.Text = _sCollect;
            }
            else
            {
                Send(ScopeMode.Collect);
                _btnCollect.Text = _sStop;
                _collecting = true;
            }
            if (CollectionStateChanged != null) CollectionStateChanged(this, null);
        }

        private void OnConnectionClosed(object sender, EventArgs e)
        {
        }

        #region Serialization

        /// <summary>
        /// The static constructor sets this formatter's binder and assembly format before any
        /// instance exists.
        /// </summary>
        private static readonly BinaryFormatter _binFormatter = new BinaryFormatter();

        private static void Serialize(List<RealtimePlotResponse[]> list, string path)
        {
            using (var stream = new FileStream(path, FileMode.Create))
            {
                _binFormatter.Serialize(stream, list);
            }
        }

        private static void Serialize(List<ScopeDataResponse[]> list, string path)
        {
            using (var stream = new FileStream(path, FileMode.Create))
            {
                _binFormatter.Serialize(stream, list);
            }
        }

        private static List<ScopeDataResponse[]> Deserialize(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open))
            {
                // The as cast returns null when the file holds a graph of any other type.
                return _binFormatter.Deserialize(stream) as List<ScopeDataResponse[]>;
            }
        }

        /// <summary>
        /// Resolves each type named in the stream and throws SerializationException if it is not
        /// found or not allowed.
        /// </summary>
        private sealed class SnapshotBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type in snapshots file: " + typeName);
                return type;
            }

            /// <summary>
            /// Arrays are judged by element type; primitives, enums, string, decimal, DateTime,
            /// TimeSpan and Guid pass; delegates fail before the assembly check; other
            /// ScopeDataResponse-assembly types pass; System.Collections.Generic generics pass if
            /// every argument does. Example: List&lt;ScopeDataResponse[]&gt; passes,
            /// Dictionary&lt;string, Action&gt; fails on Action.
            /// </summary>
            private static bool IsAllowed(Type t)
            {
                if (t.IsArray) return IsAllowed(t.GetElementType());
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)
                    || t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid)) return true;
                if (typeof(Delegate).IsAssignableFrom(t)) return false;
                if (t.Assembly == typeof(ScopeDataResponse).Assembly) return true;
                if (t.IsGenericType && t.Namespace == "System.Collections.Generic")
                {
                    foreach (var a in t.GetGenericArguments())
                        if (!IsAllowed(a)) return false;
                    return true;
                }
                return false;
            }
        }

        #endregion

        private static readonly double[] Voltages ; // no need to expose it

        static RealtimeCcdController()
        {
            Voltages = new double[] {
                0.1000, 0.1800, 0.2500, 0.3100, 0.3700, 0.4200, 0.4600, 0.5000,
                0.5400, 0.5700, 0.6000, 0.6300, 0.6600, 0.6800, 0.7100, 0.7300,
                0.7500, 0.7700, 0.7900, 0.8000, 0.8200, 0.8400, 0.8500, 0.8700,
                0.8800, 0.9000, 0.9100, 0.9200, 0.9400, 0.9500, 0.9600, 0.9700,
                0.9800, 1.0000, 1.0100, 1.0200, 1.0300, 1.0400, 1.0500, 1.0600,
                1.0700, 1.0800, 1.0900, 1.1100, 1.1200, 1.1300, 1.1400, 1.1500,
                1.1600, 1.1700, 1.1800, 1.2000, 1.2100, 1.2200, 1.2300, 1.2400,
                1.2600, 1.2700, 1.2800, 1.3000, 1.3100, 1.3200, 1.3400, 1.3500,
                1.3700, 1.3800, 1.4000, 1.4200, 1.4400, 1.4600, 1.4700, 1.4900,
                1.5200, 1.5400, 1.5600, 1.5900, 1.6100, 1.6400, 1.6700, 1.7000,
                1.7300, 1.7600, 1.8000, 1.8400, 1.8800, 1.9200, 1.9700, 2.0200,
                2.0800, 2.1400, 2.2000, 2.2800, 2.3600, 2.4500, 2.5500, 2.6600,
                2.7900, 2.9300, 3.1000, 3.3000
            };
            // Static field initializers run before this body, so _binFormatter already exists
            // here.
            _binFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            _binFormatter.Binder = new SnapshotBinder();
            // The table is written ascending and reversed in place, so _ccd.Initialize gets it
            // largest first.
            Array.Reverse(Voltages);
        }
        #region ITranslatable Members

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _parent.Text = resources.GetString("SCM_Title", culture);
            _lblSamplesToCapture.Text = resources.GetString("SCM_SamplesToCapture");
            _btnCapture.Text = resources.GetString("SCM_Capture");
            _chkHold.Text = resources.GetString("SCM_Hold");
            _tsLoadSnapList.Text = resources.GetString("SCM_LoadSnapshotsFile");
            _tsBackToOnline.Text = resources.GetString("SCM_BackToOnline");
            // These captions are cached for OnCollect's toggling.
            _sCollect = resources.GetString("SCM_Collect");
            _sStop = resources.GetString("SCM_Stop");
            _btnCollect.Text = _sCollect;
        }

        #endregion
        #region Fields

        #region Form Components

        private Form _parent;
        private Label _lblSamplesToCapture;
        private NumericUpDown _numThreshold;
        private Button _btnCollect;
        private Button _btnCapture;
        private Button _cmdApply;
        private CheckBox _chkHold;
        private HScrollBar _scrollBar;
        private HScrollBar _scrollView;
        private NumericUpDown _numCaptureCount;
        private ToolStripButton _tsLoadSnapList;
        private ToolStripButton _tsBackToOnline;
        private ToolStripComboBox _tsGridCombo;
        private Talrenix.Communications.Connection _c;
        private Talrenix.Lpa.Realtime.RealtimeCcdControl _ccd;

        #endregion

        /// <summary>
        /// True from a Collect until the next Stop; the ViewMode setter checks it to stop
        /// collection.
        /// </summary>
        private bool _collecting;
        /// <summary>
        /// Each array is one frame of samples, taken from _ccd when held or read from a file in
        /// view mode.
        /// </summary>
        private List<ScopeDataResponse[]> _memory;
        private string _sCollect, _sStop;

        #endregion
    }
}
