using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;
using Talrenix.Lpa.Library;
using CommState = Talrenix.Communications.ConnectionState;
using DeviceState = Talrenix.Lpa.Interop.DataTypes.ConnectionState;

namespace WireScan
{
	/// <summary>
	/// Joins WireScan to the COM managers of Talrenix.Lpa.Interop when it runs with interop:
	/// Initilize creates the device, user and popup managers with delegates into the program's own
	/// methods, the Notify methods pass results and events on to their clients, and CleanUp
	/// releases them. Client calls arrive on other threads and run on the main window's thread,
	/// as the current user. A manager call whose delegate is left out answers the manager's own
	/// fallback (InternalError, false or null).
	/// </summary>
	internal static class Interop
	{
		private static readonly UserPermission[] Permissions =
		{
			UserPermission.Learn, UserPermission.Analysis, UserPermission.AdvAnalysis, UserPermission.Maintenance,
			UserPermission.ClearCountersAndTrends, UserPermission.MachineConfig, UserPermission.PartNumLoad,
			UserPermission.LogFileAccess, UserPermission.AddRemoveDevice, UserPermission.FactoryDefaults,
			UserPermission.SystemTray, UserPermission.AppShutdown
		};
		private static readonly string[] PermissionKeys =
		{
			"users_Learn", "users_Analysis", "users_AdvAnalysis", "users_Maintenance", "users_Counters", "users_MachineConfig",
			"users_ProfileLoad", "users_LogAccess", "users_AddRemoveDevice", "users_Defaults", "users_RestoreSystemTray", "users_AppShutdown"
		};

		internal static DeviceManager Devices { get; private set; }
		internal static UserManager Users { get; private set; }
		internal static PopupManager Popups { get; private set; }

		private static LpaUser User
		{
			get { return Program.CurrentUser; }
		}

		internal static void Initilize()
		{
			Devices = new DeviceManager(
				port => UI(() => Program.Container.AddNewDevice(User, port)),
				id => OnForm(id, f => f.PurgeDevice("RemoveDevice", User) ? LpaResultCode.Success : LpaResultCode.ActionUnauthorized),
				(id, wire) => OnForm(id, f => { f.WireIndex = wire; f.AnalysisSetup(User); return LpaResultCode.Success; }),
				id => OnForm(id, f => { f.OpenMachineSetup(f.LpaModel, User, true); return LpaResultCode.Success; }),
				() => UI(() => { Program.Container.Close(); return 0; }),
				(id, wire) => OnForm(id, f => f.OnClearCounter(User, wire)),
				(id, wire) => OnForm(id, f => f.OnClearTrend(User, wire)),
				null,
				null,
				(id, port) => OnForm(id, f => { f.ConnectSerial(port, User); return LpaResultCode.Success; }),
				id => OnForm(id, f => { f.ClearConnectionArgs(User); return LpaResultCode.Success; }),
				id => OnForm(id, f => { f.ResetDefaults(User, false); return LpaResultCode.Success; }),
				() => UI(() => Program.Container.WindowState),
				state => UI(() => SetWindowState(state)),
				(id, file) => OnForm(id, f => LoadProfile(f, file, 0)),
				null,
				(int id, out int capacity) => Get(id, 0, f => f.LpaModel.ChannelCount, out capacity),
				null,
				(int id, int wire, out int mode) => Get(id, wire, f => (int)f.LpaModel.Sets[wire].AnalysisMode, out mode),
				(int id, int wire, out int mode) =>
				{
					int m = 0;
					LpaResultCode code = Get(id, wire, f => 0, out mode);
					if (code == LpaResultCode.Success)
						code = OnForm(id, f => f.GetLearnStatus(wire, out m));
					mode = m;
					return code;
				},
				() => Program.GetAllImageForms().Select(f => f.LpaModel).ToArray(),
				(id, wire) => OnForm(id, f => f.LearnSet(User, wire, new bool[2])),
				(id, wire) => OnForm(id, f => { var abort = new bool[2]; abort[wire] = true; return f.LearnSet(User, wire, abort); }),
				id => OnForm(id, f => f.LpaModel.Connected ? LpaResultCode.Success : LpaResultCode.LpaNotConnected),
				() => LpaSettings.DirPath);

			Users = new UserManager(
				(x, y, useLocation) => UI(() => ShowUserManager(x, y, useLocation)),
				() => UI(() => { EventHandlers.OnSecuritySignOut(null, null); return true; }),
				() => Program.UserDatabase.GetUsers(),
				null,
				null,
				() => Enumerable.Range(0, Permissions.Length).ToDictionary(i => Permissions[i], i => Program.RM.GetString(PermissionKeys[i])),
				GetUserPermission);

			Popups = new PopupManager(
				(show, restore) => UI(() => { if (show) Program.WindowStateMinimize(); else Program.WindowStateRestore(restore); return 0; }),
				(id, wire) => OnPopup(id, wire, p => new PopupInfo { LocationX = p.Left, LocationY = p.Top, Width = p.Width, Height = p.Height, IsVisible = p.Visible }),
				(id, wire, info) => OnPopup(id, wire, p => { p.Bounds = new Rectangle(info.LocationX, info.LocationY, info.Width, info.Height); p.Visible = info.IsVisible; return true; }),
				null,
				(id, wire, style) => OnPopup(id, wire, p => { p.FormBorderStyle = style; return true; }),
				(id, wire) => OnPopup(id, wire, p => p.Handle));
		}

