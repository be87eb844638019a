// Stands in for a COM client program of WireScan3 (COM is a host these machines lack): it runs
// inside WireScan3's process, as a COM client's calls arrive there. It starts WireScan3's own Main
// with the argument interop, takes the managers Interop.Initilize created (in place of attaching to
// them through the running object table) and calls them; the events come to its sinks.
// Run (a pty bridged to the device stand-in; the shim lets Mono open it; sign in at WireScan when asked):
//   mono DeviceStandIn.exe 4001 & socat pty,rawer,link=/tmp/lpa,wait-slave tcp:127.0.0.1:4001 &
//   LD_PRELOAD=/tmp/ptyshim.so MONO_IOMAP=all mono InteropClient.exe /tmp/lpa
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;

namespace InteropClient
{
	/// <summary>
	/// Plays one scripted COM session. Main starts WireScan3's entry point on an STA thread and
	/// polls the private static manager properties of WireScan.Interop, checking every 5 ms, until
	/// each is set. It registers the client as the device and security event sink, then calls the
	/// managers in turn and prints each result. ApplicationReady and UserChanged system events set
	/// two static handles: Main waits up to 15 s for the first and without limit for each sign-in.
	/// DataReceived prints results #1 to #3, then every twentieth. After Logout it calls Shutdown,
	/// waits for a new sign-in, calls Shutdown again and joins the program thread.
	/// </summary>
	class Client : IDeviceEvents, ISecurityEvents
	{
		static readonly ManualResetEvent Ready = new ManualResetEvent(false), SignedIn = new ManualResetEvent(false);
		int _results;

		public void DataReceived(ILpaData d, bool isPass)
		{
			if (_results++ < 3 || _results % 20 == 0)
				Console.WriteLine("  DataReceived #{0}: device {1} wire {2} pass {3} ({4} pass/{5} fail) strip length {6} seal position {7} conductor area {8} analysis {9} mode flags {10}",
					_results, d.DeviceId, d.WireIndex, isPass, d.NumberPass, d.NumberFail, d.StripLength, d.SealPosition, d.ConductorArea, d.AnalysisMode, d.ModeFlags);
		}

		public void SystemEventReceived(LpaSystemEvents code, ISystemEventData e)
		{
			Console.WriteLine("  SystemEvent {0}{1}", code, e == null ? "" : string.Format(": device {0} wire {1} user {2} language {3} state {4}/{5}",
				e.DeviceId, e.WireIndex, e.User, e.Language, e.WindowState, e.ConnectionState));
			if (code == LpaSystemEvents.ApplicationReady)
				Ready.Set();
			if (code == LpaSystemEvents.UserChanged)
				SignedIn.Set();
		}

		public void EventReceived(Exception ex)
		{
			Console.WriteLine("  SecurityEvent: " + ex.Message);
		}

		static T Manager<T>(Assembly wireScan, string name)
		{
			PropertyInfo p = wireScan.GetType("WireScan.Interop").GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static);
			for (; p.GetValue(null, null) == null; Thread.Sleep(5)) { }
			return (T)p.GetValue(null, null);
		}

		static void Show(string call, object result)
		{
			Console.WriteLine("{0} -> {1}", call, result);
		}

