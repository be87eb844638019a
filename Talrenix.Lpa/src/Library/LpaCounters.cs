/*
 * Keeps a set of integer counters in one shared backing array, with each property reading and
 * writing its own fixed slot. Clear zeroes every slot and Set copies every slot from another
 * instance, so one object can be reset or brought in line with another without being replaced.
 */
namespace Talrenix.Lpa.Library
{
    using Talrenix.Lpa.Protocol;

    public class LpaCounters : ILpaCounters
    {
        /// <summary>
        /// Properties below use slots 0 to 9; Clear and Set walk the full length of 13, so any slot
        /// added here is reset and copied without further changes to those methods.
        /// </summary>
        private int[] _cnt = new int[13];

        internal void Clear()
        {
            for (int i = 0; i < this._cnt.Length; i++)
            {
                this._cnt[i] = 0;
            }
        }

        /// <summary>
        /// Copies values, not the array, so later changes to counters do not show up here; a null
        /// counters throws NullReferenceException before any slot is written.
        /// </summary>
        internal void Set(LpaCounters counters)
        {
            for (int i = 0; i < this._cnt.Length; i++)
            {
                this._cnt[i] = counters._cnt[i];
            }
        }

        public int TotalPass
        {
            get { return this._cnt[0]; }
            set { this._cnt[0] = value; }
        }

        public int TotalFail
        {
            get { return this._cnt[1]; }
            set { this._cnt[1] = value; }
        }

        public int SealPosition
        {
            get { return this._cnt[2]; }
            set { this._cnt[2] = value; }
        }

        public int WirePosition
        {
            get { return this._cnt[3]; }
            set { this._cnt[3] = value; }
        }

        public int StripLength
        {
            get { return this._cnt[4]; }
            set { this._cnt[4] = value; }
        }

        public int ConductorArea
        {
            get { return this._cnt[5]; }
            set { this._cnt[5] = value; }
        }

        public int SealPresenceOrientation
        {
            get { return this._cnt[6]; }
            set { this._cnt[6] = value; }
        }

        public int AnalysisError
        {
            get { return this._cnt[7]; }
            set { this._cnt[7] = value; }
        }

        public int Presentation
        {
            get { return this._cnt[8]; }
            set { this._cnt[8] = value; }
        }

        public int SealMismatch
        {
            get { return this._cnt[9]; }
            set { this._cnt[9] = value; }
        }
    }
}
