using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// Describe the data and value of a wire
    /// </summary>
    [Guid("43781DE7-A888-4672-A4A2-7FA20B08F07A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ILpaData: ILpaDevice
    {
        /// <summary>
        /// Wire index the measurement is belong to.
        /// </summary>
        int WireIndex { get; }
        
        /// <summary>
        /// The number of part pass.
        /// </summary>
        int NumberPass { get; }

        /// <summary>
        /// The number of part fail.
        /// </summary>
        int NumberFail { get; }

        /// <summary>
        /// Seal position upper limit
        /// </summary>
        int SealPositionUpper { get; }

        /// <summary>
        /// Seal position lower bound deviation from learned value in thousandths of an inch.
        /// Seal Position = Learned Value - Lower Limit Deviation.
        /// </summary>
        int SealPositionLower { get; }
        
        /// <summary>
        /// Wire position upper limit
        /// </summary>
        int WirePositionUpper { get; }

        /// <summary>
        /// Wire position lower bound deviation from learned value in thousandths of an inch.
        /// Wire Position = Learned Value - Lower Limit Deviation
        /// </summary>
        int WirePositionLower { get; }

        /// <summary>
        /// Strip length upper bound deviation from learned value in thousandths of an inch
        /// if no side edge is detected.
        /// </summary>
        int StripLengthUpper { get; }

        /// <summary>
        /// Strip length lower bound deviation from learned value in thousandths of an inch if no side 
        /// edge is detected. Strp Length = Learned - Lower Limit Deviation.
        /// </summary>
        int StripLengthLower { get; }

        /// <summary>
        /// Conductor area upper limit
        /// </summary>
        int ConductorAreaUpper { get; }

        /// <summary>
        /// Conductor area lower bound deviation from learned value in square thousandths of an inch
        /// </summary>
        int ConductorAreaLower { get; }

        /// <summary>
        /// Measured conductor area in square thousandths of an inch
        /// </summary>
        int ConductorArea { get; }

        /// <summary>
        /// Measured seal position in thousandths of an inch
        /// </summary>
        int SealPosition { get; }

        /// <summary>
        /// Measured strip length in thousandths of an inch
        /// </summary>
        int StripLength { get; }

        /// <summary>
        /// Measured wire position.
        /// </summary>
        int WirePosition { get; }

        /// <summary>
        /// Per-measurement fault counters, matching the limit groups above.
        /// </summary>
        int ConductorAreaCounter { get; }

        int SealPositionCounter { get; }

        int StripLengthCounter { get; }

        int WirePositionCounter { get; }

        int SealPresenceOrientationCounter { get; }

        /// <summary>
        /// Each check counts toward pass or fail only when its flag is true.
        /// </summary>
        bool IsConductorAreaEnable { get; }

        bool IsSealPositionEnable { get; }

        bool IsStripLengthEnable { get; }

        bool IsWirePositionEnable { get; }

        bool IsSealPresenceOrientationEnable { get; }

        /// <summary>
        /// Reference LpaConstant definition DEVICESTATUS_*
        /// </summary>
        int DeviceStatus { get; }

        /// <summary>
        /// Reference LpaConstant definition MEASFAIL_*
        /// </summary>
        int MeasureFaults { get; }

        /// <summary>
        /// Reference LpaConstant definition OTHERFAIL_*
        /// </summary>
        int ProcessFaults { get; }

        /// <summary>
        /// Reference LpaConstant definition ANALYSIS_*
        /// </summary>
        int AnalysisMode { get; }

        /// <summary>
        /// Reference LpaConstant definition MODE_*
        /// </summary>
        int ModeFlags { get; }
    }
}
