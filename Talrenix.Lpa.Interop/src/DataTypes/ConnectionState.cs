/*
 * Enumerates the connection phases of a device, starting from Disconnected at zero.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    [ComVisible(true)]
    public enum ConnectionState
    {
        Disconnected = 0,
        EstablishSuccess,
        EstablishFailure,
        Initialize,
        OpenSuccess,
        OpenFailure,
    }
}
