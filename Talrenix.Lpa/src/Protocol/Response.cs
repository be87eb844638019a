/*
 * Base of the text replies. It splits a frame into a three-character prefix (STX plus a
 * two-character command), a mutable payload in builder, and a two-character suffix (checksum, then
 * ETX). Subclasses parse builder in their constructors, and settings wrappers may edit it in
 * place. FixChecksum then recomputes the checksum from the prefix and payload, so ToString and
 * ToBytes emit a matching frame.
 */
using System;
using System.Text;
using System.Globalization;
using Talrenix.Communications;

namespace Talrenix.Lpa.Protocol
{
    // The base of a response
    // The Command property is a string representing the command sent
    [Serializable]
    public abstract class Response
    {
        protected StringBuilder builder;
        private string _prefix;
        private string _suffix;

        protected Response(string response) 
        {
            _prefix = response.Substring(0, 3);
            // A frame shorter than five characters makes Substring throw, and exactly five gives
            // an empty payload. For example, a frame of ">ID" + "ABC" + two suffix characters has
            // prefix ">ID" and payload "ABC".
            builder = new StringBuilder(response.Substring(3, response.Length - 3 - 2));
            _suffix = response.Substring(response.Length - 2);
        }

        public string Command { get { return _prefix.Substring(1); } }

        public char STX { get { return _prefix[0]; } }

        /// <summary>
        /// The constructor and FixChecksum both make _suffix exactly two characters long, so this
        /// reads its first character.
        /// </summary>
        public char Checksum { get { return _suffix[_suffix.Length - 2]; } }

        public char ETX { get { return _suffix[_suffix.Length - 1]; } }
        
        public string MessageData { get { return builder.ToString(); } }

        public override string ToString()
        {
            return _prefix + builder.ToString() + _suffix;
        }

        public byte[] ToBytes()
        {
            return CommOps.GetBytes(this.ToString());
        }
        
        protected void Set(string hex, int index, int count)
        {
            // Pads the value to count digits, keeps the last count digits, and assigns only the
            // characters that differ. index + count must lie inside builder, or the indexer
            // throws.
            string hexstr = hex.PadLeft(count, '0');
            string tmp = hexstr.Substring(hexstr.Length - count);

            for (int i = 0; i < count; i++)
            {
                if (builder[index + i] != tmp[i])
                    builder[index + i] = tmp[i];
            }
        }

        public void FixChecksum()
        {
            // The checksum covers the prefix and payload but not the suffix. The existing ETX is
            // kept, and the checksum value is stored as a single char.
            string data = _prefix + builder.ToString();
            char etx = ETX;
            int cksum = Instruction.GetChecksum(data);
            _suffix = new string(new char[] { (char)cksum, etx });
        }
    }

    public class GenericResponse : Response, IResponse
    {
        public GenericResponse(string response)
            : base(response) { }

        public int Number
        {
            get
            {
                // Reads the two command characters as hex, so "12" gives 18. Non-hex characters
                // throw FormatException.
                return int.Parse(Command, NumberStyles.HexNumber);
            }
        }

        public string VersionInfo { get; }

        public byte[] ChksmCRC {  get; }
    }

    public class EmptyResponse : Response, IResponse
    {
        public EmptyResponse(string response)
            : base(response) { }

        public string VersionInfo { get; }
        public byte[] ChksmCRC { get; }
    }
}
