using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// Base of ILpaData, so every measurement carries the identity of its device.
    /// </summary>
    [Guid("2F98AAD6-262E-4757-BB19-C66A97875332")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ILpaDevice
    {
        /// <summary>
        /// the device identification number
        /// </summary>
        int DeviceId { get; }

        /// <summary>
        /// Physical number of monitored wires
        /// </summary>
        int NumberWires { get; }
       
        /// <summary>
        /// Device Name
        /// </summary>
        string DeviceName { get; }
    }
}
