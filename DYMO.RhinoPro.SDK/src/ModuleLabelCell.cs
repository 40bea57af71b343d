/*
 * Specializes DataLabelCell with a fixed value of 8 for the minimum left and right text offsets
 * and for the cell length compensation.
 */
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class ModuleLabelCell : DataLabelCell
    {
        public override float MinLeftTextRectOffset
        {
            get { return 8f; }
        }

        public override float MinRightTextRectOffset
        {
            get { return 8f; }
        }

        public override float CellLengthCompensation
        {
            get { return 8f; }
        }

    }
}
