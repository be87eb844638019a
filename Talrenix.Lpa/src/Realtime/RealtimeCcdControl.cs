/*
 * Draws a live bar plot of scope samples into an offscreen bitmap, then copies that bitmap,
 * scaled, onto a Windows Forms control. Scope responses come from the connection's ObjectParsed
 * event or from Draw. Parse turns each sample into a one-pixel-wide bar rectangle and queues it.
 * OnObjectParsedInvoked then fills the queued bars, archives the received responses and repaints.
 * The bitmap's Graphics object is also the lock shared by the event handler, the flush and
 * OnPaint, and Initialize sizes the bars and bitmap for incoming data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Protocol;
using System.Drawing;

namespace Talrenix.Lpa.Realtime
{
    public class RealtimeCcdControl : Control
    {
        public RealtimeCcdControl(Connection c)
            : base()
        {
            Cursor = Cursors.Cross;
            _connection = c;
            _bitmap = new Bitmap(1, 1);
            _graphics = Graphics.FromImage(_bitmap);
            // Cached delegate, so OnObjectParsed can hand the flush to the control's thread
            // through BeginInvoke.
            _delObjectParsedInvoked = OnObjectParsedInvoked;
            if (c != null)
            {
                // Removing the handler before adding it keeps it from being attached twice.
                c.ObjectParsed -= OnObjectParsed;
                c.ObjectParsed += OnObjectParsed;
            }
            _gridpen = new Pen(Color.FromArgb(230, 230, 230));
            Resize += OnRealtimeCcdControl_Resize;
        }
        /// <summary>
        /// Bars waiting to be filled, added by Parse and drained by OnObjectParsedInvoked.
        /// </summary>
        private Queue<RectangleF> _queue = new Queue<RectangleF>();
        /// <summary>
        /// Responses received since the last flush; each flush moves them as one batch into
        /// _memory.
        /// </summary>
        private List<ScopeDataResponse> _plotmemory = new List<ScopeDataResponse>();
        private bool _drawgrid = true;
        private List<ScopeDataResponse[]> _memory = new List<ScopeDataResponse[]>();

        private void OnRealtimeCcdControl_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _bitmap.Dispose();
            _gridpen.Dispose();
            if (_connection != null)
            {
                _connection.ObjectParsed -= OnObjectParsed;
            }
        }

        /// <summary>
        /// Bar i spans x = i to i + 1 with the control's current height, so xcount 512 gives a
        /// 512-pixel-wide bitmap stretched over the client area by OnPaint.
        /// </summary>
        public void Initialize(int xcount, double[] voltages)
        {
            _voltages = voltages;
            _xgrid = xcount;
            _rectangles = new RectangleF[xcount];
            for (var i = 0; i < xcount; i++)
            {
                _rectangles[i].Height = Height;
                _rectangles[i].Width = 1;
                _rectangles[i].X = i;
                _rectangles[i].Y = 0;
            }
            if (xcount > 0)
            {
                _bitmap = new Bitmap(xcount, Height);
                _graphics = Graphics.FromImage(_bitmap);
                _sourceRectangle = new Rectangle(0, 0, _bitmap.Width, _bitmap.Height);
            }
            _graphics.Clear(Color.White);
        }

        /// <summary>
        /// Left empty because the bitmap covers the whole client area, so erasing the background
        /// first would only add flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The lock keeps the bitmap from being read while another thread draws into it.
            lock (_graphics) e.Graphics.DrawImage(_bitmap, ClientRectangle, _sourceRectangle, GraphicsUnit.Pixel);
        }

        public void Draw(ScopeDataResponse[] plots)
        {
            foreach (var p in plots)
            {
                Parse(p);
            }
            // Flushes right away, after the bars of every response have been queued.
            OnObjectParsedInvoked(true);
        }

        private void OnObjectParsed(object sender, object obj)
        {
            var plot = obj as ScopeDataResponse;
            if (plot != null)
            {
                plot.CCDThreshold = CCDThreshold;
                lock (_plotmemory) _plotmemory.Add(plot);
                lock (_graphics)
                {
                    Parse(plot);
                    // Wiping the bitmap here means the next flush shows only the bars of the
                    // latest response; the queued rectangles are separate copies and are
                    // unaffected.
                    _graphics.Clear(Color.White);
                }
                BeginInvoke(_delObjectParsedInvoked, false);
            }
        }

        private void OnObjectParsedInvoked(bool overrideDraw = false)
        {
            lock (_graphics)
            {
                // While frozen, the loop stops, pending bars are dropped and the method returns
                // before archiving or refreshing, so the last image stays on screen.
                while (_queue.Count > 0 && !_freeze)
                {
                    try {
                        var brush = Brushes.CornflowerBlue;
                        var p = _queue.Dequeue();
                        if (!_freeze) _graphics.FillRectangle(brush, p);
                    } catch { }
                }
                if (_freeze)
                {
                    _queue.Clear();
                    return;
                }
            }
            lock (_plotmemory)
            {
                // The oldest batch is dropped once the count passes 10, so up to 11 batches are
                // kept.
                if (_memory.Count > 10)
                    _memory.RemoveAt(0);
                if (_plotmemory.Count > 0)
                {
                    _memory.Add(_plotmemory.ToArray());
                    _plotmemory.Clear();
                }
            }
            if (SampleCollected != null)
            {
                SampleCollected(this, null);
            }
            Refresh();
        }

        public List<ScopeDataResponse[]> GenerateMemory()
        {
            // Returns a new list holding the same batch arrays.
            return _memory.GetRange(0, _memory.Count);
        }

        public int CCDThreshold { get; set; }
        public bool Freeze { get { return _freeze; } set { _freeze = value; } }

        private void DrawGridLines()
        {
            try {
                if (!_drawgrid) return;
            } catch {}
        }

        private void Parse(ScopeDataResponse plot)
        {
            try
            {
                var length = plot.Scope.Length;
                for (int i = 0; i < length; i++)
                {
                    // The height is scaled against MAX_VALUE, so with height 100 a sample of 50
                    // gives y = 75 and the bar shows 25 pixels tall at the bottom, while a sample
                    // of 200 gives y = 0 and a full-height bar. RectangleF is a struct, so the
                    // queue receives a copy.
                    var y = _bitmap.Height - (plot.Scope[i] / MAX_VALUE) * _bitmap.Height;
                    _rectangles[i].Y = y;
                    _queue.Enqueue(_rectangles[i]);
                }
            }
            catch (Exception) { throw; }
        }

        #region Fields

        public bool DrawGrid { get { return _drawgrid; } set { _drawgrid = value; } }
        /// <summary>
        /// Sample value that maps to a full-height bar.
        /// </summary>
        private const float MAX_VALUE = 200f;
        private Bitmap _bitmap;
        private Graphics _graphics;
        private double[] _voltages;
        private Connection _connection;
        public event MouseIntensityChangedEventHandler MouseIntensityChanged;
        public event EventHandler SampleCollected;
        private RectangleF[] _rectangles;
        private Rectangle _sourceRectangle;
        private byte[] _grid; // grid data
        private int _xgrid;   // x-dimension
        private int _ygrid;   // y-dimension
        private Pen _gridpen;
        private Action<bool> _delObjectParsedInvoked;
        private bool _freeze;
        #endregion
    }
}
