/*
 * Gives COM clients access to user management: showing the management UI, logging out, listing
 * users and reading or setting permissions. Every call forwards to a delegate from the hosting
 * application. The three constructors supply none, some or all of these delegates, and missing
 * ones yield false, an empty collection or UserPermission.None. It also keeps an ISecurityEvents
 * handler table keyed by cookies, and the host broadcasts exceptions to it through TriggerEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Talrenix.Lpa.Interop.DataTypes;


namespace Talrenix.Lpa.Interop
{
    using Talrenix.Utilities;

    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("talrenix.lpa.interop.system")]
    public class UserManager : BaseManager, IUserManager
    {
        /// <summary>
        /// Cookie-to-handler table. Cookies start at 1 and only increase, as
        /// AddSecurityEventHandler shows.
        /// </summary>
        private Hashtable _comObjects;
        private int _cookie;
        private Action<int, int, bool> _showUserManager;
        private Func<bool> _logout;
        private Func<Dictionary<UserPermission, string>> _permTranslation;
        private Func<String[]> _getUserList;
        private Func<bool, string> _setUser;
        private Func<bool, string, UserPermission> _setUserPermission;
        private Func<UserPermission, string> _getUserPermission;

        public UserManager():base(typeof(IUserManager))
        {
            _comObjects = new Hashtable();
            _cookie = 0;
        }

        /// <summary>
        /// The short constructor leaves the user-list, set-user and permission delegates null.
        /// Those members then return an empty list, false or None.
        /// </summary>
        public UserManager(Action<int, int, bool> showUserManager, Func<bool> logout, Func<Dictionary<UserPermission, string>> permTranslation):this()
        {
            this._logout = logout;
            this._showUserManager = showUserManager;
            this._permTranslation = permTranslation;
        }

        public UserManager(Action<int, int, bool> showUserManager, Func<bool> logout, Func<string[]> getUserList, Func<bool, string> setUser, Func<bool, string, UserPermission> setUserPermission, Func<Dictionary<UserPermission, string>> permTranslation, Func<UserPermission, string> getUserPermission)
            : this()
        {
            this._logout = logout;
            this._showUserManager = showUserManager;
            this._permTranslation = permTranslation;
            this._getUserList = getUserList;
            this._setUser = setUser;
            this._getUserPermission = getUserPermission;
            this._setUserPermission = setUserPermission;
        }

        #region IUserManager Members
        [ComVisible(false)]
        public void TriggerEvent(Exception ex)
        {
            // Calls each registered handler synchronously. Registering or removing a handler from
            // inside EventReceived changes the Hashtable during enumeration, and Hashtable throws
            // in that case.
            foreach (object obj in _comObjects.Values)
            {
                ISecurityEvents raiser = obj as ISecurityEvents;
                if (raiser != null)
                {
                    raiser.EventReceived(ex);
                }
            }
        }

        void IUserManager.ShowUserManager()
        {
            if (this._showUserManager != null)
            {
                // Passes 0, 0 and false, whereas the positioned overload passes the caller's
                // coordinates with true.
                this._showUserManager(0, 0, false);
            }
        }

        void IUserManager.ShowUserManager(int x, int y)
        {
            if (this._showUserManager != null)
            {
                this._showUserManager(x, y, true);
            }
        }

        bool IUserManager.Logout()
        {
            // Returns false without a delegate, the same value as a logout the host rejected.
            return (this._logout != null) && this._logout();
        }

        Dictionary<UserPermission, string> IUserManager.GetPermissionTranslation()
        {
            if (_permTranslation != null)
            {
                return _permTranslation();
            }
            else
            {
                // Each call without a delegate returns a new empty dictionary, so callers never
                // receive null.
                return new Dictionary<UserPermission, string>();
            }
        }

        void IUserManager.GetUserList(out string[] userList)
        {
            // With the short constructor or the COM one there is no delegate, and the list is empty.
            userList = (_getUserList != null) ? _getUserList() : new string[0];
        }

        bool IUserManager.SetUser(string user)
        {
            return (_setUser != null) && _setUser(user);
        }

        bool IUserManager.SetUserPermission(string user, UserPermission permission)
        {
            return (_setUserPermission != null) && _setUserPermission(user, permission);
        }

        UserPermission IUserManager.GetUserPermission(string username)
        {
            if (_getUserPermission != null)
            {
                return _getUserPermission(username);
            }
            // None is the answer whenever no permission delegate exists, for any user name.
            return UserPermission.None;
        }

        #endregion

        int IUserManager.AddSecurityEventHandler(ISecurityEvents handler)
        {
            // Pre-increment makes the first cookie 1, and each later registration gets a new
            // value.
            _cookie++;
            _comObjects.Add(_cookie, handler);
            return _cookie;
        }

        void IUserManager.RemoveSecurityEventHandler(int handle)
        {
            // A cookie that was never issued or was already removed is ignored.
            _comObjects.Remove(handle);
        }
    }
}
