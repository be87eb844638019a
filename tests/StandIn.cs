using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Tests
{
    /// <summary>The device stand-in (stubs/DeviceStandIn) run by a test on a free loopback port.</summary>
    public sealed class StandIn : IDisposable
    {
        public readonly int Port;
        readonly Process _process;

        public StandIn(int scanIntervalMs = 200)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _process = Process.Start(new ProcessStartInfo("mono", "DeviceStandIn.exe " + Port + " " + scanIntervalMs)
                { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true });
            _process.StandardOutput.ReadLine(); // "listening on ..."
        }

        public ConnectEventArgs Args { get { return new ConnectEventArgs(ConnectionType.Network, new ConnectionInfo(IPAddress.Loopback, Port), true); } }

        /// <summary>A device model with its wire 1 given an image and trends as the device view gives them; connected as the program connects it, waits for Online.</summary>
        public LpaModel Connect(int id)
        {
            if (LpaOps.RM == null) LpaOps.RM = ResourceManager.Singleton;
            if (LpaOps.Invoker == null || !LpaOps.Invoker.IsHandleCreated) StartInvoker();
            var model = new LpaModel(new LpaSettings(id));
            model.Sets[0].InitializeImageAndTrends(new ScanImage(), Enumerable.Range(0, LpaSet.TrendCount).Select(i => new TrendGraph()).ToArray());
            var online = new ManualResetEvent(false);
            model.ConnectionStateChanged += (s, e) => { if (e.ConnectionState == ConnectionState.Online) online.Set(); };
            model.ConnectionArgs = Args;
            if (!online.WaitOne(20000)) throw new TimeoutException("the device did not come online");
            return model;
        }

        /// <summary>The program's window that device threads invoke on, with its own message loop as in the program.</summary>
        public static void StartInvoker()
        {
            var ready = new ManualResetEvent(false);
            var t = new Thread(() =>
            {
                var f = new Form { ShowInTaskbar = false, WindowState = FormWindowState.Minimized };
                f.Load += (s, e) => { LpaOps.Invoker = f; ready.Set(); };
                Application.Run(f);
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.Dispose();
        }
    }
}
