/*
 * Supplies the names and the label type for reading a VERTICAL element into a VerticalLabel
 * through OneCellLabelReader.
 */
using System;


namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class VerticalLabelReader : OneCellLabelReader, ILabelConverter
	{
		public VerticalLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLabelElementName()
		{
			return "VERTICAL";
		}

		public Type GetLabelType()
		{
			return typeof(VerticalLabel);
		}


		public string GetCellDataTagName()
		{
			return "";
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
