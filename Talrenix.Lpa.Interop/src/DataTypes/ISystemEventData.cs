using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// Describe the system event data
    /// </summary>
    [Guid("CC5CA6F4-E084-46C5-99EC-5E5F7BDD13B6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ISystemEventData
    {
        /// <summary>
        /// Wire Device Identification
        /// </summary>
        int DeviceId { get; }

        /// <summary>
        /// Wire Index of event number
        /// </summary>
        int WireIndex { get; }

        /// <summary>
        /// Current wire analysis mode. Reference LpaConstant definition ANALYSIS_*
        /// </summary>
        int AnalysisMode { get; }

        /// <summary>
        /// Display Language of the application
        /// </summary>
        CultureInfo Language { get; }

        /// <summary>
        /// Current user login to the system
        /// </summary>
        string User { get; }

        /// <summary>
        /// Main Dialog Window State
        /// </summary>
        FormWindowState WindowState { get; }

        /// <summary>
        /// the connection state of wire device
        /// </summary>
        ConnectionState ConnectionState { get; }
    }
}
