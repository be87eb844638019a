/*
 * Exercises the imaging side of an LPA set: dragging tolerances on trend graphs, how a set treats
 * another wire's block, drawing trend readings and drawing scan images. NewSet builds a read-only
 * model over a fresh empty log database and gives it a connection through its non-public setter.
 * It then adds one set with four trend graphs and a zero-filled measurements response in its
 * memory peek. Shot renders a control to a bitmap, which runs the paint that sets drawing scales
 * and lets tests compare pixels before and after a change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    public class ImagingTests
    {
        /// <summary>
        /// Trend graph subclass that can run a whole left-button drag, since the mouse handlers it
        /// calls are protected.
        /// </summary>
        class Graph : TrendGraph
        {
            /// <summary>
            /// One left click at x 150, the middle of the 300-pixel-wide graphs NewSet makes, at
            /// the given y.
            /// </summary>
            static MouseEventArgs At(int y) { return new MouseEventArgs(MouseButtons.Left, 1, 150, y, 0); }
            /// <summary>
            /// Fractional y values are truncated to whole pixels, and the down, move and up events
            /// run in that order.
            /// </summary>
            public void Drag(float from, float to) { OnMouseDown(At((int)from)); OnMouseMove(At((int)to)); OnMouseUp(At((int)to)); }
        }

        // A device link that keeps what is sent and never answers.
        class Recorder : Connection
        {
            public readonly List<byte[]> Sent = new List<byte[]>();
            public override string Name { get { return "recorder"; } }
            protected override void OpenPort() { }
            /// <summary>
            /// Sleeping keeps the reading loop from spinning while no bytes ever arrive.
            /// </summary>
            protected override int Read(byte[] buffer) { Thread.Sleep(5); return 0; }
            /// <summary>
            /// Locked because writes may come from another thread while the test polls Sent.
            /// </summary>
            protected override void Write(byte[] bytes) { lock (Sent) Sent.Add(bytes); }
            protected override void ClosePort() { }
        }

        // A read-only model with one set on four trend graphs and zeroed measurements in its peek.
        static LpaSet NewSet(out Graph[] trends, Connection link)
        {
            // A unique temp file name gives each test its own database.
            string path = Path.Combine(Path.GetTempPath(), "img-" + Guid.NewGuid() + ".lpadb");
            var db = new LpaDbLogger(path);
            // Starting and then disposing the logger leaves a database file that the reader below
            // can open.
            db.Start();
            db.Dispose();
            var model = new LpaModel(new LpaDbLogReader(path), false);
            // Connection has no public setter, so reflection calls the non-public one; passing
            // null leaves the model without a link.
            typeof(BaseModel).GetProperty("Connection").GetSetMethod(true).Invoke(model, new object[] { link });
            trends = Enumerable.Range(0, 4).Select(i => new Graph { Size = new Size(300, 100) }).ToArray();
            LpaSet set = model.AddSet(1, new ScanImage(), trends);
            set.MemoryPeek.Measurements = new MeasurementsResponse(">RD" + new string('0', 300) + "0\r");
            return set;
        }

        /// <summary>
        /// The caller owns the returned bitmap and disposes it.
        /// </summary>
        static Bitmap Shot(Control c)
        {
            var b = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size));
            return b;
        }

        [Fact]
        public void DraggedUpperToleranceIsWrittenToTheDevice()
        {
            if (LpaOps.RM == null) LpaOps.RM = Talrenix.Utilities.ResourceManager.Singleton;
            var link = new Recorder { ReceiveTimeout = 100 };
            link.Open();
            Graph[] trends;
            LpaSet set = NewSet(out trends, link);
            // Trend graphs are indexed by tolerance, so this is the strip-length graph.
            Graph g = trends[(int)Tolerance.StripLength];
            var state = (TrendGraphState)g.State;
            // With target 100 and limits of 10, the drag moves from the y of 110 to the y of 120,
            // so the expected upper limit is 120 − 100 = 20 while the lower limit stays 10.
            g.SetTarget(100, 10, 10);
            g.CanDrag = true;
            Shot(g).Dispose(); // a drag starts on a drawn graph, whose paint sets the scale GetY uses
            // The confirmation box is answered Yes as soon as it is up.
            var yes = new System.Windows.Forms.Timer { Interval = 50 };
            // Every open form is answered Yes, so whichever dialog the drag raises closes on the
            // next tick; the timer fires because the modal dialog pumps this thread's messages.
            yes.Tick += (o, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.DialogResult = DialogResult.Yes; };
            yes.Start();
            g.Drag(state.GetY(110), state.GetY(120));
            yes.Stop();

            Assert.Equal(20, state.Values.UpperLimit);
            Assert.True(g.IsDraggingCommitted);
            // Expected settings are the peek's settings with only the strip-length limits changed
            // by the drag.
            MeasurementsSettings expected = set.MemoryPeek.Measurements.Settings.Duplicate();
            expected.StripLengthLower = 10;
            expected.StripLengthUpper = 20;
            // The write may arrive after the drag returns, so this waits up to 100 × 20 ms = 2 s
            // for it.
            for (int i = 0; i < 100 && link.Sent.Count == 0; i++)
                Thread.Sleep(20);
            // Single also requires that the drag sent exactly one command.
            Assert.Equal(InstructionGenerator.CreateWriteMeasurements(expected).Command, link.Sent.Single());
            link.Close();
        }

        [Fact]
        public void BlockOfAnotherWireLeavesThisSetsPeek()
        {
            Graph[] trends;
            LpaSet set = NewSet(out trends, null);
            LpaSetMemory peek = set.MemoryPeek;
            // Matches the set's own zero-filled response except for wire number 2.
            var wire2 = new MeasurementsResponse(">RD" + new string('0', 300) + "0\r");
            wire2.Settings.WireNumber = 2;
            // HandleNext is private, so reflection feeds it the block directly.
            typeof(LpaSet).GetMethod("HandleNext", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(set, new object[] { new Block(wire2, 1024) });
            // The same reference means the other wire's data did not replace this set's peek.
            Assert.Same(peek, set.MemoryPeek);
        }

        [Fact]
        public void MeasurementIsDrawnOnItsTrendGraph()
        {
            Graph[] trends;
            LpaSet set = NewSet(out trends, null);
            LpaOps.Invoker = new Form();
            MeasurementsSettings ms = set.MemoryPeek.Measurements.Settings;
            ms.StripLengthTarget = 100;
            // A target of 100 with 10 on either side and an actual value of 105 puts the reading
            // inside the band.
            ms.StripLengthLower = ms.StripLengthUpper = 10;
            ms.StripLengthActual = 105;
            set.SetTrendTargets(ms);
            Graph g = trends[(int)Tolerance.StripLength];
            // Targets are already set, so the only change between this shot and the next one is
            // the reading.
            Bitmap blank = Shot(g);

            set.AppendTrendReading(ms);

            Assert.Equal(105, ((TrendGraphState)g.State).Readings.Single().Value1);
            Bitmap drawn = Shot(g);
            // Passes if any single pixel differs between the two shots.
            Assert.Contains(Enumerable.Range(0, g.Width), x => Enumerable.Range(0, g.Height).Any(y => drawn.GetPixel(x, y) != blank.GetPixel(x, y)));
        }

        [Fact]
        public void ScanWithoutMeasurementsShowsCorruptDataInsteadOfThrowing()
        {
            Graph[] trends;
            LpaSet set = NewSet(out trends, null);
            LpaOps.Invoker = new Form();
            // Each of 1024 samples takes two bytes after a three-byte lead, with two more bytes at
            // the end; the tests set only the second byte of a sample.
            byte[] frame = new byte[3 + 1024 * 2 + 2];
            for (int i = 100; i < 400; i++) frame[3 + i * 2 + 1] = 20; // widths 20 on samples 100..399
            // No Measurements are given, which is the case under test.
            var sd = new ScanData { WidthData = new WidthDataResponse(frame), StartData = new WidthDataResponse(frame), ScaleWidth = 1f };
            ScanImage image = set.ScanImage;
            image.Size = new Size(300, 180);
            image.SetFlash(Tolerance.StripLength, true);

            set.DrawImage(sd);
            // The shot runs the paint, where the message is expected to be set.
            Shot(image).Dispose();

            Assert.Equal(((ScanImageState)image.State).TextUnits.CorruptDataText, image.Message);
        }

        [Fact]
        public void FirstPaintFindsExtremesAcrossTheWholeWire()
        {
            byte[] widths = new byte[3 + 1024 * 2 + 2], starts = new byte[3 + 1024 * 2 + 2];
            for (int i = 0; i < 1024; i++) starts[3 + i * 2 + 1] = 60;
            for (int i = 100; i < 400; i++) widths[3 + i * 2 + 1] = 20;
            // Starts are 60 everywhere except 10 at sample 150, so that sample has the smallest
            // start.
            starts[3 + 150 * 2 + 1] = 10; // topmost edge
            // Sample 200 ends at 60 + 30 = 90, while the other width-20 samples end at 80, so it
            // is the lowest edge.
            widths[3 + 200 * 2 + 1] = 30; // bottom edge
            var sd = new ScanData { WidthData = new WidthDataResponse(widths), StartData = new WidthDataResponse(starts), ScaleWidth = 1f,
                Measurements = new MeasurementsResponse(">RD" + new string('0', 300) + "0\r").Settings };
            var image = new ScanImage { Size = new Size(300, 180) };

            image.Draw(sd);
            Shot(image).Dispose();

            var units = ((ScanImageState)image.State).ScanUnits;
            // 399 is the last sample with a nonzero width, not the last of the 1024.
            Assert.Equal(399, units.EndIndex);
            Assert.Equal(150, units.HighIndex);
            Assert.Equal(200, units.LowIndex);
        }
    }
}
