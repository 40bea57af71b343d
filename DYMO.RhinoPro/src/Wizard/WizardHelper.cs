using System;
using DYMO.Common;

namespace DYMO.RhinoPro.Wizard
{
	public class WizardHelper
	{
		/// <summary>
		/// Convert length from specified units into the TWIPS.
		/// </summary>
		/// <param name="length">Specified length value.</param>
		/// <param name="units">Units for the length value.</param>
        /// <returns>Converted value into the TWIPS units.</returns>
		public static float ConvertLengthToTwips(object length, MeasureUnits units) 
		{
			float value;

			// Rounds to 2 decimals with banker's rounding: 2.345 -> 2.34, 2.355 -> 2.36.
			// Non-numeric input gives 0.
			try {value = Convert.ToSingle(Decimal.Round(Convert.ToDecimal(length), 2));}
			catch {value = 0;}

			return Tools.UnitsToTwips(value, units);
		}
	}
}
