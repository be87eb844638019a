using System;
using System.Linq;
using System.Text;
using Talrenix.Communications;

namespace Talrenix.Lpa.Protocol
{
    // The base of a binary response
    // The Command property is a string representing the command sent
    [Serializable]
    public abstract class BinaryResponse : IResponse
    {
        protected byte[] _data;
        private byte[] _prefix;

        /// <summary>
        /// The first 3 bytes (start byte and two-character command) are kept apart from the rest.
        /// With null data both buffers stay null, and later member access throws.
        /// </summary>
        protected BinaryResponse(byte[] data)
        {
            if (data != null)
            {
                int size = 3;
                _data = new byte[data.Length - size];
                _prefix = new byte[size];
                Buffer.BlockCopy(data, 0, _prefix, 0, size);
                Buffer.BlockCopy(data, size, _data, 0, _data.Length);
            }
        }

        public override string ToString()
        {
            byte[] bytes = ToBytes();
            return CommOps.GetString(bytes, 0, bytes.Length);
        }

        public byte[] ToBytes()
        {
            byte[] bytes = new byte[_data.Length + _prefix.Length];
            Buffer.BlockCopy(_prefix, 0, bytes, 0, _prefix.Length);
            Buffer.BlockCopy(_data, 0, bytes, _prefix.Length, _data.Length);
            return bytes;
        }

        /// <summary>
        /// Rebuilds the command code from prefix bytes 1 and 2.
        /// </summary>
        public string Command { get { return (Convert.ToChar(_prefix[1]) + "" + Convert.ToChar(_prefix[2])); } }

        public char STX { get { return ((char)_prefix[0]); } }

        public char Checksum { get; }

        public byte[] ChksmCRC 
        {
            get 
            {
                int dataLen = _data.Length;
                byte[] chk = new byte[1];
                // The checksum is the second-to-last byte, just before the end byte.
                chk[0] = _data[_data.Length - 2]; 
                
                return chk; 
            } 
        }

        public string MessageData
        {
            get
            {
                return CommOps.GetString(_data);
            } 
        }

        public string VersionInfo { get {
            string ascii = CommOps.GetString(_data);
            // Drops the first character of the data. Empty data throws.
            return ascii.Substring(1);
        } }



        /// <summary>
        /// Swaps byte1 and byte2
        /// </summary>
        /// <param name="byte1">First Byte</param>
        /// <param name="byte2">Second Byte</param>
        public static byte[] SwapBytes(byte byte1, byte byte2)
        {
            return new byte[] { byte2, byte1 };
        }

        /// <summary>
        /// Parses UInt16 from data[] at startIndex
        /// </summary>
        /// <param name="data">Byte array to buffer</param>
        /// <param name="startIndex">Index in byte array to begin the UInt16 parse</param>
        /// <returns>16 bit unsigned integer</returns>
        public static UInt16 ParseUInt16(byte[] data, int startIndex)
        {
            // Wire values are big-endian. On a little-endian host, bytes 0x12 0x34 read as 0x3412
            // and are swapped back to 0x1234.
            return SwapEndian(BitConverter.ToUInt16(data, startIndex));
        }

        /// <summary>
        /// Parses Int16 from data[] at startIndex
        /// </summary>
        /// <param name="data">Byte array to buffer</param>
        /// <param name="startIndex">Index in byte array to begin the Int16 parse</param>
        /// <returns>16 bit signed integer</returns>
        public static Int16 ParseInt16(byte[] data, int startIndex)
        {
            return SwapEndian(BitConverter.ToInt16(data, startIndex));
        }

        /// <summary>
        /// Parses UInt32 from data[] at startIndex
        /// </summary>
        /// <param name="data">Byte array to buffer</param>
        /// <param name="startIndex">Index in byte array to begin the UInt32 parse</param>
        /// <returns>32 bit unsigned integer</returns>
        public static UInt32 ParseUInt32(byte[] data, int startIndex)
        {
            return SwapEndian(BitConverter.ToUInt32(data, startIndex));
        }

        /// <summary>
        /// Parses UInt64 from data[] at startIndex
        /// </summary>
        /// <param name="data">Byte array to buffer</param>
        /// <param name="startIndex">Index in byte array to begin the UInt64 parse</param>
        /// <returns>64 bit unsigned integer</returns>
        public static UInt64 ParseUInt64(byte[] data, int startIndex)
        {
            return SwapEndian(BitConverter.ToUInt64(data, startIndex));
        }

        /// <summary>
        /// Swaps endian attributes on an unsigned 16-bit integer
        /// </summary>
        /// <param name="value">Value to swap</param>
        /// <returns>Value with swapped endian attributes</returns>
        public static UInt16 SwapEndian(UInt16 value)
        {
            int i = value;
            // Example: 0x1234 becomes 0x3412.
            return (UInt16)(((i & 0xFF00) >> 8) | ((i & 0x00FF) << 8));
        }

        /// <summary>
        /// Swaps endian attributes on a signed 16-bit integer
        /// </summary>
        /// <param name="value">Value to swap</param>
        /// <returns>Value with swapped endian attributes</returns>
        public static Int16 SwapEndian(Int16 value)
        {
            int i = value;
            // Masking works on the widened int, so the sign bits play no part. The result is cast
            // back to 16 bits.
            return (Int16)(((i & 0xFF00) >> 8) | ((i & 0x00FF) << 8));
        }

        /// <summary>
        /// Swaps endian attributes on an unsigned 32-bit integer
        /// </summary>
        /// <param name="value">Value to swap</param>
        /// <returns>Value with swapped endian attributes</returns>
        public static UInt32 SwapEndian(UInt32 value)
        {
            // Example: 0x11223344 becomes 0x44332211.
            return ((value & 0x000000FF) << 24) | ((value & 0x0000FF00) << 8) | ((value & 0x00FF0000) >> 8) | ((value & 0xFF000000) >> 24);
        }

        /// <summary>
        /// Swaps endian attributes on an unsigned 64-bit integer
        /// </summary>
        /// <param name="value">Value to swap</param>
        /// <returns>Value with swapped endian attributes</returns>
        public static UInt64 SwapEndian(UInt64 value)
        {
            // Each byte moves to the mirrored position; byte 0 goes to byte 7, byte 1 to byte 6,
            // and so on.
            return (value >> 56) | (value << 40 & 0x00FF000000000000) | (value << 24 & 0x0000FF0000000000) | (value << 8 & 0x000000FF00000000) |
                   (value >> 8 & 0x00000000FF000000) | (value >> 24 & 0x0000000000FF0000) | (value >> 40 & 0x000000000000FF00) | (value << 56);
        }
    }
}
