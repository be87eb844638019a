/*
 * Holds a binary scope trace. The base splits off the three-byte prefix, then the constructor
 * copies the trace bytes from offset 4 into a fixed 1024-byte buffer. It also keeps the final two
 * bytes as CRC and ETX.
 */
using System;

namespace Talrenix.Lpa.Protocol
{
    // Binary scope trace
    [Serializable]
    public class ScopeDataResponse : BinaryResponse
    {
        private const int IMAGE_RESOL = 1024;
        private byte[] _scope;
        private byte[] _crcEtx = new byte[2];

        public int ImageRes { get { return IMAGE_RESOL; } }

        public int CCDThreshold { get; set; }

        public ScopeDataResponse(byte[] response)
            : base(response)
        {
            _scope = new byte[IMAGE_RESOL];
            // The count excludes the 4 leading and 2 trailing bytes and is capped at 1024; for a
            // shorter trace the rest of the buffer stays zero. For example, a 1030-byte reply
            // copies all 1024 bytes from offsets 4 to 1027.
            int count = response.Length - 6;
            if (count > _scope.Length)
                count = _scope.Length;
            Buffer.BlockCopy(response, 4, _scope, 0, count);

            _crcEtx[0] = response[response.Length - 2];
            _crcEtx[1] = response[response.Length - 1];
        }

        public byte[] Scope { get { return _scope; } }

        public byte[] CRC_ETX { get { return _crcEtx; } }
    }
}
