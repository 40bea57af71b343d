/*
 * Supplies converter values for a WrapHorizontalLabel: element HORIZONTAL_WRAP, LENGTH as the
 * length tag name and an empty cell data tag name, leaving every writing step to
 * OneCellLabelWriter without overrides.
 */
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class WrapHorizontalLabelWriter : OneCellLabelWriter, ILabelConverter
    {
        public WrapHorizontalLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName,
                                         LabelTemplate label, LabelData data, MeasureUnits units, string labelPath,
                                         string templatePath)
            : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

        #region ILabelConverter Members

        public string GetLabelElementName()
        {
            return "HORIZONTAL_WRAP";
        }

        public Type GetLabelType()
        {
            return typeof(WrapHorizontalLabel);
        }

        public string GetCellDataTagName()
        {
            return "";
        }

        public string GetLengthTagName()
        {
            // Uses the same length tag as the fixed and vertical writers; only the element name
            // and label type set this writer apart.
            return "LENGTH";
        }

        #endregion
    }
}
