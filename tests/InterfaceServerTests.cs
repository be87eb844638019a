/*
 * Tests the interface Server's text protocol against an LpaModel connected to a StandIn. Run
 * stores a recording wire in the server by reflection and builds ask, which passes a frame
 * straight to the server's private OnRawDataReceived and returns the frames the server wrote
 * during that call. Frames the server sends later, on its own, are waited for in wire.Sent
 * instead. Server.Stop and a disconnect close every Run, so the static server starts over for the
 * next test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>The interface server's requests for a connected stand-in device (003 Server.cs).</summary>
    [Collection("device")]
    public class InterfaceServerTests
    {
        static string F(string body) { return InterfaceTests.F(body); }

        static bool Until(Func<bool> done)
        {
            // Polls every 50 ms and returns false once 20 seconds have passed, with no final check
            // after the deadline.
            for (DateTime end = DateTime.Now.AddSeconds(20); !done(); Thread.Sleep(50))
                if (DateTime.Now > end) return false;
            return true;
        }

        /// <summary>A stand-in device added to the server, which talks over a capturing wire with
        /// communication enabled; ask hands the server a frame and returns what it sent at once.</summary>
        static void Run(int id, Action<LpaModel, InterfaceTests.Wire, Func<string, string[]>> body, int scanMs = 100)
        {
            var wire = new InterfaceTests.Wire();
            wire.Open();
            // The wire goes into the server's private static field C by reflection; ask then reads
            // the server's output from wire.Sent.
            typeof(Server).GetField("C", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, wire);
            MethodInfo received = typeof(Server).GetMethod("OnRawDataReceived", BindingFlags.NonPublic | BindingFlags.Static);
            Func<string, string[]> ask = frame =>
            {
                // The count taken before the call marks where this call's output starts, so only
                // frames written during Invoke are returned.
                int n = wire.Sent.Count;
                byte[] b = Encoding.ASCII.GetBytes(frame);
                received.Invoke(null, new object[] { wire, new BufferEventArgs(b, 0, b.Length) });
                return wire.Sent.Skip(n).ToArray();
            };
            using (var device = new StandIn(scanMs))
            using (LpaModel model = device.Connect(id))
                try
                {
                    Server.Add(model);
                    // The model is added to the server before SCW00001 is sent; the reply to
                    // SCW00001 is discarded.
                    ask(F("SCW00001"));
                    body(model, wire, ask);
                }
                finally { Server.Stop(); model.ConnectionArgs = null; }
        }

        /// <summary>Waits until a scan was just shown, so that the next one comes well after a write that follows:
        /// a scan shown after the write's reply would be the one the server answers with.</summary>
        static void JustAfterAScan(LpaModel model)
        {
            // The current Measurements reference is replaced when the next scan is shown, and that
            // change is what the wait looks for.
            object shown = model.Sets[0].MemoryPeek.Measurements;
            Assert.True(Until(() => model.Sets[0].MemoryPeek.Measurements != shown));
        }

        [Fact]
        public void ListAndIdAnswerForTheConnectedDevice()
        {
            Run(0x21, (model, wire, ask) =>
            {
                // Each request here gets exactly one frame back, within the same call.
                Assert.Equal(new[] { F("LSA00000121") }, ask(F("LSR0000")));
                Assert.Equal(new[] { F("IDA0021LPA STAND-IN") }, ask(F("IDR0021")));
            });
        }

        [Fact]
        public void ProfileWriteReachesTheDevice()
        {
            Run(0x22, (model, wire, ask) =>
            {
                // The data field of the reply starts 8 characters in and runs for
                // ProfileMessage.DataLength characters.
                string data = ask(F("PFR002201"))[0].Substring(8, ProfileMessage.DataLength);
                JustAfterAScan(model);
                // The write replaces the first 16 characters of the data field and keeps the rest
                // as read; the reply echoes those 16 characters, and the device must then show
                // SealPositionLower 0x12.
                string reply = ask(F("PFW002201PLC-PROF011213" + data.Substring(16)))[0];
                Assert.StartsWith("\u0002PFA002201PLC-PROF011213", reply);
                Assert.Equal(0x12, model.Sets[0].MemoryPeek.Measurements.Settings.SealPositionLower);
            }, 1000);
        }

        [Fact]
        public void LearnWriteStartsALearnThatTheServerReportsWhenDone()
        {
            Run(0x23, (model, wire, ask) =>
            {
                JustAfterAScan(model);
                Assert.Contains(F("LRA00230101"), ask(F("LRW00230101")));
                // The completion frame is the written frame with its last digit 0, sent by the
                // server on its own, so it is waited for in wire.Sent.
                Assert.True(Until(() => wire.Sent.Contains(F("LRW00230100"))));
            }, 1000); // slow scans, so the learn is still running when the reply is made
        }

        [Fact]
        public void DeviceOnAPortNameThatIsNotComAndANumberIsReportedOnPortZero()
        {
            Run(0x25, (model, wire, ask) =>
            {
                model.ConnectionArgs = new ConnectEventArgs(ConnectionType.Serial, new ConnectionInfo("/dev/ttyS99", SerialBaudRate.Baud115200), true);
                // The CN frame follows the connection change rather than a request, so it is
                // awaited in wire.Sent.
                Assert.True(Until(() => wire.Sent.Contains(F("CNW0025000000"))));
            });
        }

        [Fact]
        public void WritesQueuedWhileCommunicationIsOffAllGoOutWhenItIsEnabledAgain()
        {
            Run(0x26, (model, wire, ask) =>
            {
                // SCW00000 switches communication off, and its acknowledgement is the only frame
                // returned.
                Assert.Equal(new[] { F("SCA0000") }, ask(F("SCW00000")));
                Server.SendCreateDevice(model.Id);  // a DA write, queued
                model.ConnectionArgs = null;        // a CN write (disconnected), queued
                ask(F("SCW00000"));                 // off again: the queue is flushed while still off
                // Switching communication back on returns both queued writes in the output of this
                // same call.
                string[] sent = ask(F("SCW00001"));
                Assert.Contains(F("DAW002600"), sent);
                Assert.Contains(F("CNW0026000000"), sent);
                // The DA write is acknowledged so that it stops being resent.
                ask(F("DAA0026"));
            });
        }

        [Fact]
        public void UnsolicitedWriteIsResentUntilAcknowledged()
        {
            // AckResend's settings are static, so they are saved here and restored in finally for
            // later tests.
            int retries = AckResend.Retries, timeout = AckResend.Timeout;
            AckResend.Retries = 10;
            // With 10 retries every 200 ms, resends could go on for about 2 seconds, long enough
            // to count three of them and then to see them stop.
            AckResend.Timeout = 200;
            try
            {
                Run(0x24, (model, wire, ask) =>
                {
                    Func<int> sent = () => wire.Sent.Count(s => s == F("DAW002400"));
                    Server.SendCreateDevice(model.Id);
                    Assert.True(Until(() => sent() >= 3));
                    ask(F("DAA0024"));
                    Thread.Sleep(300);
                    // The count is taken 300 ms after the acknowledgement and must not grow over
                    // the next 800 ms, four resend periods of 200 ms.
                    int n = sent();
                    Thread.Sleep(800);
                    Assert.Equal(n, sent());
                });
            }
            finally { AckResend.Retries = retries; AckResend.Timeout = timeout; }
        }
    }
}
