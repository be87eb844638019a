/*
 * Maps a byte intensity level to a drawing brush, creating each brush on first request and reusing
 * it afterwards.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Talrenix.Lpa.Realtime
{
    public static class ColorIntensity
    {
        private static readonly Dictionary<byte, Brush> _brushes = new Dictionary<byte, Brush>();

        public static Brush Of(byte index)
        {
            // Because of this cache, level 7's SolidBrush is created once and that instance is
            // returned every time.
            if (!_brushes.ContainsKey(index))
            {
                _brushes[index] = BrushOf(index);
            }
            return _brushes[index];
        }

        private static Brush BrushOf(byte index)
        {
            // Levels 0 to 7 run from white through yellow and oranges to a near-black red.
            switch (index)
            {
                case 0: return Brushes.White;
                case 1: return Brushes.Yellow;
                case 2: return Brushes.Gold;
                case 3: return Brushes.Orange;
                case 4: return Brushes.DarkOrange;
                case 5: return Brushes.OrangeRed;
                case 6: return Brushes.Maroon;
                case 7: return new SolidBrush(Color.FromArgb(64, 0, 0));
                case 255: return Brushes.Aqua; // fast blanking vs missing line
                default: return Brushes.Black; // missing signal
            }
        }
    }
}
