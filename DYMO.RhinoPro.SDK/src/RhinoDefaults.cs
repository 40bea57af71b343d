/*
 * Supplies default values and allowed ranges for label and cell settings. Each getter takes a
 * measure unit and returns its inch value when the unit is MeasureUnits.Inch and its other value
 * for any other unit. For every min, max and default group, both the inch and the other values of
 * the default lie inside the min–max range, for example 0.2 ≤ 1.5 ≤ 20 and 5 ≤ 38 ≤ 500 for cable
 * diameter.
 */
namespace DYMO.RhinoPro.SDK
{
    using DYMO.Common;

    public class RhinoDefaults
    {
        /// <summary>
        /// Inch defaults that the unit-based getters reuse; GetDefaultCableDiameter and
        /// GetDefaultFlagLength both return DefaultCableDiameterInch for inches.
        /// </summary>
        public const float DefaultLabelLengthInch = 3.5f;
        public const float DefaultCableDiameterInch = 1.5f;

        /// <summary>
        /// Upper limits on the number of ports, modules and terminal blocks; each default count
        /// below lies between 1 and its limit.
        /// </summary>
        public const int MaxPPanelPorts = 99;
        public const int MaxModules = 99;
        public const int MaxTerminalBlocks = 99;

        public const int DefaultPPanelPorts = 6;
        public const int DefaultTerminalBlocks = 8;
        public const int DefaultModules = 1;

        /// <summary>
        /// Font defaults, with the size given in points.
        /// </summary>
        public const string DefaultFont = "Arial";
        public const int DefaultFontSizePt = 20;
        /// <summary>
        /// Range for the fuse multiplier, a plain factor with no unit, so it has no unit-based
        /// getter.
        /// </summary>
        public const float MinFuseMultiplier = 0.5f;
        public const float MaxFuseMultiplier = 64.0f;

        public static float GetMinCableDiameter( MeasureUnits unit )
        {
            // Only MeasureUnits.Inch selects the first value; any other unit, whatever it is, gets
            // 5.0 here.
            return unit == MeasureUnits.Inch ? 0.2f : 5.0f;
        }

        public static float GetMaxCableDiameter( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 20.0f : 500.0f;
        }

        public static float GetDefaultCableDiameter( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? DefaultCableDiameterInch : 38.0f;
        }

        public static float GetMinLabelLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 0.25f : 1.0f;
        }

        public static float GetMaxLabelLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 20.0f : 500.0f;
        }

        public static float GetLengthIncrement( MeasureUnits unit )
        {
            // Step size for length inputs: 0.05 for inches and 1.0 otherwise; 0.05f is not exact
            // in binary floating point, so adding it repeatedly can drift away from exact
            // multiples.
            return unit == MeasureUnits.Inch ? 0.05f : 1.0f;
        }

        public static float GetDefaultLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? DefaultLabelLengthInch : 89.0f;
        }

        public static float GetMinModuleFuseLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 0.2f : 5.0f;
        }

        public static float GetMaxModuleFuseLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 4.0f : 100.0f;
        }

        public static float GetDefaultModuleFuseLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 0.5f : 17.5f;
        }

        public static float GetMinPPanelPortLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 0.2f : 5.0f;
        }

        public static float GetMaxPPanelPortLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 20.0f : 500.0f;
        }

        public static float GetDefaultPPanelPortLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 0.5f : 12.0f;
        }

        public static float GetMinTerminalBlockPortLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 0.15f : 5.0f;
        }

        public static float GetMaxTerminalBlockPortLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 20.0f : 500.0f;
        }

        public static float GetDefaultTerminalBlockPortLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 0.5f : 17.5f;
        }

        public static float GetMinFlagCellLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 0.25f : 1.0f;
        }

        public static float GetMaxFlagCellLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? 20.0f : 500.0f;
        }

        /// <summary>
        /// Returns the same values as GetDefaultCableDiameter, 1.5 for inches and 38.0 otherwise,
        /// which fall inside the flag cell range of 0.25–20 and 1–500.
        /// </summary>
        public static float GetDefaultFlagLength( MeasureUnits unit )
        {
            return unit == MeasureUnits.Inch ? DefaultCableDiameterInch : 38.0f;
        }
    }
}
