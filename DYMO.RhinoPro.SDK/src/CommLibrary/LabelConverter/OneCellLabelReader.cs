/*
 * Base for single-cell label readers. It reads the length setting named by the concrete reader.
 * "auto" clears HasFixedLength. A number is converted to twips and passed to SetLengthElemValue.
 */
using System;
using System.Xml;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	abstract class OneCellLabelReader : LabelReader
	{
		protected OneCellLabelReader(string labelPath, string templatePath, float resX, float resY) : base(labelPath, templatePath, resX, resY)
		{}

		protected override void ReadSpecificLabelProperties2(XmlElement settingsElem)
		{
			base.ReadSpecificLabelProperties2(settingsElem);

			OneCellLabel label = Result.Label as OneCellLabel;

			XmlNode node = settingsElem[(this as ILabelConverter).GetLengthTagName()];
			if (node != null)
			{
				if (node.InnerText == "auto")
					label.HasFixedLength = false;
				else
				{
					label.HasFixedLength = true;
					SetLengthElemValue(Tools.UnitsToTwips(Convert.ToSingle(node.InnerText, this._ni), _readUnits));
				}
			}
		}

		/// <summary>
		/// Stores the length as FixedLabelLength by default. WrapVerticalLabelReader redirects it
		/// to CableDiameter.
		/// </summary>
		protected virtual void SetLengthElemValue(float value)
		{
			OneCellLabel label = Result.Label as OneCellLabel;
			label.FixedLabelLength = value;
		}
	}
}
