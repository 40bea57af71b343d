/*
 * Supplies the names and the label type for reading a HORIZONTAL_WRAP element into a
 * WrapHorizontalLabel through OneCellLabelReader.
 */
using System;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class WrapHorizontalLabelReader : OneCellLabelReader, ILabelConverter
	{
		public WrapHorizontalLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLabelElementName()
		{
			return "HORIZONTAL_WRAP";
		}

		public string GetCellDataTagName()
		{
			return "";
		}

		public Type GetLabelType()
		{
			return typeof(WrapHorizontalLabel);
		}

		public string GetLengthTagName()
		{
			// "auto" clears HasFixedLength; a number in file units becomes FixedLabelLength in
			// twips.
			return "LENGTH";
		}

		#endregion
	}
}
