/*
 * Manages users and their UserPermission flags: it shows the user dialog, sets or logs out the
 * current user, and maps each permission to display text.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop
{
    [Guid("B1737F2E-6CBB-4995-9F7A-0610CEFCF452")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IUserManager
    {
        void ShowUserManager();
        void ShowUserManager(int x, int y);

        bool Logout();
        Dictionary<UserPermission, string> GetPermissionTranslation();

        /// <summary>
        /// The names come back through an out array, not a return value.
        /// </summary>
        void GetUserList(out string[] userList);
        bool SetUser(string user);
        bool SetUserPermission(string username, UserPermission permission);
        UserPermission GetUserPermission(string username);

        /// <summary>
        /// Keep the returned handle for RemoveSecurityEventHandler.
        /// </summary>
        int AddSecurityEventHandler(ISecurityEvents handler);
        void RemoveSecurityEventHandler(int handle);
    }
}
