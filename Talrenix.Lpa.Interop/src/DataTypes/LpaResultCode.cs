/*
 * Result codes returned by the manager interfaces: Success is zero, the others count up from
 * Failed at one.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// Describe the call return code.
    /// </summary>
    [ComVisible(true)]
    public enum LpaResultCode
    {
        Success = 0,
        Failed,

        NotSupported,
        FileNotExist,
        FileParsingError,
        InvalidFilePath,
        InvalidFileExtension,
        InvalidDeviceId,
        InvalidWireIndex,
        CorruptFileData,
        ActionCancelByUser,
        LpaNotConnected,
        SerialPortNotAvailable,
        ActionUnauthorized,

        /// <summary>
        /// Set explicitly to 255, apart from the run that ends with ActionUnauthorized at 13.
        /// </summary>
        InternalError = 255,
    }
}
