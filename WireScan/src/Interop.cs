/*
 * Bridges the COM managers to the program. Every delegate passed to a manager finds the device
 * view by its LpaModel.Id, checks the wire index and the user's permission, and then runs on the
 * main window's thread through UI. Model error codes are turned into LpaResultCode values by
 * Write. Initilize must run before the Notify methods have any effect. After CleanUp the
 * properties are null again, so those methods do nothing.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interop.DataTypes;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.PcControls;
using Talrenix.Utilities;
using CommState = Talrenix.Communications.ConnectionState;
using DeviceState = Talrenix.Lpa.Interop.DataTypes.ConnectionState;

namespace WireScan
{
	/// <summary>
	/// Joins WireScan to the COM managers of Talrenix.Lpa.Interop when it runs with interop:
	/// Initilize creates the device, user, popup, language and part managers with delegates into
	/// the program's own methods, the Notify methods pass results and events on to their clients,
	/// and CleanUp releases them. Client calls arrive on other threads and run on the main window's thread,
	/// as the current user. A manager call whose delegate is left out answers the manager's own
	/// fallback (InternalError, false or null). IUserManager.SetUser carries no password, so it goes
	/// through the sign-in check with an empty one: only a user without a password can be switched
	/// to; any other answers false.
	/// </summary>
	internal static class Interop
	{
		/// <summary>
		/// Permissions and PermissionKeys are parallel arrays: index i names the same permission in
		/// both. Each enum name must match a bool property of LpaUser, because GetUserPermission
		/// and SetUserPermission look that property up by reflection through ToString().
		/// </summary>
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
		internal static LanguageManager Languages { get; private set; }
		internal static PartManager Parts { get; private set; }

		/// <summary>
		/// This is read again on every call, so each manager call acts as whoever is signed in at
		/// that moment.
		/// </summary>
		private static LpaUser User
		{
			get { return Program.CurrentUser; }
		}

		internal static void Initilize()
		{
			// The delegates are matched to the DeviceManager constructor by position, so
			// reordering them would attach each one to a different manager call.
			Devices = new DeviceManager(
				port => UI(() => Program.Container.AddNewDevice(User, port)),
				id => OnForm(id, f => f.PurgeDevice("RemoveDevice", User) ? LpaResultCode.Success : LpaResultCode.ActionUnauthorized),
				(id, wire) => OnForm(id, f => { f.WireIndex = wire; f.AnalysisSetup(User); return LpaResultCode.Success; }),
				id => OnForm(id, f => { f.OpenMachineSetup(f.LpaModel, User, true); return LpaResultCode.Success; }),
				() => UI(() => { Program.Container.Close(); return 0; }),
				(id, wire) => OnForm(id, f => f.OnClearCounter(User, wire)),
				(id, wire) => OnForm(id, f => f.OnClearTrend(User, wire)),
				(int id, string path, out Exception error) =>
				{
					// The error out value always stays null; failures are reported only through
					// the result code.
					error = null;
					return OnForm(id, f => !Program.CheckAuthorization(User.LogFileAccess) ? LpaResultCode.ActionUnauthorized
						: f.SetToLogging(path) ? LpaResultCode.Success : LpaResultCode.Failed);
				},
				(id, wire) => OnForm(id, f => { f.OnLogStop(null, null); return LpaResultCode.Success; }),
				(id, port) => OnForm(id, f => { f.ConnectSerial(port, User); return LpaResultCode.Success; }),
				id => OnForm(id, f => { f.ClearConnectionArgs(User); return LpaResultCode.Success; }),
				id => OnForm(id, f => { f.ResetDefaults(User, false); return LpaResultCode.Success; }),
				() => UI(() => Program.Container.WindowState),
				state => UI(() => SetWindowState(state)),
				(id, file) => OnForm(id, f => LoadMachineConfig(f, file)),
				(int id, int count, out int capacity) =>
				{
					// Capacity is read after the write, even when the write was refused. An
					// unknown id gives InvalidDeviceId and a capacity of 0, and so does a device
					// with no wire sets, because Get checks wire 0.
					LpaResultCode code = OnForm(id, f => !Program.CheckAuthorization(User.MachineConfig) ? LpaResultCode.ActionUnauthorized
						: Write(f.LpaModel.QueueWrite(count > 1, User), () => f.LpaModel.WriteGlobalSettings(false)));
					Get(id, 0, f => f.LpaModel.ChannelCount, out capacity);
					return code;
				},
				(int id, out int capacity) => Get(id, 0, f => f.LpaModel.ChannelCount, out capacity),
				(id, wire, mode) => OnWire(id, wire, f => !Program.CheckAuthorization(User.Analysis) ? LpaResultCode.ActionUnauthorized
					: Write(f.LpaModel.Sets[wire].QueueWrite((AnalysisMode)mode), () => f.LpaModel.Sets[wire].ExecuteQueue(false))),
				(int id, int wire, out int mode) => Get(id, wire, f => (int)f.LpaModel.Sets[wire].AnalysisMode, out mode),
				(int id, int wire, out int mode) =>
				{
					// An out parameter cannot be captured in a lambda, so the mode passes through
					// m. It stays 0 when the id or the wire is invalid.
					int m = 0;
					LpaResultCode code = OnWire(id, wire, f => f.GetLearnStatus(wire, out m));
					mode = m;
					return code;
				},
				() => Program.GetAllImageForms().Select(f => f.LpaModel).ToArray(),
				(id, wire) => OnWire(id, wire, f => f.LearnSet(User, wire, new bool[2])),
				(id, wire) => OnWire(id, wire, f => { var abort = new bool[2]; abort[wire] = true; return f.LearnSet(User, wire, abort); }),
				id => OnForm(id, f => f.LpaModel.Connected ? LpaResultCode.Success : LpaResultCode.LpaNotConnected),
				() => LpaSettings.DirPath);

			// The permission names dictionary is built from the parallel arrays, pairing each
			// permission with its translated text.
			Users = new UserManager(
				(x, y, useLocation) => UI(() => ShowUserManager(x, y, useLocation)),
				() => UI(() => { EventHandlers.OnSecuritySignOut(null, null); return true; }),
				() => Program.UserDatabase.GetUsers(),
				user => UI(() => Program.SignInHandler(user, "")),
				(user, permission) => UI(() => SetUserPermission(user, permission)),
				() => Enumerable.Range(0, Permissions.Length).ToDictionary(i => Permissions[i], i => Program.RM.GetString(PermissionKeys[i])),
				GetUserPermission);

			// When no popup matches, OnPopup answers default(T). That is false for the setters, a
			// zero handle, or a null PopupInfo.
			Popups = new PopupManager(
				(show, restore) => UI(() => { if (show) Program.WindowStateMinimize(); else Program.WindowStateRestore(restore); return 0; }),
				(id, wire) => OnPopup(id, wire, p => new PopupInfo { LocationX = p.Left, LocationY = p.Top, Width = p.Width, Height = p.Height, IsVisible = p.Visible }),
				(id, wire, info) => OnPopup(id, wire, p => { p.Bounds = new Rectangle(info.LocationX, info.LocationY, info.Width, info.Height); p.Visible = info.IsVisible; return true; }),
				(id, wire, show) => OnPopup(id, wire, p => { p.PopupSettings.ShowButtons = ((IPopupControl)p.Controls[0]).ButtonsVisible = show; return true; }),
				(id, wire, style) => OnPopup(id, wire, p => { p.FormBorderStyle = style; return true; }),
				(id, wire) => OnPopup(id, wire, p => p.Handle));

			Languages = new LanguageManager(
				() => Program.Container.GetCultureInfo(),
				() => ResourceManager.CultureInfo,
				locale => UI(() => SetLanguage(locale)));

			Parts = new PartManager(
				(id, wire, file) => OnWire(id, wire, f => !Program.CheckAuthorization(User.PartNumLoad) ? LpaResultCode.ActionUnauthorized
					: !f.LpaModel.Connected ? LpaResultCode.LpaNotConnected : LoadProfile(f, file, wire)),
				(id, wire, file, saveTargets) => OnForm(id, f => !Program.CheckAuthorization(User.Analysis) ? LpaResultCode.ActionUnauthorized
					: f.SaveProfile(file, wire, saveTargets)),
				() => Program.Settings.DirectoryPathProfiles,
				folder => Directory.Exists(folder) && UI(() => { Program.Settings.DirectoryPathProfiles = folder; return true; }));
		}

		internal static void CleanUp()
		{
			// The null checks let CleanUp run before Initilize or twice in a row. Nulling the
			// properties turns the Notify methods into no-ops.
			foreach (IDisposable manager in new IDisposable[] { Devices, Users, Popups, Languages, Parts })
				if (manager != null)
					manager.Dispose();
			Devices = null;
			Users = null;
			Popups = null;
			Languages = null;
			Parts = null;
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
			// Any state not listed here, including future ones, maps to Disconnected.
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
			// Invoke blocks the client's thread until the main thread has run the call, then
			// unboxes the returned object to T. On the main thread itself, the call runs directly.
			return main.InvokeRequired ? (T)main.Invoke(call) : call();
		}

		private static LpaResultCode OnForm(int id, System.Func<ImageForm, LpaResultCode> call)
		{
			// The view is looked up on the calling thread, taking the first one with a matching
			// Id. Only the call itself is moved to the main thread.
			ImageForm form = Program.GetAllImageForms().FirstOrDefault(f => f.LpaModel.Id == id);
			return form == null ? LpaResultCode.InvalidDeviceId : UI(() => call(form));
		}

		private static LpaResultCode OnWire(int id, int wire, System.Func<ImageForm, LpaResultCode> call)
		{
			// The wire check runs inside the form call. With two wire sets, wire 2 or -1 answers
			// InvalidWireIndex and call is never run.
			return OnForm(id, f => wire < 0 || wire >= f.LpaModel.Sets.Count ? LpaResultCode.InvalidWireIndex : call(f));
		}

		private static LpaResultCode Get(int id, int wire, System.Func<ImageForm, int> read, out int value)
		{
			// result stays 0 whenever OnWire rejects the id or the wire.
			int result = 0;
			LpaResultCode code = OnWire(id, wire, f => { result = read(f); return LpaResultCode.Success; });
			value = result;
			return code;
		}

		/// <summary>
		/// Runs the write once the queueing succeeded, and gives the interop result of the model's
		/// error code.
		/// </summary>
		private static LpaResultCode Write(ErrorCode queued, System.Func<ErrorCode> write)
		{
			// A failed queueing skips the write. For example, a queued Unauthorized gives
			// ActionUnauthorized without writing. Unauthorized is tested before NoConnection, so a
			// code with both flags answers ActionUnauthorized.
			ErrorCode ec = queued == ErrorCode.None ? write() : queued;
			return ec == ErrorCode.None ? LpaResultCode.Success : (ec & ErrorCode.Unauthorized) != 0 ? LpaResultCode.ActionUnauthorized
				: (ec & ErrorCode.NoConnection) != 0 ? LpaResultCode.LpaNotConnected : LpaResultCode.Failed;
		}

		private static T OnPopup<T>(int id, int wire, System.Func<PopupForm, T> call)
		{
			ImageForm form = Program.GetAllImageForms().FirstOrDefault(f => f.LpaModel.Id == id);
			// A wire index outside the popup array gives null, and OnPopup then answers
			// default(T).
			PopupForm popup = form != null && wire >= 0 && wire < form.GetPopups().Length ? form.GetPopups()[wire] : null;
			return popup == null ? default(T) : UI(() => call(popup));
		}

		private static LpaResultCode LoadProfile(ImageForm form, string file, int wire)
		{
			try
			{
				// A false return from LoadProfile is reported as FileNotExist. An
				// LpaErrorException carries its own result code, which is passed on as it is.
				return form.LoadProfile(file, true, wire, true) ? LpaResultCode.Success : LpaResultCode.FileNotExist;
			}
			catch (LpaErrorException ex)
			{
				return ex.ErroCode;
			}
		}

		/// <summary>
		/// Loads a machine configuration file into the device as the reset to the machine
		/// defaults does.
		/// </summary>
		private static LpaResultCode LoadMachineConfig(ImageForm form, string file)
		{
			bool unreadable;
			ILpaProfile profile = LpaXmlConfig.LoadFromXml(file, out unreadable);
			// The file is read before the permission is checked. A null profile answers
			// FileParsingError when the file was unreadable, and FileNotExist otherwise, even for
			// a user without the permission.
			if (profile == null)
				return unreadable ? LpaResultCode.FileParsingError : LpaResultCode.FileNotExist;
			if (!Program.CheckAuthorization(User.MachineConfig))
				return LpaResultCode.ActionUnauthorized;
			return Write(ErrorCode.None, () => form.LpaModel.ResetDefaults(profile, null));
		}

		private static bool SetLanguage(CultureInfo locale)
		{
			// Only locales in the container's list are accepted; for any other, nothing changes
			// and false is returned. The order matters: the culture is set, then everything is
			// translated, then the menu check mark moves.
			if (!Program.Container.GetCultureInfo().Contains(locale))
				return false;
			ResourceManager.CultureInfo = locale;
			Program.Translate(Program.RM, locale);
			Program.Container.CheckLanguageMenuItem();
			return true;
		}

		private static int SetWindowState(FormWindowState state)
		{
			// Any state other than Minimized first restores the window and then applies the state.
			// Maximized, for example, restores and then maximizes.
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
			// For a user who is not the admin, nothing is shown and 0 is returned. The x and y
			// values are used only with useLocation, which selects manual placement.
			if (!LpaUser.IsAdmin(User))
				return 0;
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
			// The user != null test in the loop condition makes an unknown user answer None.
			for (int i = 0; user != null && i < Permissions.Length; i++)
				if ((bool)typeof(LpaUser).GetProperty(Permissions[i].ToString()).GetValue(user, null))
					permission |= Permissions[i];
			return permission;
		}

		/// <summary>
		/// Writes a user's permissions to the user database under the rules of the User Manager:
		/// only the admin may, and not for himself.
		/// </summary>
		private static bool SetUserPermission(string username, UserPermission permission)
		{
			LpaUser user = Program.UserDatabase.GetUserSettings(username);
			// The call is refused for an unknown user, for a caller who is not the admin, and for
			// the admin editing his own entry.
			if (user == null || !LpaUser.IsAdmin(User) || user.Username == User.Username)
				return false;
			// Every listed permission is overwritten, so any flag absent from permission is set to
			// false.
			foreach (UserPermission p in Permissions)
				typeof(LpaUser).GetProperty(p.ToString()).SetValue(user, (permission & p) != 0, null);
			// Commit runs only when QueueUpdate succeeded, because && short-circuits.
			return Program.UserDatabase.QueueUpdate(user) && Program.UserDatabase.Commit();
		}
	}
}
