using System;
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
    /// <summary>
    /// The "device" collection makes xUnit run these tests one at a time with the other classes in
    /// that collection, rather than in parallel with them.
    /// </summary>
    [Collection("device")]
    public class ProfileTests
    {
        /// <summary>The controls a ProfileLoaderController takes from its view, as ProfileLoadForm has them.</summary>
        class LoadView : Form
        {
            internal Label _lblName = new Label();
            internal TextBox _txtname = new TextBox();
            internal CheckBox _chkSetup = new CheckBox(), _chkLearn = new CheckBox(), _chkCCD = new CheckBox(), _chkMachineApp = new CheckBox(),
                _chkAdvancedWire = new CheckBox(), _chkOutputSettings = new CheckBox(), _chkInputSettings = new CheckBox();
            internal Button _btnSelect = new Button(), _btnCancel = new Button();
        }

        /// <summary>The options an InspectionModeController takes from its view, in one container as on InspectionModeForm.</summary>
        class ModeView : UserControl
        {
            internal RadioButton _rdoSealStrip = new RadioButton(), _rdoStrip = new RadioButton(), _rdoSeal = new RadioButton(), _rdoOverLen = new RadioButton(),
                _rdoSlug = new RadioButton(), _rdoNoStrip = new RadioButton(), _rdoSealNoStrip = new RadioButton(), _rdoBigSeal = new RadioButton();

            /// <summary>
            /// All eight radio buttons share this one parent. Checking one of them therefore clears
            /// the others, as it does on a form.
            /// </summary>
            internal ModeView() { Controls.AddRange(new Control[] { _rdoSealStrip, _rdoStrip, _rdoSeal, _rdoOverLen, _rdoSlug, _rdoNoStrip, _rdoSealNoStrip, _rdoBigSeal }); }
        }

        /// <summary>Runs job on the one wire set of a connected device used by the admin.</summary>
        static void OnWire(int id, Action<LpaModel, LpaSet> job)
        {
            using (var device = new StandIn(300))
            using (LpaModel model = device.Connect(id))
            {
                model.State.CurrentUser = LpaUser.GenerateMasterUser();
                job(model, model.Sets[0]);
                // Clears the connection arguments that Connect assigned to bring the model online,
                // before the model is disposed.
                model.ConnectionArgs = null;
            }
        }

        /// <summary>The wire's measurement settings as the device now holds them.</summary>
        static MeasurementsSettings OnDevice(LpaSet set)
        {
            // The peeked settings are returned only after a read that reported no error, so they
            // reflect the device rather than an earlier state.
            Assert.Equal(ErrorCode.None, set.ReadMeasurements());
            return set.MemoryPeek.Measurements.Settings;
        }

        [Fact]
        public void LearnQueuedThroughTheSetEndsWithLearnedTargets()
        {
            OnWire(221, (model, set) =>
            {
                var learned = new ManualResetEvent(false);
                set.Learned += (s, e) => learned.Set();
                Assert.Equal(ErrorCode.None, set.QueueWrite(Modes.Learning));
                set.ExecuteQueue();
                set.ClearQueue();
                Assert.True(learned.WaitOne(15000));
                // Polls every 100 ms for up to 5 s more until LearnDataSettings is set, because
                // the assertions below read its targets.
                for (DateTime end = DateTime.Now.AddSeconds(5); set.LearnDataSettings == null && DateTime.Now < end; ) Thread.Sleep(100);
                MeasurementsSettings ms = OnDevice(set);
                // Once learning has finished, the device's mode flag is expected to be back at
                // None.
                Assert.Equal(Modes.None, ms.ModeFlag);
                // The learned targets held by the set must match the targets the device now
                // reports.
                Assert.Equal(ms.StripLengthTarget, set.LearnDataSettings.StripLengthTarget);
                Assert.Equal(ms.ConductorAreaTarget, set.LearnDataSettings.ConductorAreaTarget);
            });
        }

        [Fact]
        public void LearnRunningOutOfTimeIsReportedAsFailedToLearn()
        {
            OnWire(225, (model, set) =>
            {
                SystemMessageResponse got = null;
                var failed = new ManualResetEvent(false);
                // The first system message of any kind stores its response and releases the wait.
                // got is assigned before Set, so it is visible after WaitOne returns.
                model.SystemMessageReceived += (s, e) => { got = e.Response as SystemMessageResponse; failed.Set(); };
                Assert.Equal(ErrorCode.None, set.QueueWrite(1, 5, 5)); // 5 samples in 1 s, at one scan per 300 ms
                Assert.Equal(ErrorCode.None, set.QueueWrite(Modes.Learning));
                set.ExecuteQueue();
                set.ClearQueue();
                // With one scan per 300 ms, the 1 s window holds about three scans, fewer than the
                // five samples asked for. The device is therefore expected to give up with a
                // FailedToLearn warning.
                Assert.True(failed.WaitOne(15000));
                Assert.Equal(MessageType.Warning, got.Type);
                Assert.Equal(MessageNumber.FailedToLearn, got.MessageNumber);
            });
        }

        [Fact]
        public void ProfileSavedAndLoadedBackSendsItsTolerancesToTheDevice()
        {
            OnWire(222, (model, set) =>
            {
                // A GUID in the file name keeps runs from reading each other's profiles.
                string path = Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid() + ".lxa");
                MeasurementsSettings saved = OnDevice(set).Duplicate();
                // These two tolerances get values that are checked after the round trip: 21 for
                // the strip length upper limit and 9 for the seal position lower limit.
                saved.StripLengthUpper = 21;
                saved.SealPositionLower = 9;
                Assert.True(LpaXmlConfig.SaveToXml(path, model, null, saved, set.LearnDataSettings));
                bool exists;
                // The loader gets the profile parsed back from the file just written, not the
                // in-memory settings, so the XML round trip is part of what is tested.
                var loader = new ProfileLoaderController(new LoadView(), model, LpaXmlConfig.LoadFromXml(path, out exists), path);
                var loaded = new ManualResetEvent(false);
                loader.RaiseEvent_ProfileLoaded += i => loaded.Set();
                // Applies the profile at index 0. The wait below ends when
                // RaiseEvent_ProfileLoaded fires.
                loader.ApplyProfile(0);
                Assert.True(loaded.WaitOne(15000));
                MeasurementsSettings ms = OnDevice(set);
                Assert.Equal(21, ms.StripLengthUpper);
                Assert.Equal(9, ms.SealPositionLower);
                File.Delete(path);
            });
        }

        [Fact]
        public void ApplyOfAChangedToleranceReachesTheDevice()
        {
            OnWire(223, (model, set) =>
            {
                set.ReadScanImage();
                // Sets the image resolution to the number of width samples in the scan image just
                // read.
                set.ImageResolution = set.MemoryPeek.WidthData.Widths.Length;
                var page = new WireToleranceControl(set);
                page.Controller.RefreshData();
                // Reaches the page's private _numSL2 field by reflection and raises it by exactly
                // one Increment step.
                var plus = (NumericUpDown)typeof(WireToleranceControl).GetField("_numSL2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                plus.Value += plus.Increment;
                page.Controller.Apply(false, false);
                set.ClearQueue();
                // Checked by a fresh read from the device rather than from the control, so the
                // value must have been written by Apply.
                Assert.Equal(17, OnDevice(set).StripLengthUpper);
            });
        }

        [Fact]
        public void InspectionModeChangeWritesTheNewMode()
        {
            OnWire(224, (model, set) =>
            {
                var view = new ModeView();
                var mode = new InspectionModeController(set, view);
                // Loads the set's current analysis mode into the view before the Strip option is
                // chosen.
                mode.RefreshData();
                view._rdoStrip.Checked = true;
                mode.Apply(false, false);
                // The analysis editor's Apply then writes the changed mode.
                Assert.Equal(ErrorCode.None, set.QueueWrite(set.MemoryPeek.Measurements.Settings.AnalysisMode));
                set.ExecuteQueue();
                set.ClearQueue();
                Assert.Equal(AnalysisMode.Strip, OnDevice(set).AnalysisMode);
            });
        }

        [Fact]
        public void MalformedProfileIsRefused()
        {
            string path = Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid() + ".lxa");
            // The elements are left unclosed, so parsing fails.
            File.WriteAllText(path, "<Settings><AnalysisSettings><StripLengthUpper>2");
            bool exists;
            // A file that exists but does not parse gives null, with exists still true and
            // LastXmlError set.
            Assert.Null(LpaXmlConfig.LoadFromXml(path, out exists));
            Assert.True(exists);
            Assert.NotNull(LpaXmlConfig.LastXmlError);
            File.Delete(path);
        }
    }
}
