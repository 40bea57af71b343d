/*
 * Label rule that allows barcodes only on 12 mm and 19 mm tape; for any other width, fixing
 * removes every barcode from each cell of the current label's row. The device and printer variants
 * share all logic and differ only in the mode they report.
 */
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK
{
    public abstract class WrongTapeWidthForBarcodeRule : IValidationRule
    {
		public override ValidationContext ValidationContext
		{
			get { return ValidationContext.Label; }
		}

		public override ValidationError Apply(ValidationManager vm)
		{
			// Tape width is checked first, so on a supported width the cells are never scanned.
			if (vm.LabelManager.LabelTemplate.TapeWidth == Common.TapeWidth.Tape12mm
				|| vm.LabelManager.LabelTemplate.TapeWidth == Common.TapeWidth.Tape19mm)
				return null;

			foreach (CellData c in vm.LabelManager.LabelData[vm.LabelIndex].ItemArray)
			{
				if (HasBarcode(c))
					return vm.CreateLabelError(string.Format(Resource.WrongTapeWidthForBarcode));
			}
			return null;
		}

		public override void Fix(ValidationManager vm)
		{
			// Apply runs first, so the row is left alone when there is no error.
			ValidationError error = Apply(vm);
			if (error == null) return;

			System.Data.DataRow row = vm.LabelManager.LabelData[vm.LabelIndex];

			for (int i = 0, cellCount = vm.LabelManager.LabelData.DataTable.Columns.Count;
				i < cellCount; ++i)
			{
				// Only cells that hold a barcode are replaced, each by a new CellData holding its
				// other items in their original order.
				if (HasBarcode(row[i] as CellData))
				{
					List<ICellDataItem> items = new List<ICellDataItem>();
					foreach (ICellDataItem item in (row[i] as CellData).Items)
					{
						if (!(item is CellDataBarcode))
							items.Add(item);
					}

					row[i] = new CellData(items);
				}
			}

		}

		private bool HasBarcode(CellData data)
		{
			foreach (ICellDataItem item in data.Items)
			{
				if (item is CellDataBarcode)
					return true;
			}
			return false;
		}
    }

	public class WrongTapeWidthForBarcodeDeviceRule : WrongTapeWidthForBarcodeRule
	{
		public override ValidationType ValidationMode
		{
			get
			{
				return ValidationType.Device;
			}
		}
	}

	public class WrongTapeWidthForBarcodePrinterRule : WrongTapeWidthForBarcodeRule
	{
		public override ValidationType ValidationMode
		{
			get
			{
				return ValidationType.Printer;
			}
		}
	}
}
