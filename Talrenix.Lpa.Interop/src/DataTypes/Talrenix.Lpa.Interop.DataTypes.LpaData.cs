using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// Snapshot of one measurement for one wire, passed to clients through
    /// IDeviceEvents.DataReceived.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LpaData : ILpaData, ILpaDevice
    {
        /// <summary>
        /// Is device connected
        /// </summary>
        public bool IsConnected
        {
            get;
            set;
        }
        /// <summary>
        /// Connected device name
        /// </summary>
        public string DeviceName
        {
            get;
            set;
        }
        /// <summary>
        /// Connected device ID
        /// </summary>
        public int DeviceId
        {
            get;
            set;
        }
        /// <summary>
        /// Number of wires of the connected device
        /// </summary>
        public int NumberWires
        {
            get;
            set;
        }
        /// <summary>
        /// Number of pass counter
        /// </summary>
        public int NumberPass
        {
            get;
            set;
        }
        /// <summary>
        /// Number of fail counter
        /// </summary>
        public int NumberFail
        {
            get;
            set;
        }
        /// <summary>
        /// wire index [current] [0..x]
        /// </summary>
        public int WireIndex
        {
            get;
            set;
        }
        /// <summary>
        /// seal position upper [mm]
        /// </summary>
        public int SealPositionUpper
        {
            get;
            set;
        }
        /// <summary>
        /// seal position lower [mm]
        /// </summary>
        public int SealPositionLower
        {
            get;
            set;
        }
        /// <summary>
        /// wire position upper [mm]
        /// </summary>
        public int WirePositionUpper
        {
            get;
            set;
        }
        /// <summary>
        /// wire position lower [mm]
        /// </summary>
        public int WirePositionLower
        {
            get;
            set;
        }
        /// <summary>
        /// strip length upper [mm]
        /// </summary>
        public int StripLengthUpper
        {
            get;
            set;
        }
        /// <summary>
        /// strip length lower [mm]
        /// </summary>
        public int StripLengthLower
        {
            get;
            set;
        }
        /// <summary>
        /// WireArea upper limit [µm²]
        /// </summary>
        public int ConductorAreaUpper
        {
            get;
            set;
        }
        /// <summary>
        /// WireArea lower limit [µm²]
        /// </summary>
        public int ConductorAreaLower
        {
            get;
            set;
        }
        /// <summary>
        /// WireArea cross-section value [µm²]
        /// </summary>
        public int ConductorArea
        {
            get;
            set;
        }
        /// <summary>
        /// seal position value
        /// </summary>
        public int SealPosition
        {
            get;
            set;
        }
        /// <summary>
        /// strip length value
        /// </summary>
        public int StripLength
        {
            get;
            set;
        }
        /// <summary>
        /// wire position value
        /// </summary>
        public int WirePosition
        {
            get;
            set;
        }
        /// <summary>
        /// Fault counter of conductor area analysis
        /// </summary>
        public int ConductorAreaCounter
        {
            get;
            set;
        }
        /// <summary>
        /// Fault counter of seal position analysis
        /// </summary>
        public int SealPositionCounter
        {
            get;
            set;
        }
        /// <summary>
        /// Fault counter of strip length analysis
        /// </summary>
        public int StripLengthCounter
        {
            get;
            set;
        }
        /// <summary>
        /// Fault counter of wire position analysis
        /// </summary>
        public int WirePositionCounter
        {
            get;
            set;
        }
        /// <summary>
        /// Fault counter of seal presence and orientation
        /// </summary>
        public int SealPresenceOrientationCounter
        {
            get;
            set;
        }
        /// <summary>
        /// Is conductor area analysis enabled?
        /// </summary>
        public bool IsConductorAreaEnable
        {
            get;
            set;
        }
        /// <summary>
        /// Is seal position analysis enabled?
        /// </summary>
        public bool IsSealPositionEnable
        {
            get;
            set;
        }
        /// <summary>
        /// Is strip length analysis enabled?
        /// </summary>
        public bool IsStripLengthEnable
        {
            get;
            set;
        }
        /// <summary>
        /// Is wire position analysis enabled?
        /// </summary>
        public bool IsWirePositionEnable
        {
            get;
            set;
        }
        /// <summary>
        /// Is seal presence and orientation analysis enabled?
        /// </summary>
        public bool IsSealPresenceOrientationEnable
        {
            get;
            set;
        }
        /// <summary>
        /// DeviceStatus bit mask
        /// </summary>
        public int DeviceStatus
        {
            get;
            set;
        }
        /// <summary>
        /// MeasureFaults bit mask
        /// </summary>
        public int MeasureFaults
        {
            get;
            set;
        }
        /// <summary>
        /// ProcessFaults bit mask
        /// </summary>
        public int ProcessFaults
        {
            get;
            set;
        }
        /// <summary>
        /// Analysis Mode bit mask
        /// </summary>
        public int AnalysisMode
        {
            get;
            set;
        }
        /// <summary>
        /// Undocumented flag field carried alongside AnalysisMode.
        /// </summary>
        public int ModeFlags
        {
            get;
            set;
        }
    }
}
