using System;
using System.Text;
using System.Threading;

namespace Talrenix.Communications
{
    /// <summary>
    /// A command frame to send and the predicate that recognises its reply; the predicate stores the
    /// reply in Tag.
    /// </summary>
    public class Instruction
    {
        private static readonly byte[] CrcTable = CreateCrcTable();

        public Instruction(PredicateEventHandler<ResponseEventArgs> handler)
        {
            Handler = handler;
        }

        /// <summary>
        /// Null when no reply is expected.
        /// </summary>
        public PredicateEventHandler<ResponseEventArgs> Handler { get; }
        public byte[] Command { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// The reply frame as text, or null before a reply was accepted.
        /// </summary>
        public string ResponseToString()
        {
            return Tag == null ? null : Tag.ToString();
        }

        /// <summary>
        /// The frame CRC-8 (polynomial 0x9B, start 0xFF, not reflected) of the UTF-8 bytes of data.
        /// </summary>
        public static int GetChecksum(string data)
        {
            int crc = 0xFF;
            foreach (byte b in Encoding.UTF8.GetBytes(data))
                crc = CrcTable[b ^ crc];
            return crc;
        }

        private static byte[] CreateCrcTable()
        {
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                int r = i;
                for (int bit = 0; bit < 8; bit++)
                    r = (r & 0x80) != 0 ? (r << 1) ^ 0x9B : r << 1;
                table[i] = (byte)r;
            }
            return table;
        }
    }

    /// <summary>
    /// Result of Connection.BeginProcess; Error is the first error, and the instructions after it
    /// are not sent.
    /// </summary>
    public class InstructionAsyncResult : IAsyncResult
    {
        private readonly ManualResetEvent _done = new ManualResetEvent(false);

        internal InstructionAsyncResult(object state, Instruction[] instructions)
        {
            AsyncState = state;
            Instructions = instructions;
        }

        internal Instruction[] Instructions { get; }
        public ProcessError Error { get; internal set; }
        public object AsyncState { get; }
        public WaitHandle AsyncWaitHandle { get { return _done; } }
        public bool CompletedSynchronously { get { return false; } }
        public bool IsCompleted { get { return _done.WaitOne(0); } }

        internal void Complete()
        {
            _done.Set();
        }
    }
}
