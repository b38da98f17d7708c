/*
 * A panel of calculator buttons; clicking button1 opens a new, non-modal UnitConverter window each
 * time.
 */
using System;
using System.Windows.Forms;

namespace PointBlank
{
    public partial class ControlMisc : UserControl
    {
        public ControlMisc()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            UnitConverter uc = new UnitConverter();
            uc.Show();
        }

    }
}
