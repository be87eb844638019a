/*
 * Carries a wire number in two hex digits, followed, except in Read messages, by the learn status
 * in two more.
 */
using System.Linq;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Interface
{
    public class LearnMessage : Message, IWireNumber
    {
        public const int WriteDataLength = 4;
        public const int ReadDataLength = 2;


        public LearnMessage(CommandType type)
           : base()
        {
            // A Read message has only the 2-character wire number, so LearnStatus has no
            // characters to read or write on it; other types get 4.
            int dataLength = (type == CommandType.Read)?LearnMessage.ReadDataLength:LearnMessage.WriteDataLength;

            while (data.Length < dataLength)
            {
                data.Append('0');
            }
        }

        public LearnMessage(string msg)
            : base(msg)
        {

        }

        public int WireNumber
        {
            get
            {
                return ReadInt(0, 2);
            }
            set
            {
                Set(value, 0, 2);
            }
        }

        public Modes LearnStatus
        {
            get
            {
                return (Modes)ReadInt(2, 2);
            }
            set
            {
                Set((int)value, 2, 2);
            }
        }
    }
}
