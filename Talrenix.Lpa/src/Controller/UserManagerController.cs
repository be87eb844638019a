using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controller
{
    /// <summary>
    /// Controller to manage the display of user lists, update them, and monitoring UI events that
    /// would cause some change in the database (OnAdd, OnDelete, etc.).
    /// </summary>
    public class UserManagerController : ITranslatable, IDisposable
    {
        /// <summary>
        /// Defintion for a delegate to allow the <see cref="UserManagerController"/> to determine
        /// which form will be used to display user information. The form should implement the
        /// <see cref="IUserEditor"/> interface.
        /// </summary>
        /// <param name="user">User to display</param>
        /// <param name="isAdding">Adding a user if true, editing will be false</param>
        /// <returns>The user interface form containing the user information</returns>
        public delegate IUserEditor GenerateUserFormHandler(LpaUser user, Boolean isAdding);

        /// <summary>
        /// Defines an interface for a user edit form.
        /// </summary>
        public interface IUserEditor : IDisposable
        {
            /// <summary>
            /// Get the user shown in the editor.
            /// </summary>
            LpaUser User { get; }

            /// <summary>
            /// Show the editor as a modal dialog.
            /// </summary>
            /// <returns>True if form returned DialogResult.OK, otherwise - false.</returns>
            Boolean ShowDialog();
        }

        /// <summary>
        /// Handler for the <see cref="UserModified"/> event. Notification of a change in the 
        /// users. 
        /// </summary>
        /// <param name="user">The user being changed</param>
        public delegate void UserModifyEventHandler(LpaUser user, Boolean isAdded);

        /// <summary>
        /// Notifies listeners of changes made to the user database. Added is true if the user has been added to the database,
        /// and false if the user has been removed from the database.
        /// </summary>
        public event UserModifyEventHandler UserModified;

        /// <summary>
        /// User controller displaying user information, window parameters, etc.
        /// </summary>
        private UserController _displayUserController;

        /// <summary>
        /// ListView containing both user image and user name.
        /// </summary>
        private ListView _lvUsers;

        /// <summary>
        /// Cancel button.
        /// </summary>
        private Button _btnCancel;

        /// <summary>
        /// Save button.
        /// </summary>
        private Button _btnSave;

        /// <summary>
        /// Add button.
        /// </summary>
        private Button _btnAdd;

        /// <summary>
        /// Edit button.
        /// </summary>
        private Button _btnEdit;

        /// <summary>
        /// Delete button.
        /// </summary>
        private Button _btnDelete;

        /// <summary>
        /// Manages the database.
        /// </summary>
        private LpaUserDatabase _db;

        /// <summary>
        /// The currently signed in user.
        /// </summary>
        private LpaUser _signedInUser;

        /// <summary>
        /// Generates the form used to add or edit a user.
        /// </summary>
        private GenerateUserFormHandler _formGenerator;

        /// <summary>
        /// <c>true</c> if rollbacks need to be performed, <c>false</c> otherwise
        /// </summary>
        private Boolean _isPermissionsDirty;

        /// <summary>
        /// Get the user selected in the <see cref="_lvUsers"/> list view.
        /// </summary>
        public LpaUser SelectedUser
        {
            // Returns null when nothing is selected; otherwise the user is looked up by the item's
            // text, so a list item whose name the database no longer holds gives whatever GetUser
            // returns for a missing name.
            get
            {
                if (_lvUsers.SelectedIndices.Count > 0)
                {
                    Int32 selectedIdx = _lvUsers.SelectedIndices[0];
                    if (selectedIdx > -1) return _db.GetUser(_lvUsers.Items[selectedIdx].Text, null);
                }
                return null;
            }
        }
        
        /// <summary>
        /// Create a new user manager controller. This is a constructor.
        /// <param name="parent">Parent containing user manager fields</param>
        /// <param name="handler">Handler to generate a new user window. Must implement the IUserEdit interface.</param>
        /// </summary>
        public UserManagerController(Control parent, GenerateUserFormHandler handler)
        {
            // Fills the private control fields from the parent, so the buttons and list view must
            // exist before any event is hooked below.
            ReflectionCache.SetFields(this, parent);
            _formGenerator = handler;

            _btnAdd.Click += new EventHandler(this.OnAdd);
            // Cancel only rolls back when something was queued since the last successful save, and
            // clears the flag first so a second click does nothing.
            _btnCancel.Click += delegate(Object o, EventArgs e) 
            { 
                if (_isPermissionsDirty) 
                { 
                    _isPermissionsDirty = false; 
                    _db.Rollback(); 
                } 
            };
            _btnDelete.Click += new EventHandler(this.OnDelete);
            _btnEdit.Click += new EventHandler(this.OnEdit);
            _btnSave.Click += new EventHandler(this.OnSave);

            _lvUsers.SelectedIndexChanged += new EventHandler(this.OnListViewIndexChanged);

            // Runs after the fields are set, since Translate writes to the button texts.
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Clean up resources on dispose. This suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            // Disposes the database this controller holds, so the controller must not be used
            // after Dispose.
            _db.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Save all database changes.
        /// </summary>
        private void OnSave(Object sender, EventArgs e)
        {
            // The flag stays set when Commit fails, so a later Cancel still rolls back the queued
            // changes.
            _isPermissionsDirty = !_db.Commit();
        }

        /// <summary>
        /// Edit selected user.
        /// </summary>
        private void OnEdit(Object sender, EventArgs e)
        {
            // The selection is read once here, but the form below reads SelectedUser again, which
            // performs a second lookup by name.
            LpaUser user = SelectedUser;
            if (user != null)
            {
                // Do not allow the current user to edit himself
                if (user.Equals(_signedInUser))
                {
                    // Editing oneself is refused before any form opens, so the signed-in user's
                    // own record cannot be changed here.
                    MessageBox.Show(LpaOps.RM.GetString("UM_MsgCannotEditSelf"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Runs only when the editor closed with OK; a rejected update leaves the list and
                // the dirty flag as they were.
                EventHandler afterConfirm = delegate(Object source, EventArgs args)
                {
                    if (_db.QueueUpdate((source as IUserEditor).User))
                    {
                        // Refreshes the detail view from the database so it shows the queued edit.
                        OnListViewIndexChanged(null, null);
                        _isPermissionsDirty = true;
                    }
                };

                // Display the user to the management window
                IUserEditor focusedUserControl = _formGenerator(SelectedUser, false);
                // The editor is disposed whether or not the dialog was confirmed.
                if (focusedUserControl.ShowDialog()) afterConfirm(focusedUserControl, null);
                focusedUserControl.Dispose();
            }
            else
            {
                MessageBox.Show(LpaOps.RM.GetString("UM_MsgNoUserSelected"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Delete the currently selected user.
        /// </summary>
        private void OnDelete(Object sender, EventArgs e)
        {
            // Do not confirm the delete request if no items are selected
            if (_lvUsers.SelectedIndices.Count <= 0) return;

            // Confirmation comes before the lookup, so cancelling leaves the list and database
            // untouched.
            if (MessageBox.Show(LpaOps.RM.GetString("UM_MsgSureDeleteUser"),
                "WireScan.NET", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // Attempt to retrieve the user
                Int32 selectedIdx = _lvUsers.SelectedIndices[0];
                String username = _lvUsers.Items[selectedIdx].Text;
                LpaUser user = _db.GetUser(username, null);

                // Attempt to remove it from the database
                if (_db.QueueRemove(user))
                {
                    // The item is only removed from the list once the database accepted the queued
                    // removal, keeping the two in step.
                    _lvUsers.Items.RemoveAt(selectedIdx);

                    // Make the object above it in the list view the selected image by default
                    if (selectedIdx > 0) _lvUsers.Items[selectedIdx - 1].Selected = true;
                    // Marks the change as pending so Cancel rolls it back; listeners are told of
                    // the delete before it is saved.
                    _isPermissionsDirty = true;

                    // Announce the delete
                    if (UserModified != null) UserModified(user, false);
                } 
                else 
                {
                    // Shown when QueueRemove returns false; the list item stays in place.
                    MessageBox.Show(LpaOps.RM.GetString("UM_MsgCannotDeleteUser"), "WireScan.NET", MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Adds a new user.
        /// </summary>
        private void OnAdd(Object sender, EventArgs e)
        {
            // Runs only after the editor returned OK; a duplicate name is rejected by QueueAdd and
            // only a warning is shown.
            EventHandler afterConfirm = delegate(Object source, EventArgs args)
            {
                IUserEditor currentUserControl = source as IUserEditor;
                if (_db.QueueAdd(currentUserControl.User))
                {
                    ListViewItem item = new ListViewItem(currentUserControl.User.Username);
                    item.ImageIndex = 0;
                    _lvUsers.Items.Add(item);
                    // Selecting the new item raises SelectedIndexChanged, which shows the added
                    // user in the detail view.
                    item.Selected = true;
                    _isPermissionsDirty = true;

                    // Fire modified event
                    if (UserModified != null) UserModified(currentUserControl.User, true);
                }
                else
                {
                    MessageBox.Show(LpaOps.RM.GetString("UM_MsgUserExists"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            };

            // A null user with isAdding true asks the generator for an empty add form.
            IUserEditor focusedUserControl = _formGenerator(null, true);
            if (focusedUserControl.ShowDialog()) afterConfirm(focusedUserControl, null);
            focusedUserControl.Dispose();
        }

        /// <summary>
        /// If the user selected changes in the listview this will update the display user
        /// controller.
        /// </summary>
        private void OnListViewIndexChanged(Object sender, EventArgs e)
        {
            LpaUser user = SelectedUser;
            // With no selection the detail view keeps showing the previous user.
            if (user != null) _displayUserController.User = user;
        }

        /// <summary>
        /// Reload the list of users.
        /// </summary>
        private void ReloadUsers()
        {
            // Rebuilds the list from the database, so any selection is lost and restored by
            // ShowDialog.
            _lvUsers.Items.Clear();
            foreach (LpaUser user in _db.Users)
            {
                ListViewItem item = new ListViewItem(user.Username);
                item.ImageIndex = 0;
                _lvUsers.Items.Add(item);
            }
        }

        /// <summary>
        /// Display the database with a particular user already selected.
        /// </summary>
        /// <param name="signedInUser">Display database for user</param>
        public void ShowDialog(LpaUser signedInUser)
        {
            ReloadUsers();
            // Set before the selection loop so the edit check in OnEdit compares against this
            // user.
            _signedInUser = signedInUser;
            
            // Find the signed in user and select him in the list
            foreach (ListViewItem item in _lvUsers.Items)
            {
                // Exact, case-sensitive match on the user name; if none matches, nothing is
                // selected and the detail view is left unchanged.
                if (item.Text.Equals(signedInUser.Username))
                {
                    _lvUsers.Select();
                    item.Focused = true;
                    item.Selected = true;
                    break;
                }
            }

            if (_lvUsers.SelectedIndices.Count > 0)
            {
                Int32 selectedIdx = _lvUsers.SelectedIndices[0];
                if (selectedIdx > -1)
                {
                    // Attempt to retrieve the user
                    LpaUser user = _db.GetUser(_lvUsers.Items[selectedIdx].Text, null);
                    if (user != null) _displayUserController.User = user;
                }
            }
        }

        /// <summary>Translate the button texts.</summary>
        /// <param name="resources">Resources to use for translation</param>
        /// <param name="culture">language to use to display content</param>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _btnAdd.Text = resources.GetString("UM_Add", culture);
            // All texts are looked up with the given culture.
            _btnCancel.Text = resources.GetString("UM_Cancel", culture);
            _btnDelete.Text = resources.GetString("UM_Delete", culture);
            _btnEdit.Text = resources.GetString("UM_Edit", culture);
            _btnSave.Text = resources.GetString("UM_Save", culture);
        }
    }
}
