using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    [Collection("device")]
    public class ConfigTests
    {
        /// <summary>The controls a MachineController takes from its view.</summary>
        class MachineView : UserControl
        {
            internal RadioButton _rdoSingles = new RadioButton(), _rdoDoubles = new RadioButton();
        }

        /// <summary>The controls an AutoStepCcdController takes from its view.</summary>
        class CcdView : Form
        {
            internal Label _imgCover = new Label(), _lblCoverCcd = new Label(), _lblUncoverCcd = new Label(),
                _imgUncover = new Label(), _lblCoverNumber = new Label(), _lblUncoverNumber = new Label();
            internal Button _btnOKCancel = new Button(), _btnCover = new Button(), _btnUncover = new Button();

            internal CcdView() { Controls.AddRange(new Control[] { _btnOKCancel, _btnCover, _btnUncover }); }
        }

        /// <summary>Runs job on a connected device model with the admin's rights.</summary>
        static void OnDevice(int scanMs, int id, Action<LpaModel> job)
        {
            using (var device = new StandIn(scanMs))
            using (LpaModel model = device.Connect(id))
            {
                model.State.CurrentUser = LpaUser.GenerateMasterUser();
                if (LpaOps.AnalyzeErrorCode == null) LpaOps.AnalyzeErrorCode = e => e;
                Assert.Equal(ErrorCode.None, model.ReadGlobalSettings());
                job(model);
                model.ConnectionArgs = null;
            }
        }

        static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end) Thread.Sleep(100);
        }

        [Fact]
        public void MachineConfigurationSwitchedToDoublesIsReadBackAsATwoWireDevice()
        {
            OnDevice(500, 211, model =>
            {
                int calibrated = model.MemoryPeek.GlobalSettings.Settings.CCDTimeStamp;
                var view = new MachineView();
                var machine = new MachineController(model, view);
                machine.RefreshData();
                view._rdoDoubles.Checked = true;
                machine.Apply(false, false);
                model.ClearGIOQueue();

                Assert.Equal(ErrorCode.None, model.ReadGlobalSettings());
                Assert.True(model.MemoryPeek.GlobalSettings.Settings.DoubleInspection);
                Assert.Equal(calibrated, model.MemoryPeek.GlobalSettings.Settings.CCDTimeStamp);
                Assert.Equal(2, model.Sets.Count);
            });
        }

        [Fact]
        public void AutoStepCcdUncoveredStepWritesANewThreshold()
        {
            OnDevice(500, 212, model =>
            {
                CcdView view = null;
                AutoStepCcdController ccd = null;
                LpaOps.Invoker.Invoke((MethodInvoker)delegate
                {
                    view = new CcdView();
                    view.Show();
                    ccd = new AutoStepCcdController(model, view, null, null);
                });
                Assert.Equal(ErrorCode.None, ccd.CalibrateCcdCovered());
                int before = model.MemoryPeek.GlobalSettings.Settings.CcdThreshold;
                LpaOps.Invoker.Invoke((MethodInvoker)view._btnUncover.PerformClick);
                WaitFor(() => ccd.IsNewValue);

                Assert.True(ccd.IsNewValue);
                Assert.NotEqual(before, model.MemoryPeek.GlobalSettings.Settings.CcdThreshold);
                LpaOps.Invoker.Invoke((MethodInvoker)view.Close);
            });
        }

        [Fact]
        public void ClearCountersZeroesTheDeviceCounters()
        {
            OnDevice(300, 213, model =>
            {
                LpaSet set = model.Sets[0];
                Func<int> total = () => LpaOps.GetCounters(set).TotalPass + LpaOps.GetCounters(set).TotalFail;
                WaitFor(() => set.MemoryPeek.Measurements != null && total() >= 6);
                int before = total();

                Assert.True(set.ClearCounts());
                WaitFor(() => total() < before);
                Assert.True(total() < before);
            });
        }

        [Fact]
        public void GlobalDefaultsReachTheDevice()
        {
            OnDevice(500, 214, model =>
            {
                LpaSet set = model.Sets[0];
                Assert.Equal(ErrorCode.None, set.ReadMeasurements());
                var changed = set.MemoryPeek.Measurements.Settings.Duplicate();
                changed.StripLengthLower = 40;
                Assert.Equal(ErrorCode.None, set.OverrideWriteMeasurements(changed, false));

                Assert.Equal(ErrorCode.None, model.ResetDefaults(null, 0, true));
                Assert.Equal(ErrorCode.None, set.ReadMeasurements());
                Assert.Equal(16, set.MemoryPeek.Measurements.Settings.StripLengthLower);
            });
        }

        [Fact]
        public void RemovedDeviceKeepsNoConfigurationFile()
        {
            var model = new LpaModel(new LpaSettings(215));
            model.Registry.AC.IPAddress = "127.0.0.1";
            model.Registry.Save();
            string file = LpaSettings.DirPath + "215.config";
            Assert.True(File.Exists(file));

            model.Registry.Delete();
            model.Dispose(); // closing the removed device's view
            Assert.False(File.Exists(file));
        }
    }
}
