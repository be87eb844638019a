/*
 * Exposes one analysis record held as hexadecimal text in a StringBuilder. Every property maps to
 * a fixed start index and digit count, parses with int.Parse as hex, and writes back through Set
 * after ToString("X"). Three bit-group objects (enabled checks, other options, advanced flags) and
 * the nested LpaCounters are given the same buffer with their own offsets. The two indexers let
 * callers select a measurement by a Tolerance value and, for limits, by Target, Lower or Upper.
 * WriteXmlElements and LoadSpecialNode move the analysis mode, tolerances, thresholds and flags to
 * and from an AnalysisSettings XML element.
 */
using System;
using System.Text;
using System.Globalization;
using System.Xml;

namespace Talrenix.Lpa.Protocol
{
    public class MeasurementsSettings : Settings, ITolerances
    {
        /// <summary>
        /// Selects which of a measurement's three values the two-argument indexer returns: the
        /// target, the lower tolerance or the upper tolerance.
        /// </summary>
        public enum Type
        {
            Target = 0,
            Lower = 1,
            Upper = 2,
        }

        /// <summary>
        /// Bit-group objects built in the constructor over two-digit fields at index 74 (_eb), 88
        /// (_ob) and 224 (_adv); the matching properties return these instances.
        /// </summary>
        private EnabledBits _eb;
        private OtherBits _ob;
        /// <summary>
        /// Counter view over the constructor's buffer; its fields fill indexes 114 to 193 and 264
        /// to 271, which no property of this class uses.
        /// </summary>
        public readonly LpaCounters Counters;
        private AdvancedFlags _adv;

        // 1. Member vars, properties, indexers


        public MeasurementsSettings Duplicate()
        {
            // Copies the full buffer text into a new StringBuilder, so the copy and its Counters
            // work on their own buffer. Counters.AnalysisError and Counters.Presentation are not
            // part of that text and start at zero in the copy.
            return new MeasurementsSettings(new StringBuilder(data.ToString()));
        }


        /// <summary>
        /// Returns the measured value for a monitor index. Only five indexes are handled here, and
        /// any other index throws even if it is a valid Tolerance value.
        /// </summary>
        public int this[int index]
        {
            get
            {
                // WireAngle is handled here but has no case in the two-argument indexer, while the
                // seal length and seal width entries appear only in the two-argument indexer.
                switch (index)
                {
                    case (int)Tolerance.SealPosition:
                        return this.SealPositionActual;
                    case (int)Tolerance.WireAngle:
                        return this.WireAngleActual;
                    case (int)Tolerance.WirePosition:
                        return this.WirePositionActual;
                    case (int)Tolerance.StripLength:
                        return this.StripLengthActual;
                    case (int)Tolerance.ConductorArea:
                        return this.ConductorAreaActual;
                    default:
                        throw new ArgumentException("An invalid index was specified.");
                }
            }
        }

        public int this[int index, Type t]
        {
            get
            {
                // An index with no case under the chosen Type breaks out of the inner switch and
                // reaches the throw at the end, and so does a Type value outside the three
                // members. WireAngle always ends there.
                switch (t)
                {
                    case Type.Target:
                        switch (index)
                        {
                            case (int)Tolerance.SealPosition:
                                return this.SealPositionTarget;
                            case (int)Tolerance.WirePosition:
                                return this.WirePositionTarget;
                            case (int)Tolerance.StripLength:
                                return this.StripLengthTarget;
                            case (int)Tolerance.ConductorArea:
                                return this.ConductorAreaTarget;
                            case (int)Tolerance.SealLength:
                                return this.SealLengthTarget;
                            case (int)Tolerance.SealWdthBack:
                                return this.SealBackWidthTarget;
                            case (int)Tolerance.SealWdthFrnt:
                                return this.SealFrontWidthTarget;
                        }
                        break;
                    case Type.Lower:
                        switch (index)
                        {
                            case (int)Tolerance.SealPosition:
                                return this.SealPositionLower;
                            case (int)Tolerance.WirePosition:
                                return this.WirePositionLower;
                            case (int)Tolerance.StripLength:
                                return this.StripLengthLower;
                            case (int)Tolerance.ConductorArea:
                                return this.ConductorAreaLower;
                            case (int)Tolerance.SealLength:
                                return this.SealLengthLower;
                            // Back and front seal widths have separate targets but share
                            // SealWidthLower and SealWidthUpper, so both indexes return the same
                            // limit. The Upper branch below does the same.
                            case (int)Tolerance.SealWdthBack:
                                return this.SealWidthLower;
                            case (int)Tolerance.SealWdthFrnt:
                                return this.SealWidthLower;
                        }
                        break;
                    case Type.Upper:
                        switch (index)
                        {
                            case (int)Tolerance.SealPosition:
                                return this.SealPositionUpper;
                            case (int)Tolerance.WirePosition:
                                return this.WirePositionUpper;
                            case (int)Tolerance.StripLength:
                                return this.StripLengthUpper;
                            case (int)Tolerance.ConductorArea:
                                return this.ConductorAreaUpper;
                            case (int)Tolerance.SealLength:
                                return this.SealLengthUpper;
                            case (int)Tolerance.SealWdthBack:
                                return this.SealWidthUpper;
                            case (int)Tolerance.SealWdthFrnt:
                                return this.SealWidthUpper;
                        }
                        break;
                }

                throw new ArgumentException("An invalid index was specified.");
            }
        }

