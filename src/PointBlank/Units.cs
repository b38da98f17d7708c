/*
 * Static unit helpers: a hand-written number parser and a set of multiply-by-factor conversions
 * between imperial and metric units. SafeStr2Double wraps ManualParseToFloat, turning empty or
 * half-typed input into 0 and optionally reporting bad text in a message box. Each ...IfMetric
 * function converts from the imperial unit only when its flag is set and otherwise returns the
 * input unchanged; the edit boxes produce display values from stored imperial ones this way.
 * Paired factors are rounded independently, so converting there and back can drift in the last
 * digits.
 */
using System;
using System.Windows.Forms;

namespace PointBlank
{
    public class Units
    {
        /// <summary>
        /// Always returns a number: 0 covers null, empty, a lone - or -., and any text the parser
        /// rejects. With showerror true, a rejection also shows a modal message box, once per call.
        /// </summary>
        public static double    SafeStr2Double(string str, bool showerror)
        {
            if (str == null || str.Length == 0)
                return 0.0;

            // A lone minus or minus-point, as left while typing a negative number, maps to 0 here
            // without reaching the parser.
            if (str.Length == 1 && str == "-" || str == "-.")
                return (0.0);

            bool valid = true;
            double val = ManualParseToFloat(str, ref valid);

            if (valid)
                return (val);
            else
            {
                if (showerror)
                    MessageBox.Show("[" + str + "] is not a valid number.", "Parse Error", MessageBoxButtons.OK);

                return (0.0);
            }
        }
        /// <summary>
        /// Accepts leading '-' signs, ASCII digits and at most one decimal separator; anything
        /// else, such as '+', spaces or exponents, sets valid to false and returns 0. str must be
        /// non-empty because str[0] is read first, and SafeStr2Double ensures that.
        /// </summary>
        public static double    ManualParseToFloat(string str, ref bool valid)
        {
            valid = true;

            double sign = 1.0;

            if (str[0] == '-')
            {
                sign = -1.0;
                // TrimStart removes every leading '-', so --5 parses as -5.
                str = str.TrimStart(new char[] { '-' });
            }

            char dec = '.';

            // A comma anywhere makes ',' the separator, so 3,25 and 3.25 both give 3.25, but
            // 1,000.5 fails because its second part, 000.5, then holds a '.'.
            if (str.Contains( "," ))
                dec = ',';

            double multiplier = 1.0;
            double value = 0.0;
            string[] split = str.Split(new char[] { dec });
            // More than one separator, as in 1.2.3, is rejected.
            if (split.Length > 2)
            {
                valid = false;
                return 0.0;
            }

            if (split.Length == 1)  // no decimal setup
            {
                // A number with no separator gets a separator and 0 appended, so the fraction loop
                // below always has a second part; an empty integer part, as in .5, simply adds
                // nothing.
                str += dec + "0";
                split = str.Split(new char[] { dec });
            }

            char[] buf = split[0].ToCharArray();

            // Integer digits are read right to left with place values 1, 10, 100; for 12.5 this
            // gives 2×1 + 1×10 = 12.
            for (int i = 0; i < split[0].Length; i++)
            {
                // Subtracting 48, the character code of '0', maps '0' to '9' onto 0 to 9; any
                // other character falls outside that range.
                double val = buf[split[0].Length - 1 - i] - 48;

                if (val < 0 || val > 9)
                {
                    valid = false;
                    return 0.0;
                }

                value += val * multiplier;
                multiplier *= 10;
            }

            multiplier = 10.0;
            buf = split[1].ToCharArray();

            // Fraction digits are read left to right and divided by 10, 100 and so on; the 5 of
            // 12.5 adds 0.5, for 12.5 in all.
            for (int i = 0; i < split[1].Length; i++)
            {
                double val = buf[i] - 48;

                if (val < 0 || val > 9)
                {
                    valid = false;
                    return 0.0;
                }

                value += val / multiplier;
                multiplier *= 10;
            }

            // The sign is applied last, so -3,25 gives -3.25.
            return value * sign;

        }

        /// <summary>
        /// A foot is exactly 0.3048 m, and ConvertMs_Fps is the reciprocal of this factor to 11
        /// decimals.
        /// </summary>
        public static double ConvertFps_Ms(double val)
        {
            return val * .3048;
        }

