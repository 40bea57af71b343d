/*
 * Device-only cell rule that allows at most one barcode per cell; fixing keeps the first barcode
 * and drops the rest.
 */
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK
{
    public class TooManyBarcodesInCellRule : IValidationRule
    {
		private const int MaxBarcodeCount = 1;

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
			int count = 0;
			foreach (ICellDataItem item in vm.CellData.Items)
			{
				if ( item is CellDataBarcode )
					++count;
			}
			if (count > MaxBarcodeCount)
				return vm.CreateCellError(string.Format(Resource.TooManyBarcodesInCell));
			return null;
		}

		public override void Fix(ValidationManager vm)
		{
			ValidationError error = Apply(vm);
			if (error == null) return;

			int count = 0;
			List<ICellDataItem> items = new List<ICellDataItem>();
			foreach (ICellDataItem item in vm.CellData.Items)
			{
				if (!(item is CellDataBarcode))
				{
					items.Add(item);
					continue;
				}
				// count also rises for dropped barcodes, so only the first one is kept: [text,
				// bc1, text, bc2] becomes [text, bc1, text].
				if (count < MaxBarcodeCount)
					items.Add(item);
				count++;
			}

			// Non-barcode items keep their order, and the new CellData replaces the cell in the
			// current label's row.
			vm.LabelManager.LabelData[vm.LabelIndex][vm.CellIndex] = new CellData(items);

		}
	}

}
