/*
 * Check results that can be combined as flags, one bit for each check. SealPosition | WireWidth
 * gives 0x5, and None (0) means no bits are set.
 */
using System;

namespace Talrenix.Lpa.Interface
{
    [Flags]
    public enum FailedBits
    {
        None                      =     0x0,
        SealPosition              =     0x1,
        WirePosition              =     0x2,
        WireWidth                 =     0x4,
        StripLength               =     0x8,
        ConductorArea             =    0x10,
        SealPresenceOrientation   =    0x20,
        Presentation              =    0x40,
        WireAngle                 =    0x80,
        SealMismatch              =   0x100,
        /// <summary>
        /// The highest defined bit is 0x200, so all flags combined give 0x3FF.
        /// </summary>
        OpticsFailed              =   0x200,
    }
}
