using System.Linq;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// this is for being able to make messages of all types and include new commands that we don't implement yet.
    /// </summary>
    public class CustomMessage : Message
    {
        /// <summary>
        /// The data is added first so that the checksum worked out by SetProperties covers it. The
        /// command must be at least two characters long.
        /// </summary>
        public CustomMessage(string command, CommandType t, int deviceid, string data)
        {
            this.data.Append( data );
            SetProperties( command, t, ProductId.Lpa56b, deviceid );
        }
    }
}
