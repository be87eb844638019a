using System;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// One row of the lpa_log table. LpaDbLogger queues it and its write thread stores it.
    /// </summary>
    public class LpaDbRow
    {
        public LpaDbRow(int rowId, string comment, int wireNumber, byte[] data, int sealRGB, int wireRGB, int stripeRGB)
        {
            RowID = rowId;
            DateTime = DateTime.Now;
            Comment = comment;
            WireNumber = wireNumber;
            Data = data;
            SealRGB = sealRGB;
            WireRGB = wireRGB;
            StripeRGB = stripeRGB;
        }

        public int RowID { get; }
        public DateTime DateTime { get; }

        /// <summary>
        /// Settable, so a comment typed after the row was queued can be written with
        /// LpaDbLogger.QueueUpdateComment.
        /// </summary>
        public string Comment { get; set; }
        public int WireNumber { get; }

        /// <summary>
        /// The response frames of the row, back to back, as received.
        /// </summary>
        public byte[] Data { get; }

        /// <summary>
        /// ARGB part colours; -1 when the row carries none.
        /// </summary>
        public int SealRGB { get; }
        public int WireRGB { get; }
        public int StripeRGB { get; }
    }

    /// <summary>
    /// The single row of the lpa_log_header table: device revisions and the program version.
    /// </summary>
    public class LpaDbRowHeader
    {
        public LpaDbRowHeader(string productID, string boardRev, string bootFpgaRev, string bootRev, string firmwRev, string fwFpgaRev, string softwareRev)
        {
            ProductID = productID;
            Board_Rev = boardRev;
            Bootloader_FPGA_Rev = bootFpgaRev;
            Bootloader_Rev = bootRev;
            Firmw_Rev = firmwRev;
            FW_FPGA_Rev = fwFpgaRev;
            Software_Rev = softwareRev;
        }

        public string ProductID { get; }
        public string Board_Rev { get; }
        public string Bootloader_FPGA_Rev { get; }
        public string Bootloader_Rev { get; }
        public string Firmw_Rev { get; }
        public string FW_FPGA_Rev { get; }
        public string Software_Rev { get; }
    }
}
