/*
 * Reads a FLAG element into a FlagLabel. It also reads SETTINGS/LENGTH itself, because it derives
 * straight from LabelReader and not from OneCellLabelReader.
 */
using System;
using System.Xml;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class FlagLabelReader : LabelReader, ILabelConverter
	{
		public FlagLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}
		#region ILabelConverter Members

		public string GetLengthTagName()
		{
			return "LENGTH";
		}

		public string GetLabelElementName()
		{
			return "FLAG";
		}

		public string GetCellDataTagName()
		{
			return "";
		}

		public Type GetLabelType()
		{
			return typeof(FlagLabel);
		}

		#endregion

		protected override void ReadSpecificLabelProperties2(XmlElement settingsElem)
		{
			base.ReadSpecificLabelProperties2(settingsElem);

			FlagLabel label = Result.Label as FlagLabel;

			XmlNode node = settingsElem["LENGTH"];
			if (node != null)
			{
				// The value is parsed with _ni, whose decimal separator is '.', so "12.5" parses
				// the same in any culture. _readUnits is already set because Read handles
				// COMMON_SETTINGS before the label element.
				label.FixedCellLength = Tools.UnitsToTwips(Convert.ToSingle(node.InnerText, this._ni), _readUnits);
			}
		}
	}
}
