/*
 * Parses three text replies whose payload is kept mostly as one string. Each constructor first
 * lets Response split the frame, then reads the protected builder, which holds everything between
 * the three-character prefix and the two-character suffix. IdRequestResponse exposes the whole
 * payload as both ProductID and VersionInfo, and AdvancedCmdResponse keeps the whole payload.
 * VersionRequestResponse keeps everything after the first character.
 */
namespace Talrenix.Lpa.Protocol
{
    public class IdRequestResponse : Response, IResponse
    {
        private string _dataProdID = "";

        public IdRequestResponse(string response)
            : base(response)
        {
            _dataProdID = builder.ToString(0, builder.Length);
        }

        public string ProductID { get { return _dataProdID; } }

        public string VersionInfo { get { return _dataProdID; } }

        public byte[] ChksmCRC { get; }
    }

    public class VersionRequestResponse : Response, IResponse
    {
        private string _dataVersions = "";

        public VersionRequestResponse(string response)
            : base(response)
        {
            int n;
            // When the first payload character is not a decimal digit, VersionInfo stays empty. An
            // empty payload makes the indexer throw, which ResponseParser turns into null.
            if (int.TryParse(builder[0].ToString(), out n))
                _dataVersions = builder.ToString(1, builder.Length - 1);
        }

        public string VersionInfo { get { return _dataVersions; } }

        public byte[] ChksmCRC { get; }
    }

    public class AdvancedCmdResponse : Response, IResponse
    {
        private string _advInfo;

        public AdvancedCmdResponse(string response)
            : base(response)
        {
            _advInfo = builder.ToString(0, builder.Length);
        }

        public string AdvancedInfo { get { return _advInfo; } }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }
}
