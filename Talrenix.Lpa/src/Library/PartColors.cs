/*
 * Recolours part bitmaps drawn in template colours. Pixels whose ARGB exactly equals the seal
 * grey, the wire silver or the hidden-stripe grey are replaced by the chosen seal, wire and stripe
 * colours. The instance fields hold those choices, with the same defaults as the templates.
 */
using System.Drawing;

namespace Talrenix.Lpa.Library
{
    public class PartColors
    {
        #region static
        public static readonly Color SealDefault = Color.Gray;
        public static readonly Color WireDefault = Color.Silver;
        public static readonly Color StripeDefault = Color.Transparent;
        public static readonly Color StripeHdden = Color.FromArgb(255, 196, 196, 196); 
     
        public static void ReplaceColor(Bitmap bitmap, Color newSealClr, Color newWireClr, Color newStripeClr)
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color clr = bitmap.GetPixel(x, y);
                    int c = clr.ToArgb();
                    // Seal, then wire, then stripe are tested, and continue ends the pixel after a
                    // match. Each pixel is therefore replaced at most once, even when a new colour
                    // equals another template colour.
                    if (c == SealDefault.ToArgb())
                    { bitmap.SetPixel(x, y, newSealClr); continue; }
                    if (c == WireDefault.ToArgb())
                    { bitmap.SetPixel(x, y, newWireClr); continue; }
                    if (c == StripeHdden.ToArgb())
                    { bitmap.SetPixel(x, y, newStripeClr); }
                }
            }
        }

        public static void ColorizePart(Bitmap bmp, PartColors partColors)
        {
            if (partColors != null)
            {
                Color seal = partColors.Seal;
                Color wire = partColors.Wire;
                // A fully transparent stripe, which is the default, is painted in the wire colour,
                // so stripe pixels blend into the wire. With the defaults, stripe pixels become
                // Silver.
                Color stripe = partColors.Stripe.A == 0 ? wire : partColors.Stripe;

                PartColors.ReplaceColor(bmp, seal, wire, stripe);
            }		 
		 }
        #endregion

        public Color Seal = Color.Gray;
        public Color Wire = Color.Silver;
        public Color Stripe = Color.Transparent;
    }
}
