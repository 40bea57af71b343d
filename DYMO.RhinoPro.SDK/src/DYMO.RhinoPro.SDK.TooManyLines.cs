/*
 * Reports a cell error when a cell's data has more lines than its label cell can show on the
 * device; shrink-to-fit cells are not checked, and there is no fix.
 */
namespace DYMO.RhinoPro.SDK {
    public class TooManyLinesRule : IValidationRule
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
            // Shrink-to-fit cells are not checked at all.
            if (vm.CellRenderParams.ShrinkToFit)
            {
                return null;
            }
            int lineCount = 0;
            // A cell with no data counts as zero lines, so it never fails.
            if (vm.CellData != null)
            {
                lineCount = vm.CellData.GetLineCount();
            }
            int maxDeviceLineCount = vm.DataLabelCell.GetMaxDeviceLineCount(vm.CellRenderParams);
            if (lineCount > maxDeviceLineCount)
            {
                string msg;
                // The message depends on the limit: a limit of 0 or 1 has its own text, while a
                // limit of 3 with 5 lines uses the general text with 3 formatted in.
                if (maxDeviceLineCount == 0)
                {
                    msg = string.Format(Properties.Resource.TooManyLines0);
                }
                else if (maxDeviceLineCount == 1)
                {
                    msg = string.Format(Properties.Resource.TooManyLines1);
                }
                else
                {
                    msg = string.Format(Properties.Resource.TooManyLines, maxDeviceLineCount);
                }
                return vm.CreateCellError(msg);
            }
            return null;
        }

        public override void Fix(ValidationManager vm)
        {
            // no fix, MUST modify design
        }
    }
}
