/*
 * Supplies the names and the label type for reading a GENERAL element into a GeneralLabel through
 * OneCellLabelReader.
 */
using System;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class GeneralLabelReader : OneCellLabelReader, ILabelConverter
	{
		public GeneralLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLabelElementName()
		{
			return "GENERAL";
		}

		public Type GetLabelType()
		{
			return typeof(GeneralLabel);
		}

		public string GetCellDataTagName()
		{
			return "";
		}

		public string GetLengthTagName()
		{
			// No element has an empty name, so the SETTINGS lookup finds nothing and no fixed
			// length is read.
			return "";
		}

		#endregion
	}
}
