/*
 * Supplies converter values for a VerticalLabel: element VERTICAL, LENGTH as the length tag name
 * and an empty cell data tag name. Nothing is overridden, so the label is written exactly as
 * OneCellLabelWriter writes any one-cell label with these names.
 */
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class VerticalLabelWriter : OneCellLabelWriter, ILabelConverter
    {
        public VerticalLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label,
                                   LabelData data, MeasureUnits units, string labelPath, string templatePath)
            : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

        #region ILabelConverter Members

        public string GetLabelElementName()
        {
            return "VERTICAL";
        }

        public Type GetLabelType()
        {
            return typeof(VerticalLabel);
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
