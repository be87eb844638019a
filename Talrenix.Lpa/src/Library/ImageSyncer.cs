/*
 * Keeps the drawing routines attached to a ScanImage in step with five per-measurement on/off
 * flags. Each flag is stored in a private bool array indexed by its Tolerance value; setting one
 * through a property or the indexer stores it, attaches or detaches the matching handler from a
 * static handler table, and repaints the image. The static analysis mode decides which handlers
 * fill two slots of that table. Changing the mode detaches the old pair, rebuilds the table and
 * reattaches the new pair from the current flags.
 */
using System;

using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Imaging;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Class to syncronize image decorators with measurement enablement
    /// </summary>
    public class ImageSyncer
    {
        static readonly EventHandler<Talrenix.Imaging.DecoratorEventArgs>[] _dText = InitializeTextIndicators();
        /// <summary>
        /// Static field initializers run in textual order, so this first table is built while
        /// _mode, declared further down, still holds its default value; slots 0 and 3 are chosen
        /// from that default.
        /// </summary>
        static EventHandler<Talrenix.Imaging.DecoratorEventArgs>[] _dIndicators = InitializeIndicators();

        static EventHandler<Talrenix.Imaging.DecoratorEventArgs>[] InitializeTextIndicators()
        {
            EventHandler<Talrenix.Imaging.DecoratorEventArgs>[] _ti =
                new EventHandler<Talrenix.Imaging.DecoratorEventArgs>[6];

            _ti[0] = ScanImageDecorators.DrawStripLengthText;
            _ti[1] = ScanImageDecorators.DrawConductorAreaText;
            _ti[2] = ScanImageDecorators.DrawWirePositionText;

            _ti[3] = ScanImageDecorators.DrawSealPositionText;
            return _ti;
        }

        static EventHandler<Talrenix.Imaging.DecoratorEventArgs>[] InitializeIndicators()
        {
            EventHandler<Talrenix.Imaging.DecoratorEventArgs>[] _i =
                new EventHandler<Talrenix.Imaging.DecoratorEventArgs>[6];

            _i[1] = ScanImageDecorators.DrawConductorArea;
            _i[2] = ScanImageDecorators.DrawWirePosition;

            if (_mode == AnalysisMode.StripSlug)
            {
                _i[0] = ScanImageDecorators.DrawStripEndPosition;
                _i[3] = ScanImageDecorators.DrawStripStartPosition;
            }
            else
            {
                _i[0] = ScanImageDecorators.DrawStripLength;
                _i[3] = ScanImageDecorators.DrawSealPosition;
            }
            return _i;
        }

        private bool _includeText;
        private ScanImage _image;

        private bool[] _ = new bool[5];

        public ImageSyncer(ScanImage image, bool includeText)
        {
            _image = image;
            _includeText = includeText;
        }

        /// <summary>
        /// Static, so the mode and the table rebuilt from it are shared by every ImageSyncer
        /// instance, even though only the image of the instance whose setter runs is updated.
        /// </summary>
        static AnalysisMode _mode;

        public AnalysisMode Mode
        {
            get { return _mode; }
            set
            {
                // Assigning the current mode again changes no handlers and causes no repaint.
                if (_mode != value)
                {
                    _mode = value;
                    if (value == AnalysisMode.StripSlug)
                    {
                        // The strip length text handler is not in the indicator table, so it is
                        // detached here by name along with the plain strip length handler.
                        _image.Decorators -= ScanImageDecorators.DrawStripLength;
                        _image.Decorators -= ScanImageDecorators.DrawStripLengthText;
                    }
                    // The old slot 0 and slot 3 handlers have to be detached before the table is
                    // rebuilt, because afterwards nothing refers to them any more.
                    SetDecorator(_dIndicators[0], false);
                    SetDecorator(_dIndicators[3], false);
                    _dIndicators = InitializeIndicators();
                    // The new slot 0 and slot 3 handlers take over the current strip length and
                    // seal position flags.
                    SetDecorator(_dIndicators[0], this.StripLength);
                    SetDecorator(_dIndicators[3], this.SealPosition);
                }
            }
        }

        void SetDecorator(EventHandler<Talrenix.Imaging.DecoratorEventArgs> handler,
            bool enabled)
        {         
            // Detaching first means that enabling an already enabled flag does not attach its
            // handler a second time.
            _image.Decorators -= handler;
            if (enabled)
            {
                _image.Decorators += handler;
            }
            else
            {
                _image.Decorators -= handler;
            }
            // Every call repaints, so Reset triggers five repaints.
            _image.Invalidate();
        }

        public void Reset()
        {
            // Assigning each flag to itself sends it through SetValue again, which reattaches or
            // detaches every handler to match the stored flags.
            this.SealPosition = this.SealPosition;
            this.WireAngle = this.WireAngle;
            this.StripLength = this.StripLength;
            this.WirePosition = this.WirePosition;
            this.ConductorArea = this.ConductorArea;
        }

        public void SetAll(bool value)
        {
            // Each index from 0 to 4 goes through the indexer setter, so an index with no matching
            // Tolerance case leaves its flag unchanged.
            for (int i = 0; i < _.Length; i++)
                this[i] = value;
            this.Reset();
        }

        public void SetFrom(bool[] enabled)
        {
            // The enabled array must hold at least five entries or this loop throws; any entries
            // beyond the fifth are ignored.
            for (int i = 0; i < _.Length; i++)
                this[i] = enabled[i];
            this.Reset();
        }

        public bool this[int index]
        {
            get { return _[index]; }
            set
            {
                // The index is matched against Tolerance values; any other value is ignored by the
                // setter, while the getter reads the array directly and throws for an index
                // outside 0 to 4.
                switch (index)
                {
                    case (int)Tolerance.StripLength:
                        this.StripLength = value;
                        break;
                    case (int)Tolerance.SealPosition:
                        this.SealPosition = value;
                        break;
                    case (int)Tolerance.WireAngle:
                        this.WireAngle = value;
                        break;
                    case (int)Tolerance.WirePosition:
                        this.WirePosition = value;
                        break;
                    case (int)Tolerance.ConductorArea:
                        this.ConductorArea = value;
                        break;
                }
            }
        }

        private void SetValue(int index, bool value)
        {
            _[index] = value;
            // The same index selects both the flag and its handler, so the order of the handler
            // table must follow the Tolerance numbering.
            this.SetDecorator(_dIndicators[index], value);
        }

        public bool SealPosition
        {
            get { return _[(int)Tolerance.SealPosition]; }
            set { SetValue((int)Tolerance.SealPosition, value); }
        }
        
        public bool WireAngle
        {
            get { return _[(int)Tolerance.WireAngle]; }
            set { SetValue((int)Tolerance.WireAngle, value); }
        }
        
        public bool WirePosition
        {
            get { return _[(int)Tolerance.WirePosition]; }
            set { SetValue((int)Tolerance.WirePosition, value); }
        }
        
        public bool StripLength
        {
            get { return _[(int)Tolerance.StripLength]; }
            set { SetValue((int)Tolerance.StripLength, value); }
        }
        
        public bool ConductorArea
        {
            get { return _[(int)Tolerance.ConductorArea]; }
            set { SetValue((int)Tolerance.ConductorArea, value); }
        }
    }
}
