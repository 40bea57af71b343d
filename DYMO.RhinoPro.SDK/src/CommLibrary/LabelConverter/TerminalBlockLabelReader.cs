/*
 * Supplies names for reading a TERMINAL_BLOCK element into a TerminalBlockLabel. Each TERMINAL in
 * CONTENT becomes one cell, filled in element order. TERMINAL_COUNT, DISTANCE and VERTICAL_LINES
 * in SETTINGS drive MultiCellLabelReader.
 */
using System;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class TerminalBlockLabelReader : MultiCellLabelReader, ILabelConverter, IMultiCellLabelConverter
	{
		public TerminalBlockLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}

		#region ILabelConverter Members

		public string GetLengthTagName()
		{
			return "";
		}

		public string GetLabelElementName()
		{
			return "TERMINAL_BLOCK";
		}

		public string GetCellDataTagName()
		{
			return "TERMINAL";
		}

		public Type GetLabelType()
		{
			return typeof(TerminalBlockLabel);
		}
		#endregion

		#region IMultiCellLabelConverter Members

		public string GetCellLengthTagName()
		{
			return "DISTANCE";
		}

		public string GetCellCountTagName()
		{
			// Its value sets CellCount on the label.
			return "TERMINAL_COUNT";
		}

		public string GetSeparatorTagName()
		{
			return "VERTICAL_LINES";
		}

		#endregion
	}
}
