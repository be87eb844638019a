using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using WireScan.Settings;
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

            /// <summary>
            /// Only the buttons are added to the form's Controls; the labels stay without a parent.
            /// </summary>
            internal CcdView() { Controls.AddRange(new Control[] { _btnOKCancel, _btnCover, _btnUncover }); }
        }

        /// <summary>Runs job on a connected device model with the admin's rights.</summary>
        static void OnDevice(int scanMs, int id, Action<LpaModel> job)
        {
            using (var device = new StandIn(scanMs))
            using (LpaModel model = device.Connect(id))
            {
                model.State.CurrentUser = LpaUser.GenerateMasterUser();
                // The handler is installed only if none is set yet; the identity function passes
                // each error code through unchanged.
                if (LpaOps.AnalyzeErrorCode == null) LpaOps.AnalyzeErrorCode = e => e;
                // Global settings are read first so that job starts from the device's current
                // values.
                Assert.Equal(ErrorCode.None, model.ReadGlobalSettings());
                job(model);
                model.ConnectionArgs = null;
            }
        }

        /// <summary>The value shown by the page's numeric field of that name.</summary>
        static decimal Shown(Control page, string field)
        {
            // GetField gives null for an unknown name, so a renamed field makes this throw
            // NullReferenceException; a field of another type throws InvalidCastException.
            return ((NumericUpDown)page.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).Value;
        }

        static void WaitFor(Func<bool> done)
        {
            // Polls every 100 ms for at most 15 s and returns quietly on timeout, leaving the
            // caller's next Assert to report the failure.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end) Thread.Sleep(100);
        }

        [Fact]
        public void MachineConfigurationSwitchedToDoublesIsReadBackAsATwoWireDevice()
        {
            OnDevice(500, 211, model =>
            {
                // The CCD calibration time stamp is kept to show that switching to doubles leaves
                // the calibration untouched.
                int calibrated = model.MemoryPeek.GlobalSettings.Settings.CCDTimeStamp;
                var view = new MachineView();
                var machine = new MachineController(model, view);
                machine.RefreshData();
                view._rdoDoubles.Checked = true;
                machine.Apply(false, false);
                model.ClearGIOQueue();

                // The values are read back from the device, not taken from the controller, so the
                // checks prove the write reached it.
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
                // The view and controller are made on the thread LpaOps.Invoker runs delegates on,
                // and the click and Close go through it too, since WinForms controls belong to the
                // thread that created them.
                LpaOps.Invoker.Invoke((MethodInvoker)delegate
                {
                    view = new CcdView();
                    view.Show();
                    ccd = new AutoStepCcdController(model, view, null, null);
                });
                // The covered step is called directly and must succeed before the uncover button
                // is clicked.
                Assert.Equal(ErrorCode.None, ccd.CalibrateCcdCovered());
                int before = model.MemoryPeek.GlobalSettings.Settings.CcdThreshold;
                LpaOps.Invoker.Invoke((MethodInvoker)view._btnUncover.PerformClick);
                // The click's work finishes later, so the test polls IsNewValue instead of
                // checking right away.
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
                // Waits for measurements and at least six counted results, so that the clear shows
                // a visible drop.
                WaitFor(() => set.MemoryPeek.Measurements != null && total() >= 6);
                int before = total();

                Assert.True(set.ClearCounts());
                // Live scans keep counting after the clear, so the check is a drop below the
                // earlier total, not zero: 7 before and 1 after passes.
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
                // Only the duplicate is changed, with a strip length lower limit of 40. Reading
                // back 16 after ResetDefaults shows the defaults were written to the device
                // itself.
                var changed = set.MemoryPeek.Measurements.Settings.Duplicate();
                changed.StripLengthLower = 40;
                Assert.Equal(ErrorCode.None, set.OverrideWriteMeasurements(changed, false));

                Assert.Equal(ErrorCode.None, model.ResetDefaults(null, 0, true));
                Assert.Equal(ErrorCode.None, set.ReadMeasurements());
                Assert.Equal(16, set.MemoryPeek.Measurements.Settings.StripLengthLower);
            });
        }

        [Fact]
        public void LearnPageShowsStoredCountsWithinRangeAndResetsTheSealThresholds()
        {
            OnDevice(500, 216, model =>
            {
                LpaSet set = model.Sets[0];
                Assert.Equal(ErrorCode.None, set.ReadMeasurements());
                // 7 samples are stored, yet the page must show 5 in both sample fields, so stored
                // counts are shown within the page's range.
                var stored = set.MemoryPeek.Measurements.Settings.Duplicate();
                stored.MinimumLearnSamples = 7;
                stored.SealThresholdStart = 150;
                stored.SealThresholdEnd = 140;
                Assert.Equal(ErrorCode.None, set.OverrideWriteMeasurements(stored, false));
                Assert.Equal(ErrorCode.None, set.ReadMeasurements());
                // The page is checked only with the wire in SealStrip analysis.
                Assert.Equal(AnalysisMode.SealStrip, set.AnalysisMode);

                // LearnConfigurationControl is looked up by name and built through a non-public
                // constructor that takes the set.
                Type type = typeof(InputSettingsControl).Assembly.GetType("WireScan.Settings.LearnConfigurationControl");
                using (var page = (Control)Activator.CreateInstance(type, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { set }, null))
                {
                    var learn = ((ILpaController)page).Controller;
                    learn.RefreshData();
                    Assert.Equal(5, Shown(page, "_numMinSamples"));
                    Assert.Equal(5, Shown(page, "_numMaxSamples"));
                    Assert.Equal(140, Shown(page, "_numSealEnd"));

                    // The page's ResetDefaults changes only the shown seal thresholds, 150/140 to
                    // 130/105; the test reads nothing back from the device here.
                    learn.ResetDefaults();
                    Assert.Equal(130, Shown(page, "_numSealStart"));
                    Assert.Equal(105, Shown(page, "_numSealEnd"));
                }
            });
        }

        [Fact]
        public void ApplyAllWritesTheChangedInputToTheDevice()
        {
            OnDevice(500, 217, model =>
            {
                Assert.Equal(ErrorCode.None, model.ReadInputs());
                using (var page = new InputSettingsControl(model))
                {
                    var inputs = (InputSettingsController)page.Controller;
                    inputs.RefreshData();
                    // The per-input controllers sit in a private list, whose first entry is input
                    // 1.
                    var input1 = ((List<InputsController>)typeof(InputSettingsController)
                        .GetField("_inputs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inputs))[0];
                    var mode = (ComboBox)input1.Control.Controls["_cmbInput1EdgeMode"];
                    // Moves the edge mode to the next entry and wraps the last back to the first:
                    // with 3 entries, index 2 becomes 0.
                    mode.SelectedIndex = (mode.SelectedIndex + 1) % mode.Items.Count;

                    inputs.Apply(false, true); // as Apply All applies every page
                    Assert.True(inputs.IsApplyValid);
                    model.ClearGIOQueue();
                    Assert.Equal(ErrorCode.None, model.ReadInputs());
                    // The combo index is compared as an InputMode, so the list order must match
                    // the enum's values.
                    Assert.Equal((InputMode)mode.SelectedIndex, model.MemoryPeek.Inputs[0].Settings.InputMode);
                }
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
            // Dispose after Delete must not write the file again.
            Assert.False(File.Exists(file));
        }
    }
}
