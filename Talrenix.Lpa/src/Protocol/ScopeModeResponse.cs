/*
 * Parses a text scope-mode reply whose first payload character picks the field: 'R' is followed by
 * a hex refresh rate and 'S' by a hex sample count. Any other letter leaves both values at 0.
 */
using System;
using System.Globalization;

namespace Talrenix.Lpa.Protocol
{
    [Serializable]
    public class ScopeModeResponse : Response, IResponse
    {
        private string _scopeData;

        public string RawData { get { return _scopeData; } }

        public int NumSamples { get; }

        public int RefreshRate { get; }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }

        public ScopeModeResponse(string response)
            : base(response)
        {
            _scopeData = builder.ToString(0, builder.Length);
            // An empty payload throws here, so ResponseParser returns null. For example, a payload
            // of "S400" sets NumSamples to 1024.
            switch (_scopeData[0])
            {
                case 'R':
                    RefreshRate = int.Parse(_scopeData.Substring(1), NumberStyles.HexNumber);
                    break;
                case 'S':
                    NumSamples = int.Parse(_scopeData.Substring(1), NumberStyles.HexNumber);
                    break;
            }
        }
    }
}
