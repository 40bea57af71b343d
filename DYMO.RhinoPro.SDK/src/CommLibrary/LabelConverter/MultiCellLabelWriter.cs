/*
 * Adds the shared multi-cell properties (cell length, separator flag and cell count) to the
 * specific label properties, taking the element names from the subclass's IMultiCellLabelConverter
 * methods.
 */
using System.Xml;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class MultiCellLabelWriter : LabelWriter
    {
        public MultiCellLabelWriter(TapeMetrics tapeMetrics, int resX, int resY, string labelName, LabelTemplate label, LabelData data, MeasureUnits units, string labelPath, string templatePath) : base(tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath)
        {
        }

        protected override void WriteSpecificLabelProperties2( XmlDocument doc, XmlElement parent, MeasureUnits units, LabelTemplate label )
        {
            base.WriteSpecificLabelProperties2( doc, parent, units, label );
            MultiCellLabel mlabel = label as MultiCellLabel;

            // The cast relies on the concrete subclass implementing IMultiCellLabelConverter;
            // CellLength is converted from twips to the target units.
            XmlElement cellLengthElem = CreateLabelElement( doc, ( this as IMultiCellLabelConverter ).GetCellLengthTagName( ) );
            cellLengthElem.InnerText = Tools.TwipsToUnits( mlabel.CellLength, units ).ToString( _ni );
            parent.AppendChild( cellLengthElem );

            // An empty tag name means the element is not written; ModuleLabelWriter returns an
            // empty cell count tag, so of the writers here only the patch panel and terminal block
            // writers write a count.
            if ( ( this as IMultiCellLabelConverter ).GetSeparatorTagName( ) != "" )
            {
                XmlElement emptyElem = CreateLabelElement( doc, ( this as IMultiCellLabelConverter ).GetSeparatorTagName( ) );
                emptyElem.InnerText = BoolToString( mlabel.HasCellSeparator );
                parent.AppendChild( emptyElem );
            }

            if ( ( this as IMultiCellLabelConverter ).GetCellCountTagName( ) != "" )
            {
                XmlElement cellCountElem = CreateLabelElement( doc, ( this as IMultiCellLabelConverter ).GetCellCountTagName( ) );
                cellCountElem.InnerText = mlabel.CellCount.ToString( );
                parent.AppendChild( cellCountElem );
            }
        }
    }
}