		internal static void CleanUp()
		{
			foreach (IDisposable manager in new IDisposable[] { Devices, Users, Popups })
				if (manager != null)
					manager.Dispose();
			Devices = null;
			Users = null;
			Popups = null;
		}

		/// <summary>
		/// Hands one measurement to the device event clients.
		/// </summary>
		internal static void NotifyResult(LpaData data, bool isPass)
		{
			if (Devices != null)
				Devices.TriggerEvent(data, isPass);
		}

		internal static void NotifySystemEvent(LpaSystemEvents evtCode, SystemEventData data = null)
		{
			if (Devices != null)
				Devices.NotifySystemEvent(evtCode, data);
		}

		/// <summary>
		/// Reports a refused or failed action to the security event clients, in place of a message
		/// box.
		/// </summary>
		internal static void NotifySecurityEvent(Exception ex)
		{
			if (Users != null)
				Users.TriggerEvent(ex);
		}

		/// <summary>
		/// The interop name of a device connection state.
		/// </summary>
		internal static DeviceState ToInterop(CommState state)
		{
			switch (state)
			{
				case CommState.Connecting:
					return DeviceState.Initialize;
				case CommState.Online:
					return DeviceState.EstablishSuccess;
				case CommState.Offline:
					return DeviceState.EstablishFailure;
				case CommState.ConnectError:
					return DeviceState.OpenFailure;
				default:
					return DeviceState.Disconnected;
			}
		}

		private static T UI<T>(System.Func<T> call)
		{
			Form main = Program.Container;
			return main.InvokeRequired ? (T)main.Invoke(call) : call();
		}

		private static LpaResultCode OnForm(int id, System.Func<ImageForm, LpaResultCode> call)
		{
			ImageForm form = Program.GetAllImageForms().FirstOrDefault(f => f.LpaModel.Id == id);
			return form == null ? LpaResultCode.InvalidDeviceId : UI(() => call(form));
		}

		private static LpaResultCode Get(int id, int wire, System.Func<ImageForm, int> read, out int value)
		{
			int result = 0;
			LpaResultCode code = OnForm(id, f =>
			{
				if (wire < 0 || wire >= f.LpaModel.Sets.Count)
					return LpaResultCode.InvalidWireIndex;
				result = read(f);
				return LpaResultCode.Success;
			});
			value = result;
			return code;
		}

		private static T OnPopup<T>(int id, int wire, System.Func<Form, T> call)
		{
			ImageForm form = Program.GetAllImageForms().FirstOrDefault(f => f.LpaModel.Id == id);
			Form popup = form != null && wire >= 0 && wire < form.GetPopups().Length ? form.GetPopups()[wire] : null;
			return popup == null ? default(T) : UI(() => call(popup));
		}

		private static LpaResultCode LoadProfile(ImageForm form, string file, int wire)
		{
			try
			{
				return form.LoadProfile(file, true, wire, true) ? LpaResultCode.Success : LpaResultCode.FileNotExist;
			}
			catch (LpaErrorException ex)
			{
				return ex.ErroCode;
			}
		}

		private static int SetWindowState(FormWindowState state)
		{
			if (state == FormWindowState.Minimized)
				Program.WindowStateMinimize();
			else
			{
				Program.WindowStateRestore(true);
				Program.Container.WindowState = state;
			}
			return 0;
		}

		private static int ShowUserManager(int x, int y, bool useLocation)
		{
			Form manager = Program.UserManager;
			manager.StartPosition = useLocation ? FormStartPosition.Manual : FormStartPosition.CenterParent;
			if (useLocation)
				manager.Location = new Point(x, y);
			Program.UserManager.ShowDialog(User);
			return 0;
		}

		private static UserPermission GetUserPermission(string username)
		{
			LpaUser user = Program.UserDatabase.GetUserSettings(username);
			UserPermission permission = UserPermission.None;
			for (int i = 0; user != null && i < Permissions.Length; i++)
				if ((bool)typeof(LpaUser).GetProperty(Permissions[i].ToString()).GetValue(user, null))
					permission |= Permissions[i];
			return permission;
		}
	}
}
