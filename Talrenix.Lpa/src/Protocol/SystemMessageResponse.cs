/*
 * Decodes a message payload of five characters: a type letter, two hex digits of message number,
 * and two hex digits of index.
 */
using System;
using System.Globalization;

namespace Talrenix.Lpa.Protocol
{
    public class SystemMessageResponse : Response, IResponse
    {
        private MessageType _msgType;
        private MessageNumber _msgNumber;
        private int _index;

        public SystemMessageResponse(string response)
            : base(response)
        {
            // Letters other than C, W and E leave _msgType at the enum's zero value without
            // throwing.
            switch (builder[0])
            {
                case 'C':
                    _msgType = MessageType.Comment;
                    break;
                case 'W':
                    _msgType = MessageType.Warning;
                    break;
                case 'E':
                    _msgType = MessageType.Error;
                    break;
            }

            // The number is cast to the enum without checking. For example, "W0A03" gives Warning,
            // number 10 and index 3.
            _msgNumber = (MessageNumber)int.Parse(builder.ToString(1, 2), NumberStyles.HexNumber);
            _index = int.Parse(builder.ToString(3, 2), NumberStyles.HexNumber);
        }

        public MessageType Type { get { return _msgType; } }

        public MessageNumber MessageNumber { get { return _msgNumber; } }

        public int IndexNumber { get { return _index; } }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }
}
