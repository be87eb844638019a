/*
 * Checks a strip variation limit typed into a text box from a CancelEventArgs validation handler,
 * accepting integers from 1 to 95 inclusive. Invalid input is replaced with the set's current
 * limit. The event is then cancelled, which keeps focus in the box, and a message taken from the
 * resource manager is shown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controls
{
    public static class LpaValidating
    {
        public static void VariationLimitStrip(
            LpaSet set, 
            ResourceManager rm,
            object sender, 
            CancelEventArgs e)
        {
            // Used when the set has no measurements yet.
            int parameter = 15;

            if (set.MemoryPeek.Measurements != null)
                parameter = set.MemoryPeek.Measurements.Settings.StripVariationLimit;
            
            Validate(e, rm.GetString("adv_MsgInvalidVariationLimit"), sender as TextBox, 1, 95, parameter);
        }

        private static void Validate(CancelEventArgs e, string message, TextBox textBox, int min, int max, int parameter)
        {
            // Non-numeric text ("abc") throws FormatException and values beyond int
            // ("99999999999") throw OverflowException. Both fall through to the rejection below,
            // as does text that parses but is out of range, such as "0" or "96".
            try
            {
                int val = int.Parse(textBox.Text);
                if (val >= min && val <= max)
                    return;
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }

            textBox.Text = parameter.ToString();
            e.Cancel = true;

            MessageBox.Show(
                message + " " + min + " < x < " + max,
                "WireScan.NET",
                MessageBoxButtons.OK,
                MessageBoxIcon.Stop,
                MessageBoxDefaultButton.Button1);
        }
    }
}
