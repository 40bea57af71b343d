/*
 * Static helpers for point distances, unit names, lenient integer parsing, tape-width names,
 * measurement text and the toolbar renderer. The tape-width conversions come in two forms, one
 * keyed by culture and one by measure unit. In each form, inch mode maps only US enum values and
 * metric mode maps only Metric values. The string-to-enum parsers test substrings in a fixed order
 * and fall back to US24mm when nothing matches. None of the methods keeps any state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DYMO.RhinoPro
{
    class RhinoUtils
    {
        /// <summary>
        /// Euclidean distance. The squares are multiplied as long, so large coordinate differences
        /// do not overflow int before the square root.
        /// </summary>
        private static float _Distance(Point pt1, Point pt2)
        {
            long x = Math.Abs(pt1.X - pt2.X);
            long y = Math.Abs(pt1.Y - pt2.Y);

            long a = x * x;
            long b = y * y;

            double c = a + b;

            return (float)Math.Sqrt(c);
        }

        /// <summary>
        /// Horizontal and vertical pairs return the exact difference. Other pairs truncate the
        /// Euclidean length, so (0,0)-(3,4) gives 5 and (0,0)-(1,1) gives 1.
        /// </summary>
        public static int Distance(Point pt1, Point pt2)
        {
            if (pt1.Y == pt2.Y)
                return Math.Abs(pt1.X - pt2.X);

            if (pt1.X == pt2.X)
                return Math.Abs(pt1.Y - pt2.Y);

            return (int)_Distance(pt1, pt2);
        }

        /// <summary>
        /// Units other than Inches and Millimeters give an empty string.
        /// </summary>
        public static string GetUnitName(DYMO.Common.MeasureUnits unit)
        {
            switch (unit)
            {
                case DYMO.Common.MeasureUnits.Inches: return Strings.sInch;
                case DYMO.Common.MeasureUnits.Millimeters: return Strings.sMm;
                default: return String.Empty;
            }
        }

        // this function returns singular/plural for inches
        public static string GetUnitName(float value, DYMO.Common.MeasureUnits unit)
        {
            if (unit == DYMO.Common.MeasureUnits.Inches)
            {
                // Only values above 1 take the plural, so 1.0 and 0.5 both use the singular inch
                // name; millimetres have a single form.
                if (value > 1.0f)
                    return Strings.sInchPlural;

                return Strings.sInch;
            }

            if (unit == DYMO.Common.MeasureUnits.Millimeters)
                return Strings.sMm;

            return String.Empty;
        }

        /// <summary>
        /// Surrounding whitespace is ignored. " 42 " gives 42, blank text gives defaultIfBlank, and
        /// text that Convert.ToInt32 rejects, including out-of-range numbers, gives defaultValue.
        /// </summary>
        public static int ConvertToInt(string strNum, int defaultValue, bool allowBlank, int defaultIfBlank)
        {
            string trimmed = strNum.Trim();

            if (String.IsNullOrEmpty(trimmed))
                return defaultIfBlank;

            try
            {
                return Convert.ToInt32(trimmed);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static string ConvertTapeWidthEnumToString(DYMO.Common.TapeWidth tape_id, System.Globalization.CultureInfo culture)
        {
            // LCID 1033 is English (United States), and only that culture gets inch names; every
            // other culture gets metric names. An enum value from the other measuring system falls
            // through to an empty string.
            if (culture.LCID == 1033)
            {
                switch (tape_id)
                {
                    case DYMO.Common.TapeWidth.US6mm: return RhinoPro.Strings.sTapeWidth_14inch;
                    case DYMO.Common.TapeWidth.US9mm: return RhinoPro.Strings.sTapeWidth_38inch;
                    case DYMO.Common.TapeWidth.US12mm: return RhinoPro.Strings.sTapeWidth_12inch;
                    case DYMO.Common.TapeWidth.US19mm: return RhinoPro.Strings.sTapeWidth_34inch;
                    case DYMO.Common.TapeWidth.US24mm: return RhinoPro.Strings.sTapeWidth_1inch;
                }
            }
            else
            {
                switch (tape_id)
                {
                    case DYMO.Common.TapeWidth.Metric6mm: return RhinoPro.Strings.sTapeWidth_6mm;
                    case DYMO.Common.TapeWidth.Metric9mm: return RhinoPro.Strings.sTapeWidth_9mm;
                    case DYMO.Common.TapeWidth.Metric12mm: return RhinoPro.Strings.sTapeWidth_12mm;
                    case DYMO.Common.TapeWidth.Metric19mm: return RhinoPro.Strings.sTapeWidth_19mm;
                    case DYMO.Common.TapeWidth.Metric24mm: return RhinoPro.Strings.sTapeWidth_24mm;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// The unit is recognised by the localized millimetre or inch string inside the text. If
        /// neither is present, or no known number is found, the result is US24mm.
        /// </summary>
        public static DYMO.Common.TapeWidth ConvertStringToTapeWidthEnum(string str, CultureInfo culture)
        {
            string lwrStr = str.ToLower(culture);

            if (lwrStr.Contains(RhinoPro.Strings.sMm))
            {
                // 19 and 24 are tried before 6 and 9 because "19" contains "9"; testing 9 first
                // would read 19 mm as 9 mm.
                if (lwrStr.Contains("19"))
                    return DYMO.Common.TapeWidth.Metric19mm;

                if (lwrStr.Contains("24"))
                    return DYMO.Common.TapeWidth.Metric24mm;

                if (lwrStr.Contains("6"))
                    return DYMO.Common.TapeWidth.Metric6mm;

                if (lwrStr.Contains("9"))
                    return DYMO.Common.TapeWidth.Metric9mm;

                if (lwrStr.Contains("12"))
                    return DYMO.Common.TapeWidth.Metric12mm;
            }
            else if(lwrStr.Contains(RhinoPro.Strings.sInch))
            {   if (lwrStr.Contains("1/4"))
                    return DYMO.Common.TapeWidth.US6mm;

                if (lwrStr.Contains("3/8"))
                    return DYMO.Common.TapeWidth.US9mm;

                if (lwrStr.Contains("1/2"))
                    return DYMO.Common.TapeWidth.US12mm;

                if (lwrStr.Contains("3/4"))
                    return DYMO.Common.TapeWidth.US19mm;

                // The trailing space in "1 " tells a whole inch apart from fractions such as
                // "1/4". Text such as "1inch" without the space reaches the default, which is also
                // US24mm.
                if (lwrStr.Contains("1 "))
                    return DYMO.Common.TapeWidth.US24mm;
            }

            return DYMO.Common.TapeWidth.US24mm; // Default
        }

        /// <summary>
        /// Same mapping as the culture overload, but the mode comes from the measure unit: Inches
        /// gives US names and any other unit gives metric names.
        /// </summary>
        public static string ConvertTapeWidthEnumToString(DYMO.Common.TapeWidth tape_id, DYMO.Common.MeasureUnits units)
        {
            if (units == DYMO.Common.MeasureUnits.Inches)
            {
                switch (tape_id)
                {
                    case DYMO.Common.TapeWidth.US6mm: return RhinoPro.Strings.sTapeWidth_14inch;
                    case DYMO.Common.TapeWidth.US9mm: return RhinoPro.Strings.sTapeWidth_38inch;
                    case DYMO.Common.TapeWidth.US12mm: return RhinoPro.Strings.sTapeWidth_12inch;
                    case DYMO.Common.TapeWidth.US19mm: return RhinoPro.Strings.sTapeWidth_34inch;
                    case DYMO.Common.TapeWidth.US24mm: return RhinoPro.Strings.sTapeWidth_1inch;
                }
            }
            else
            {
                switch (tape_id)
                {
                    case DYMO.Common.TapeWidth.Metric6mm: return RhinoPro.Strings.sTapeWidth_6mm;
                    case DYMO.Common.TapeWidth.Metric9mm: return RhinoPro.Strings.sTapeWidth_9mm;
                    case DYMO.Common.TapeWidth.Metric12mm: return RhinoPro.Strings.sTapeWidth_12mm;
                    case DYMO.Common.TapeWidth.Metric19mm: return RhinoPro.Strings.sTapeWidth_19mm;
                    case DYMO.Common.TapeWidth.Metric24mm: return RhinoPro.Strings.sTapeWidth_24mm;
                }
            }

            return String.Empty;
        }

        public static DYMO.Common.TapeWidth ConvertStringToTapeWidthEnum(string str, DYMO.Common.MeasureUnits units)
        {
            // Lower-cased with the current culture. The units argument chooses the table, so str
            // needs no unit text; the substrings are tested in the same order as in the culture
            // overload.
            string lwrStr = str.ToLower();

            if (units == DYMO.Common.MeasureUnits.Inches)
            {
                if (lwrStr.Contains("1/4"))
                    return DYMO.Common.TapeWidth.US6mm;

                if (lwrStr.Contains("3/8"))
                    return DYMO.Common.TapeWidth.US9mm;

                if (lwrStr.Contains("1/2"))
                    return DYMO.Common.TapeWidth.US12mm;

                if (lwrStr.Contains("3/4"))
                    return DYMO.Common.TapeWidth.US19mm;

                if (lwrStr.Contains("1 "))
                    return DYMO.Common.TapeWidth.US24mm;
            }
            else
            {
                if (lwrStr.Contains("19"))
                    return DYMO.Common.TapeWidth.Metric19mm;

                if (lwrStr.Contains("24"))
                    return DYMO.Common.TapeWidth.Metric24mm;

                if (lwrStr.Contains("6"))
                    return DYMO.Common.TapeWidth.Metric6mm;

                if (lwrStr.Contains("9"))
                    return DYMO.Common.TapeWidth.Metric9mm;

                if (lwrStr.Contains("12"))
                    return DYMO.Common.TapeWidth.Metric12mm;
            }

            return DYMO.Common.TapeWidth.US24mm; // Default
        }

        /// <summary>
        /// Turns text such as "2.5 cm" into a number in outputUnit. The unit is found by substring,
        /// and the number is the run of leading digits and decimal separators.
        /// </summary>
        public static double ConvertUnitStringToDouble(string str, CultureInfo culture, DYMO.Common.MeasureUnits outputUnit)
        {
            string lwrStr = str.ToLower(culture).Trim();

            string unit = "";
            string value = "";

            // mm and cm are tested before m because both contain it; any other text with an m,
            // such as "meter", counts as metres.
            if (lwrStr.Contains("mm"))
                unit = "mm";
            else if (lwrStr.Contains("cm"))
                unit = "cm";
            else if (lwrStr.Contains("m"))
                unit = "m";
            else if (lwrStr.Contains("inch") || lwrStr.Contains("in.") || lwrStr.Contains("\""))
                unit = "inch";
            else if (lwrStr.Contains("feet") || lwrStr.Contains("foot") || lwrStr.Contains("ft.") || lwrStr.Contains("'"))
                unit = "ft";

            // separator
            char digitSeparator = '.';
            if (culture.NumberFormat.NumberDecimalSeparator.Length > 0)
                digitSeparator = culture.NumberFormat.NumberDecimalSeparator[0];

            // The number must start the text and ends at the first other character, so "2.5 cm"
            // yields "2.5" under an en-US culture.
            for (int i = 0; i < lwrStr.Length; i++)
            {
                if (Char.IsDigit(lwrStr, i) || lwrStr[i] == digitSeparator)
                    value += lwrStr[i];
                else break;
            }

            // The number is read with the given culture, so the separator matches the one found
            // above; text that does not start with a digit gives an empty string here, and
            // parsing that fails.
            double result = Convert.ToDouble(value, culture);

            // Metric input is first scaled to millimetres and divided by 25.4 only for inch
            // output; for example, 2.5 cm is 25 mm, or about 0.984 inch.
            if (unit == "mm")
            {
                if (outputUnit == DYMO.Common.MeasureUnits.Inches)
                  result /= 25.4;
            }
            else if (unit == "cm")
            {
                result *= 10;
                if (outputUnit == DYMO.Common.MeasureUnits.Inches)
                  result /= 25.4;
            }
            else if (unit == "m")
            {
                result *= 1000;
                if (outputUnit == DYMO.Common.MeasureUnits.Inches)
                  result /= 25.4;
            }
            else if (unit == "inch")
            {
                if (outputUnit == DYMO.Common.MeasureUnits.Millimeters)
                  result *= 25.4;
            }
            else if (unit == "ft")
            {
                result *= 12;
                if (outputUnit == DYMO.Common.MeasureUnits.Millimeters)
                  result *= 25.4;
            }

            // Text with no recognised unit returns the parsed number without scaling.
            return result;
        }

        public static ToolStripRenderer GetToolbarRenderer()
        {
            // Each call returns a new renderer that draws toolbars with square rather than rounded
            // edges.
            return new ToolStripProfessionalRenderer()
                {
                    RoundedEdges = false
                };
        }
    }
}
