/*
 * Keeps the user table in a database and mirrors its rows in an in-memory list that Users exposes
 * read-only. Add, update and remove run their commands inside the base class's current
 * transaction. Additions and removals are recorded so that Rollback can undo them in memory, and
 * the Committed handler clears those records after a commit. The constructor inserts three
 * built-in accounts when they are missing. Name lookups read the table, except for the expert
 * name, which returns a generated user when ExpertPassword matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections.ObjectModel;

namespace Talrenix.Lpa.Library
{
	public class LpaUserDatabase: Talrenix.Database.UserDatabase
	{
		internal const string TableName = "UserDatabase";
		/// <summary>
		/// The order here is the column order. GenerateUser reads values by these positions, and
		/// QueueUpdate strips the leading '@' to get column names.
		/// </summary>
		internal static readonly string [] ParameterNames = new string[] {
				"@Username",
				"@Password",
				"@Security",
		};
		/// <summary>
		/// Types pair with ParameterNames by index. Username is the primary key, so inserting a
		/// duplicate name throws, and QueueAdd turns that into false.
		/// </summary>
		internal static readonly string [] ParameterTypes = new string[] {
			"TEXT PRIMARY KEY",
			"TEXT NOT NULL",
			"TEXT NOT NULL",
		};

		private System.Collections.ObjectModel.ReadOnlyCollection<LpaUser> _usersread;
		public ReadOnlyCollection<LpaUser> Users
		{
			get { return this._usersread; }
		}
		
		public LpaUserDatabase(string path):
			base(path, TableName)
		{
			// The read-only wrapper is a view over _users, so later adds and removes show through
			// Users.
			_usersread = new ReadOnlyCollection<LpaUser>(_users);
			this.Committed += this.OnCommitted;
			LpaUser master = LpaUser.GenerateMasterUser();
			LpaUser maintenance = LpaUser.GenerateMaintenanceUser();
			LpaUser operator_ = LpaUser.GeneratorDefaultUser();
			// A failed insert makes QueueAdd return false, and the constructor ignores that
			// result.
			if (!this.ContainsUser(master.Username))
				this.QueueAdd(master);
			if (!this.ContainsUser(maintenance.Username))
				this.QueueAdd(maintenance);
			if (!this.ContainsUser(operator_.Username))
				this.QueueAdd(operator_);
			// Commit runs only when at least one built-in account was queued.
			if (_usersAdded.Count > 0)
				this.Commit();
			this.TalrenixUser = LpaUser.GenerateTalrenixUser();
		}
		/// <summary>
		/// Field initializers run before the base constructor, so these lists already exist during
		/// base construction.
		/// </summary>
		private List<LpaUser> _usersAdded = new List<LpaUser>();
		private List<LpaUser> _usersRemoved = new List<LpaUser>();
		private List<LpaUser> _users = new List<LpaUser>();
		private Queue<IDbCommand> _queue = new Queue<IDbCommand>();
		
		private bool ContainsUser(string userName)
		{
			foreach (LpaUser user in _users)
				if (user.Username == userName)
					return true;
			return false;
		}
		
		private void OnCommitted(object o, EventArgs e)
		{
			this._usersRemoved.Clear();
			this._usersAdded.Clear();
		}
		
		/// <summary>
		/// The "as string" casts give null for any value that is not a string, such as a database
		/// null.
		/// </summary>
		private static LpaUser GenerateUser(object[] values)
		{
			return new LpaUser(values[0] as string, values[1] as string)
			{
				SecurityString = values[2] as string,
			};
		}
		
		protected override void AddUser(object[] values)
		{
			this._users.Add(LpaUserDatabase.GenerateUser(values));
		}
		
		protected override void CreateTable(out string[] paramnames, out string[] paramtypes)
		{
			paramnames = LpaUserDatabase.ParameterNames;
			paramtypes = LpaUserDatabase.ParameterTypes;
		}
		
		/// <summary>
		/// The user goes into the lists only after the insert succeeds. Any exception returns false
		/// and leaves the lists unchanged. The row stays pending in the transaction until Commit.
		/// </summary>
		public bool QueueAdd(LpaUser user)
		{
			bool retval = true;
			try
			{
				using (IDbCommand command = LpaUserDatabase.GenerateInsertCommand(user, this.connection)) {
					command.Transaction = this.transaction;
					command.ExecuteNonQuery();
				}
				this._users.Add(user);
				this._usersAdded.Add(user);
			}
			catch
			{
				retval = false;
			}
			return retval;
		}		
		
		/// <summary>
		/// Two updates, for password and then security, are both keyed on the username. The result
		/// is true if either one changed a row. The in-memory list is not touched.
		/// </summary>
		public bool QueueUpdate(LpaUser user)
		{
			string username = user.Username;
			IDbCommand[] command = new IDbCommand[] {
				this.connection.CreateCommand(),
				this.connection.CreateCommand(),
			};
			try {
				string[] paramnames = new string[] {
					LpaUserDatabase.ParameterNames[0].Substring(1),
					LpaUserDatabase.ParameterNames[1].Substring(1),
					LpaUserDatabase.ParameterNames[2].Substring(1),
				};
				Database.DbMethods.SetUpdate(
					command[0],
					LpaUserDatabase.TableName,
					paramnames[1],
					user.Password,
					paramnames[0], username);
					Database.DbMethods.SetUpdate(
						command[1],
						LpaUserDatabase.TableName,
						paramnames[2],
						user.SecurityString,
						paramnames[0], username);
				int result = 0;
				foreach (IDbCommand c in command)
				{
					c.Transaction = this.transaction;
					result += c.ExecuteNonQuery();
				}
				return result > 0;
			} catch {
				return false;
			} finally {
				command[0].Dispose();
				command[1].Dispose();
			}
		}
		
		/// <summary>
		/// The three built-in account names are refused, with case ignored.
		/// </summary>
		public bool QueueRemove(LpaUser user)
		{
			if (string.Equals(user.Username, "admin", StringComparison.OrdinalIgnoreCase))
				return false;
			if (string.Equals(user.Username, "maintenance", StringComparison.OrdinalIgnoreCase))
				return false;
			if (string.Equals(user.Username, "operator", StringComparison.OrdinalIgnoreCase))
				return false;
			try {
				int result = 0;
				using (IDbCommand command = this.connection.CreateCommand()) {
					Database.DbMethods.SetDelete(command,
						LpaUserDatabase.TableName,
						"Username",
						user.Username);
					command.Transaction = this.transaction;
					result += command.ExecuteNonQuery();
				}
				// Memory changes only when a row was deleted. RemoveAll drops every cached entry
				// with that name.
				if (result > 0) {
					this._users.RemoveAll(u => u.Username == user.Username);
					this._usersRemoved.Add(user);
					return true;
				}
			} catch {}
			return false;
		}

		
		/// <summary>
		/// The database transaction is undone first, then memory: added users are dropped and
		/// removed users come back once. A new transaction is opened so that later Queue calls have
		/// one to join.
		/// </summary>
		public void Rollback()
		{
			this.transaction.Rollback();
			this.transaction.Dispose();
			foreach (LpaUser user in _usersAdded)
				_users.Remove(user);
			_usersAdded.Clear();
			foreach (LpaUser user in this._usersRemoved)
				if (!_users.Contains(user))
					_users.Add(user);
			_usersRemoved.Clear();
			this.transaction = this.connection.BeginTransaction();
		} 

		/// <summary>
		/// Without the expert match, the first row holding all three values becomes the user. When
		/// no such row exists, the result is null.
		/// </summary>
		public LpaUser GetUser(string username, string password = null)
		{
			LpaUser retval = null;
			bool verified = false;
			// See if this is user "talrenix" with the password that the host set in ExpertPassword
			if (!String.IsNullOrEmpty(username) 
			    && String.Compare(username, "talrenix", true) == 0 
			    && !String.IsNullOrEmpty(ExpertPassword) 
			    && String.Equals(password, ExpertPassword, StringComparison.Ordinal)) {
					verified = true;
			}
			if (verified)
				retval = TalrenixUser;
			else {
				using (IDbCommand command = this.connection.CreateCommand()) {
				    Database.DbMethods.SetGet(command, LpaUserDatabase.TableName, "Username", username);
				    using (IDataReader reader = command.ExecuteReader()) {
				        while (reader.Read()) {
				            object[] values = new object[LpaUserDatabase.ParameterNames.Length];
				            int count = reader.GetValues(values);
				            if (count == LpaUserDatabase.ParameterNames.Length) {
				                retval = GenerateUser(values);
								break;
							}
						}
					}
				}
			}
			return retval;
		}
		
		public string [] GetUsers()
		{
			using (IDbCommand command = this.connection.CreateCommand()) {
				List<string> list = new List<string>();
			    Database.DbMethods.SetGet(command, LpaUserDatabase.TableName);
			    using (IDataReader reader = command.ExecuteReader()) {
			        int size = reader.RecordsAffected;
			        while (reader.Read()) {
						// Column 0 is Username by the ParameterNames order. Empty names are
						// skipped.
						string res = reader.GetString(0);
						if (!String.IsNullOrEmpty(res))
							list.Add(res);
					}
				}
				return list.ToArray();
			}
		}
		
		public LpaUser GetUserSettings(string userName)	{ return this.GetUser(userName); }

		/// <summary>
		/// Each read queries the database again and yields a new LpaUser.
		/// </summary>
		public LpaUser DefaultUser
		{
			get { return this.GetUser("operator"); }
		}
		
		public LpaUser AdmintUser
		{
			get { return this.GetUser("admin"); }
		}
		
		public LpaUser MaintUser
		{
			get { return this.GetUser("maintenance"); }
		}
		
		/// <summary>
		/// The caller owns the returned command and must dispose it.
		/// </summary>
		public static IDbCommand GenerateInsertCommand(LpaUser u, IDbConnection c)
		{
			IDbCommand command = c.CreateCommand();
			object [] values = new object[] { u.Username, u.Password, u.SecurityString };
			Database.DbMethods.SetInsertInto(command, LpaUserDatabase.TableName, LpaUserDatabase.ParameterNames, values);
			return command;
		}

		public LpaUser TalrenixUser { get; private set; }

		/// <summary>
		/// The expert account's password, a setting of the host. While it is not set, the expert
		/// name is looked up in the database like any other.
		/// </summary>
		public string ExpertPassword { get; set; }
	}
}
