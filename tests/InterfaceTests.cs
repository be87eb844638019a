/*
 * Checks the interface server's frame handling: a well-formed frame is parsed into a message, and
 * malformed frames get error replies. Wire stands in for the serial port and records replies as
 * ASCII strings, and F builds frames with a valid checksum. The error test puts Wire into the
 * server's static connection field by reflection and feeds frames through the private receive
 * handler. It stops the server afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Lpa.Interface;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>The interface server's frame rules (003 Server.cs).</summary>
    [Collection("device")]
    public class InterfaceTests
    {
        /// <summary>Stands in for the server's serial port: keeps what the server sends.</summary>
        internal class Wire : Connection
        {
            public readonly List<string> Sent = new List<string>();
            public override string Name { get { return "COM9"; } }
            protected override void OpenPort() { }
            /// <summary>
            /// Waits one tick and reports nothing read, since no client data ever arrives on this
            /// port.
            /// </summary>
            protected override int Read(byte[] buffer) { Thread.Sleep(TickInterval); return 0; }
            protected override void Write(byte[] bytes) { Sent.Add(Encoding.ASCII.GetString(bytes)); }
            protected override void ClosePort() { }
        }

        /// <summary>STX + body + checksum (sum of all chars before it, mod 256, 2 uppercase hex) + CR.</summary>
        internal static string F(string body)
        {
            string s = "\u0002" + body;
            // For "IDR0003" the characters sum to 420, and 420 mod 256 = 164, so the frame ends in
            // "A4" followed by CR.
            return s + (s.Sum(c => c) % 256).ToString("X2") + "\r";
        }

        [Fact]
        public void GoodFrameIsParsedIntoCommandTypeAndDevice()
        {
            // The body is command ID, type R and then four digits, the last two of which give
            // device 3.
            string s = F("IDR0003");
            Message m = Server.ParseCommand(s);
            Assert.True(Server.IsValidChecksum(s));
            Assert.IsType<IdMessage>(m);
            Assert.Equal("ID", m.Command);
            Assert.Equal(CommandType.Read, m.Type);
            Assert.Equal(3, m.DeviceId);
            // Only checks that DeviceMessage keeps the option it is given.
            Assert.Equal(DeviceOption.Delete, new DeviceMessage { Option = DeviceOption.Delete }.Option);
        }

        [Fact]
        public void BadFramesGetTheirErrorReplies()
        {
            var wire = new Wire();
            Assert.True(wire.Open());
            // Replies go to the server's static connection, so pointing that field at Wire
            // captures them.
            typeof(Server).GetField("C", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, wire);
            MethodInfo received = typeof(Server).GetMethod("OnRawDataReceived", BindingFlags.NonPublic | BindingFlags.Static);
            Func<string, string[]> ask = frame =>
            {
                // Cleared on each call so the result holds only the replies to that one frame.
                wire.Sent.Clear();
                byte[] b = Encoding.ASCII.GetBytes(frame);
                received.Invoke(null, new object[] { wire, new BufferEventArgs(b, 0, b.Length) });
                return wire.Sent.ToArray();
            };
            // The error body puts "E00" after the two command characters: ("ID03", "07") gives
            // F("IDE000307"), and the blank "  00" gives "  E0000" followed by the code.
            Func<string, string, string> err = (cmdDev, code) => F(cmdDev.Insert(2, "E00") + code);
            try
            {
                // Replies go out only once the client has enabled communication (SC write, '1').
                Assert.Equal(new[] { F("SCA0000") }, ask(F("SCW00001")));
                Assert.Equal(new[] { err("  00", "03") }, ask("\u0002IDR0003ZZ\r"));                 // bad checksum
                Assert.Equal(new[] { err("  00", "02"), err("  00", "03") }, ask("\u0002IDR00ZZ\r")); // too short, then its checksum
                Assert.Equal(new[] { err("ID03", "07") }, ask(F("IDR0103")));                     // product id 01
            }
            finally { Server.Stop(); }
        }
    }
}
