/*
 * Adds the length element to a single-cell label's SETTINGS. A fixed length is converted from
 * twips to the chosen units and written with "." as decimal separator; otherwise "auto" is
 * written. The element name comes from ILabelConverter.
 */
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal abstract class OneCellLabelWriter : LabelWriter
    {
        protected OneCellLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, 
            string labelName, LabelTemplate label, LabelData data, 
            MeasureUnits units, string labelPath, string templatePath) : 
            base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

        protected override void WriteSpecificLabelProperties2(System.Xml.XmlDocument doc, 
            System.Xml.XmlElement parent, MeasureUnits units, LabelTemplate label)
        {
            base.WriteSpecificLabelProperties2(doc, parent, units, label);

            OneCellLabel ocLabel = label as OneCellLabel;

            System.Xml.XmlElement lengthElem = CreateLabelElement(doc, ((ILabelConverter)this).GetLengthTagName());
            // The label must be a OneCellLabel: for any other type the as-cast gives null and this
            // line throws.
            if (ocLabel.HasFixedLength)
                lengthElem.InnerText = Tools.TwipsToUnits(GetLengthElemValue(label), units).ToString(_ni);
            else
                lengthElem.InnerText = "auto";
            parent.AppendChild(lengthElem);
        }

        /// <summary>
        /// Default length source. Derived writers may override it to supply a different twips
        /// value.
        /// </summary>
        protected virtual float GetLengthElemValue(LabelTemplate label)
        {
            return ((OneCellLabel)label).FixedLabelLength;
        }
    }
}
