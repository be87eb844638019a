/*
 * Wraps the hex text of a learn settings block. Fixed-width hex target fields fill the first 34
 * characters, and an image string follows them. Each property parses or rewrites its own slice of
 * the StringBuilder in place through Settings.Set. The builder is stored by reference, so a
 * LearnSettingsDataResponse built on its response builder sees every edit in MessageData and
 * ToString. WriteXmlElements writes the values out as XML, and the base LoadXmlNode reads values
 * back through the property setters.
 */
using System.Globalization;
using System.Text;
using System.Xml;

namespace Talrenix.Lpa.Protocol
{
    // Learned target values followed by the learned image
    public class LearnSettingsData : Settings
    {
        /// <summary>
        /// The fields end at offset 34, because SealExpected, the last field, covers characters 32
        /// and 33. The image text starts there.
        /// </summary>
        private static int _end_of_params = 34;
        private static int _imageData = 1024;

        /// <summary>
        /// The base pads the passed builder itself with '0' until it is 34 + 1024 = 1058 characters
        /// long. A short reply therefore still gives readable fields.
        /// </summary>
        public LearnSettingsData(StringBuilder buffer)
            : base(buffer, _end_of_params + _imageData) { }

        public LearnSettingsData Duplicate()
        {
            // Copies the text into a new builder, so edits on the duplicate never reach the
            // original response buffer.
            return new LearnSettingsData(new StringBuilder(data.ToString()));
        }

        public int WireNumber
        {
            get { return int.Parse(data.ToString(0, 2), NumberStyles.HexNumber); }
            // The setter writes value in hex; Set pads it to two digits and keeps the last two.
            // For example, 427 becomes "1AB", which is stored as "AB", so digits above two are
            // lost.
            set { this.Set(value.ToString("X"), 0, 2); }
        }

        public int StripLengthTarget
        {
            get { return int.Parse(data.ToString(2, 2), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 2, 2); }
        }

        public int SealPositionTarget
        {
            get { return int.Parse(data.ToString(4, 2), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 4, 2); }
        }

        public int WirePositionTarget
        {
            get { return int.Parse(data.ToString(6, 2), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 6, 2); }
        }

        public int ConductorAreaTarget
        {
            // The field holds eight hex digits, so values from 80000000 up parse as negative ints;
            // for example "FFFFFFFF" reads as -1.
            get { return int.Parse(data.ToString(8, 8), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 8, 8); }
        }

        public int SoADCount
        {
            get { return int.Parse(data.ToString(16, 4), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 16, 4); }
        }

        public int SealLengthTarget
        {
            get { return int.Parse(data.ToString(20, 4), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 20, 4); }
        }

        public int SealFrontWidthTarget
        {
            get { return int.Parse(data.ToString(24, 4), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 24, 4); }
        }

        public int SealBackWidthTarget
        {
            get { return int.Parse(data.ToString(28, 4), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 28, 4); }
        }

        public SealExpected SealExpected
        {
            // The getter casts the two hex digits without checking them against the enum's
            // members. In the setter, "X" formats the enum's underlying value in hex, and Set
            // keeps the last two digits.
            get { return (SealExpected)int.Parse(data.ToString(32, 2), NumberStyles.HexNumber); }
            set { this.Set(value.ToString("X"), 32, 2); }
        }

        public string SoAD
        {
            get
            {
                // The image is everything after offset 34. After padding it is at least 1024
                // characters, and it is longer if the reply carried more.
                int imageLength = data.Length - _end_of_params;
                return data.ToString(_end_of_params, imageLength);
            }
        }

        public override void WriteXmlElements(XmlWriter w)
        {
            // Writes one LearnTargetData element that holds the numeric targets and the image
            // text. WireNumber and SealExpected are not among them.
            w.WriteStartElement("LearnTargetData");
            w.WriteElementString("ConductorAreaTarget", ConductorAreaTarget.ToString());
            w.WriteElementString("SealPositionTarget", SealPositionTarget.ToString());
            w.WriteElementString("StripLengthTarget", StripLengthTarget.ToString());
            w.WriteElementString("WirePositionTarget", WirePositionTarget.ToString());
            w.WriteElementString("SoADCount", SoADCount.ToString());
            w.WriteElementString("SealLengthTarget", SealLengthTarget.ToString());
            w.WriteElementString("SealFrontWidthTarget", SealFrontWidthTarget.ToString());
            w.WriteElementString("SealBackWidthTarget", SealBackWidthTarget.ToString());
            w.WriteElementString("SealBackWidthTarget", SealBackWidthTarget.ToString());
            w.WriteElementString("SoADImage", SoAD.ToString());
            w.WriteEndElement();
        }

        /// <summary>
        /// Left empty, so any child element with more than one child node is skipped when loading
        /// this block.
        /// </summary>
        internal override void LoadSpecialNode(XmlNode root)
        {
        }
    }
}
