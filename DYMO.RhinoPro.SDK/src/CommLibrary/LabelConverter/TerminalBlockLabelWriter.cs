/*
 * Supplies the names used when a TerminalBlockLabel is written through MultiCellLabelWriter:
 * element TERMINAL_BLOCK, cell data tag TERMINAL, an empty length tag, and DISTANCE,
 * TERMINAL_COUNT and VERTICAL_LINES for cell length, cell count and separator.
 */
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class TerminalBlockLabelWriter : MultiCellLabelWriter, ILabelConverter, IMultiCellLabelConverter
    {
        public TerminalBlockLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label,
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
            return "TERMINAL_BLOCK";
        }

        public string GetCellDataTagName()
        {
            return "TERMINAL";
        }

        public Type GetLabelType()
        {
            return typeof(TerminalBlockLabel);
        }

        #endregion

        #region IMultiCellLabelConverter Members

        public string GetCellLengthTagName()
        {
            return "DISTANCE";
        }

        public string GetCellCountTagName()
        {
            // Because this name is non-empty, MultiCellLabelWriter writes the label's CellCount
            // under TERMINAL_COUNT.
            return "TERMINAL_COUNT";
        }

        public string GetSeparatorTagName()
        {
            // Likewise, a non-empty separator name makes the base write the HasCellSeparator flag.
            return "VERTICAL_LINES";
        }

        #endregion
    }
}
