/*
 * Builds a list of ids as two-hex-digit values preceded by their count in two hex digits; for
 * example, ids 1 and 26 give "02011A".
 */
using System.Collections.Generic;
using System.Linq;

namespace Talrenix.Lpa.Interface
{
    public class ListMessage : Message
    {
        public ListMessage() : base()
        {

        }

        public ListMessage(string msg) : base(msg)
        {
        }

        public void SetIds( int[] ids )
        {
            data.Remove( 0, data.Length );
            data.Append( ids.Length.ToString("X").PadLeft(2,'0'));
            for( int i = 0 ; i < ids.Length ; i++ )
            {
               data.Append( ids[ i ].ToString("X" ).PadLeft(2,'0' ) );
            }
        }
    }
}
