/*
 * Position, size and visibility of a popup window, read through IPopupManager.GetPopupInfo and
 * written back with SetPopupInfo.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop
{
    [Guid("0D79ACAD-9F1C-451B-AEC3-AC7918185780")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IPopupInfo
    {
        int LocationX { get; set; }
        int LocationY { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        bool IsVisible { get; set; }
    }
}
