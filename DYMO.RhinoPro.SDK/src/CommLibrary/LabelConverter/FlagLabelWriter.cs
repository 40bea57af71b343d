/*
 * Writes FlagLabel templates through the LabelWriter base, naming the element FLAG and the length
 * tag LENGTH, and adds the flag's fixed cell length to the label's specific properties.
 */
using System;
using System.Xml;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class FlagLabelWriter : LabelWriter, ILabelConverter
    {
        public FlagLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label, LabelData data, MeasureUnits units, string labelPath, string templatePath) : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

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

        protected override void WriteSpecificLabelProperties2( XmlDocument doc, XmlElement parent, MeasureUnits units, LabelTemplate label )
        {
            // The base elements are appended first, so LENGTH follows them under the same parent;
            // label is expected to be a FlagLabel, as the result of the as-cast is used directly.
            base.WriteSpecificLabelProperties2( doc, parent, units, label );
            FlagLabel flagLabel = label as FlagLabel;

            XmlElement cellLengthElem = CreateLabelElement( doc, "LENGTH" );
            // FixedCellLength is held in twips and is converted to the requested MeasureUnits
            // before being formatted as text.
            cellLengthElem.InnerText = Tools.TwipsToUnits( flagLabel.FixedCellLength, units ).ToString( _ni );
            parent.AppendChild( cellLengthElem );
        }
    }
}
