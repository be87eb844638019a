/*
 * Callback that receives an Exception once registered through
 * IUserManager.AddSecurityEventHandler.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop
{
    [Guid("7BE18152-C9C0-4C27-89E0-E0A40B5A4F25")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ISecurityEvents
    {
        void EventReceived(Exception ex);
    }
}
