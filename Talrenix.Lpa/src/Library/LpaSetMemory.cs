/*
 * Bundles one record's measurement, width, start, learn-settings and part-color data with a
 * comment and record id. It can be filled from constructors, from a Block or from a
 * ConvertedPackage. Clone gives a new instance holding the same object references, and Nullify
 * clears the reference fields in place.
 */
namespace Talrenix.Lpa.Library
{
    using Talrenix.Lpa.Protocol;
    using System;

    public class LpaSetMemory : ICloneable, IMemoryPackage
    {
        private string _c;
        private int _id;
        private MeasurementsResponse _mr;
        private WidthDataResponse _sdr;
        private WidthDataResponse _wdr;
        private PartColors _colParts;
        private LearnSettingsDataResponse _ldr;

        public LpaSetMemory()
        {
        }

        /// <summary>
        /// Argument order is mr, sdr, wdr, ldr; sdr and wdr share a type, so swapping them compiles
        /// but stores start data as width data. Colors, comment and RecId stay at their defaults.
        /// </summary>
        public LpaSetMemory(MeasurementsResponse mr, WidthDataResponse sdr, WidthDataResponse wdr, LearnSettingsDataResponse ldr)
        {
            this._wdr = wdr;
            this._sdr = sdr;
            this._mr = mr;
            this._ldr = ldr;
        }

        /// <summary>
        /// Takes only width, start and measurement data from the block; learn data, colors, comment
        /// and RecId stay unset.
        /// </summary>
        internal LpaSetMemory(Block b)
        {
            this._wdr = b.WidthData;
            this._sdr = b.StartData;
            this._mr = b.Measurements;
        }

        /// <summary>
        /// Copies all seven values through the properties; reference-typed data is shared with this
        /// instance, not duplicated.
        /// </summary>
        public object Clone()
        {
            LpaSetMemory memory = new LpaSetMemory();
            memory.ColoredParts = this.ColoredParts;
            memory.WidthData = this.WidthData;
            memory.StartData = this.StartData;
            memory.Measurements = this.Measurements;
            memory.LearnData = this.LearnData;
            memory.Comment = this.Comment;
            memory.RecId = this.RecId;
            return memory;
        }

        /// <summary>
        /// RecId is kept, so a cleared package still carries its record id.
        /// </summary>
        internal void Nullify()
        {
            this.ColoredParts = null;
            this.WidthData = null;
            this.Measurements = null;
            this.LearnData = null;
            this.StartData = null;
            this.Comment = null;
        }

        /// <summary>
        /// Overwrites all seven values, including with nulls from pkg; a null pkg throws
        /// NullReferenceException on the first read.
        /// </summary>
        public void SetFrom(ConvertedPackage pkg)
        {
            this.ColoredParts = pkg.ColoredParts;
            this.Measurements= pkg.Measurements;
            this.LearnData= pkg.LearnData;
            this.WidthData= pkg.WidthData;
            this.StartData= pkg.StartData;
            this.Comment= pkg.Comment;
            this.RecId = pkg.RecId;
        }

        public PartColors ColoredParts
        {
            get { return this._colParts; }
            set { this._colParts = value; }
        }

        public WidthDataResponse WidthData
        {
            get { return this._wdr; }
            set { this._wdr = value; }
        }

        public WidthDataResponse StartData
        {
            get { return this._sdr; }
            set { this._sdr = value; }
        }

        public MeasurementsResponse Measurements
        {
            get { return this._mr; }
            set { this._mr = value; }
        }

        public LearnSettingsDataResponse LearnData
        {
            get { return this._ldr; }
            set { this._ldr = value; }
        }

        public string Comment
        {
            get { return this._c; }
            set { this._c = value; }
        }

        public int RecId
        {
            get { return this._id; }
            set { this._id = value; }
        }
    }
}
