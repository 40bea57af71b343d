/*
 * Supplies names for reading a PATCH_PANEL element into a PatchPanelLabel. Each PORT in CONTENT
 * becomes one cell. PORT_COUNT, DISTANCE and VERTICAL_LINES set the cell count, length and
 * separator.
 */
using System;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class PatchPanelLabelReader : MultiCellLabelReader, ILabelConverter, IMultiCellLabelConverter
	{
		public PatchPanelLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLengthTagName()
		{
			return "";
		}

		public string GetLabelElementName()
		{
			return "PATCH_PANEL";
		}

		public string GetCellDataTagName()
		{
			// ReadDataRow fills columns in the order of the PORT elements, starting at column 0.
			return "PORT";
		}

		public Type GetLabelType()
		{
			return typeof(PatchPanelLabel);
		}

		#endregion

		#region IMultiCellLabelConverter Members

		public string GetCellLengthTagName()
		{
			return "DISTANCE";
		}

		public string GetCellCountTagName()
		{
			return "PORT_COUNT";
		}

		public string GetSeparatorTagName()
		{
			return "VERTICAL_LINES";
		}

		#endregion
	}
}
