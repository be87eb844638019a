/*
 * Lets COM clients query and change the floating popup windows that the host shows for each device
 * and wire. PopupInfo carries the position, size and visibility of one popup. Each PopupManager
 * member forwards its device id and wire index to a host delegate given to the long constructor. A
 * missing delegate produces null, false or IntPtr.Zero.
 */
using System;
using Talrenix.Lpa.Interop.DataTypes;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Talrenix.Lpa.Interop
{
    using Talrenix.Utilities;

    [ComVisible(true)]
    public class PopupInfo:IPopupInfo
    {
        /// <summary>
        /// PopupInfo is a plain bag with no validation. Coordinates and sizes are taken as whatever
        /// the host or client sets.
        /// </summary>
        public int LocationX { get; set; }
        public int LocationY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool IsVisible { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("talrenix.lpa.interop.popup")]
    public class PopupManager : BaseManager, IPopupManager
    {
        private Action<bool, bool> _showAll;
        private Func<PopupInfo, int, int> _getPopup;
        private Func<bool, int, int, IPopupInfo> _setPopup;
        private Func<bool, int, int, bool> _setToolbarVisibility;
        private Func<bool, int, int, FormBorderStyle> _setBorderStyle;
        private Func<IntPtr, int, int> _getPopupHandle;

        /// <summary>
        /// Leaves every delegate null, so each member of this instance returns its fallback.
        /// </summary>
        public PopupManager() : base(typeof(IPopupManager))
        {
        }

        public PopupManager(
            Action<bool, bool> showAll, 
            Func<PopupInfo, int, int> getPopup, 
            Func<bool, int, int, IPopupInfo> setPopup, 
            Func<bool, int, int, bool> setToolbarVisibility, 
            Func<bool,int,int,FormBorderStyle> setBorderStyle,
            Func<IntPtr, int, int> getPopupHandle) : base(typeof(IPopupManager))
        {
            this._showAll = showAll;
            this._getPopup = getPopup;
            this._setPopup = setPopup;
            this._setToolbarVisibility = setToolbarVisibility;
            this._setBorderStyle = setBorderStyle;
            this._getPopupHandle = getPopupHandle;
        }

        void IPopupManager.ShowAllPopups(bool isShow, bool restoreWireScan)
        {
            if (this._showAll != null)
            {
                this._showAll(isShow, restoreWireScan);
            }
        }

        /// <summary>
        /// The delegate returns a PopupInfo, which is handed back as IPopupInfo. Without a
        /// delegate, the caller gets null.
        /// </summary>
        IPopupInfo IPopupManager.GetPopupInfo(int deviceId, int wireIndex)
        {
            if(this._getPopup!=null)
            {
                return this._getPopup(deviceId, wireIndex);
            }
            else
            {
                return null;
            }
        }

        bool IPopupManager.SetPopupInfo(int deviceId, int wireIndex, IPopupInfo info)
        {
            // The && stops before the call when the delegate is missing. A false result therefore
            // means either no delegate or a host refusal, and the caller cannot tell which.
            return (this._setPopup!=null && this._setPopup(deviceId,wireIndex,info));
        }

        bool IPopupManager.SetToolbarVisibility(int deviceId, int wireIndex, bool isShow)
        {
            return (this._setToolbarVisibility!=null && this._setToolbarVisibility(deviceId, wireIndex, isShow));
        }

        bool IPopupManager.SetBorderStyle(int deviceId, int wireIndex, FormBorderStyle style)
        {
            return (this._setBorderStyle!=null && this._setBorderStyle(deviceId, wireIndex, style));
        }

        /// <summary>
        /// This member is public rather than an explicit interface member, so code holding the
        /// class can call it directly. IntPtr.Zero signals that no handle is available.
        /// </summary>
        public IntPtr GetPopupHandle(int deviceId, int wireIndex)
        {
            if(this._getPopupHandle!=null)
            {
                return this._getPopupHandle(deviceId, wireIndex);
            }
            else
            {
                return IntPtr.Zero;
            }
        }
    }
}
