/*
 * Declares what a label converter supplies: element and tag names and the label type, plus extra
 * tag names for multi-cell labels.
 */
using System;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    interface ILabelConverter
    {
        string GetLabelElementName();

        string GetCellDataTagName();

        string GetLengthTagName();

        Type GetLabelType();

    }

    interface IMultiCellLabelConverter
    {
        string GetCellLengthTagName();

        string GetCellCountTagName();
		
        string GetSeparatorTagName();
    }
}
