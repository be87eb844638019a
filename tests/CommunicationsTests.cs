/*
 * Drives a Connection against a one-shot TCP peer thread on a free loopback port. Each peer reads
 * the instruction, then sends framed replies, stays silent or closes. The tests check what Process
 * returns and which events fire.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// Connection's instruction/response loop against a TCP peer on 127.0.0.1, set up the way
    /// LpaModel.GetConnection sets up its connections.
    /// </summary>
    public class CommunicationsTests
    {
        /// <summary>
        /// Builds a reply as the peer sends it: the text, one checksum character from
        /// Instruction.GetChecksum, then a carriage return.
        /// </summary>
        private static byte[] Frame(string text)
        {
            return CommOps.GetBytes(text + (char)Instruction.GetChecksum(text) + "\r");
        }

        private static Connection Connect(Action<Socket> peer)
        {
            // Port 0 lets the system pick a free port, which the connection then reads back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The peer accepts exactly one socket, runs its script, disposes the socket and stops
            // the listener. IsBackground keeps a stuck peer from holding the test process open.
            new Thread(() => { using (Socket s = listener.AcceptSocket()) peer(s); listener.Stop(); }) { IsBackground = true }.Start();
            Connection c = ConnectionFactory.CreateTcpConnection(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            c.BufferHandler = CommHandlers.BufferHandler;
            // 500 ms is shorter than the 1000 ms a silent peer waits, so a missing reply ends in a
            // timeout while the socket is still open.
            c.ReceiveTimeout = 500;
            // CreateInstance with nonPublic true also accepts a non-public constructor; the helper
            // type is found by name in the assembly of CommHandlers.
            c.Tag = Activator.CreateInstance(typeof(CommHandlers).Assembly.GetType("Talrenix.Lpa.Library.LpaCommHelper"), true);
            Assert.True(c.Open());
            return c;
        }

        [Fact]
        public void ProcessCompletesOnItsReplyAndOtherRepliesGoToObjectParsed()
        {
            object unclaimed = null;
            // The peer sends a system message before the reply. Process must pass the first to
            // ObjectParsed and complete on the second, which it leaves in the instruction's Tag.
            using (Connection c = Connect(s => { s.Receive(new byte[64]); s.Send(Frame(">SMW0001")); s.Send(Frame(">00")); Thread.Sleep(500); }))
            {
                c.ObjectParsed += (sender, obj) => unclaimed = obj;
                Instruction i = InstructionGenerator.CreateWriteRealtimeControl(RTControl.Exit);
                Assert.Equal(ProcessError.None, c.Process(i));
                Assert.IsType<GenericResponse>(i.Tag);
                Assert.IsType<SystemMessageResponse>(unclaimed);
            }
        }

        [Fact]
        public void ProcessWithoutReplyTimesOut()
        {
            using (Connection c = Connect(s => { s.Receive(new byte[64]); Thread.Sleep(1000); }))
            {
                ProcessError e = c.Process(InstructionGenerator.CreateReadGlobalSettings());
                Assert.Equal(ErrorCode.NoResponse, LpaOps.Convert(e));
                // A timeout alone does not close the connection.
                Assert.True(c.Connected);
            }
        }

        [Fact]
        public void PeerClosingGivesDisconnectedAndConnectionClosed()
        {
            ManualResetEventSlim closed = new ManualResetEventSlim();
            using (Connection c = Connect(s => s.Receive(new byte[64])))
            {
                c.ConnectionClosed += (sender, e) => closed.Set();
                // The peer closes right after reading, so Process reports Disconnected rather than
                // a timeout, and ConnectionClosed must follow within a second.
                Assert.Equal(ProcessError.Disconnected, c.Process(InstructionGenerator.CreateReadGlobalSettings()));
                Assert.True(closed.Wait(1000));
            }
        }
    }
}
