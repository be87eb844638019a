/*
 * Maps hex-encoded bytes inside a settings text buffer to named boolean flags. BitField parses
 * count hex characters at index of the shared StringBuilder into _bits. Each subclass exposes
 * chosen bits of _bits as bool properties whose setters go through Set, which updates the int and
 * writes its hex form back at the same position. Subclasses also write their flags as lowercase
 * true/false XML children under a fixed element name, and accept only that element in
 * LoadSpecialNode.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Talrenix.Communications;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// Base for the flag groups: _bits holds the parsed value, and _index and _count locate its hex
    /// text in the buffer.
    /// </summary>
    public abstract class BitField : Settings
    {
        /// <summary>
        /// The base gets index 0; this field's own position is kept in _index and _count. If the
        /// buffer is shorter than index + count, parsing is skipped and _bits stays 0; otherwise
        /// the text must be hex or int.Parse throws FormatException. Example: "B8" at that position
        /// gives _bits = 0xB8 = 184.
        /// </summary>
        protected BitField(StringBuilder sb, int index, int count)
            : base(sb, 0)
        {
            _index = index;
            _count = count;
            if (sb.Length >= index + count)
                _bits = int.Parse(sb.ToString(_index, _count), NumberStyles.HexNumber);
        }

        /// <summary>
        /// Sets or clears only the bits in the mask, so the other flags sharing the byte are kept,
        /// then writes the whole value back. "X" formats as uppercase hex with no zero padding:
        /// 0x28 gives "28", 0x08 gives "8".
        /// </summary>
        protected void Set(int bit, bool value)
        {
            if (value) _bits |= bit;
            else _bits &= ~bit;
            Set(_bits.ToString("X"), _index, _count);
        }

        public void Clear()
        {
            _bits = 0;
            // Writes the two-character literal "00" rather than formatting _bits.
            Set("00", _index, _count);
        }

        /// <summary>
        /// Copies the raw bits of any BitField, whatever its subclass, and writes them at this
        /// field's own position.
        /// </summary>
        public void SetFrom(BitField value)
        {
            _bits = value._bits;
            Set(_bits.ToString("X"), _index, _count);
        }

        /// <summary>
        /// Lists the names of the public properties that are true, in GetProperties order; each
        /// value is unboxed to bool, which throws InvalidCastException for any other property type.
        /// </summary>
        private static string GenerateString(object o)
        {
            var props = o.GetType().GetProperties();
            StringBuilder sb = new StringBuilder();
            foreach (var p in props)
            {
                if ((bool)p.GetValue(o, null))
                {
                    sb.Append(p.Name + ", ");
                }
            }
            // Under two characters means nothing was appended, so the result is empty; otherwise
            // the trailing ", " is cut. Example: StripLength and WirePosition set gives
            // "StripLength, WirePosition".
            if (sb.Length < 2) return "";
            sb.Remove(sb.Length - 2, 2);
            return sb.ToString();
        }

        public override string ToString()
        {
            return GenerateString(this);
        }

        protected int _bits;
        private int _index;
        private int _count;
    }

    /// <summary>
    /// Analysis enable flags on bits 1, 3, 4, 5 and 7 of the byte.
    /// </summary>
    public class EnabledBits : BitField
    {
        public EnabledBits(StringBuilder sb, int index, int count) : base(sb, index, count) { }

        public bool StripLength
        {
            // Shift binds tighter than &, so this tests _bits & 2. With _bits = 0xB8 (bits 7, 5,
            // 4, 3) this is false while the other four flags are true.
            get { return (_bits & 1 << 1) > 0; }
            set { Set(1 << 1, value); }
        }

        public bool SealPosition
        {
            get { return (_bits & 1 << 3) > 0; }
            set { Set(1 << 3, value); }
        }

        public bool ConductorArea
        {
            get { return (_bits & 1 << 4) > 0; }
            set { Set(1 << 4, value); }
        }

        public bool WirePosition
        {
            get { return (_bits & 1 << 5) > 0; }
            set { Set(1 << 5, value); }
        }

        public bool ExcessiveInsul
        {
            get { return (_bits & 1 << 7) > 0; }
            set { Set(1 << 7, value); }
        }

        public override void WriteXmlElements(XmlWriter w)
        {
            // Children are written alphabetically, not in bit order, as "true" or "false".
            w.WriteStartElement("EnabledAnalysis");
            w.WriteElementString("ConductorArea", ConductorArea.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("ExcessiveInsul", ExcessiveInsul.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("SealPosition", SealPosition.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("StripLength", StripLength.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("WirePosition", WirePosition.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();
        }

        internal override void LoadSpecialNode(XmlNode node)
        {
            // Only the group's own element reaches LoadXmlNode; any other node is ignored.
            if (node.LocalName == "EnabledAnalysis")
                LoadXmlNode(node);
        }
    }

    /// <summary>
    /// Flags on bits 0, 1, 3, 4 and 5.
    /// </summary>
    public class OtherBits : BitField
    {
        public OtherBits(StringBuilder sb, int index, int count) : base(sb, index, count) { }

        public bool SealStripVariation
        {
            get { return (_bits & 1 << 0) > 0; }
            set { Set(1 << 0, value); }
        }

        public bool AutoLearnEnable
        {
            get { return (_bits & 1 << 1) > 0; }
            set { Set(1 << 1, value); }
        }

        public bool AutoLearnEnsureNoSeal
        {
            get { return (_bits & 1 << 3) > 0; }
            set { Set(1 << 3, value); }
        }

        public bool LearnCcdOnLearn
        {
            get { return (_bits & 1 << 4) > 0; }
            set { Set(1 << 4, value); }
        }

        public bool CheckSealMismatch
        {
            get { return (_bits & 1 << 5) > 0; }
            set { Set(1 << 5, value); }
        }

        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("OtherAnalysis");
            w.WriteElementString("SealStripVariation", SealStripVariation.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("AutoLearnEnsureNoSeal", AutoLearnEnsureNoSeal.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("LearnCcdOnLearn", LearnCcdOnLearn.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("AutoLearnEnable", AutoLearnEnable.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CheckSealMismatch", CheckSealMismatch.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();
        }

        internal override void LoadSpecialNode(XmlNode node)
        {
            if (node.LocalName == "OtherAnalysis")
                LoadXmlNode(node);
        }
    }

    /// <summary>
    /// Flags on bits 1, 4 and 5.
    /// </summary>
    public class IOOptionsBits : BitField
    {
        /// <summary>
        /// Default position: the two hex characters starting at offset 5.
        /// </summary>
        public IOOptionsBits(StringBuilder sb) : base(sb, 5, 2) { }

        public IOOptionsBits(StringBuilder sb, int index, int count) : base(sb, index, count) { }

        public bool DontWaitOnOutput
        {
            get { return (_bits & 1 << 1) > 0; }
            set { Set(1 << 1, value); }
        }

        public bool SaveChopDataOnPower
        {
            get { return (_bits & 1 << 4) > 0; }
            set { Set(1 << 4, value); }
        }

        public bool SaveChopDataOnLearn
        {
            get { return (_bits & 1 << 5) > 0; }
            set { Set(1 << 5, value); }
        }

        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("IOOptions");
            w.WriteElementString("DontWaitOnOutput", DontWaitOnOutput.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("SaveChopDataOnPower", SaveChopDataOnPower.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("SaveChopDataOnLearn", SaveChopDataOnLearn.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();
        }

        internal override void LoadSpecialNode(XmlNode node)
        {
            if (node.LocalName == "IOOptions")
                LoadXmlNode(node);
        }
    }

    /// <summary>
    /// Flags on bits 3 and 4.
    /// </summary>
    public class AdvancedFlags : BitField
    {
        public AdvancedFlags(StringBuilder sb, int index, int count) : base(sb, index, count) { }

        public bool StraightenOn
        {
            get { return (_bits & 1 << 3) > 0; }
            set { Set(1 << 3, value); }
        }

        public bool SealAnalysisBack
        {
            get { return (_bits & 1 << 4) > 0; }
            set { Set(1 << 4, value); }
        }

        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("AdvancedFlags");
            w.WriteElementString("StraightenOn", StraightenOn.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("SealAnalysisBack", SealAnalysisBack.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();
        }

        internal override void LoadSpecialNode(XmlNode node)
        {
            if (node.LocalName == "AdvancedFlags")
                LoadXmlNode(node);
        }
    }
}
