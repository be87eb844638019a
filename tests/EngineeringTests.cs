using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Realtime;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    [Collection("device")]
    public class EngineeringTests
    {
        /// <summary>The controls RealtimeCcdController takes from its view by name, as CcdVoltageForm holds them.</summary>
        class ScopeView : Form
        {
            internal Label _lblSamplesToCapture = new Label();
            /// <summary>
            /// The threshold range is 25 to 100, so the 60 set later is accepted; a NumericUpDown
            /// throws on a value outside its range.
            /// </summary>
            internal NumericUpDown _numThreshold = new NumericUpDown { Minimum = 25, Maximum = 100 }, _numCaptureCount = new NumericUpDown();
            internal Button _btnCollect = new Button(), _btnCapture = new Button(), _cmdApply = new Button();
            internal CheckBox _chkHold = new CheckBox();
            internal HScrollBar _scrollBar = new HScrollBar(), _scrollView = new HScrollBar();
            internal ToolStripButton _tsLoadSnapList = new ToolStripButton(), _tsBackToOnline = new ToolStripButton();
            internal ToolStripComboBox _tsGridCombo = new ToolStripComboBox();
            internal Connection _c;
            internal RealtimeCcdControl _ccd;
        }

        static bool Until(Func<bool> done)
        {
            // Polls every 100 ms for up to 15 seconds, then calls done once more, so a condition
            // met right at the deadline still counts.
            for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; ) Thread.Sleep(100);
            return done();
        }

        /// <summary>
        /// The delegate's result comes back boxed as object and is cast to T.
        /// </summary>
        static T OnUi<T>(Func<T> f) { return (T)LpaOps.Invoker.Invoke(f); }

        /// <summary>The scope's grid texts, which the tests' resource manager lacks (no language.db).</summary>
        static void GridTexts()
        {
            // Reflection reaches the resource manager's private tables, keyed first by language
            // and then by text key.
            var tables = (Dictionary<string, Dictionary<string, string>>)typeof(ResourceManager).GetField("tables", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LpaOps.RM);
            LpaOps.RM.DefaultLanguage = LpaOps.RM.DefaultLanguage ?? "en";
            // A table is created for the default language if there is none yet.
            if (!tables.ContainsKey(LpaOps.RM.DefaultLanguage)) tables[LpaOps.RM.DefaultLanguage] = new Dictionary<string, string>();
            foreach (string k in new[] { "SCM_ShowGrid", "SCM_HideGrid" })
                if (LpaOps.RM.GetString(k) == null) tables[LpaOps.RM.DefaultLanguage][k] = k;
        }

        [Fact]
        public void AdvancedCommandIsWrittenAndReadBackAndARefusedValueFails()
        {
            using (var device = new StandIn(100000))
            using (LpaModel model = device.Connect(211))
            {
                AdvancedCmdResponse r;
                model.StopConnPolling();
                Assert.Equal(ErrorCode.None, model.ReadWriteEng("GAIN=20", out r));
                Assert.Equal(ErrorCode.None, model.ReadWriteEng("GAIN?", out r));
                // The query returns the value just written, in the same name=value form.
                Assert.Equal("GAIN=20", r.AdvancedInfo);
                Assert.Equal(ErrorCode.NoResponse, model.ReadWriteEng("GAIN=high", out r));
                model.StartConnPolling();
                model.ConnectionArgs = null;
            }
        }

        [Fact]
        public void ScopeTraceReachesTheControllerAndItsThresholdTheDevice()
        {
            using (var device = new StandIn(100000))
            using (LpaModel model = device.Connect(212))
            {
                GridTexts();
                ScopeView view = OnUi(() =>
                {
                    var v = new ScopeView { _c = model.Connection, _ccd = new RealtimeCcdControl(model.Connection) { Height = 100 } };
                    v.Controls.Add(v._ccd);
                    // The controller is kept in Tag so the later step can subscribe to its
                    // ThresholdApplied event.
                    v.Tag = new RealtimeCcdController(v, 1024);
                    v.Show();
                    v._btnCollect.PerformClick();
                    return v;
                });
                // Waits until the control's memory holds at least one captured trace.
                Assert.True(Until(() => OnUi(() => view._ccd.GenerateMemory().Count) > 0));
                ScopeDataResponse trace = OnUi(() => view._ccd.GenerateMemory()[0][0]);
                // Index 0 lies at the start of the trace and index 512 in its middle.
                Assert.True(trace.Scope[0] > 150 && trace.Scope[512] < 50); // lit CCD, the wire's shadow in the middle
                bool applied = OnUi(() =>
                {
                    view._btnCollect.PerformClick();
                    view._numThreshold.Value = 60;
                    bool result = false;
                    ((RealtimeCcdController)view.Tag).ThresholdApplied += (s, e) => result = (bool)s;
                    view._cmdApply.PerformClick();
                    return result;
                });
                Assert.True(applied);
                Instruction read = InstructionGenerator.CreateReadGlobalSettings();
                // The global settings are read back from the device until it reports 60, so the
                // threshold must reach the device and not just the view; the reply is found in the
                // instruction's Tag.
                Assert.True(Until(() => model.Connection.Process(read) == ProcessError.None && ((GlobalSettingsResponse)read.Tag).Settings.CcdThreshold == 60));
                OnUi(() => { view.Close(); return 0; });
                model.ConnectionArgs = null;
            }
        }

        [Fact]
        public void CapturedSnapshotsLoadBackFromTheirFile()
        {
            // Four bytes before and two bytes after the 1024 samples are left at zero; only the
            // samples are filled.
            byte[] frame = new byte[4 + 1024 + 2];
            // Samples 400 to 600 are 20 and all others are 200, so sample 399 is 200 and sample
            // 400 is 20.
            for (int i = 0; i < 1024; i++) frame[4 + i] = (byte)(i < 400 || i > 600 ? 200 : 20); // the wire's shadow in the middle
            var saved = new ScopeDataResponse(frame) { CCDThreshold = 60 };
            string path = Path.Combine(Path.GetTempPath(), "scope-" + Guid.NewGuid() + ".snapshots");
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Static;
            Type controller = typeof(RealtimeCcdController);

            List<ScopeDataResponse[]> loaded;
            try
            {
                // Serialize and Deserialize are private static methods; Serialize is picked by its
                // parameter types, a list of trace arrays and a path.
                controller.GetMethod("Serialize", any, null, new[] { typeof(List<ScopeDataResponse[]>), typeof(string) }, null)
                    .Invoke(null, new object[] { new List<ScopeDataResponse[]> { new[] { saved } }, path });
                loaded = (List<ScopeDataResponse[]>)controller.GetMethod("Deserialize", any).Invoke(null, new object[] { path });
            }
            finally { File.Delete(path); }

            // Single() twice requires exactly one array holding exactly one trace.
            ScopeDataResponse back = loaded.Single().Single();
            Assert.Equal(saved.Scope, back.Scope);
            // The threshold is saved and loaded along with the samples.
            Assert.Equal(60, back.CCDThreshold);
        }

        [Fact]
        public void DataTrackerShowsFramesSentAndReceived()
        {
            using (var device = new StandIn(100000))
            using (LpaModel model = device.Connect(213))
            {
                Form form = OnUi(() =>
                {
                    var f = new Form();
                    f.Show();
                    // Setting Parent adds the tracker to the form as Controls[0]; its first child
                    // is read below as the text box.
                    new DataTracker(model.Connection) { Dock = DockStyle.Fill, Parent = f };
                    return f;
                });
                Func<string[]> lines = () => OnUi(() => ((TextBox)form.Controls[0].Controls[0]).Lines);
                Assert.True(Until(() => lines().Any(l => l.StartsWith("S  :")) && lines().Any(l => l.StartsWith("R  >"))));
                OnUi(() => { form.Close(); return 0; });
                model.ConnectionArgs = null;
            }
        }
    }
}
