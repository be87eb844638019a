using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Users
{
	/// <summary>
	/// User manager: the user list with Add, Edit and Delete, the rights of the selected user, and
	/// Save (commit) or Cancel (roll back). The UserManagerController takes the list, the buttons,
	/// the database and the rights view from the fields.
	/// </summary>
	internal class UserManagerForm : Form, ITranslatable
	{
		private readonly ListView _lvUsers = new ListView { View = View.List, MultiSelect = false, HideSelection = false };
		private readonly Button _btnAdd = new Button(), _btnEdit = new Button(), _btnDelete = new Button(),
			_btnSave = new Button(), _btnCancel = new Button();
		private readonly UserPrivilegesControl _privileges = new UserPrivilegesControl { Enabled = false, AutoScaleMode = AutoScaleMode.None };
		private readonly LpaUserDatabase _db;
		private readonly UserController _displayUserController;
		private readonly UserManagerController _c;

		internal UserManagerForm(LpaUserDatabase db)
		{
			_db = db;
			_displayUserController = _privileges.Controller;
			_privileges.ShowUpg45292_H(Program._enableUpg45292_H);
			this.Put(_lvUsers, 12, 12, 200, 470);
			this.Put(_btnAdd, 12, 490, 64, 28);
			this.Put(_btnEdit, 80, 490, 64, 28);
			this.Put(_btnDelete, 148, 490, 64, 28);
			this.Put(_privileges, 220, 12, 665, 515);
			this.Dialog(897, 575, _btnSave, _btnCancel);
			_c = new UserManagerController(this, (user, isAdding) => new UserEditor(user, isAdding));
		}

		/// <summary>
		/// Shows the users with the signed-in one selected.
		/// </summary>
		internal DialogResult ShowDialog(LpaUser signedInUser)
		{
			_c.ShowDialog(signedInUser);
			return ShowDialog();
		}

		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			Text = resources.GetString("UM_Title", culture);
			_c.Translate(resources, culture);
			_privileges.Translate(resources, culture);
		}

		/// <summary>
		/// Adds or edits one user: name, password and rights. The name of an existing user stays
		/// fixed, since the database finds the user by it.
		/// </summary>
		private class UserEditor : Form, UserManagerController.IUserEditor
		{
			private readonly TextBox _txtName, _txtPassword;
			private readonly UserPrivilegesControl _privileges = new UserPrivilegesControl { AutoScaleMode = AutoScaleMode.None };

			internal UserEditor(LpaUser user, bool isAdding)
			{
				ResourceManager rm = Program.RM;
				this.Put(new Label { Text = rm.GetString("LF_Username") }, 12, 15, 120, 22);
				_txtName = this.Put(new TextBox { Text = user == null ? "" : user.Username, ReadOnly = !isAdding }, 135, 12, 200, 24);
				this.Put(new Label { Text = rm.GetString("LF_Password") }, 12, 47, 120, 22);
				_txtPassword = this.Put(new TextBox { Text = user == null ? "" : user.Password, UseSystemPasswordChar = true }, 135, 44, 200, 24);
				_privileges.ShowUpg45292_H(Program._enableUpg45292_H);
				if (user != null)
					_privileges.Controller.User = user;
				this.Put(_privileges, 12, 80, 665, 515);
				var ok = new Button { Text = rm.GetString("dialog_OK") };
				this.Dialog(689, 645, ok, new Button { Text = rm.GetString("dialog_Cancel") }, false);
				Text = rm.GetString(isAdding ? "UM_Add" : "UM_Edit");
				ok.Click += delegate
				{
					if (_txtName.Text.Trim().Length == 0)
						LpaMessages.InvalidUsernamePassword();
					else
					{
						// Under Mono the click does not validate the focused check box, so its right is
						// written to the user here.
						ValidateChildren();
						DialogResult = DialogResult.OK;
					}
				};
			}

			public LpaUser User
			{
				get
				{
					var user = (LpaUser)_privileges.Controller.User.Clone();
					user.Username = _txtName.Text.Trim();
					user.Password = _txtPassword.Text;
					return user;
				}
			}

			bool UserManagerController.IUserEditor.ShowDialog()
			{
				return ShowDialog() == DialogResult.OK;
			}
		}
	}
}
