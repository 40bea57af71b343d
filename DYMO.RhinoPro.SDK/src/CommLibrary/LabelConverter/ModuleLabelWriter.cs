/*
 * Writes ModuleLabel templates as MODULE_MARKING elements on top of MultiCellLabelWriter. Data
 * cells use the FUSE tag and each gets a MULTIPLIER from the label's Factors table, only columns
 * within a row's factor length are written, and each template cell's FixedLength is scaled by that
 * cell's smallest factor before the base writes it. The cell length goes under LENGTH, the
 * separator under VERTICAL_LINES, and the empty cell count tag keeps the base from writing a
 * count.
 */
using System;
using System.Xml;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class ModuleLabelWriter : MultiCellLabelWriter, ILabelConverter, IMultiCellLabelConverter
    {
        public ModuleLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label,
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
            return "MODULE_MARKING";
        }

        public string GetCellDataTagName()
        {
            return "FUSE";
        }

        public Type GetLabelType()
        {
            return typeof(ModuleLabel);
        }

        public string GetCellLengthTagName()
        {
            return "LENGTH";
        }

        public string GetCellCountTagName()
        {
            return "";
        }

        public string GetSeparatorTagName()
        {
            return "VERTICAL_LINES";
        }

        #endregion
        protected override void WriteSpecificLabelProperties2( XmlDocument doc, XmlElement parent, MeasureUnits units, LabelTemplate label )
        {
            // After the base's cell length and separator elements, PRINT_EMPTY_MODULES records the
            // label's PrintEmptyModules flag.
            base.WriteSpecificLabelProperties2( doc, parent, units, label );
            ModuleLabel mlabel = label as ModuleLabel;

            XmlElement printEmptyElem = CreateLabelElement( doc, "PRINT_EMPTY_MODULES" );
            printEmptyElem.InnerText = BoolToString( mlabel.PrintEmptyModules );
            parent.AppendChild( printEmptyElem );
        }

        protected override bool DoWriteDataCell( int rowIndex, int columnIndex )
        {
            ModuleLabel mlabel = _label as ModuleLabel;

            // A column is written only below that row's factor length, e.g. with FactorsLength[0]
            // of 3, columns 0 to 2 of row 0 are written and column 3 is skipped.
            return columnIndex < mlabel.Factors.FactorsLength[ rowIndex ];
        }

        protected override void WriteDataCell( XmlDocument doc, XmlElement cellElem, CellData data, int dataColumn, int rowIndex )
        {
            base.WriteDataCell( doc, cellElem, data, dataColumn, rowIndex );

            ModuleLabel mlabel = _label as ModuleLabel;
            XmlElement multiplierElem = CreateLabelElement( doc, "MULTIPLIER" );
            // Stored factors are divided by 10, so a stored 15 is written as 1.5.
            multiplierElem.InnerText = ( mlabel.Factors[ rowIndex, dataColumn ] / 10f ).ToString( _ni );
            cellElem.AppendChild( multiplierElem );
        }

        protected override void WriteTemplateDataCell( DataLabelCell cell, int repeatCount, XmlElement parent, XmlDocument doc )
        {
            ModuleLabel mlabel = _label as ModuleLabel;
            int cellIndex = mlabel.Cells.IndexOf( cell );
            int factor = mlabel.Factors.GetMinFactor( cellIndex );
            // Changes the cell's FixedLength in place before calling the base, so the scaled
            // length is already set when the base writes the cell.
            cell.FixedLength = mlabel.Factors.ApplyFactor( mlabel.CellLength, factor );

            base.WriteTemplateDataCell( cell, repeatCount, parent, doc );
        }
    }
}
