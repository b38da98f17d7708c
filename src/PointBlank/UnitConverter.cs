/*
 * Keeps three groups of text boxes in step: speed, weight and length. Each group holds one base
 * value in a field: feet per second, pounds or feet. A box's TextChanged handler parses the box
 * and converts the number to its group's base unit. It stores that value and calls the group's
 * Update method, which rewrites every box in the group from it. During those writes the updating
 * flag makes the TextChanged events they raise return at once. ShowValue leaves the focused box
 * alone, so the user's text is not replaced while typing.
 */
using System;
using System.Windows.Forms;

namespace PointBlank
{
    public partial class UnitConverter : Form
    {
        public UnitConverter()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Set only while an Update method writes boxes. Writing Text raises TextChanged, so
        /// without this check each write would re-enter a handler, re-parse the rounded text,
        /// overwrite the base value and nest another Update call.
        /// </summary>
        bool updating = false;

        /// <summary>
        /// Releases the designer's component container when disposing is true, then lets the base
        /// Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Base values of the three groups. The constructor calls no Update method, so every box
        /// starts empty until the first edit.
        /// </summary>
        double speedFps = 0;
        double weightLBs = 0;
        double lenFoot = 0;

        /// <summary>
        /// Writes the value into the box unless the box is being typed in, so its text stays as
        /// typed.
        /// </summary>
        private void ShowValue(TextBox box, double value)
        {
            if (!box.Focused) box.Text = value.ToString();
        }

        /// <summary>
        /// Rewrites every speed box from speedFps except the box being typed in, so its text stays
        /// as typed.
        /// </summary>
        public void UpdateSpeeds()
        {
            // The flag is raised before the first write, because even the first ShowValue can fire
            // a handler.
            updating = true;
            ShowValue(txtFps, speedFps);
                        
            ShowValue(txtMPH, Units.ConvertFPSMph(speedFps));
            ShowValue(txtKNOT, Units.ConvertFPSKnots(speedFps));
            ShowValue(txtCMS, Units.ConvertFPSCMs(speedFps));
            ShowValue(txtMS, Units.ConvertFPSMS(speedFps));
            ShowValue(txtKPH, Units.ConvertFPSKPH(speedFps));

            updating = false;
            // Requests a repaint of the form after the group's boxes change.
            this.Invalidate();
        }
        /// <summary>
        /// Rewrites every weight box from weightLBs. Pounds are shown as stored, and the other
        /// units come from Units conversions.
        /// </summary>
        public void UpdateWeights()
        {
            updating = true;
            ShowValue(txtLBS, weightLBs);
            ShowValue(txtGRNS, Units.Convert_LBsGRNs(weightLBs));
            ShowValue(txtOZ, Units.Convert_LBSOz(weightLBs));
            ShowValue(txtTONS, Units.Convert_LBSTon(weightLBs));
            ShowValue(txtGrams, Units.Convert_LBsGrams(weightLBs));
            ShowValue(txtKiloGrams, Units.Convert_LBsKiloGrams(weightLBs));

            updating = false;
            this.Invalidate();

        }
        /// <summary>
        /// Converts feet with fixed factors written here rather than in Units. For example, lenFoot
        /// 10 shows 120 inches, 3.048 meters and 3048 millimeters.
        /// </summary>
        public void UpdateLengths()
        {
            updating = true;

            ShowValue(txtIN, lenFoot * 12);
            ShowValue(txtFT, lenFoot * 1);
            ShowValue(txtYD, lenFoot * 0.333333333);
            ShowValue(txtMI, lenFoot * 0.000189394);
            ShowValue(txtMM, lenFoot * 304.8);
            ShowValue(txtCM, lenFoot * 30.48);
            ShowValue(txtM, lenFoot * 0.3048);
            ShowValue(txtKM, lenFoot * 0.0003048);

            updating = false;
            this.Invalidate();

        }

        /// <summary>
        /// The pattern every handler follows: ignore echoes from an Update call, parse the box,
        /// convert to the base unit, then refresh the group. Feet per second is already the base
        /// unit, so no factor is applied here.
        /// </summary>
        private void txtFps_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtFps.Text, false);
            this.speedFps = val;