        public static double ConvertMs_Fps(double val)
        {
            return val * 3.28083989501;
        }

        public static double ConvertFps_Between_Ms(double val, bool ToMetric)
        {
            if (ToMetric)
                return ConvertMs_Fps(val);
            else
                return ConvertFps_Ms(val);
        }

        /// <summary>
        /// Used for display: stored fps become m/s only when metric is set, so 3000 gives 914.4.
        /// </summary>
        public static double ConvertFps_MsIfMetric(double val, bool metric)
        {
            if (metric)
                return ConvertFps_Ms(val);
            else
                return val;
        }


        public static double ConvertIn_to_MM(double val)
        {
            return val * 25.4;
        }

        public static double ConvertMM_to_In(double val)
        {
            return val * .0393700787402;
        }

        public static double ConvertIn_CM(double val)
        {
            return val * 2.54;
        }

        /// <summary>
        /// Rounded reciprocal of 2.54, so a round trip drifts: 10 in gives 25.4 cm, which gives
        /// 9.99998 in.
        /// </summary>
        public static double ConvertCM_In(double val)
        {
            return val * .3937;
        }

        public static double ConvertIn_Between_Cm(double val, bool ToMetric)
        {
            if (ToMetric)
                return ConvertCM_In(val);
            else
                return ConvertIn_CM(val);
        }

        public static double ConvertIn_CMIfMetric(double val, bool metric)
        {
            if (metric)
                return ConvertIn_CM(val);
            else
                return val;
        }



        /// <summary>
        /// 212 °F gives (212 − 32) × 5 / 9 = 100 °C.
        /// </summary>
        public static double ConvertF_C(double val)
        {
            return (val - 32.0) * 5.0 / 9.0;
        }

        public static double ConvertC_F(double val)
        {
            return ((9.0 / 5.0) * val) + 32.0;
        }

        public static double ConvertF_Between_C(double val, bool ToMetric)
        {
            if (ToMetric)
                return ConvertC_F(val);
            else
                return ConvertF_C(val);
        }

        /// <summary>
        /// Same formula as ConvertF_C, written inline. Unlike the other units this includes an
        /// offset, so 0 °F does not map to 0 °C.
        /// </summary>
        public static double ConvertF_CIfMetric(double val, bool metric)
        {
            if (metric)
                return (val - 32.0) * 5.0 / 9.0;
            else
                return val;
        }



        /// <summary>
        /// Feet and metres share the fps to m/s factor, so the length functions delegate to the
        /// velocity ones.
        /// </summary>
        public static double ConvertFt_M(double d)
        {
            return ConvertFps_Ms(d);
        }

        public static double ConvertM_Ft(double d)
        {
            return ConvertMs_Fps(d);
        }

        public static double ConvertFt_Between_M(double val, bool ToMetric)
        {
            if (ToMetric)
                return ConvertM_Ft(val);
            else
                return ConvertFt_M(val);
        }

        public static double ConvertFt_MIfMetric(double val, bool metric)
        {
            return ConvertFps_MsIfMetric(val, metric);
        }

        public static double ConvertYds_M(double val)
        {
            return val * .9144;
        }

        /// <summary>
        /// Rounded, so 100 yd gives 91.44 m, which gives 99.9988 yd.
        /// </summary>
        public static double ConvertM_Yds(double val)
        {
            return val * 1.0936;
        }

        public static double ConvertYds_Between_M(double val, bool ToMetric)
        {
            if (ToMetric)
                return ConvertM_Yds(val);
            else
                return ConvertYds_M(val);
        }

        public static double ConvertYds_MIfMetric(double val, bool metric)
        {
            if (metric)
                return ConvertYds_M(val);
            else
                return val;

        }

        public static double ConvertGrns_Grams(double val)
        {
            return val * 0.0648;
        }

        /// <summary>
        /// With these rounded factors, 100 gr gives 6.48 g, which gives 100.002 gr.
        /// </summary>
        public static double ConvertGrams_Grns(double val)
        {
            return val * 15.4324;
        }

        public static double ConvertGrns_Between_Grams(double val, bool ToMetric)
        {
            if (ToMetric)
                return ConvertGrams_Grns(val);
            else
                return ConvertGrns_Grams(val);
        }

        public static double ConvertGrns_GramsIfMetric(double val, bool metric)
        {
            if (metric)
                return ConvertGrns_Grams(val);
            else
                return val;

        }

