/*
 * Supplies the fixed values a label converter asks for when writing a FixedLabel: the element name
 * FIXED_LENGTH, the FixedLabel type, an empty cell data tag name and LENGTH as the length tag
 * name. All writing itself is inherited from OneCellLabelWriter, which receives every constructor
 * argument unchanged.
 */
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class FixedLabelWriter : OneCellLabelWriter, ILabelConverter
    {
        public FixedLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label,
                                LabelData data, MeasureUnits units, string labelPath, string templatePath)
            : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

        #region ILabelConverter Members

        public string GetLabelElementName()
        {
            return "FIXED_LENGTH";
        }

        public Type GetLabelType()
        {
            return typeof(FixedLabel);
        }

        public string GetCellDataTagName()
        {
            return "";
        }

        public string GetLengthTagName()
        {
            return "LENGTH";
        }

        #endregion
    }
}
