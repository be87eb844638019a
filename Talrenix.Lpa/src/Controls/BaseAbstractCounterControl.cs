/*
 * Base for counter controls that are tied to one LpaSet. The constructor takes the set's model and
 * subscribes the derived class's OnDoneParsing and OnMeasurementsWritten to the set's events, and
 * Dispose removes both. TurnEvents lets a caller pause and resume the parsing notification alone.
 * BindControls pairs controls so that one shows the other's ForeColor, and it keeps each binding
 * in _binds. Derived classes supply data filling, translation and clearing of the displayed
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controls
{
    public abstract class BaseAbstractCounterControl : UserControl, ITranslatable, IBaseAbstractCounterControl
    {
        #region Events
        /// <summary>
        /// The same delegate instance is added in the constructor and removed in TurnEvents and
        /// Dispose.
        /// </summary>
        private EventHandler<ParsedEventArgs> _doneParsingDelegate;

        protected abstract void OnDoneParsing(object sender, ParsedEventArgs e);

        protected abstract void OnMeasurementsWritten(object sender, EventArgs e);
        #endregion

        #region Abstract Member
        public abstract void FillData(Protocol.MeasurementsSettings ms, Protocol.ILpaCounters c, out string failMessage);
        
        public abstract void Translate(ResourceManager resources, System.Globalization.CultureInfo culture);
        #endregion

        protected LpaModel _model;
        protected LpaSet bd;

        #region Member
        protected BaseAbstractCounterControl(LpaSet set)
        {
            _doneParsingDelegate = new EventHandler<ParsedEventArgs>(OnDoneParsing);
            bd = set;
            _model = set.LpaModel;
            bd.DoneParsing += _doneParsingDelegate;
            bd.MeasurementsWritten += OnMeasurementsWritten;
        }

        private string _prefix = "  ";
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        public bool ShowFailMessage { get; set; }

        /// <summary>
        /// Yields Compatibility.MM_028 as a decimal in every case; the settings version read below
        /// does not change the result.
        /// </summary>
        public decimal Scaler
        {
            get
            {
                float scale = Compatibility.MM_028;
                if (bd.MemoryPeek.Measurements != null && bd.MemoryPeek.Measurements.Settings != null)
                {
                    Protocol.Version ver = bd.MemoryPeek.Measurements.Settings.Version;
                }

                return (decimal)scale;
            }
        }

        public void TurnEvents(bool on)
        {
            // Removing first means repeated TurnEvents(true) calls still leave a single
            // subscription, and removing a handler that is not attached has no effect.
            bd.DoneParsing -= _doneParsingDelegate;
            if (on)
                bd.DoneParsing += _doneParsingDelegate;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the set, whose events would otherwise keep calling into this control
            // after it is disposed.
            bd.DoneParsing -= _doneParsingDelegate;
            bd.MeasurementsWritten -= OnMeasurementsWritten;
            base.Dispose(disposing);
        }

        public abstract void ClearCountsGui();

        protected void BindControls(Control[,] controls)
        {
            // Expects an n-by-2 array. Length is 2n, so the loop visits each row once: for a 3x2
            // array Length is 6 and i runs 0 to 2, binding column 0's ForeColor to column 1's
            // ForeColor.
            for (int i = 0; i < controls.Length / 2; i++)
            {
                Control c = controls[i, 0];
                c.DataBindings.Add(GetBinding(controls[i, 1]));
            }
        }

        private Binding GetBinding(object o)
        {
            Binding b = new Binding("ForeColor", o, "ForeColor");
            _binds.AddLast(b);
            return b;
        }
        #endregion

        /// <summary>
        /// Every binding created by BindControls, in creation order.
        /// </summary>
        protected LinkedList<Binding> _binds = new LinkedList<Binding>();

        protected readonly static Color FailColor = Color.Red;
        protected readonly static Color HideColor = Color.LightGray;
        protected readonly static Color NormalColor = Color.Black;
    }
}
