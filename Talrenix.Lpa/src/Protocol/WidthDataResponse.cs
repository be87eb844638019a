/*
 * Holds a binary width profile of 1024 big-endian 16-bit values, read right after the three-byte
 * prefix, with the final two bytes kept as CRC and ETX. The internal constructors build
 * placeholder instances from short text frames with zeroed widths. WireNumber is set internally
 * rather than read from the reply.
 */
using System;
using Talrenix.Communications;

namespace Talrenix.Lpa.Protocol
{
    // Binary width profile of a wire
    public class WidthDataResponse : BinaryResponse
    {
        private const int IMAGE_RESOL = 1024;
        private int _number;
        private bool _isBlank;
        private UInt16[] _width;
        private byte[] _crcEtx = new byte[2];

        public int ImageRes { get { return IMAGE_RESOL; } }

        public WidthDataResponse(byte[] response)
            : base(response)
        {
            _width = new UInt16[IMAGE_RESOL];
            // ParseUInt16 swaps the bytes so the first byte is the high one; for example, bytes
            // 0x01, 0x02 give 258. A reply needs at least 2051 bytes or this throws.
            for (int i = 0; i < IMAGE_RESOL; i++)
                _width[i] = ParseUInt16(response, 3 + i * 2);

            _crcEtx[0] = response[response.Length - 2];
            _crcEtx[1] = response[response.Length - 1];
            _isBlank = false;
        }

        internal WidthDataResponse()
            : base(CommOps.GetBytes(">FP \r"))
        {
            // This placeholder leaves CRC_ETX as two zero bytes and IsBlank false.
            _width = new UInt16[IMAGE_RESOL];
        }

        internal WidthDataResponse(int imageRes, bool isBlank)
            : base(CommOps.GetBytes(">CV \r"))
        {
            _width = new UInt16[imageRes];
            // 32 and 13 are the space and carriage-return bytes, matching the last two characters
            // of the frame text above. IsBlank is set true whatever isBlank is passed.
            _crcEtx[0] = 32;
            _crcEtx[1] = 13;
            _isBlank = true;
        }

        public UInt16[] Widths { get { return _width; } }

        public bool IsBlank { get { return _isBlank; } }

        public int WireNumber
        {
            get { return _number; }
            internal set { _number = value; }
        }

        public byte[] CRC_ETX { get { return _crcEtx; } }
    }
}
