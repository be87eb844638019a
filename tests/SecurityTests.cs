using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>WireScan3's Program set up in an application domain of its own, so that its statics are
    /// not those of the program InteropTests runs in this process. The named instance mutex it takes is
    /// let go at once, so that program can take it after.</summary>
    public sealed class SecuredProgram : MarshalByRefObject, IDisposable
    {
        static readonly Type Program = typeof(MdiContainer).Assembly.GetType("WireScan.Program");
        readonly AppDomain _domain;
        public readonly SecuredProgram In;

        public SecuredProgram()
        {
            if (AppDomain.CurrentDomain.FriendlyName == "security")
            {
                var mutex = (Mutex)Member("_mutexInstance");
                mutex.ReleaseMutex();
                mutex.ReleaseMutex();
                mutex.Close();
                return;
            }
            File.Copy(Path.Combine(StartupTests.ExeDir, "language.db"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language.db"), true);
            _domain = AppDomain.CreateDomain("security", null, AppDomain.CurrentDomain.SetupInformation);
            In = (SecuredProgram)_domain.CreateInstanceAndUnwrap(GetType().Assembly.FullName, GetType().FullName);
        }

        static object Member(string name)
        {
            const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            FieldInfo f = Program.GetField(name, any);
            return f != null ? f.GetValue(null) : Program.GetProperty(name, any).GetValue(null, null);
        }

        public string User { get { return ((LpaUser)Member("CurrentUser")).Username; } }

        /// <summary>Calls a static method of WireScan3; each message box it shows is answered with its
        /// first button and its text kept in shown.</summary>
        public object Call(string type, string method, out string[] shown, params object[] args)
        {
            MethodInfo m = Program.Assembly.GetType("WireScan." + type).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            return Answering(() => m.Invoke(null, args), out shown);
        }

        static T Answering<T>(Func<T> job, out string[] shown)
        {
            var texts = new System.Collections.Generic.List<string>();
            using (var answer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true })
            {
                answer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        ((Button[])box.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box))[0].PerformClick();
                    }
                };
                T result = job();
                shown = texts.ToArray();
                return result;
            }
        }

        /// <summary>Back to the default user with no previous one, as at start-up.</summary>
        public void Reset()
        {
            Program.GetProperty("PreviousUser", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null, null);
            Program.GetProperty("CurrentUser", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ((LpaUserDatabase)Member("UserDatabase")).DefaultUser, null);
        }

        /// <summary>Sets the idle interval, does something with a right (which starts the idle timer) and
        /// lets the main window's messages run until the current user is the default one.</summary>
        public string IdleFor(int milliseconds)
        {
            var timer = (System.Timers.Timer)Member("IdleTimer");
            timer.Interval = milliseconds;
            IntPtr handle = ((Control)Member("Container")).Handle;
            string[] shown;
            Call("Program", "CheckAuthorization", out shown, true);
            for (DateTime end = DateTime.Now.AddSeconds(10); User != "operator" && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            return User + (timer.Enabled ? " (timer still running)" : "");
        }

        /// <summary>Opens the user manager on a database of its own, selects the user and deletes it as the
        /// Delete button does, confirming; gives the users the list shows after.</summary>
        public string[] DeleteInUserManager(string username, out string[] shown)
        {
            string path = Path.Combine(Path.GetTempPath(), "sec-users-" + Guid.NewGuid().ToString("N") + ".db");
            using (var db = new LpaUserDatabase(path))
            using (var form = (Form)Activator.CreateInstance(Program.Assembly.GetType("WireScan.Users.UserManagerForm"), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { db }, null))
            {
                Func<string, object> field = name => form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var controller = (Talrenix.Lpa.Controller.UserManagerController)field("_c");
                controller.ShowDialog(db.GetUser("admin"));
                var list = (ListView)field("_lvUsers");
                IntPtr handle = list.Handle;
                list.Items.Cast<ListViewItem>().Single(i => i.Text == username).Selected = true;
                MethodInfo onDelete = controller.GetType().GetMethod("OnDelete", BindingFlags.NonPublic | BindingFlags.Instance);
                Answering(() => onDelete.Invoke(controller, new object[] { null, EventArgs.Empty }), out shown);
                string[] users = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                db.Rollback();
                return users;
            }
        }

        /// <summary>Adds a user in the program's own user editor, ticking Learn and then Add/remove devices just
        /// before OK; gives those two rights of the user the editor hands on.</summary>
        public bool[] RightsOfAUserAddedInTheEditor()
        {
            Type type = Program.Assembly.GetType("WireScan.Users.UserManagerForm+UserEditor");
            using (var editor = (Form)Activator.CreateInstance(type, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null, true }, null))
            {
                Func<object, string, object> field = (o, name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
                ((TextBox)field(editor, "_txtName")).Text = "carol";
                editor.Show();
                foreach (string box in new[] { "_chkLearn", "_chkAddRemoveDevice" })
                {
                    var check = (CheckBox)field(field(editor, "_privileges"), box);
                    check.Select();
                    check.Checked = true;
                }
                ((Button)editor.AcceptButton).PerformClick();
                var user = (LpaUser)type.GetProperty("User").GetValue(editor, null);
                return new[] { user.Learn, user.AddRemoveDevice };
            }
        }

        /// <summary>Picks each language in Tools > Language as its item's click does and saves the settings as the
        /// program does at exit; gives, for each, the File menu's text and the culture the next start reads from
        /// app.config, which is put back after.</summary>
        public string[] ChooseLanguages(params string[] nativeNames)
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            var main = (MdiContainer)Member("Container");
            var menu = (ToolStripMenuItem)typeof(MdiContainer).GetField("_mLanguage", any).GetValue(main);
            string file = Path.Combine(LpaSettings.DirPath, "app.config");
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                return nativeNames.SelectMany(name =>
                {
                    menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == name).PerformClick();
                    typeof(MdiContainer).GetMethod("SaveSettings", any).Invoke(main, null);
                    var settings = new WireScanSettings();
                    settings.Reload();
                    return new[] { ((ToolStripItem)typeof(MdiContainer).GetField("_tsFile", any).GetValue(main)).Text,
                        System.Globalization.CultureInfo.GetCultureInfo(settings.Language).Name };
                }).ToArray();
            }
            finally
            {
                if (before == null) File.Delete(file); else File.WriteAllBytes(file, before);
            }
        }

        /// <summary>Closes the program's user database (its open transaction locks the file) and the domain.</summary>
        public void Dispose()
        {
            if (_domain == null)
                ((IDisposable)Member("UserDatabase")).Dispose();
            else
            {
                In.Dispose();
                AppDomain.Unload(_domain);
            }
        }
    }

    [Collection("device")]
    public class SecurityTests : IClassFixture<SecuredProgram>
    {
        readonly SecuredProgram P;
        string[] _shown;

        public SecurityTests(SecuredProgram p)
        {
            P = p.In;
            P.Reset();
        }

        bool SignIn(string username, string password)
        {
            return (bool)P.Call("EventHandlers", "LoginHandler", out _shown, username, password);
        }

        [Fact]
        public void SignInTakesTheRightPasswordAndRefusesAWrongOneWithTheProgramsMessage()
        {
            Assert.True(SignIn("admin", LpaUser.MasterPassword));
            Assert.Equal("admin", P.User);
            Assert.Empty(_shown);
            P.Call("EventHandlers", "OnSecuritySignOut", out _shown, null, null);
            Assert.False(SignIn("admin", "wrong"));
            Assert.Equal(new[] { "Invalid username or password." }, _shown);
            Assert.Equal("operator", P.User);
        }

        [Fact]
        public void ChangePasswordRefusesAWrongOldPassword()
        {
            Assert.True(SignIn("maintenance", LpaUser.MaintPassword));
            Assert.False((bool)P.Call("EventHandlers", "ChangePasswordHandler", out _shown, "wrong", "new", "new"));
            Assert.Equal(new[] { "The current password is wrong." }, _shown);
            Assert.True(SignIn("maintenance", LpaUser.MaintPassword));
        }

        [Fact]
        public void BuiltInUserCannotBeDeletedInTheUserManager()
        {
            Assert.Equal(new[] { "admin", "maintenance", "operator" }, P.DeleteInUserManager("maintenance", out _shown));
            Assert.Equal(new[] { "Are you sure you want to delete the selected user?", "This user cannot be deleted." }, _shown);
        }

        [Fact]
        public void EveryTickedRightReachesTheAddedUserTheLastTickedToo()
        {
            Assert.Equal(new[] { true, true }, P.RightsOfAUserAddedInTheEditor());
        }

        [Fact]
        public void ChosenLanguageChangesTheMenusAndIsKeptForTheNextStart()
        {
            Assert.Equal(new[] { "&Datei", "de", "&File", "en" }, P.ChooseLanguages("Deutsch", "English"));
        }

        [Fact]
        public void IdleUserIsSignedOutAfterTheInterval()
        {
            Assert.True(SignIn("admin", LpaUser.MasterPassword));
            Assert.Equal("operator", P.IdleFor(300));
        }
    }
}
