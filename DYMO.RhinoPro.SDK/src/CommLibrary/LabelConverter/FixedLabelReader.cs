/*
 * Supplies the XML names and the label type for a FixedLabel, read from the FIXED_LENGTH element
 * by LabelReader.Read and OneCellLabelReader.
 */
using System;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class FixedLabelReader : OneCellLabelReader, ILabelConverter
	{
		public FixedLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLabelElementName()
		{
			return "FIXED_LENGTH";
		}

		public Type GetLabelType()
		{
			return typeof(FixedLabel);
		}

		public string GetCellDataTagName()
		{
			return "";
		}

		public string GetLengthTagName()
		{
			// SETTINGS/LENGTH set to "auto" turns off the fixed length; any other value is a
			// number that becomes FixedLabelLength.
			return "LENGTH";
		}

		#endregion
	}
}
