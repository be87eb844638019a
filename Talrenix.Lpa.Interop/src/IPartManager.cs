/*
 * Loads and saves part-number files for each device and wire and manages their folder; loading
 * returns a plain int, saving an LpaResultCode.
 */
using System.Runtime.InteropServices;
using Talrenix.Lpa.Interop.DataTypes;

namespace Talrenix.Lpa.Interop
{
    [Guid("2FAF7CB2-FD86-430C-B85A-BBE9CDAE3E95")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IPartManager
    {
        int LoadPartNumber(int deviceId, int wireIndex, string filePath);
        string GetPartNumberFolder();
        bool SetPartNumberFolder(string folderPath);
        LpaResultCode SavePartNumber(int deviceId, int wireIndex, string filePath,bool saveTargets);
    }
}
