/*
 * Supplies the names used when a PatchPanelLabel is written through MultiCellLabelWriter: the
 * PATCH_PANEL element, PORT as the cell data tag, an empty length tag, and DISTANCE, PORT_COUNT
 * and VERTICAL_LINES for cell length, cell count and separator.
 */
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class PatchPanelLabelWriter : MultiCellLabelWriter, ILabelConverter, IMultiCellLabelConverter
    {
        public PatchPanelLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label,
                                     LabelData data, MeasureUnits units, string labelPath, string templatePath)
            : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

        #region ILabelConverter Members

        public string GetLengthTagName()
        {
            return "";
        }

        public string GetLabelElementName()
        {
            return "PATCH_PANEL";
        }

        public string GetCellDataTagName()
        {
            return "PORT";
        }

        public Type GetLabelType()
        {
            return typeof(PatchPanelLabel);
        }

        #endregion

        #region IMultiCellLabelConverter Members

        /// <summary>
        /// The label's cell length is written under DISTANCE rather than LENGTH.
        /// </summary>
        public string GetCellLengthTagName()
        {
            return "DISTANCE";
        }

        /// <summary>
        /// A non-empty name here makes MultiCellLabelWriter write the label's CellCount under
        /// PORT_COUNT.
        /// </summary>
        public string GetCellCountTagName()
        {
            return "PORT_COUNT";
        }

        public string GetSeparatorTagName()
        {
            return "VERTICAL_LINES";
        }

        #endregion
    }
}
