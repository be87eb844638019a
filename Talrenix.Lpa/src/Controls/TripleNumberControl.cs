/*
 * Draws three numbers on one line across the whole control: lower at the left, actual in the
 * center and upper at the right. SetNumbers only stores the strings, and they appear at the next
 * repaint. The control paints its own background in OnPaint and keeps one font and one brush
 * matching ForeColor, releasing both when disposed.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using Talrenix.Imaging;

namespace Talrenix.Lpa.Controls
{
    public class TripleNumberControl : UserControl
    {
        /// <summary>
        /// The font and brush are owned by the control and disposed in OnDisposed.
        /// </summary>
        private Font _font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
        private string _left = "0";
        private string _center = "0";
        private string _right = "0";
        private Brush _brush;
        /// <summary>
        /// The drawing area, updated only on Resize to cover the control's full width and height.
        /// </summary>
        private Rectangle _rect;

        public TripleNumberControl()
        {
            _brush = new SolidBrush(this.ForeColor);
            this.Resize += OnResized;
            this.Paint += OnPaint;
            this.Disposed += OnDisposed;
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            // Replaces the brush so painting uses the new color; the old brush is disposed first.
            set
            {
                base.ForeColor = value;
                _brush.Dispose();
                _brush = new SolidBrush(ForeColor);
            }
        }

        void OnResized(object sender, EventArgs e)
        {
            _rect = new Rectangle(0, 0, this.Width, this.Height);
        }

        void OnDisposed(object sender, EventArgs e)
        {
            _font.Dispose();
            _brush.Dispose();
        }

        /// <summary>
        /// Example: SetNumbers(50, 10, 90) draws "10" at the left, "50" in the center and "90" at
        /// the right.
        /// </summary>
        public void SetNumbers(int actual, int lower, int upper)
        {
            SetNumbers(actual.ToString(), lower.ToString(), upper.ToString());
        }

        internal void SetNumbers(string actual, string lower, string upper)
        {
            _left = lower;
            _center = actual;
            _right = upper;
        }

        /// <summary>
        /// Left empty because OnPaint clears with BackColor itself, so the background is erased
        /// only once.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        { }
        
        /// <summary>
        /// All three strings use the same rectangle and differ only in the ImagingOps format
        /// passed, so long strings can overlap. Any exception while drawing is swallowed so that it
        /// does not leave the paint handler.
        /// </summary>
        protected void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.Clear(this.BackColor);
                e.Graphics.DrawString(_left, _font, _brush, _rect, ImagingOps.MiddleLeft);
                e.Graphics.DrawString(_center, _font, _brush, _rect, ImagingOps.MiddleCenter);
                e.Graphics.DrawString(_right, _font, _brush, _rect, ImagingOps.MiddleRight);
            }
            catch
            { }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TripleNumberControl
            // 
            this.Name = "TripleNumberControl";
            this.ResumeLayout(false);

        }
    }
}
