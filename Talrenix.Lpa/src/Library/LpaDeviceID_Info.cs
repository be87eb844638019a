using System;

using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Protocol;
using Talrenix.Diagnostics;
using System.Windows.Forms;
using System.Linq;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Device ID packet information for the LPA (reverse-engineered into an exposed struct
    /// due to hardware placement).
    /// </summary>
    public struct LpaDeviceID_Info
    {
        /// <summary>
        /// The assigned product string for all LPA machines. No purpose known.
        /// </summary>
        public string ProductID
        {
            get;
            private set;
        }

        /// <summary>
        /// Human-using version number in the style of "01.01.01" for the version of the 
        /// circuit board itself.
        /// </summary>
        public string Board_Rev
        {
            get;
            private set;
        }

        /// <summary>
        /// Human-using version number in the style of "01.01.01" for the version of the 
        /// FPGA programming onboard the LPA device.
        /// </summary>
        public string FW_FPGA_Rev
        {
            get;
            private set;
        }

        /// <summary>
        /// Human-using version number in the style of "01.01.01" for the version of the 
        /// firmware running on the target PIC32 microcontroller.
        /// </summary>
        public string FW_Rev
        {
            get;
            private set;
        }

        /// <summary>
        /// Human-using version number in the style of "01.01.01" for the version of the 
        /// FPGA programming onboard the LPA device recovered during boot-up.
        /// </summary>
        public string Bootloader_FPGA_Rev
        {
            get;
            private set;
        }

        /// <summary>
        /// Human-using version number in the style of "01.01.01" for the version of the 
        /// firmware running on the PIC32 microcontroller recovered during boot-up.
        /// </summary>
        public string Bootloader_Rev
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes this device id struct from its component strings.
        /// </summary>
        /// <param name="prodID">Product ID of this device</param>
        /// <param name="boardRev">Board hardware element revision</param>
        /// <param name="fpgaRev">FPGA firmware revision</param>
        /// <param name="fwRev">Main firmware revision</param>
        /// <param name="bootFpgaRev">Bootloader FPGA firmware revision</param>
        /// <param name="bootRev">Bootloader firmware revision</param>
        public LpaDeviceID_Info(string prodID, string boardRev, string fpgaRev, string fwRev, string bootFpgaRev, string bootRev)
            : this()
        {
            // Each field falls back to "Unknown" when null or empty, so the constructed struct
            // never holds an empty string. Only default(LpaDeviceID_Info) holds nulls.
            ProductID = String.IsNullOrEmpty(prodID) ? "Unknown" : prodID;
            Board_Rev = String.IsNullOrEmpty(boardRev) ? "Unknown" : boardRev;
            FW_FPGA_Rev = String.IsNullOrEmpty(fpgaRev) ? "Unknown" : fpgaRev;
            FW_Rev = String.IsNullOrEmpty(fwRev) ? "Unknown" : fwRev;
            Bootloader_FPGA_Rev = String.IsNullOrEmpty(bootFpgaRev) ? "Unknown" : bootFpgaRev;
            Bootloader_Rev = String.IsNullOrEmpty(bootRev) ? "Unknown" : bootRev;
        }
    }
}
