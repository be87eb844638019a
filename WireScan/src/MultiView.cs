/*
 * Arranges two image panels and their counters in a two-row table, with one pair per row.
 */
using System.Windows.Forms;

namespace WireScan
{
    public partial class MultiView : UserControl
    {
        public MultiView()
        {
            InitializeComponent();
        }

        public void SetControls(Control imagepanel, Control actuals, 
                Control counters, Control imagepanel2, Control actuals2,
                Control counters2)
        {
            counters.Visible = true;
            counters2.Visible = true;
            // Image panels go in the fixed 200-pixel first column, and counters go in the second.
            _table.Controls.Add(imagepanel,     0, 0);
            _table.Controls.Add(counters,       1, 0);
            _table.Controls.Add(imagepanel2,    0, 1);
            _table.Controls.Add(counters2,      1, 1);
        }
    }
}