        public Version Version
        {
            get
            {
                // The parsed number is cast to Version without checking that it is a defined
                // member.
                return (Version)int.Parse(data.ToString(0, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 0, 2);
            }
        }

        public Modes ModeFlag
        {
            get
            {
                // Two hex digits at indexes 2 and 3, cast straight to Modes. This field is not
                // written to XML and is not touched by ResetDefaults.
                return (Modes)int.Parse(data.ToString(2, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 2, 2);
            }
        }

        public int StripLengthTarget
        {
            get
            {
                // Targets use four hex digits (0 to 65535), while the Lower and Upper tolerances
                // use two (0 to 255). For example, "0190" here reads as 400.
                return int.Parse(data.ToString(10, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 10, 4);
            }
        }

        public int StripLengthUpper
        {
            get
            {
                return int.Parse(data.ToString(14, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 14, 2);
            }
        }

        public int SealPositionTarget
        {
            get
            {
                return int.Parse(data.ToString(16, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 16, 4);
            }
        }

        public int SealPositionUpper
        {
            get
            {
                return int.Parse(data.ToString(20, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 20, 2);
            }
        }

        public int StripLengthLower
        {
            get
            {
                return int.Parse(data.ToString(22, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 22, 2);
            }
        }

        public int SealPositionLower
        {
            get
            {
                return int.Parse(data.ToString(24, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 24, 2);
            }
        }

        public int StripLengthActual
        {
            get
            {
                // Measured values are four hex digits, the same range as their targets; the
                // one-argument indexer returns this field for StripLength.
                return int.Parse(data.ToString(28, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 28, 4);
            }
        }

        public int SealPositionActual
        {
            get
            {
                return int.Parse(data.ToString(32, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 32, 4);
            }
        }

        public MeasurementFail MeasurementFail
        {
            get
            {
                return (MeasurementFail)int.Parse(data.ToString(36, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 36, 2);
            }
        }

        public int ConductorAreaUpper
        {
            get
            {
                return int.Parse(data.ToString(38, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 38, 2);
            }
        }

        public int ConductorAreaPixels
        {
            get
            {
                return int.Parse(data.ToString(40, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 40, 2);
            }
        }

        public int ConductorAreaActual
        {
            get
            {
                return int.Parse(data.ToString(42, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 42, 4);
            }
        }

        public OtherFail OtherFail
        {
            get
            {
                return (OtherFail)int.Parse(data.ToString(46, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 46, 2);
            }
        }

        

        public int StripLengthPixels
        {
            get
            {
                return int.Parse(data.ToString(48, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 48, 4);
            }
        }

        public int SealPositionLeft
        {
            get
            {
                return int.Parse(data.ToString(52, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 52, 4);
            }
        }

        public int WireAngleActual
        {
            get
            {
                // Unlike the other measured values, the wire angle has only two digits (0 to 255),
                // and the two-argument indexer has no target or limits for it.
                return int.Parse(data.ToString(56, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 56, 2);
            }
        }

        public int WirePositionLower
        {
            get
            {
                return int.Parse(data.ToString(58, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 58, 2);
            }
        }

        public int WirePositionUpper
        {
            get
            {
                return int.Parse(data.ToString(60, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 60, 2);
            }
        }

        public int WirePositionTarget
        {
            get
            {
                return int.Parse(data.ToString(62, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 62, 4);
            }
        }

        public int WirePositionActual
        {
            get
            {
                return int.Parse(data.ToString(66, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 66, 4);
            }
        }

        public AnalysisMode AnalysisMode
        {
            get
            {
                return (AnalysisMode)int.Parse(data.ToString(70, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 70, 2);
            }
        }

        public int WireNumber
        {
            get
            {
                return int.Parse(data.ToString(72, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 72, 2);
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
                // As with the other bit-group setters, this copies into the existing object
                // through SetFrom, so the reference built over this buffer stays in place.
                _eb.SetFrom(value);
            }
        }

        public int BigSealInsulThreshold
        {
            get
            {
                return int.Parse(data.ToString(76, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 76, 4);
            }
        }

        public int BigSealFrontCondThreshold
        {
            get
            {
                return int.Parse(data.ToString(80, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 80, 4);
            }
        }

        public int BigSealFrontInsulThreshold
        {
            get
            {
                return int.Parse(data.ToString(84, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 84, 4);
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

        public int StripVariationLimit
        {
            get
            {
                return int.Parse(data.ToString(90, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 90, 2);
            }
        }

        public int MinimumLearnSamples
        {
            get
            {
                return int.Parse(data.ToString(92, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 92, 2);
            }
        }

        public int LineScans
        {
            get
            {
                return int.Parse(data.ToString(94, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 94, 4);
            }
        }

        public int SealOrientationLimit
        {
            get
            {
                return int.Parse(data.ToString(98, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 98, 2);
            }
        }

        public int ConductorAreaTarget
        {
            get
            {
                // Eight hex digits reach past int's positive range. int.Parse with HexNumber reads
                // them as two's complement, so "FFFFFFFF" gives -1, and ToString("X") of -1 writes
                // "FFFFFFFF" back.
                return int.Parse(data.ToString(100, 8), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 100, 8);
            }
        }

        public int ConductorAreaUpperLimit
        {
            get
            {
                // ConductorAreaUpperLimit and ConductorAreaLowerLimit are four-digit fields,
                // separate from the two-digit ConductorAreaUpper and ConductorAreaLower
                // tolerances. Only the tolerances appear in the indexers and in the XML output.
                return int.Parse(data.ToString(108, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 108, 4);
            }
        }

        public int MaximumLearnSamples
        {
            get
            {
                return int.Parse(data.ToString(112, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 112, 2);
            }
        }

        public int ConductorAreaLower
        {
            get
            {
                // Sits at index 194, just after the counter block at 114 to 193 and far from
                // ConductorAreaUpper at 38.
                return int.Parse(data.ToString(194, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 194, 2);
            }
        }

        public int ConductorAreaLowerLimit
        {
            get
            {
                return int.Parse(data.ToString(196, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 196, 4);
            }
        }

        public int SoADForward
        {
            get
            {
                return int.Parse(data.ToString(200, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 200, 4);
            }
        }

        public int SoADReverse
        {
            get
            {
                return int.Parse(data.ToString(204, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 204, 4);
            }
        }

        public int SoADMax
        {
            get
            {
                return int.Parse(data.ToString(208, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 208, 4);
            }
        }

        public int PartialWireAngle
        {
            get
            {
                return int.Parse(data.ToString(212, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 212, 4);
            }
        }

        public int SealFrontFactor
        {
            get
            {
                return int.Parse(data.ToString(216, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 216, 4);
            }
        }

        public int LearnTimeout
        {
            get
            {
                return int.Parse(data.ToString(220, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 220, 4);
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
                return int.Parse(data.ToString(226, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 226, 2);
            }
        }

        public int SealThresholdEnd
        {
            get
            {
                return int.Parse(data.ToString(228, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 228, 2);
            }
        }

        public int WireThresholdStart
        {
            get
            {
                return int.Parse(data.ToString(230, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 230, 2);
            }
        }

        public int SealLengthTarget
        {
            get
            {
                return int.Parse(data.ToString(232, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 232, 4);
            }
        }

        public int SealLengthActual
        {
            get
            {
                return int.Parse(data.ToString(236, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 236, 4);
            }
        }

        public int SealFrontWidthTarget
        {
            get
            {
                return int.Parse(data.ToString(240, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 240, 4);
            }
        }

        public int SealFrontWidthActual
        {
            get
            {
                return int.Parse(data.ToString(244, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 244, 4);
            }
        }

        public int SealBackWidthTarget
        {
            get
            {
                return int.Parse(data.ToString(248, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 248, 4);
            }
        }

        public int SealBackWidthActual
        {
            get
            {
                return int.Parse(data.ToString(252, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 252, 4);
            }
        }

        public int SealWidthUpper
        {
            get
            {
                return int.Parse(data.ToString(256, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 256, 2);
            }
        }

        public int SealWidthLower
        {
            get
            {
                return int.Parse(data.ToString(258, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 258, 2);
            }
        }

        public int SealLengthUpper
        {
            get
            {
                return int.Parse(data.ToString(260, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 260, 2);
            }
        }

        public int SealLengthLower
        {
            get
            {
                return int.Parse(data.ToString(262, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 262, 2);
            }
        }

        public DeviceStatus DeviceStatus
        {
            get
            {
                // Stored at indexes 272 and 273, right after the SealMismatch counter.
                return (DeviceStatus)int.Parse(data.ToString(272, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 272, 2);
            }
        }

        public SealExpected SealExpected
        {
            get
            {
                // Parsed with byte.Parse, not int.Parse, before the cast; two hex digits always
                // fit in a byte.
                return (SealExpected)byte.Parse(data.ToString(274, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 274, 2);
            }
        }

        public int SwipeCount
        {
            get
            {
                // Also eight digits, so the two's-complement reading applies: "80000000" reads as
                // int.MinValue.
                return int.Parse(data.ToString(276, 8), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 276, 8);
            }
        }

        public int BadPixel1
        {
            get
            {
                // The four bad-pixel slots start at 284, 288, 292 and 296 and are four digits
                // each. The last slot ends at index 299, just below the 300 passed to the base
                // constructor.
                return int.Parse(data.ToString(284, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 284, 4);
            }
        }

        public int BadPixel2
        {
            get
            {
                return int.Parse(data.ToString(288, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 288, 4);
            }
        }

        public int BadPixel3
        {
            get
            {
                return int.Parse(data.ToString(292, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 292, 4);
            }
        }

        public int BadPixel4
        {
            get
            {
                return int.Parse(data.ToString(296, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 296, 4);
            }
        }




        /// <summary>
        /// Counter view over the StringBuilder passed to the outer constructor. Each buffer-backed
        /// counter is eight hex digits and is written through a Set overload that takes the buffer
        /// as an argument; this nested class holds no outer instance, so that call can only reach a
        /// static member.
        /// </summary>
        public class LpaCounters : ILpaCounters
        {
            private StringBuilder data;

            internal LpaCounters(StringBuilder sb)
            {
                data = sb;
            }

            // 4. Read/Write properties

            public int AnalysisError { get; set; }
            /// <summary>
            /// AnalysisError and Presentation are plain auto-properties. They are not kept in the
            /// buffer, so Duplicate does not copy them.
            /// </summary>
            public int Presentation { get; set; }

            public int TotalPass
            {
                get
                {
                    // Counters sit back to back from 114 to 193 in eight-digit slots; a stored
                    // "000001F4" reads as 500.
                    return int.Parse(data.ToString(114, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 114, 8);
                }
            }

            public int TotalFail
            {
                get
                {
                    return int.Parse(data.ToString(122, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 122, 8);
                }
            }

            public int SealPresenceOrientation
            {
                get
                {
                    return int.Parse(data.ToString(130, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 130, 8);
                }
            }

            public int ExcessiveInsul
            {
                get
                {
                    return int.Parse(data.ToString(138, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 138, 8);
                }
            }

            public int SealPosition
            {
                get
                {
                    return int.Parse(data.ToString(146, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 146, 8);
                }
            }

            public int WireAngle
            {
                get
                {
                    return int.Parse(data.ToString(154, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 154, 8);
                }
            }

            public int WirePosition
            {
                get
                {
                    return int.Parse(data.ToString(162, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 162, 8);
                }
            }

            public int WireWidth
            {
                get
                {
                    return int.Parse(data.ToString(170, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 170, 8);
                }
            }

            public int StripLength
            {
                get
                {
                    return int.Parse(data.ToString(178, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 178, 8);
                }
            }

            public int ConductorArea
            {
                get
                {
                    return int.Parse(data.ToString(186, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 186, 8);
                }
            }

            public int SealMismatch
            {
                get
                {
                    // Lies apart from the other counters, in the eight digits between
                    // SealLengthLower (262 to 263) and DeviceStatus (272).
                    return int.Parse(data.ToString(264, 8), NumberStyles.HexNumber);
                }
                set
                {
                    Set(data, value.ToString("X"), 264, 8);
                }
            }


        }

        // 3. Constructors and constructor helpers

        public MeasurementsSettings(StringBuilder buffer) : base(buffer, 300)
        {
            // The bit groups get the base class data with an index and a two-digit width, while
            // Counters gets the constructor argument buffer itself. The 300 passed to the base
            // equals the end of the last field, BadPixel4 at 296 to 299.
            this._eb = new EnabledBits(data, 74, 2);
            this._ob = new OtherBits(data, 88, 2);
            this._adv = new AdvancedFlags(data, 224, 2);
            this.Counters = new LpaCounters(buffer);
        }

        /// <summary>
        /// Writes fixed decimal defaults that the setters convert to hex: 16 becomes "10", 50
        /// becomes "32" and 130 becomes "82". Targets, measured values, ModeFlag and the counters
        /// are not touched.
        /// </summary>
        public void ResetDefaults()
        {
            // default(Version) is the value 0, whether or not Version defines a member with that
            // value.
            this.Version = default(Version);
            this.AnalysisMode = AnalysisMode.SealStrip;
            this.SealPositionLower = 16;
            this.SealPositionUpper = 16;
            this.WirePositionLower = 16;
            this.WirePositionUpper = 16;
            this.StripLengthLower = 16;
            this.StripLengthUpper = 16;
            this.ConductorAreaLower = 50;
            this.ConductorAreaUpper = 50;
            this.BigSealFrontCondThreshold = 200;
            this.BigSealFrontInsulThreshold = 40;
            this.BigSealInsulThreshold = 15;
            this.StripVariationLimit = 15;
            this.LearnTimeout = 0;
            this.MinimumLearnSamples = 1;
            this.MaximumLearnSamples = 5;
            this.SealThresholdStart = 130;
            this.SealThresholdEnd = 105;
            this.WireThresholdStart = 85;
            this.SealLengthLower = 10;
            this.SealLengthUpper = 10;
            this.SealWidthLower = 50;
            this.SealWidthUpper = 50;
            this.EnabledBits.SealPosition = true;
            this.EnabledBits.WirePosition = false;
            this.EnabledBits.StripLength = true;
            this.EnabledBits.ConductorArea = true;
            this.OtherBits.SealStripVariation = true;
            this.OtherBits.LearnCcdOnLearn = false;
            this.OtherBits.CheckSealMismatch = true;
            this.AdvancedFlags.SealAnalysisBack = false;
            this.OtherBits.AutoLearnEnsureNoSeal = false;
            this.OtherBits.AutoLearnEnable = true;
        }

        /// <summary>
        /// Returns lowercase "true" when the stored AnalysisMode equals mode and "false" otherwise,
        /// which is the exact text LoadSpecialNode matches.
        /// </summary>
        private string ModeText(AnalysisMode mode)
        {
            return (this.AnalysisMode == mode).ToString(CultureInfo.InvariantCulture).ToLower();
        }

        /// <summary>
        /// Targets, measured values, counters, the four-digit conductor limits, the SoAD fields and
        /// the bad-pixel fields are not written. The bit groups write their own elements at the
        /// points where they are called.
        /// </summary>
        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("AnalysisSettings");
            // Each child is "true" only when the stored mode equals that member; a stored value
            // that matches none of the eight writes all of them as "false".
            w.WriteStartElement("AnalysisMode");
            w.WriteElementString("NoStrip", ModeText(AnalysisMode.NoStrip));
            w.WriteElementString("OverLength", ModeText(AnalysisMode.OverLength));
            w.WriteElementString("Seal", ModeText(AnalysisMode.Seal));
            w.WriteElementString("SealNoStrip", ModeText(AnalysisMode.SealNoStrip));
            w.WriteElementString("SealStrip", ModeText(AnalysisMode.SealStrip));
            w.WriteElementString("Strip", ModeText(AnalysisMode.Strip));
            w.WriteElementString("StripSlug", ModeText(AnalysisMode.StripSlug));
            w.WriteElementString("BigSeal", ModeText(AnalysisMode.BigSeal));
            w.WriteEndElement();
            w.WriteElementString("ConductorAreaLower", this.ConductorAreaLower.ToString());
            w.WriteElementString("ConductorAreaUpper", this.ConductorAreaUpper.ToString());
            w.WriteElementString("SealPositionLower", this.SealPositionLower.ToString());
            w.WriteElementString("SealPositionUpper", this.SealPositionUpper.ToString());
            w.WriteElementString("StripLengthLower", this.StripLengthLower.ToString());
            w.WriteElementString("StripLengthUpper", this.StripLengthUpper.ToString());
            w.WriteElementString("WirePositionLower", this.WirePositionLower.ToString());
            w.WriteElementString("WirePositionUpper", this.WirePositionUpper.ToString());
            this.EnabledBits.WriteXmlElements(w);
            this.OtherBits.WriteXmlElements(w);
            w.WriteElementString("LearnTimeout", this.LearnTimeout.ToString());
            w.WriteElementString("MinimumLearnSamples", this.MinimumLearnSamples.ToString());
            w.WriteElementString("MaximumLearnSamples", this.MaximumLearnSamples.ToString());
            w.WriteElementString("SealThresholdStart", this.SealThresholdStart.ToString());
            w.WriteElementString("SealThresholdEnd", this.SealThresholdEnd.ToString());
            w.WriteElementString("WireThresholdStart", this.WireThresholdStart.ToString());
            w.WriteElementString("SealWidthLower", this.SealWidthLower.ToString());
            w.WriteElementString("SealWidthUpper", this.SealWidthUpper.ToString());
            w.WriteElementString("SealLengthLower", this.SealLengthLower.ToString());
            w.WriteElementString("SealLengthUpper", this.SealLengthUpper.ToString());
            w.WriteElementString("BigSealInsulThreshold", this.BigSealInsulThreshold.ToString());
            w.WriteElementString("BigSealFrontCondThreshold", this.BigSealFrontCondThreshold.ToString());
            w.WriteElementString("BigSealFrontInsulThreshold", this.BigSealFrontInsulThreshold.ToString());
            w.WriteElementString("StripVariationLimit", this.StripVariationLimit.ToString());
            this.AdvancedFlags.WriteXmlElements(w);
            w.WriteEndElement();
        }

        internal override void LoadSpecialNode(XmlNode node)
        {
            // Only these four names are handled; any other node name falls through the switch and
            // is ignored.
            switch (node.LocalName)
            {
                case "AnalysisMode":
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        // The match is exact, so "True" or " true" does not select a mode. The
                        // first child reading "true" wins and the method returns; if no child
                        // matches, the mode is left unchanged.
                        if (child.InnerText == "true")
                        {
                            // Hands the element's name and the name of the chosen child, such as
                            // SealStrip, to SetPropertyValue.
                            SetPropertyValue(node.Name, child.Name);
                            return;
                        }
                    }
                    break;
                case "EnabledAnalysis":
                    // The bit groups parse their own child elements, and this method only routes
                    // the node to the matching object.
                    this.EnabledBits.LoadSpecialNode(node);
                    break;
                case "OtherAnalysis":
                    this.OtherBits.LoadSpecialNode(node);
                    break;
                case "AdvancedFlags":
                    this.AdvancedFlags.LoadSpecialNode(node);
                    break;
            }
        }
    }
}
