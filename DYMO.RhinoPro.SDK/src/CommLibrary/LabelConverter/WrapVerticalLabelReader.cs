/*
 * Reads a VERTICAL_WRAP element into a WrapVerticalLabel. Its length setting is DIAMETER, and it
 * stores the value as the cable diameter instead of a fixed length.
 */
using System;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class WrapVerticalLabelReader : OneCellLabelReader, ILabelConverter
	{
		public WrapVerticalLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLabelElementName()
		{
			return "VERTICAL_WRAP";
		}

		public string GetCellDataTagName()
		{
			return "";
		}

		public Type GetLabelType()
		{
			return typeof(WrapVerticalLabel);
		}

		public string GetLengthTagName()
		{
			return "DIAMETER";
		}

		#endregion

		/// <summary>
		/// Replaces the default so that a numeric DIAMETER, already in twips, sets CableDiameter
		/// and leaves FixedLabelLength untouched.
		/// </summary>
		protected override void SetLengthElemValue(float value)
		{
			WrapVerticalLabel label = Result.Label as WrapVerticalLabel;
			label.CableDiameter = value;
		}
	}
}