            UpdateSpeeds();
        }

        private void txtMPH_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtMPH.Text, false);
            // Converts miles per hour to feet per second: 60 mph × 1.466666667 ≈ 88 fps.
            this.speedFps = val * 1.466666667;
            UpdateSpeeds();
        }

        private void txtKNOT_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtKNOT.Text, false);
            // About 1.68781 feet per second in one knot; 10 knots gives about 16.88 fps.
            this.speedFps = val * 1.68781;
            UpdateSpeeds();
        }

        

        private void txtCMS_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtCMS.Text, false);
            // 100 cm/s × 0.032808399 ≈ 3.28 fps.
            this.speedFps = val * 0.032808399;
            UpdateSpeeds();
        }

        private void txtMS_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtMS.Text, false);
            // 10 m/s × 3.280839895 ≈ 32.81 fps.
            this.speedFps = val * 3.280839895;
            UpdateSpeeds();
        }

        private void txtKPH_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtKPH.Text, false);
            // 100 km/h × 0.911344415 ≈ 91.13 fps.
            this.speedFps = val * 0.911344415;
            UpdateSpeeds();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Closing the form ends the converter; the base values are held only in this instance.
            this.Close();
        }

        private void txtLBS_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtLBS.Text, false);
            this.weightLBs = val;
            UpdateWeights();
        }

        private void txtGRNS_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtGRNS.Text, false);
            // 7000 grains × 0.000142857 ≈ 0.999999 lb, so the pound box shows a rounded value, not
            // exactly 1.
            this.weightLBs = val * 0.000142857;
            UpdateWeights();
        }

        private void txtOZ_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtOZ.Text, false);
            // 16 ounces × 0.0625 = 1 lb.
            this.weightLBs = val * 0.0625;
            UpdateWeights();
        }

        private void txtTONS_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtTONS.Text, false);
            // 1.5 tons × 2000 = 3000 lb.
            this.weightLBs = val * 2000;
            UpdateWeights();
        }

        private void txtGrams_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtGrams.Text, false);
            // 1000 grams × 0.002204623 ≈ 2.204623 lb, the same as 1 kilogram below.
            this.weightLBs = val * 0.002204623;
            UpdateWeights();
        }

        private void txtKiloGrams_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtKiloGrams.Text, false);
            this.weightLBs = val * 2.204622622;
            UpdateWeights();
        }

        private void txtIN_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtIN.Text, false);
            // Divides rather than multiplies: 18 inches / 12 = 1.5 feet.
            this.lenFoot = val / 12;
            UpdateLengths();
        }

        private void txtFT_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtFT.Text, false);
            this.lenFoot = val;
            UpdateLengths();
        }

        private void txtYD_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtYD.Text, false);
            // 2 yards × 3 = 6 feet. UpdateLengths then shows 6 × 0.333333333 ≈ 1.999999998, but
            // only in other boxes, since the yard box keeps its focused text.
            this.lenFoot = val * 3;
            UpdateLengths();
        }

        private void txtMI_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtMI.Text, false);
            // 1 mile gives 5280 feet. The yard box then shows 5280 × 0.333333333 ≈ 1759.999998,
            // because the rounded factors do not invert each other exactly.
            this.lenFoot = val * 5280;
            UpdateLengths();
        }

        private void txtMM_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtMM.Text, false);
            // 1000 mm × 0.00328084 ≈ 3.28 feet.
            this.lenFoot = val * 0.00328084;
            UpdateLengths();
        }

        private void txtCM_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtCM.Text, false);
            this.lenFoot = val * 0.032808399;
            UpdateLengths();
        }

        private void txtM_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtM.Text, false);
            // 10 meters × 3.280839895 ≈ 32.81 feet.
            this.lenFoot = val * 3.280839895;
            UpdateLengths();
        }

        private void txtKM_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            double val = Units.SafeStr2Double(txtKM.Text, false);
            // 1 km ≈ 3280.84 feet, which UpdateLengths turns back into about 1000 in the meter
            // box.
            this.lenFoot = val * 3280.839895013;
            UpdateLengths();
        }
    }
}
