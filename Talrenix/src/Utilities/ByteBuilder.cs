/*
 * Bytes are kept in an array that grows as needed, with _length counting the bytes in use. Append
 * copies bytes in at the end, Remove shifts later bytes down over a range, and ToBytes copies a
 * range out into a new array.
 */
using System;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Growable byte buffer, the byte counterpart of StringBuilder.
    /// </summary>
    public class ByteBuilder
    {
        private byte[] _bytes;
        private int _length;

        public ByteBuilder() : this(256)
        {
        }

        public ByteBuilder(int capacity)
        {
            // Math.Max keeps the array at least one byte long, so a capacity of 0 or less still
            // gives a one-byte buffer.
            _bytes = new byte[Math.Max(capacity, 1)];
        }

        public int Length
        {
            get { return _length; }
        }

        /// <summary>
        /// Byte at index; past Length it reads 0, since the protocol parser peeks at fixed
        /// positions before a whole message has arrived.
        /// </summary>
        public byte this[int index]
        {
            get { return index < _length ? _bytes[index] : (byte)0; }
        }

        public void Append(byte value)
        {
            Append(new[] { value }, 0, 1);
        }

        public void Append(byte[] bytes)
        {
            Append(bytes, 0, bytes.Length);
        }

        public void Append(byte[] bytes, int offset, int count)
        {
            // Grows to the larger of double the size or the size needed; e.g. 250 of 256 used plus
            // 300 more gives 550.
            if (_length + count > _bytes.Length)
                Array.Resize(ref _bytes, Math.Max(_bytes.Length * 2, _length + count));
            Buffer.BlockCopy(bytes, offset, _bytes, _length, count);
            _length += count;
        }

        public void Remove(int index, int count)
        {
            if (index < 0 || count < 0 || index + count > _length) throw new ArgumentOutOfRangeException("count");
            // Moves the bytes after the range down over it; e.g. length 10, Remove(2, 3) moves
            // bytes 5..9 to 2..6, leaving length 7.
            Buffer.BlockCopy(_bytes, index + count, _bytes, index, _length - index - count);
            _length -= count;
        }

        public byte[] ToBytes(int index, int count)
        {
            if (index < 0 || count < 0 || index + count > _length) throw new ArgumentOutOfRangeException("count");
            byte[] result = new byte[count];
            Buffer.BlockCopy(_bytes, index, result, 0, count);
            return result;
        }
    }
}