        public static double ConvertFPE_Joules(double val)
        {
            return val * 1.3558;
        }

        /// <summary>
        /// Coarser than ConvertFPE_Joules: 1000 ft·lbf gives 1355.8 J, which gives 1000.58 ft·lbf.
        /// </summary>
        public static double ConvertJoules_FPE(double val)
        {
            return val * .738;
        }


        public static double ConvertFPE_Between_Joules(double val, bool ToMetric)
        {
            if (ToMetric)
                return ConvertJoules_FPE(val);
            else
                return ConvertFPE_Joules(val);
        }

        public static double ConvertFPE_JoulesIfMetric(double val, bool metric)
        {
            if (metric)
                return ConvertFPE_Joules(val);
            else
                return val;

        }









        public static double Convert_LBSOz(double val)
        {
            return val * 16.0;
        }

        public static double Convert_OzLB(double val)
        {
            return val * 0.0625;
        }



        /// <summary>
        /// There are 7000 grains in a pound.
        /// </summary>
        public static double Convert_GRNsLBs(double val)
        {
            return val / 7000.0;
        }

        public static double Convert_LBsGRNs(double val)
        {
            return val * 7000.0;
        }

        /// <summary>
        /// A short ton of 2000 lb; 0.0005 is 1/2000.
        /// </summary>
        public static double Convert_LBSTon(double val)
        {
            return val * 0.0005;
        }

        public static double Convert_TonLBS(double val)
        {
            return val * 2000.0;
        }



        /// <summary>
        /// Carries two significant digits, so 1000 g gives 2.2 lb.
        /// </summary>
        public static double Convert_GramsLBs(double val)
        {
            return val * 0.0022;
        }

        public static double Convert_LBsGrams(double val)
        {
            return val * 453.5924;

        }

        public static double Convert_KiloGramsLBs(double val)
        {
            return val * 2.2046;
        }

        public static double Convert_LBsKiloGrams(double val)
        {
            return val * 0.4536;
        }



        public static double ConvertFt_MM(double val)
        {
            return val * 304.8;
        }

        public static double ConvertFt_CM(double val)
        {
            return val * 30.48;
        }

        public static double ConvertKM_Ft(double val)
        {
            return val * 3280.8399;
        }

        public static double ConvertFt_KM(double val)
        {
            return val * 0.000305;
        }

        /// <summary>
        /// 0.6818 is 3600/5280 rounded, so 88 fps gives 59.998 mph.
        /// </summary>
        public static double ConvertFPSMph(double val)
        {
            return val * 0.6818;
        }

        public static double ConvertFPSKnots(double val)
        {
            return val * 0.5925;
        }

        public static double ConvertFPSCMs(double val)
        {
            return val * 30.48;
        }

        public static double ConvertFPSMS(double val)
        {
            return val * 0.3048;
        }

        public static double ConvertFPSKPH(double val)
        {
            return val * 1.097;
        }

        public static double ConvertKNOT_FPS(double val)
        {
            return val * 1.6878;
        }
        public static double ConvertMPH_FPS(double val)
        {
            return val * 1.4667;
        }

        public static double ConvertMPH_KPH(double val)
        {
            return val * 1.609;
        }

        public static double ConvertCMS_FPS(double val)
        {
            return val * 0.0328;
        }
        /// <summary>
        /// Same factor as ConvertMs_Fps to fewer digits; the edit box calls ConvertMs_Fps.
        /// </summary>
        public static double ConvertMS_FPS(double val)
        {
            return val * 3.2808;
        }

        /// <summary>
        /// Inverse of ConvertMPH_KPH to three digits: 60 mph gives 96.54 km/h, which gives 59.95
        /// mph.
        /// </summary>
        public static double ConvertKPH_MPH(double val)
        {
            return val * 0.621;
        }


        public static double ConvertMPH_Between_KPH(double val, bool ToMetric)
        {
            if (ToMetric)
                return ConvertKPH_MPH(val);
            else
                return ConvertMPH_KPH(val);
        }

        /// <summary>
        /// Display helper for the mph and km/h edit box type: stored mph are returned unchanged
        /// unless metric is set.
        /// </summary>
        public static double ConvertMPH_KPHIfMetric(double val, bool metric)
        {
            if (metric)
                return ConvertMPH_KPH(val);
            else
                return val;

        }

    }
}
