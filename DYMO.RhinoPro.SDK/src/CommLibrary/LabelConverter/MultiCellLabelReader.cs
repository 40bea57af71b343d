/*
 * Base for readers of multi-cell labels. It reads the cell count, cell length and separator flag
 * from SETTINGS under names given by the concrete reader's IMultiCellLabelConverter. It also
 * copies the template's leader and trailer images into LeaderCell and TrailerCell. A subclass that
 * lacks that interface gets null from the cast and throws.
 */
using System;
using System.Xml;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	class MultiCellLabelReader : LabelReader
	{
		public MultiCellLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}

		protected override void ReadSpecificLabelProperties2(XmlElement settingsElem)
		{
			base.ReadSpecificLabelProperties2(settingsElem);

			MultiCellLabel label = Result.Label as MultiCellLabel;

			XmlNode node = settingsElem[(this as IMultiCellLabelConverter).GetCellCountTagName()];
			if (node != null)
			{
				label.CellCount = VC.AsInt32(node.InnerText);
			}

			node = settingsElem[(this as IMultiCellLabelConverter).GetCellLengthTagName()];
			if (node != null)
			{
				// The length is given in the file's units and converted to twips. _readUnits comes
				// from COMMON_SETTINGS, which Read processes first.
				label.CellLength = Tools.UnitsToTwips(Convert.ToSingle(node.InnerText, this._ni), _readUnits);
			}

			node = settingsElem[(this as IMultiCellLabelConverter).GetSeparatorTagName()];
			if (node != null)
			{
				label.HasCellSeparator = StringToBool(node.InnerText);
			}
		}

		/// <summary>
		/// Runs only when the chosen TAPESIZE element has MODELEADER. If there is no IMAGE_DATA,
		/// the leader graphic is left as it was.
		/// </summary>
		protected override void ReadTemplateLeaderCell(LabelTemplate label, XmlElement leaderElem)
		{
			XmlElement imageDataElem = leaderElem["IMAGE_DATA"];
			if (imageDataElem != null)
			{
				(label as MultiCellLabel).LeaderCell.Graphic = ReadTemplateGraphic(imageDataElem, label.IsVertical);
			}
		}

		protected override void ReadTemplateTrailerCell(LabelTemplate label, XmlElement trailerElem)
		{
			XmlElement imageDataElem = trailerElem["IMAGE_DATA"];
			if (imageDataElem != null)
			{
				(label as MultiCellLabel).TrailerCell.Graphic = ReadTemplateGraphic(imageDataElem, label.IsVertical);
			}
		}
	}
}
