/*
 * Lays out a profile as 74 characters of fixed-position fields in the message data, most of them
 * hex numbers read with ReadInt and written with Set, which pads with zeros and keeps only the
 * last digits of a value that is too wide. Three flag groups are separate objects handed the same
 * data builder with an offset and width, created once per message. Convert copies these properties
 * to and from MeasurementsSettings by name, and ErrorCheck.Profile checks their ranges.
 */
using System.Linq;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// This message is used to create a profile and/or learn from existing wire.
    /// </summary>
    public class ProfileMessage : Message, IWireNumber, ITolerances
    {

        /// <summary>
        /// Created in Initialize and never replaced; the property setters copy into them with
        /// SetFrom.
        /// </summary>
        EnabledBits _eb;
        OtherBits _ob;
        AdvancedFlags _adv;

        public const int DataLength = 74;

        /// <summary>
        /// Creates an empty Profile Message
        /// </summary>
        public ProfileMessage()
        {
            Initialize();
        }
        
        /// <summary>
        /// Creates a Profile Message from an existing string.
        /// </summary>
        /// <param name="msg"></param>
        public ProfileMessage(string msg)
            : base(msg)
        {
            // A received message with shorter data is padded with zeros to 74 characters, so every
            // getter has characters to read.
            Initialize();
        }

        void Initialize()
        {
            while (data.Length < ProfileMessage.DataLength)
            {
                data.Append('0');
            }

            // Built after the padding, so the data already spans all 74 characters when each flag
            // object is given its offset.
            _eb = new EnabledBits(data, 32, 2);
            _ob = new OtherBits(data, 38, 2);
            _adv = new AdvancedFlags(data, 50, 2);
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

        public string ShortName
        {
            get
            {
                // Returns all ten characters, including any leading '0' padding added by the
                // setter.
                return data.ToString(2, 10);
            }
            set
            {
                // Text is padded with '0' on the left to ten characters and only the last ten are
                // kept, so "AB" is stored as "00000000AB" and a twelve-character name loses its
                // first two.
                Set(value, 2, 10);
            }
        }

        public int SealPositionLower
        {
            get
            {
                // Two hex digits, so 64 is stored as "40"; the same holds for the other two-digit
                // numeric fields.
                return ReadInt(12, 2);
            }
            set
            {
                Set(value, 12, 2);
            }
        }

        public int SealPositionUpper
        {
            get
            {
                return ReadInt(14, 2);
            }
            set
            {
                Set(value, 14, 2);
            }
        }

        public int WirePositionLower
        {
            get
            {
                return ReadInt(16, 2);
            }
            set
            {
                Set(value, 16, 2);
            }
        }

        public int WirePositionUpper
        {
            get
            {
                return ReadInt(18, 2);
            }
            set
            {
                Set(value, 18, 2);
            }
        }

        public int StripLengthLower
        {
            get
            {
                return ReadInt(24, 2);
            }
            set
            {
                Set(value, 24, 2);
            }
        }

        public int StripLengthUpper
        {
            get
            {
                return ReadInt(26, 2);
            }
            set
            {
                Set(value, 26, 2);
            }
        }

        /// <summary>
        /// The upper conductor area sits at 28 while its lower bound is at 48; ErrorCheck.Profile
        /// limits both to 1 to 255.
        /// </summary>
        public int ConductorAreaUpper
        {
            get
            {
                return ReadInt(28, 2);
            }
            set
            {
                Set(value, 28, 2);
            }
        }

        public AnalysisMode AnalysisMode
        {
            get
            {
                return (AnalysisMode)ReadInt(30, 2);
            }
            set
            {
                // Enum formatting with "X" gives the underlying value in hex digits, for example
                // "00000001" for 1, and Set keeps the last two, "01".
                Set(value.ToString("X"), 30, 2);
            }
        }

        public EnabledBits EnabledBits
        {
            get
            {
                return _eb;
            }
            set
            {
                // Copies the given value into the existing object instead of replacing it, so _eb
                // stays the object created in Initialize.
                _eb.SetFrom(value);
            }
        }

        /// <summary>
        /// Multi Learn Insulation Threshold
        /// </summary>
        public int BigSealInsulThreshold
        {
            get
            {
                // Four hex digits, holding 0 to 0xFFFF (65535).
                return ReadInt(34, 4);
            }
            set
            {
                Set(value, 34, 4);
            }
        }
         
        /// <summary>
        /// MultiLearn Front Conductor Threshold
        /// </summary>
        public int BigSealFrontCondThreshold
        {
            get
            {
                return ReadInt(38, 4);
            }
            set
            {
                Set(value, 38, 4);
            }
        }

        public OtherBits OtherBits
        {
            get
            {
                return _ob;
            }
            set
            {
                _ob.SetFrom(value);
            }
        }

        /// <summary>
        /// MultiLearn Sealed Insulation Threshold
        /// </summary>
        public int BigSealInsulSealThreshold
        {
            get
            {
                return ReadInt(42, 4);
            }
            set
            {
                Set(value, 42, 4);
            }
        }

        public int StripVariationLimit
        {
            get
            {
                return ReadInt(44, 2);
            }
            set
            {
                Set(value, 44, 2);
            }
        }

        public int MultiLearnCount
        {
            get
            {
                return ReadInt(46, 2);
            }
            set
            {
                Set(value, 46, 2);
            }
        }

        public int ConductorAreaLower
        {
            get
            {
                return ReadInt(48, 2);
            }
            set
            {
                Set(value, 48, 2);
            }
        }

        public AdvancedFlags AdvancedFlags
        {
            get
            {
                return _adv;
            }
            set
            {
                _adv.SetFrom(value);
            }
        }

        public int SealThresholdStart
        {
            get
            {
                return ReadInt(50, 2);
            }
            set
            {
                Set(value, 50, 2);
            }
        }

        public int SealThresholdEnd
        {
            get
            {
                return ReadInt(52, 2);
            }
            set
            {
                Set(value, 52, 2);
            }
        }

        public int WireThresholdStart
        {
            get
            {
                return ReadInt(54, 2);
            }
            set
            {
                Set(value, 54, 2);
            }
        }

        public int SealLengthLower
        {
            get
            {
                return ReadInt(56, 2);
            }
            set
            {
                Set(value, 56, 2);
            }
        }

        public int SealLengthUpper
        {
            get
            {
                return ReadInt(58, 2);
            }
            set
            {
                Set(value, 58, 2);
            }
        }

        public int SealWidthLower
        {
            get
            {
                return ReadInt(60, 2);
            }
            set
            {
                Set(value, 60, 2);
            }
        }

        public int SealWidthUpper
        {
            get
            {
                return ReadInt(62, 2);
            }
            set
            {
                Set(value, 62, 2);
            }
        }

        public SealExpected SealExpected
        {
            get
            {
                // Reads back as the enum of whatever number the two digits hold, including values
                // with no named member.
                return (SealExpected)ReadInt(64, 2);
            }
            set
            {
                Set((int)value, 64, 2);
            }
        }

        public int SwipeCount
        {
            get
            {
                // Eight hex digits cover the whole int range; a negative count is written as its
                // two's-complement digits, for example -1 as "FFFFFFFF", and parses back to -1.
                return ReadInt(66, 8);
            }
            set
            {
                Set(value, 66, 8);
            }
        }
    }
}
