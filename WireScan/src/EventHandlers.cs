/*
 * Static handlers for the security menu, the login and change-password dialogs and the LPA
 * server's device events. They share user state kept in Program: CurrentUser, PreviousUser and
 * UserDatabase. Signing in records the outgoing user in PreviousUser, so signing out can reload
 * that user, or fall back to the database's DefaultUser when none was recorded. Device create and
 * delete events run their work through Program.Container.Invoke, where an ImageForm is opened for
 * a new device or the matching form is torn down.
 */
using System;
using System.Windows.Forms;

using WireScan.Properties;

namespace WireScan
{
    internal static class EventHandlers
    {
        public static void OnSecurityPassword(object sender, EventArgs e)
        {
            Program.ChangePassword.ShowDialog();
        }
        public static void OnSecurityManager(object sender, EventArgs e)
        {
            Program.UserManager.ShowDialog(Program.CurrentUser);
        }
        public static void OnSecuritySignIn(object sender, EventArgs e)
        {
            // UserSignedInOut runs once the dialog closes, whether or not a new user actually
            // signed in.
            Program.Login.ShowDialog();
            Program.UserSignedInOut();
        }
        public static void OnSecuritySignOut(object sender, EventArgs e)
        {
            // With no recorded previous user, sign-out falls back to DefaultUser. Otherwise the
            // previous user is reloaded by username and the record is cleared, so a second
            // sign-out goes to DefaultUser.
            if (Program.PreviousUser == null)
                Program.CurrentUser = Program.UserDatabase.DefaultUser;
            else
            {
                Program.CurrentUser = Program.UserDatabase.GetUserSettings(Program.PreviousUser.Username);
                Program.PreviousUser = null;
            }
            Program.UserSignedInOut();
        }

        /// <summary>
        /// Handle events when some LPA device is connected to WireScan and creates a new instance
        /// </summary>
        public static void OnServerCreateDevice(object sender, Talrenix.Lpa.Interface.CreateOrDeleteDeviceEventArgs e)
        {
            // Invoke runs the body synchronously on the thread that owns Program.Container, so the
            // new form is created and shown there.
            Program.Container.Invoke(new MethodInvoker(() =>
            {
                Talrenix.Lpa.Library.LpaModel model = new Talrenix.Lpa.Library.LpaModel(new Talrenix.Lpa.Library.LpaSettings(e.DeviceId));
                // AC is switched off on the new model's registry before any form is built around
                // it.
                model.Registry.AC.Enabled = false;
                ImageForm form = Program.InitializeNewImageForm(model, Program.CurrentUser, null);
                form.Show();
                form.WindowState = FormWindowState.Maximized;
            }
            ));
        }

        /// <summary>
        /// Handle events when some LPA device is disconnected from WireScan and delete a running instance
        /// </summary>
        public static void OnServerDeleteDevice(object sender, Talrenix.Lpa.Interface.CreateOrDeleteDeviceEventArgs e)
        {
            Program.Container.Invoke(new MethodInvoker(() =>
            {
                // Only the first form whose model Id matches the device is torn down, because
                // break ends the search.
                foreach (ImageForm form in Program.GetAllImageForms())
                {
                    if (form.LpaModel.Id == e.DeviceId)
                    {
                        form.LpaModel.Registry.Delete();
                        form.AskReconnect = false;
                        Program.RemoveFromStripTool(form);
                        form.Dispose();
                        break;
                    }
                }
            }
            ));
        }

        public static bool LoginHandler(string username, string password)
        {
            Talrenix.Lpa.Library.LpaUser temp = Program.UserDatabase.GetUser(username, password);
            // GetUser already takes both credentials, yet the stored password is still compared
            // ordinally, which is case-sensitive. A returned user whose password differs is
            // therefore rejected with the invalid-credentials message.
            if (temp != null && string.Equals(temp.Password, password, StringComparison.Ordinal))
            {
                // PreviousUser is overwritten with the outgoing user only when it does not already
                // hold TalrenixUser, MaintUser or AdmintUser. If it holds one of those, that user
                // stays recorded across further sign-ins and is what sign-out reloads.
                if (Program.PreviousUser != Program.UserDatabase.TalrenixUser && Program.PreviousUser != Program.UserDatabase.MaintUser && Program.PreviousUser != Program.UserDatabase.AdmintUser)
                    Program.PreviousUser = Program.CurrentUser;
                Program.CurrentUser = temp;
                return true;
            }
            else
                Talrenix.Lpa.Library.LpaMessages.InvalidUsernamePassword();
            return false;
        }

        public static bool ChangePasswordHandler(string oldpassword, string newpassword, string confirmpassword)
        {
            // The old password must match CurrentUser's exactly, and then new and confirm must
            // match. Failing either shows its own message and returns false with the password
            // unchanged.
            if (string.Equals(Program.CurrentUser.Password, oldpassword, StringComparison.Ordinal))
            {
                if (string.Equals(newpassword, confirmpassword))
                {
                    Program.CurrentUser.Password = newpassword;
                    // The change is queued and then committed at once, so it reaches the user
                    // database before true is returned.
                    Program.UserDatabase.QueueUpdate(Program.CurrentUser);
                    Program.UserDatabase.Commit();
                    return true;
                }
                else
                    Talrenix.Lpa.Library.LpaMessages.PassMismatchNew();
            }
            else
                Talrenix.Lpa.Library.LpaMessages.PassMismatchOld();
            return false;
        }
    }
}
