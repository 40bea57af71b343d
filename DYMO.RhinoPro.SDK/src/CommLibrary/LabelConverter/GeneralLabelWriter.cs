/*
 * Supplies the converter values for a GeneralLabel: element name GENERAL and empty strings for
 * both the cell data and length tag names, with writing inherited from OneCellLabelWriter.
 */
using System;
using System.Xml;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class GeneralLabelWriter : OneCellLabelWriter, ILabelConverter
    {
        public GeneralLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label,
                                  LabelData data, MeasureUnits units, string labelPath, string templatePath)
            : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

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
            return "";
        }

        #endregion
        /// <summary>
        /// The empty override replaces the base implementation without calling it, so nothing is
        /// written at this step for a general label.
        /// </summary>
        protected override void WriteSpecificLabelProperties( XmlDocument doc, XmlElement parent, MeasureUnits units, LabelTemplate label )
        {
        }
    }
}
