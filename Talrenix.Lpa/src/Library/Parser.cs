/*
 * Data types bufferHandler uses to assemble results: Block groups one measurement with its start
 * and width data, and LpaCommHelper keeps per-connection parsing state.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Talrenix.Communications;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Imaging;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Library
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Block
    {
        public MeasurementsResponse Measurements;
        public WidthDataResponse StartData;
        public WidthDataResponse WidthData;

        public Block(WidthDataResponse sd, WidthDataResponse wd, MeasurementsResponse m)
        {
            Measurements = m;
            StartData = sd;
            WidthData = wd;
        }

        /// <summary>
        /// Fills both width parts with newly created WidthDataResponse objects built from imageRes,
        /// so neither is null.
        /// </summary>
        public Block(MeasurementsResponse m, int imageRes)
        {
            StartData = new WidthDataResponse(imageRes, true);
            WidthData = new WidthDataResponse(imageRes, true);
            Measurements = m;
        }
    }

    internal class LpaCommHelper
    {
        /// <summary>
        /// Filled by FindResponsesEx and drained in arrival order by bufferHandler.
        /// </summary>
        public IList<IResponse> Queue = new List<IResponse>();
        /// <summary>
        /// Because Block is a field rather than a property, bufferHandler can assign the struct's
        /// members in place.
        /// </summary>
        public Block Block;
        public StringBuilder Builder = new StringBuilder(8192);
    }
}
