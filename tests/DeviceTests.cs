using System;
using System.Net;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    [Collection("device")]
    public class DeviceTests
    {
        [Fact]
        public void ModelComesOnlineAndLiveScansMoveTheCounters()
        {
            using (var device = new StandIn(100))
            using (LpaModel model = device.Connect(201))
            {
                LpaSet set = model.Sets[0];
                DateTime end = DateTime.Now.AddSeconds(20);
                while ((set.MemoryPeek.Measurements == null || LpaOps.GetCounters(set).TotalPass + LpaOps.GetCounters(set).TotalFail < 2) && DateTime.Now < end)
                    Thread.Sleep(100);
                Assert.True(LpaOps.GetCounters(set).TotalPass + LpaOps.GetCounters(set).TotalFail >= 2);
                model.ConnectionArgs = null;
            }
        }

        [Fact]
        public void NothingListeningEndsInConnectError()
        {
            // Binding port 0 and stopping at once gives a port with nothing listening, so the
            // connect is refused.
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            using (var model = new LpaModel(new LpaSettings(202)))
            {
                ConnectionStateEventArgs got = null;
                var done = new ManualResetEvent(false);
                model.ConnectionStateChanged += (s, e) => { if (e.ConnectionState == ConnectionState.ConnectError) { got = e; done.Set(); } };
                // Setting ConnectionArgs starts the connect. The outcome is seen only through
                // ConnectionStateChanged, so the test waits on the event for up to 20 s.
                model.ConnectionArgs = new ConnectEventArgs(ConnectionType.Network, new ConnectionInfo(IPAddress.Loopback, port), true);
                Assert.True(done.WaitOne(20000));
                Assert.Equal(ConnectError.FileNotFound, got.ConnectError); // refused: the status box says the port does not exist
                Assert.Equal(port, model.Registry.AC.TcpPort); // the arguments are kept for the next start
                model.ConnectionArgs = null;
            }
        }
    }
}
