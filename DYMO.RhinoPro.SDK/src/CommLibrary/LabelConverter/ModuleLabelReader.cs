/*
 * Reads a MODULE_MARKING element into a ModuleLabel, with one cell for each FUSE in a CONTENT
 * element. The column count is the largest FUSE count over all CONTENT elements. ReadData clears
 * Factors before the base reader runs. For each CONTENT, ReadDataRow then passes that row's
 * MULTIPLIER values to Factors, and after that lets the base fill the row's cells.
 */
using System;
using System.Xml;
using DYMO.Common;
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class ModuleLabelReader : MultiCellLabelReader, ILabelConverter, IMultiCellLabelConverter
	{
		public ModuleLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLengthTagName()
		{
			return "";
		}

		public string GetLabelElementName()
		{
			return "MODULE_MARKING";
		}

		public string GetCellDataTagName()
		{
			return "FUSE";
		}

		public Type GetLabelType()
		{
			return typeof(ModuleLabel);
		}
		#endregion

		#region IMultiCellLabelConverter Members

		public string GetCellLengthTagName()
		{
			return "LENGTH";
		}

		public string GetCellCountTagName()
		{
			// An empty name matches no SETTINGS element, so CellCount is never set from the file
			// for this label.
			return "";
		}

		public string GetSeparatorTagName()
		{
			return "VERTICAL_LINES";
		}

		#endregion

		#region Overriden methods

		protected override void ReadSpecificLabelProperties2(XmlElement settingsElem)
		{
			base.ReadSpecificLabelProperties2 (settingsElem);

			ModuleLabel label = Result.Label as ModuleLabel;

			XmlNode node = settingsElem["PRINT_EMPTY_MODULES"];
			if (node != null)
			{
				label.PrintEmptyModules = StringToBool(node.InnerText);
			}
		}

		protected override int GetDataColumnCount(XmlElement labelElem)
		{
			int result = 0;

			foreach (XmlNode node in labelElem.ChildNodes)
			{
				if (node.Name != "CONTENT") continue;

				Pair<int, List<int>> oneLabelMultipliers = ReadOneLabelMultipliers(node);
				// For example, CONTENT elements with 3 and 5 FUSE children give 5 columns. The
				// shorter row keeps the columns' default empty CellData.
				result = Math.Max(result, oneLabelMultipliers.First);
			}

			return result;
		}

		protected override void ReadDataRow(XmlNode contentElem)
		{
			Pair<int, List<int>> oneLabelMultipliers = ReadOneLabelMultipliers(contentElem);

			ModuleLabel label = Result.Label as ModuleLabel;

			// Multipliers go in before base.ReadDataRow, in the same order as the FUSE elements.
			label.Factors.AppendFactors(oneLabelMultipliers.Second.ToArray());

			base.ReadDataRow (contentElem);
		}

		protected override void ReadData(XmlElement labelElem)
		{
			ModuleLabel label = Result.Label as ModuleLabel;
			// Clearing here, ahead of GetDataColumnCount and the per-row reads, leaves Factors
			// holding only what the CONTENT rows below add.
			label.Factors.Clear();

			base.ReadData (labelElem);
		}
		#endregion

		private Pair<int, List<int>> ReadOneLabelMultipliers(XmlNode contentNode)
		{
			int colCount = 0;
			List<int> factors = new List<int>();
			foreach (XmlNode node in contentNode.ChildNodes)
			{
				if (node.Name != (this as ILabelConverter).GetCellDataTagName()) continue;

				colCount++;
				// The multiplier is scaled by ten and truncated toward zero. "1.5" becomes 15 and
				// "0.25" becomes 2.
				factors.Add((int)(Convert.ToSingle(node["MULTIPLIER"].InnerText, this._ni) * 10.0f));
			}
			return new Pair<int,List<int>>(colCount, factors);
		}
	}
}