		static void Main(string[] args)
		{
			Assembly wireScan = Assembly.Load("WireScan3");
			var program = new Thread(() => wireScan.EntryPoint.Invoke(null, new object[] { new[] { "interop" } }));
			program.SetApartmentState(ApartmentState.STA);
			program.Start();

			var client = new Client();
			var devices = Manager<IDeviceManager>(wireScan, "Devices");
			devices.AddDeviceEventHandler(client);
			var users = Manager<IUserManager>(wireScan, "Users");
			var popups = Manager<IPopupManager>(wireScan, "Popups");
			var languages = Manager<ILanguageManager>(wireScan, "Languages");
			var parts = Manager<IPartManager>(wireScan, "Parts");
			users.AddSecurityEventHandler(client);
			Ready.WaitOne(15000);

			int id, n, mode;
			string text;
			Show("GetDeviceList", string.Join(", ", devices.GetDeviceList().Select(d => d.DeviceId + " " + d.DeviceName)));
			Show("AddDevice as " + users.GetUserPermission("operator"), devices.AddDevice("", out id) + ", id " + id);
			Console.WriteLine("waiting for a user to sign in at WireScan");
			SignedIn.WaitOne();
			Show("AddDevice", devices.AddDevice("", out id) + ", id " + id);
			Show("ConnectDevice " + args[0], devices.ConnectDevice(id, args[0]));
			for (int i = 0; i < 300 && devices.GetDeviceStatus(id) != LpaResultCode.Success; i++)
				Thread.Sleep(100);
			Thread.Sleep(1000);
			Show("GetDeviceStatus", devices.GetDeviceStatus(id));
			Show("GetDeviceList", string.Join(", ", devices.GetDeviceList().Select(d => d.DeviceId + " " + d.DeviceName + " wires " + d.NumberWires)));
			Show("GetComPort", devices.GetComPort(id, out text) + " " + text);
			Show("GetWireCount", devices.GetWireCount(id, out n) + " " + n);
			Show("GetMachineCapacity", devices.GetMachineCapacity(id, out n) + " " + n);
			Show("GetInspectionMode wire 0", devices.GetInspectionMode(id, 0, out mode) + " " + mode);
			Show("SetInspectionMode wire 0 to Strip", devices.SetInspectionMode(id, 0, LpaConstants.ANALYSIS_Strip));
			Show("GetInspectionMode wire 0", devices.GetInspectionMode(id, 0, out n) + " " + n);
			Show("SetInspectionMode wire 0 back", devices.SetInspectionMode(id, 0, mode));
			Show("StartLearn wire 0", devices.StartLearn(id, 0));
			Thread.Sleep(300);
			Show("GetLearnStatus wire 0", devices.GetLearnStatus(id, 0, out n) + " " + n);
			Thread.Sleep(3000);
			Show("StopLearn wire 0", devices.StopLearn(id, 0));
			Show("GetLearnStatus wire 0", devices.GetLearnStatus(id, 0, out n) + " " + n);
			Show("ClearWireCounter wire 0", devices.ClearWireCounter(id, 0));
			Show("ClearWireTrend wire 0", devices.ClearWireTrend(id, 0));
			Show("GetWireCount of device 99", devices.GetWireCount(99, out n));
			Show("StartLearn wire 5", devices.StartLearn(id, 5));
			Console.WriteLine("ShowWireConfiguration wire 0");
			devices.ShowWireConfiguration(id, 0);
			Thread.Sleep(5000);

			string[] list;
			users.GetUserList(out list);
			Show("GetUserList", string.Join(", ", list));
			Show("GetPermissionTranslation", string.Join(", ", users.GetPermissionTranslation().Select(p => p.Key + "=" + p.Value)));
			Show("SetUserPermission operator Learn|ClearCountersAndTrends", users.SetUserPermission("operator", UserPermission.Learn | UserPermission.ClearCountersAndTrends));
			Show("GetUserPermission operator", users.GetUserPermission("operator"));
			Show("SetUserPermission operator None", users.SetUserPermission("operator", UserPermission.None));
			Show("GetUserPermission admin", users.GetUserPermission("admin"));
			Show("SetUser maintenance (no password given)", users.SetUser("maintenance"));

			Show("GetPartNumberFolder", parts.GetPartNumberFolder());
			string part = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "interop-part.lxa");
			Show("SavePartNumber wire 0 " + part, parts.SavePartNumber(id, 0, part, true));
			Show("LoadPartNumber wire 0 " + part, (LpaResultCode)parts.LoadPartNumber(id, 0, part));
			Thread.Sleep(2000);

			Show("ShowAllPopups", "");
			popups.ShowAllPopups(true, false);
			Thread.Sleep(2000);
			IPopupInfo info = popups.GetPopupInfo(id, 0);
			Show("GetPopupInfo wire 0", info == null ? "none" : string.Format("{0},{1} {2}x{3} visible {4}", info.LocationX, info.LocationY, info.Width, info.Height, info.IsVisible));
			Show("SetToolbarVisibility wire 0 false", popups.SetToolbarVisibility(id, 0, false));
			popups.ShowAllPopups(false, true);

			Show("GetCultureInfo", string.Join(", ", languages.GetCultureInfo().Select(c => c.Name)));
			Show("GetCurrentLanguage", languages.GetCurrentLanguage());
			Show("SetLanguage de", languages.SetLanguage(CultureInfo.GetCultureInfo("de")));
			Show("SetLanguage en", languages.SetLanguage(CultureInfo.GetCultureInfo("en")));


			Show("Logout", users.Logout());
			devices.Shutdown();
			FormWindowState state;
			Show("Shutdown as operator, then GetWindowsState", devices.GetWindowsState(out state) + " " + state);
			SignedIn.Reset();
			Console.WriteLine("waiting for a user to sign in at WireScan");
			SignedIn.WaitOne();
			Console.WriteLine("Shutdown");
			devices.Shutdown();
			program.Join();
		}
	}
}
