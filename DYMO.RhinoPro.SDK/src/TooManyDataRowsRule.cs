/*
 * Device-only file rule that caps the data table at 199 rows; fixing trims rows from the end.
 */
namespace DYMO.RhinoPro.SDK
{
    public class TooManyDataRowsRule : IValidationRule
    {
		private const int MaxRowCount = 199;

		public override ValidationType ValidationMode
		{
			get { return ValidationType.Device; }
		}

		public override ValidationContext ValidationContext
		{
			get { return ValidationContext.File; }
		}

		public override ValidationError Apply(ValidationManager vm)
		{
			if (vm.LabelManager.LabelData.RowsCount > MaxRowCount)
				return vm.CreateCellError(string.Format(Resource.TooManyDataRows, MaxRowCount));
			return null;
		}

		public override void Fix(ValidationManager vm)
		{
			while (vm.LabelManager.LabelData.RowsCount > MaxRowCount)
			{
				// Removes the last row on each pass; for example, 205 rows lose the six at indexes
				// 199 to 204.
				vm.LabelManager.LabelData.DataTable.Rows.RemoveAt(vm.LabelManager.LabelData.RowsCount - 1);
			}
		}

	}

}
