/*
 * Exposes part-number loading and saving, and the part-number folder, to COM by forwarding each
 * IPartManager call to a delegate given at construction. Without delegates, load and save report
 * LpaResultCode.InternalError, the folder getter returns null and the setter returns false.
 */
using System;
using System.Runtime.InteropServices;
using Talrenix.Lpa.Interop.DataTypes;

namespace Talrenix.Lpa.Interop
{
    using Talrenix.Utilities;

    /// <summary>
    /// COM facade for part numbers (profiles); a missing delegate gives InternalError, null or
    /// false.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("talrenix.lpa.interop.part")]
    public class PartManager : BaseManager, IPartManager
    {
        /// <summary>
        /// Called with device, wire and path and yields an LpaResultCode, as LoadPartNumber shows.
        /// This Func comes from Talrenix.Utilities, with the result type first, unlike the explicit
        /// System.Func on the next field, whose result type comes last.
        /// </summary>
        private Func<LpaResultCode, int, int, string> _loadPartNumber;
        private System.Func<int, int, string, bool, LpaResultCode> _savePartNumber;
        private Func<string> _getFolder;
        private Func<bool, string> _setFolder;

        public PartManager() : base(typeof(IPartManager))
        {
        }

        public PartManager(
            Func<LpaResultCode, int, int, string> loadPartNumber,
            System.Func<int, int, string, bool, LpaResultCode> savePartNumber,
            Func<string> getFolder,
            Func<bool, string> setFolder) : this()
        {
            this._loadPartNumber = loadPartNumber;
            this._savePartNumber = savePartNumber;
            this._getFolder = getFolder;
            this._setFolder = setFolder;
        }

        int IPartManager.LoadPartNumber(int deviceId, int wireIndex, string filePath)
        {
            // The result code is cast to int because this interface method returns int, while
            // SavePartNumber returns the enum itself.
            return (int)((this._loadPartNumber != null) ? this._loadPartNumber(deviceId, wireIndex, filePath) : LpaResultCode.InternalError);
        }

        LpaResultCode IPartManager.SavePartNumber(int deviceId, int wireIndex, string filePath, bool saveTargets)
        {
            return (this._savePartNumber != null) ? this._savePartNumber(deviceId, wireIndex, filePath, saveTargets) : LpaResultCode.InternalError;
        }

        string IPartManager.GetPartNumberFolder()
        {
            return (this._getFolder != null) ? this._getFolder() : null;
        }

        bool IPartManager.SetPartNumberFolder(string folderPath)
        {
            // false covers both a missing handler and a folder the handler rejected.
            return (this._setFolder != null) && this._setFolder(folderPath);
        }
    }
}
