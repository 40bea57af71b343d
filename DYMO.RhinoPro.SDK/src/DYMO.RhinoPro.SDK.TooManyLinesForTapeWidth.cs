/*
 * Flags a cell whose line count exceeds the limit RhinoCommon derives from the tape width and
 * orientation; there is no fix.
 */
namespace DYMO.RhinoPro.SDK {
    public class TooManyLinesForTapeWidthRule : IValidationRule
    {
        public override ValidationType ValidationMode
        {
            get { return ValidationType.Device; }
        }

        public override ValidationContext ValidationContext
        {
            get { return ValidationContext.Cell; }
        }

        public override ValidationError Apply(ValidationManager vm)
        {
            // Cells without data and templates of type WrapVerticalLabel are skipped.
            if (vm.CellData == null || vm.LabelManager.LabelTemplate is WrapVerticalLabel)
            {
                return null;
            }
            int lineCount = vm.CellData.GetLineCount();
            int maxDeviceLineCount =
                RhinoCommon.GetMaxDeviceLineCount(vm.CellRenderParams.TapeWidth, vm.CellRenderParams.IsVertical);
            if (lineCount > maxDeviceLineCount)
            {
                // A limit of 1 gets its own text; any other limit, including 0, is formatted into
                // the general text, e.g. 2 allowed with 3 lines reports 2.
                if (maxDeviceLineCount == 1)
                {
                    return vm.CreateCellError(string.Format(Properties.Resource.TooManyLinesForTapeWidth1));
                }
                return vm.CreateCellError(string.Format(Properties.Resource.TooManyLinesForTapeWidth,
                                                        maxDeviceLineCount));
            }
            return null;
        }

        public override void Fix(ValidationManager vm)
        {
            // no fix, MUST modify design
        }
    }
}
