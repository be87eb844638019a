/*
 * Controls the popup windows, each addressed by device id and wire index, and also shows or hides
 * all of them together.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Talrenix.Lpa.Interop
{
    [Guid("5824EA65-CD3D-4DE3-A2DA-1DAD4172F53B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IPopupManager
    {
        void ShowAllPopups(bool isShow, bool restoreWireScan);
        IPopupInfo GetPopupInfo(int deviceId, int wireIndex);
        bool SetPopupInfo(int deviceId, int wireIndex, IPopupInfo info);
        bool SetToolbarVisibility(int deviceId, int wireIndex, bool isShow);
        bool SetBorderStyle(int deviceId, int wireIndex, FormBorderStyle style);
        /// <summary>
        /// Returns the native window handle of that popup as an IntPtr.
        /// </summary>
        System.IntPtr GetPopupHandle(int deviceId, int wireIndex);
    }
}
