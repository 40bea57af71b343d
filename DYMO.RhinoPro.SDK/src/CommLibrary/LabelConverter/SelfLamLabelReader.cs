/*
 * Supplies the names and the label type for reading a SELF_LAM element into a SelfLaminatedLabel
 * through OneCellLabelReader.
 */
using System;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class SelfLamLabelReader : OneCellLabelReader, ILabelConverter
	{
		public SelfLamLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLabelElementName()
		{
			return "SELF_LAM";
		}

		public Type GetLabelType()
		{
			return typeof(SelfLaminatedLabel);
		}


		public string GetCellDataTagName()
		{
			return "";
		}

		public string GetLengthTagName()
		{
			// WIDTH is read like LENGTH elsewhere: "auto", or a number stored as FixedLabelLength.
			return "WIDTH";
		}

		#endregion
	}
}
