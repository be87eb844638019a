/*
 * Decodes realtime replies whose payload is hex text. A reply can be a single status byte, a
 * counted block of status bytes, or a row of run-length plot data. Each constructor lets Response
 * split off the prefix and suffix, then reads fixed-width hex slices from builder. Bad hex or a
 * short payload makes a constructor throw, and ResponseParser turns that into null. RealtimeSample
 * unpacks one status byte into flags and a mask; RealtimePlotData holds one count/value run.
 */
using System;
using System.Globalization;

namespace Talrenix.Lpa.Protocol
{
    public class RealtimePointResponse : Response, IResponse
    {
        private RealtimeSample _sample;

        public RealtimePointResponse(string response)
            : base(response)
        {
            // Only the first two hex characters are read, for example "1B" gives 27. Any further
            // payload is ignored.
            _sample = new RealtimeSample(int.Parse(builder.ToString(0, 2), NumberStyles.HexNumber));
        }

        public RealtimeSample Sample { get { return _sample; } }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }

    public class SamplesResponse : Response, IResponse
    {
        private int _maxccd;
        private int _duration;
        private int _maxcount;
        private int _position;
        private int _count;

        /// <summary>
        /// This constructor is protected, so only subclasses create instances. Five four-digit hex
        /// header fields fill payload characters 0 to 19.
        /// </summary>
        protected SamplesResponse(string response)
            : base(response)
        {
            _maxccd = int.Parse(builder.ToString(0, 4), NumberStyles.HexNumber);
            _duration = int.Parse(builder.ToString(4, 4), NumberStyles.HexNumber);
            _maxcount = int.Parse(builder.ToString(8, 4), NumberStyles.HexNumber);
            _position = int.Parse(builder.ToString(12, 4), NumberStyles.HexNumber);
            _count = int.Parse(builder.ToString(16, 4), NumberStyles.HexNumber);
        }

        public int MaxCcd { get { return _maxccd; } }

        public int Duration { get { return _duration; } }

        public int SampleMaxCount { get { return _maxcount; } }

        public int SamplePosition { get { return _position; } }

        public int SampleCount { get { return _count; } }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }

    public class RealtimeSamplesResponse : SamplesResponse
    {
        private RealtimeSample[] _samples;

        public RealtimeSamplesResponse(string response)
            : base(response)
        {
            _samples = new RealtimeSample[SampleCount];
            // Samples start right after the 20-character header and take two hex characters each.
            // The header's count decides how many are read, and a payload shorter than 20 + 2 ×
            // count makes ToString throw.
            int index = 20;
            for (int i = 0; i < _samples.Length; i++, index += 2)
                _samples[i] = new RealtimeSample(int.Parse(builder.ToString(index, 2), NumberStyles.HexNumber));
        }

        public RealtimeSample[] Samples { get { return _samples; } }
    }

    public struct RealtimeSample
    {
        private int _value;
        private bool _fp;
        private bool _lp;
        private bool _rtt;
        private RTMask _mask;

        public RealtimeSample(int value)
        {
            _value = value;
            // Worked example: 0x1B is 0001 1011 in binary. Bit 0 sets FiringPulse, bit 1 sets
            // LearnPulse and bit 3 sets RealtimeTrigger, and 27 >> 4 gives a mask of 1. Bit 2
            // (value 4) is never read.
            _fp = (_value & 1) > 0;
            _lp = (_value & 2) > 0;
            _rtt = (_value & 8) > 0;
            _mask = (RTMask)(_value >> 4);
        }

        public bool FiringPulse { get { return _fp; } }

        public bool LearnPulse { get { return _lp; } }

        public bool RealtimeTrigger { get { return _rtt; } }

        public RTMask Mask { get { return _mask; } }

        public override bool Equals(object obj)
        {
            // Equality compares only the raw byte value, from which every other field is derived.
            if (obj == null || typeof(RealtimeSample) != obj.GetType())
                return false;
            return _value.Equals(((RealtimeSample)obj)._value);
        }

        public override int GetHashCode()
        {
            // All fields are computed from _value, so two samples that Equals calls equal also
            // hold identical field contents for the default struct hash.
            return base.GetHashCode();
        }
    }

    [Serializable]
    public class RealtimePlotResponse : Response, IResponse
    {
        private int _rowIdx;
        private readonly RealtimePlotData[] _data;

        public int RowIndex { get { return _rowIdx; } }

        /// <summary>
        /// Parsing never sets this value; it stays 0 until a caller assigns it.
        /// </summary>
        public int CCDThreshold { get; set; }

        public RealtimePlotData[] PlotData { get { return _data; } }

        public string RawData { get { return builder.ToString(); } }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }

        public RealtimePlotResponse(string response)
            : base(response)
        {
            _rowIdx = int.Parse(builder.ToString(0, 2), NumberStyles.HexNumber);
            // After the two-character row index, each run takes three characters: two hex digits
            // of count and one hex digit of value. Integer division drops a partial run at the
            // end. For example, "05" + "0A3" + "101" is 8 characters, giving 2 runs: (count 10,
            // value 3) and (count 16, value 1).
            _data = new RealtimePlotData[(builder.Length - 2) / 3];
            int index = 2;
            for (int i = 0; i < _data.Length; i++, index += 3)
            {
                _data[i] = new RealtimePlotData(
                    int.Parse(builder.ToString(index, 2), NumberStyles.HexNumber),
                    byte.Parse(builder.ToString(index + 2, 1), NumberStyles.HexNumber));
            }
        }
    }

    [Serializable]
    public struct RealtimePlotData
    {
        public readonly byte Value;
        public readonly int Count;

        /// <summary>
        /// The parameters come count first and value second, which is the reverse of the field
        /// order above.
        /// </summary>
        public RealtimePlotData(int count, byte value)
        {
            Value = value;
            Count = count;
        }
    }
}
