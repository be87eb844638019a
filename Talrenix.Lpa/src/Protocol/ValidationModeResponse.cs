/*
 * Reads the channel and validation mode from the payload on every property access. Malformed text
 * therefore throws when a property is read, not while ResponseParser builds the object.
 */
using System.Globalization;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Protocol
{
    public class ValidationModeResponse : Response, IResponse, IValidationModeResponse
    {
        public ValidationModeResponse(string data)
            : base(data) { }

        public int Channel
        {
            // The channel is parsed as decimal but the mode as hex. For example, "0310" gives
            // channel 3 and mode 16, while a channel of "0C" throws.
            get { return int.Parse(builder.ToString(0, 2)); }
        }

        public Talrenix.Utilities.ValidationMode ValidationMode
        {
            get { return (Talrenix.Utilities.ValidationMode)int.Parse(builder.ToString(2, 2), NumberStyles.HexNumber); }
        }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }
}
