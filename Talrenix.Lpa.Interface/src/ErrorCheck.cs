/*
 * Validates outgoing profile and learn messages field by field and throws a RequestException with
 * DataOutOfRange and a field label at the first value outside its allowed range. The checks run in
 * a fixed order, so only the first failing field is reported; a message that passes returns
 * normally.
 */
using System.Linq;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// It's to check the error responses from create requests
    /// </summary>
    internal static class ErrorCheck
    {
        internal static void Profile(ProfileMessage msg)
        {
            // Every failure in this method uses the same error code; only the label differs.
            RequestError re = RequestError.DataOutOfRange;
            //analysis mode
            if ((int)msg.AnalysisMode < 0 || (int)msg.AnalysisMode > 2)
            {
                throw new RequestException(msg, re, "analysis mode");
            }

            // Positions and strip lengths must lie in 1 to 64, so an untouched ProfileMessage,
            // whose data is all zeros, fails here at the lower seal position.
            if (msg.SealPositionLower < 1 || msg.SealPositionLower > 64)
            {
                throw new RequestException(msg, re, "lower seal position");
            }

            if (msg.SealPositionUpper < 1 || msg.SealPositionUpper > 64)
            {
                throw new RequestException(msg, re, "upper seal position");
            }

            if (msg.StripLengthLower < 1 || msg.StripLengthLower > 64)
            {
                throw new RequestException(msg, re, "lower strip length");
            }

            if (msg.StripLengthUpper < 1 || msg.StripLengthUpper > 64)
            {
                throw new RequestException(msg, re, "upper strip length");
            }

            // The variation limit allows 1 to 95, unlike the 1 to 64 of the neighbouring fields.
            if (msg.StripVariationLimit < 1 || msg.StripVariationLimit > 95)
            {
                throw new RequestException(msg, re, "strip variation limit");
            }

            if (msg.WirePositionLower < 1 || msg.WirePositionLower > 64)
            {
                throw new RequestException(msg, re, "lower wire position");
            }

            if (msg.WirePositionUpper < 1 || msg.WirePositionUpper > 64)
            {
                throw new RequestException(msg, re, "upper wire position");
            }

            
            // Conductor areas allow 1 to 255, the full range of the two hex digits they occupy.
            if (msg.ConductorAreaLower < 1 || msg.ConductorAreaLower > 255)
            {
                throw new RequestException(msg, re, "conductor area");
            }

            if (msg.ConductorAreaUpper < 1 || msg.ConductorAreaUpper > 255)
            {
                throw new RequestException(msg, re, "conductor area");
            }
            
            

            switch (msg.AnalysisMode)
            {
                case AnalysisMode.Seal:
                    break;
                case AnalysisMode.SealStrip:
                    break;
                case AnalysisMode.OverLength:
                    break;
            }
        }

        internal static void Learn(LearnMessage msg)
        {
            // Wire numbers 0 to 2 and learn status 0 or 1 are accepted.
            if (msg.WireNumber < 0 || msg.WireNumber > 2)
            {
                throw new RequestException(msg,RequestError.DataOutOfRange,"wire number");
            }

            if ((int)msg.LearnStatus < 0 || (int)msg.LearnStatus > 1)
            {
                throw new RequestException(msg, RequestError.DataOutOfRange, "learn status");
            }
        }
    }
}
