/*
 * Carries one flag as two hex digits, "01" for enabled and "00" for disabled.
 */
using System.Linq;

namespace Talrenix.Lpa.Interface
{
    public class DoubleModeMessage : Message
    {
        public const int DataLength = 2;

        public DoubleModeMessage()
            : base()
        {
            while (data.Length < DataLength)
            {
                data.Append('0');
            }
        }

        public DoubleModeMessage(string msg)
            : base(msg)
        {

        }

        public bool Enabled
        {
            get
            {
                // Any stored value other than 1 reads as disabled.
                return ReadInt(0, 2) == 1;
            }
            set
            {
                Set(value?1:0, 0, 2);
            }
        }

    }
}
