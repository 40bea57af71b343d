/*
 * Supplies converter values for a SelfLaminatedLabel: element SELF_LAM, an empty cell data tag
 * name and WIDTH as the length tag name, with all writing inherited from OneCellLabelWriter.
 */
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class SelfLamLabelWriter : OneCellLabelWriter, ILabelConverter
    {
        public SelfLamLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label,
                                  LabelData data, MeasureUnits units, string labelPath, string templatePath)
            : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

        #region ILabelConverter Members

        public string GetLabelElementName()
        {
            return "SELF_LAM";
        }

        public Type GetLabelType()
        {
            return typeof(SelfLaminatedLabel);
        }

        public string GetCellDataTagName()
        {
            return "";
        }

        public string GetLengthTagName()
        {
            // Unlike the writers that use LENGTH, this one tags the length value as WIDTH.
            return "WIDTH";
        }

        #endregion
    }
}
