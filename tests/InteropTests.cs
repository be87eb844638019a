using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>WireScan3's own Main started in this process with interop and a device (id 255) on a
    /// stand-in, signed in as admin; the managers are taken as Interop.Initilize made them.</summary>
    public sealed class InteropProgram : IDisposable, IDeviceEvents
    {
        public static readonly Type Program = typeof(MdiContainer).Assembly.GetType("WireScan.Program");
        public readonly StandIn Device = new StandIn(100);
        public readonly IDeviceManager Devices;
        public readonly IUserManager Users;
        public readonly List<string> Events = new List<string>();
        public readonly Form View;
        readonly Thread _main;

        public InteropProgram()
        {
            // the program sets the write-once LpaOps.RM itself; another test may have set it first
            typeof(LpaOps).GetField("_resources", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            string db = Path.Combine(StartupTests.ExeDir, "language.db");
            if (File.Exists(db)) File.Copy(db, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language.db"), true);
            _main = new Thread(() => Program.Assembly.EntryPoint.Invoke(null, new object[] { new[] { "interop", "127.0.0.1:" + Device.Port } })) { IsBackground = true };
            _main.SetApartmentState(ApartmentState.STA);
            _main.Start();
            Devices = (IDeviceManager)Manager("Devices");
            Users = (IUserManager)Manager("Users");
            Devices.AddDeviceEventHandler(this);
            Assert.True(Until(() => Devices.GetDeviceStatus(255) == LpaResultCode.Success));
            // once its poll reports Connected, the device view has posted its going online to the window's thread, so
            // the sign-in below runs after it, and no test disconnects while it reads the firmware version
            View = ((IEnumerable<Form>)Program.GetMethod("GetAllImageForms", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null))
                .First(f => ((LpaModel)f.GetType().GetProperty("LpaModel").GetValue(f, null)).Id == 255);
            FieldInfo status = View.GetType().GetField("_previoustatus", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True(Until(() => status.GetValue(View).ToString() == "Connected"));
            var main = (Control)Program.GetField("Container", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            main.Invoke((MethodInvoker)(() => Program.GetMethod("SignInHandler", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { LpaUser.MasterUsername, LpaUser.MasterPassword })));
        }

        static object Manager(string name)
        {
            PropertyInfo p = Program.Assembly.GetType("WireScan.Interop").GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static);
            Until(() => p.GetValue(null, null) != null);
            return p.GetValue(null, null);
        }

        public static bool Until(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(100))
                if (DateTime.Now > end) return false;
            return true;
        }

        public void DataReceived(ILpaData data, bool isPass) { lock (Events) Events.Add("data " + data.DeviceId); }
        public void SystemEventReceived(LpaSystemEvents code, ISystemEventData data)
        {
            lock (Events) Events.Add(code + " " + (data == null ? -1 : data.DeviceId) + (code == LpaSystemEvents.DeviceStatusChanged ? " " + data.ConnectionState : ""));
        }
        public bool Saw(string e) { lock (Events) return Events.Contains(e); }
        public int Count(string e) { lock (Events) return Events.Count(x => x == e); }

        /// <summary>Under Mono a message loop with no main form only ends on the thread that opened the display,
        /// which here may be an earlier test's; so when its window has closed the program lets go of its
        /// instance mutex and user database, and a program started after it can run.</summary>
        public void Dispose()
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Static;
            var main = (Form)Program.GetField("Container", any).GetValue(null);
            var mutex = (Mutex)Program.GetField("_mutexInstance", any).GetValue(null);
            var users = (IDisposable)Program.GetField("UserDatabase", any).GetValue(null);
            var closed = new ManualResetEvent(false);
            main.Invoke((MethodInvoker)(() => main.FormClosed += (s, e) => { mutex.ReleaseMutex(); mutex.ReleaseMutex(); mutex.Close(); users.Dispose(); closed.Set(); }));
            Devices.Shutdown();
            closed.WaitOne(20000);
            _main.Join(5000);
            Device.Dispose();
        }
    }

    [Collection("device")]
    public class InteropTests : IClassFixture<InteropProgram>
    {
        readonly InteropProgram P;
        public InteropTests(InteropProgram p) { P = p; }

        [Fact]
        public void ManagerWithoutHostDelegatesAnswersInternalError()
        {
            IDeviceManager dm = new DeviceManager();
            int id;
            Assert.Equal(LpaResultCode.InternalError, dm.AddDevice("COM1", out id));
            Assert.Equal(-1, id);
            Assert.Equal(LpaResultCode.InternalError, dm.ConnectDevice(1, "127.0.0.1:4000"));
        }

        [Fact]
        public void DeviceManagerCallsReachTheDeviceViewAndTheStandIn()
        {
            int id, mode;
            string port;
            // with a port the new view connects at once; without one it prompts for a connection
            Assert.Equal(LpaResultCode.Success, P.Devices.AddDevice("COM8", out id));
            Assert.Contains(P.Devices.GetDeviceList(), d => d.DeviceId == id);
            Assert.Equal(LpaResultCode.Success, P.Devices.ConnectDevice(id, "COM9"));
            Assert.Equal(LpaResultCode.Success, P.Devices.GetComPort(id, out port));
            Assert.Equal("COM9", port);
            // disconnected first, so a port check that finds it without a connection while it goes does not prompt for one
            Assert.Equal(LpaResultCode.Success, P.Devices.DisconnectDevice(id));
            Assert.Equal(LpaResultCode.Success, P.Devices.RemoveDevice(id));
            Assert.DoesNotContain(P.Devices.GetDeviceList(), d => d.DeviceId == id);

            Assert.Equal(LpaResultCode.Success, P.Devices.StartLearn(255, 0));
            Assert.True(InteropProgram.Until(() => P.Saw("Learned 255") && P.Saw("data 255")));
            Assert.Equal(LpaResultCode.Success, P.Devices.GetLearnStatus(255, 0, out mode));
            Assert.Equal(LpaConstants.MODE_None, mode);
        }

        [Fact]
        public void UserListAndPermissionChangeReachTheUserDatabase()
        {
            string[] users;
            P.Users.GetUserList(out users);
            Assert.Equal(new[] { "admin", "maintenance", "operator" }, users.Intersect(new[] { "admin", "maintenance", "operator" }).OrderBy(u => u));
            Assert.True(P.Users.SetUserPermission("operator", UserPermission.Learn | UserPermission.PartNumLoad));
            Assert.Equal(UserPermission.Learn | UserPermission.PartNumLoad, P.Users.GetUserPermission("operator"));
            Assert.True(P.Users.SetUserPermission("operator", UserPermission.None));
            Assert.Equal(UserPermission.None, P.Users.GetUserPermission("operator"));
            Assert.False(P.Users.SetUserPermission("admin", UserPermission.None));
            ((IUserManager)new Talrenix.Lpa.Interop.UserManager(null, null, null)).GetUserList(out users); // the short form has no list
            Assert.Empty(users);
        }

        [Fact]
        public void RenameRefusesTheNameOfADeviceOnTheToolbarInAnyCase()
        {
            var main = (MdiContainer)InteropProgram.Program.GetField("Container", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            MethodInfo duplicate = InteropProgram.Program.GetMethod("IsDuplicateName", BindingFlags.NonPublic | BindingFlags.Static);
            System.Func<string, bool> taken = name => (bool)main.Invoke((System.Func<bool>)(() => (bool)duplicate.Invoke(null, new object[] { name })));
            string device = (string)main.Invoke((System.Func<string>)(() => main._toolStrip.Items.Cast<ToolStripItem>().First(b => !(b.Tag is string)).Text));
            Assert.True(taken(device.ToLower()));
            Assert.False(taken(device + " 2"));
        }

        /// <summary>Disconnect, the connection options listed again (as Connect Device... lists them) and connect,
        /// twice: the device view keeps answering. Each round waits until the view has taken the device online.</summary>
        [Fact]
        public void DeviceViewDisconnectsAndConnectsRoundAfterRound()
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            Form form = P.View;
            MethodInfo connect = form.GetType().GetMethod("SetConnectionArgs", any, null, new[] { typeof(Talrenix.Communications.ConnectEventArgs) }, null);
            var rounds = System.Threading.Tasks.Task.Run(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    int online = P.Count("DeviceStatusChanged 255 EstablishSuccess");
                    Assert.Equal(LpaResultCode.Success, P.Devices.DisconnectDevice(255));
                    Assert.True(InteropProgram.Until(() => P.Devices.GetDeviceStatus(255) == LpaResultCode.LpaNotConnected));
                    form.Invoke((MethodInvoker)(() => form.GetType().GetMethod("RefreshCommOptions", any).Invoke(form, null)));
                    form.Invoke((MethodInvoker)(() => connect.Invoke(form, new object[] { P.Device.Args })));
                    Assert.True(InteropProgram.Until(() => P.Count("DeviceStatusChanged 255 EstablishSuccess") > online));
                }
            });
            Assert.True(rounds.Wait(60000), "the device view stopped responding");
            rounds.Wait();
        }

        [Fact]
        public void CallWithAnUnknownDeviceAnswersInvalidDeviceId()
        {
            int n;
            Assert.Equal(LpaResultCode.InvalidDeviceId, P.Devices.StartLearn(99, 0));
            Assert.Equal(LpaResultCode.InvalidDeviceId, P.Devices.GetWireCount(99, out n));
        }
    }
}
