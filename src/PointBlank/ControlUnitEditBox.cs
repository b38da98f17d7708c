/*
 * A labelled text box that keeps one quantity in imperial units in mValue and shows it either as
 * is or converted to metric. Setup fixes the quantity type and name. SetDataField loads imperial
 * text, and SetIsMetric switches units by rewriting the text from mValue and refreshing the label
 * suffix. Typed text flows the other way: textBox_TextChanged parses it, converts metric input
 * back to imperial and raises ValueChanged. The bSpecialUnitOverride flag keeps these two paths
 * apart, so text the control writes itself is not parsed back, and tooltips change only when
 * UpdateToolTips is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointBlank
{
    public partial class ControlUnitEditBox : UserControl
    {
        /// <summary>
        /// Raised through OnValueChanged whenever the text changes outside the override guard:
        /// typed input, non-unit SetDataField writes, and the clear done for empty data.
        /// </summary>
        public event EventHandler                       ValueChanged;

/// <summary>
/// Picks three decimals instead of two for text the control writes from mValue. Typed text and
/// mValue itself are not rounded, and a change takes effect at the next SetIsMetric or
/// SetDataField.
/// </summary>
private bool bUse3DecimalPlaces = false;

    /// <summary>
    /// The first three members carry no unit; each other member names an imperial unit and the
    /// metric unit it is shown in when bIsMetric is set.
    /// </summary>
    public enum CONTROL_TYPES { TYPE_INT, TYPE_FLOAT, TYPE_STRING, TYPE_FT_M, TYPE_FPS_MS, TYPE_MPH_KPM, TYPE_INCH_CM, TYPE_YARDS_METERS, TYPE_F_C, TYPE_GRAINS_GRAMS, TYPE_FPE_JOULES };
        /// <summary>
        /// Defaults to feet per second until Setup is called, so a value loaded before Setup is
        /// treated as a velocity.
        /// </summary>
        CONTROL_TYPES                               mType = CONTROL_TYPES.TYPE_FPS_MS;
        /// <summary>
        /// Base label text; UpdateLabelType appends a unit suffix to it.
        /// </summary>
        string                                      mName = "";

        /// <summary>
        /// Selects the display units only; mValue stays imperial either way.
        /// </summary>
        bool                                        bIsMetric = false;
        /// <summary>
        /// While true, textBox_TextChanged ignores changes. Text written from mValue is then not
        /// parsed back into mValue and raises no ValueChanged.
        /// </summary>
        bool                                        bSpecialUnitOverride = false;

        /// <summary>
        /// For unit types this is always imperial, for example feet per second, whatever bIsMetric
        /// says; for TYPE_INT and TYPE_FLOAT it is the parsed number. For TYPE_STRING typed text
        /// leaves it unchanged, so GetValue returns the last value set, or 0 after empty data.
        /// </summary>
        double                                      mValue = 0;

        public ControlUnitEditBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the label to the bare name; the unit suffix appears only after SetIsMetric or
        /// UpdateLabelType runs. Call this before loading values, since the type decides how
        /// SetDataField and textBox_TextChanged treat the text.
        /// </summary>
        public void Setup(CONTROL_TYPES type, string name)
        {
            label.TabStop = false;

            mType = type;
            mName = name;

            label.Text = name;
        }

        /// <summary>
        /// The designer starts the box read-only, so callers that want input must pass false here.
        /// </summary>
        public void SetIsReadOnly( bool b )
        {
            textBox.ReadOnly = b;
        }

	public void SetUse3DecimalPlaces( bool b)
	{
	    bUse3DecimalPlaces = b;
	}

        /// <summary>
        /// Re-renders mValue in the chosen units rather than converting the shown text, so
        /// switching back and forth does not accumulate rounding. Example: TYPE_FPS_MS with mValue
        /// 3000 shows 914.40 when metric and 3000.00 when not.
        /// </summary>
        public void SetIsMetric(bool b)
        {
            bIsMetric = b;

            double val = 0.0;

            switch (mType)
            {
                case CONTROL_TYPES.TYPE_FT_M:
                {
                    val = Units.ConvertFt_MIfMetric(mValue, bIsMetric);
                    break;
                }
                case CONTROL_TYPES.TYPE_FPS_MS:
                {
                    val = Units.ConvertFps_MsIfMetric(mValue, bIsMetric);
                    break;
                }
                case CONTROL_TYPES.TYPE_MPH_KPM:
                {
                    val = Units.ConvertMPH_KPHIfMetric(mValue, bIsMetric);
                    break;
                }
                case CONTROL_TYPES.TYPE_INCH_CM:
                {
                    val = Units.ConvertIn_CMIfMetric(mValue, bIsMetric);
                    break;
                }
                case CONTROL_TYPES.TYPE_YARDS_METERS:
                {
                    val = Units.ConvertYds_MIfMetric(mValue, bIsMetric);
                    break;
                }
                case CONTROL_TYPES.TYPE_F_C:
                {
                    val = Units.ConvertF_CIfMetric(mValue, bIsMetric);
                    break;
                }
                case CONTROL_TYPES.TYPE_GRAINS_GRAMS:
                {
                    val = Units.ConvertGrns_GramsIfMetric(mValue, bIsMetric);
                    break;
                }
                case CONTROL_TYPES.TYPE_FPE_JOULES:
                {
                    val = Units.ConvertFPE_JoulesIfMetric(mValue, bIsMetric);
                    break;
                }
                case CONTROL_TYPES.TYPE_INT:
                case CONTROL_TYPES.TYPE_FLOAT:
                case CONTROL_TYPES.TYPE_STRING:
                default:
                    // No unit to convert, so the text is left as it is.
                    return;
            }

            // Without this flag the rounded text would be parsed back into mValue, dropping
            // precision beyond the shown decimals, and ValueChanged would fire.
            bSpecialUnitOverride = true;

            if( bUse3DecimalPlaces )
		        textBox.Text = string.Format("{0:0.000}", val);
            else
                textBox.Text = string.Format("{0:0.00}", val);

            bSpecialUnitOverride = false;

            // The label suffix follows the new units; tooltips are not refreshed here and need a
            // separate UpdateToolTips call.
            UpdateLabelType();

        }
        /// <summary>
        /// Sets the text box tooltip to the full unit name for the current bIsMetric; for non-unit
        /// types any earlier tooltip is left in place.
        /// </summary>
        public void UpdateToolTips()
        {
            switch (mType)
            {
                case CONTROL_TYPES.TYPE_FT_M:
                {
                    if (!bIsMetric)
                        SetToolTipString("Feet");
                    else
                        SetToolTipString("Meters");


                    break;
                }

                case CONTROL_TYPES.TYPE_FPS_MS:
                {
                    if (!bIsMetric)
                        SetToolTipString("Feet Per Second");
                    else
                        SetToolTipString("Meters Per Second");


                    break;
                }
                case CONTROL_TYPES.TYPE_MPH_KPM:
                {
                    if (!bIsMetric)
                        SetToolTipString("Miles Per Hour");
                    else
                        SetToolTipString("Kilometers Per Hour");

                    break;
                }
                case CONTROL_TYPES.TYPE_INCH_CM:
                {
                    if (!bIsMetric)
                        SetToolTipString("Inches");
                    else
                        SetToolTipString("Centimeters");


                    break;
                }
                case CONTROL_TYPES.TYPE_YARDS_METERS:
                {
                    if (!bIsMetric)
                        SetToolTipString("Yards");
                    else
                        SetToolTipString("Meters");


                    break;
                }
                case CONTROL_TYPES.TYPE_F_C:
                {
                    if (!bIsMetric)
                        SetToolTipString("Fahrenheit");
                    else
                        SetToolTipString("Centigrade");


                    break;
                }
                case CONTROL_TYPES.TYPE_GRAINS_GRAMS:
                {
                    if (!bIsMetric)
                        SetToolTipString("Grains");
                    else
                        SetToolTipString("Grams");

                    break;
                }
                case CONTROL_TYPES.TYPE_FPE_JOULES:
                {
                    if (!bIsMetric)
                        SetToolTipString("Foot Pounds Energy");
                    else
                        SetToolTipString("Joules");


                    break;
                }
                default:
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Rebuilds the label from mName plus a short unit suffix, so repeated calls do not stack
        /// suffixes; a name of Velocity gives Velocity: Fps or Velocity: M/s. Non-unit types keep
        /// whatever label text they have.
        /// </summary>
        public void UpdateLabelType()
        {
            if (!bIsMetric)
            {
                switch (mType)
                {
                    case CONTROL_TYPES.TYPE_FT_M:
                        {
                            label.Text = mName + ": Ft";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_FPS_MS:
                        {
                            label.Text = mName + ": Fps";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_MPH_KPM:
                        {
                            label.Text = mName + ": Mph";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_INCH_CM:
                        {
                            label.Text = mName + ": In";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_YARDS_METERS:
                        {
                            label.Text = mName + ": Yds";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_F_C:
                        {
                            label.Text = mName + ": F";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_GRAINS_GRAMS:
                        {
                            label.Text = mName + ": Grns";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_FPE_JOULES:
                        {
                            label.Text = mName + ": Fpe";
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                switch (mType)
                {
                    case CONTROL_TYPES.TYPE_FT_M:
                        {
                            label.Text = mName + ": M";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_FPS_MS:
                        {
                            label.Text = mName + ": M/s";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_MPH_KPM:
                        {
                            label.Text = mName + ": km/h";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_INCH_CM:
                        {
                            label.Text = mName + ": cm";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_YARDS_METERS:
                        {
                            label.Text = mName + ": M";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_F_C:
                        {
                            label.Text = mName + ": C";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_GRAINS_GRAMS:
                        {
                            label.Text = mName + ": Gram";
                            break;
                        }
                    case CONTROL_TYPES.TYPE_FPE_JOULES:
                        {
                            label.Text = mName + ": J";
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }


        }

        /// <summary>
        /// The tooltip is attached to the text box, not the label, so it shows only when hovering
        /// over the input.
        /// </summary>
        public void SetToolTipString(string str)
        {
            mToolTip.SetToolTip(textBox, str);
        }

        protected virtual void OnValueChanged(EventArgs args)
        {
            if (ValueChanged != null)
                ValueChanged(this, args);
        }

        /// <summary>
        /// Turns the shown text into the imperial mValue: the text is parsed in the current units,
        /// then metric input is converted back. Example: 914.4 typed into a metric TYPE_FPS_MS box
        /// gives 914.4 × 3.28083989501, about 3000 fps. Unparsable text shows a message box on that
        /// change and stores 0.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Text written by SetIsMetric or SetDataField already matches mValue, so reparsing it
            // would replace mValue with a rounded copy.
            if (bSpecialUnitOverride)
                return;

            double val = 0.0;

            // String boxes may hold any text, so parsing is skipped and mValue is left untouched.
            if (mType != CONTROL_TYPES.TYPE_STRING)
            {
                // A lone - or -. parses to 0 without a message, so the user can start typing a
                // negative number.
                val = Units.SafeStr2Double(textBox.Text, true);
                mValue = val;
            }

            // These conversions run opposite to the ...IfMetric ones in SetIsMetric. Their factors
            // are rounded separately, so a metric value retyped may come back slightly off: 60 mph
            // shows 96.54 km/h, and retyping that stores 96.54 × 0.621 = 59.95 mph.
            switch (mType)
            {
                case CONTROL_TYPES.TYPE_FT_M:
                {
                    if (bIsMetric)
                    {
                        mValue = Units.ConvertM_Ft(val);
                    }

                    break;
                }

                case CONTROL_TYPES.TYPE_FPS_MS:
                {
                    if (bIsMetric)
                    {
                        mValue = Units.ConvertMs_Fps(val);
                    }

                    break;
                }
                case CONTROL_TYPES.TYPE_MPH_KPM:
                {
                    if (bIsMetric)
                    {
                        mValue = Units.ConvertKPH_MPH(val);
                    }

                    break;
                }
                case CONTROL_TYPES.TYPE_INCH_CM:
                {
                    if (bIsMetric)
                    {
                        mValue = Units.ConvertCM_In(val);
                    }

                    break;
                }
                case CONTROL_TYPES.TYPE_YARDS_METERS:
                {
                    if (bIsMetric)
                    {
                        mValue = Units.ConvertM_Yds(val);
                    }

                    break;
                }
                case CONTROL_TYPES.TYPE_F_C:
                {
                    if (bIsMetric)
                    {
                        mValue = Units.ConvertC_F(val);
                    }

                    break;
                }
                case CONTROL_TYPES.TYPE_GRAINS_GRAMS:
                {
                    if (bIsMetric)
                    {
                        mValue = Units.ConvertGrams_Grns(val);
                    }

                    break;
                }
                case CONTROL_TYPES.TYPE_FPE_JOULES:
                {
                    if (bIsMetric)
                    {
                        mValue = Units.ConvertJoules_FPE(val);
                    }

                    break;
                }
                case CONTROL_TYPES.TYPE_INT:
                case CONTROL_TYPES.TYPE_FLOAT:
                case CONTROL_TYPES.TYPE_STRING:
                default:
                    break;
            }

            // Call parent
            // This is raised even when the text could not be parsed.
            OnValueChanged(EventArgs.Empty);
        }
        /// <summary>
        /// The data is imperial text. For unit types it is parsed into mValue and then shown in the
        /// current units. For other types it is written as is, so textBox_TextChanged parses it and
        /// raises ValueChanged. Null or empty data clears the box and stores 0.
        /// </summary>
        public void SetDataField(string data)
        {

            // Empty data is handled the same for every type, including TYPE_STRING.
            if ((data == null) || (data.Length == 0))
            {
                // This write is not guarded by the override flag. It raises ValueChanged unless the box
                // was already empty.
                textBox.Text = "";
                // Needed for TYPE_STRING, whose text changes never touch mValue, and for a box
                // that was already empty, where no TextChanged runs.
                mValue = 0.0;
            }
            else
            {
                switch (mType)
                {
                    case CONTROL_TYPES.TYPE_INT:
                    case CONTROL_TYPES.TYPE_FLOAT:
                    case CONTROL_TYPES.TYPE_STRING:
                    // For TYPE_INT and TYPE_FLOAT, mValue here comes only from the TextChanged
                    // parse; if data equals the current text no event fires and mValue keeps its
                    // earlier value.
                    default:
                        {
                            textBox.Text = data;
                            break;
                        }
                    case CONTROL_TYPES.TYPE_FT_M:
                    case CONTROL_TYPES.TYPE_FPS_MS:
                    case CONTROL_TYPES.TYPE_MPH_KPM:
                    case CONTROL_TYPES.TYPE_INCH_CM:
                    case CONTROL_TYPES.TYPE_YARDS_METERS:
                    case CONTROL_TYPES.TYPE_F_C:
                    case CONTROL_TYPES.TYPE_GRAINS_GRAMS:
                    case CONTROL_TYPES.TYPE_FPE_JOULES:
                        {

                            // Both text writes in this branch are guarded, so loading a unit value
                            // raises no ValueChanged.
                            bSpecialUnitOverride = true;

                            // Parsed with error display on, so bad data shows a message box and
                            // loads as 0.
                            mValue = Units.SafeStr2Double(data, true);

                            if( bUse3DecimalPlaces )
		                        textBox.Text = string.Format("{0:0.000}", mValue);
                            else
                                textBox.Text = string.Format("{0:0.00}", mValue);

                            bSpecialUnitOverride = false;

                            // Rewrites the text in the current units and updates the label,
                            // replacing the imperial text just written; for a metric FPS box, data
                            // 3000 ends up shown as 914.40.
                            SetIsMetric(bIsMetric);

                            break;
                        }
                }
            }


        }
        public void SetBGColor(Color color)
        {
            textBox.BackColor = color;
        }
        /// <summary>
        /// Returns the stored imperial value, not the displayed one; a metric box showing 914.40
        /// m/s returns about 3000.
        /// </summary>
        public double GetValue()
        {
            return mValue;
        }
        /// <summary>
        /// Returns the text as shown, in display units and with display rounding.
        /// </summary>
        public string GetString()
        {
            return textBox.Text;
        }

        /// <summary>
        /// Marks Enter handled and sends a Tab keystroke, so pressing Enter moves focus to the next
        /// control in tab order.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }
    }
}
