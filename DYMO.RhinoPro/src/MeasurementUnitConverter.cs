/*
 * Lets a float length be shown as text with its unit and parsed back from typed text into a float
 * in the preferred units, both through RhinoUtils.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// A length in the preferred units, shown as "value unit" and read back from text in any
	/// unit RhinoUtils knows.
	/// </summary>
	public class MeasurementUnitConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);
			// A null culture falls back to the current one; the double from RhinoUtils is narrowed
			// to float.
			return (float)RhinoUtils.ConvertUnitStringToDouble(text, culture ?? CultureInfo.CurrentCulture, Preferences.Instance.Units);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is float)
			{
				float length = (float)value;
				// At most two decimals, without trailing zeros: 2.5f gives "2.5", 3f gives "3".
				return length.ToString("0.##", culture) + " " + RhinoUtils.GetUnitName(length, Preferences.Instance.Units);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
