/*
 * Supplies converter values for a WrapVerticalLabel and swaps the length value for the cable
 * diameter, so the value under the DIAMETER tag comes from the label's CableDiameter.
 */
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class WrapVerticalLabelWriter : OneCellLabelWriter, ILabelConverter
    {
        public WrapVerticalLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName,
                                       LabelTemplate label, LabelData data, MeasureUnits units, string labelPath,
                                       string templatePath)
            : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

        #region ILabelConverter Members

        public string GetLabelElementName()
        {
            return "VERTICAL_WRAP";
        }

        public Type GetLabelType()
        {
            return typeof(WrapVerticalLabel);
        }

        public string GetCellDataTagName()
        {
            return "";
        }

        public string GetLengthTagName()
        {
            return "DIAMETER";
        }

        #endregion

        /// <summary>
        /// Replaces the base's length value with CableDiameter; label is expected to be a
        /// WrapVerticalLabel, as the result of the as-cast is used directly.
        /// </summary>
        protected override float GetLengthElemValue(LabelTemplate label)
        {
            return (label as WrapVerticalLabel).CableDiameter;
        }
    }
}
