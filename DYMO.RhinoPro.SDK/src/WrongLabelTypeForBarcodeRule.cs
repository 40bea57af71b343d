/*
 * Device-only label rule: barcodes are allowed only on the listed label template types, and on any
 * other type fixing strips every barcode from each cell of the current label's row.
 */
using System;
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK
{
    public class WrongLabelTypeForBarcodeRule : IValidationRule
    {
        private static List<Type> _supportedLabelTypes = new List<Type>(	new Type[]
        	{ typeof(GeneralLabel),
			typeof(FixedLabel),
			typeof(PatchPanelLabel),
			typeof(FlagLabel),
			typeof(WrapHorizontalLabel),
			typeof(ModuleLabel)
		}	);

		public override ValidationType ValidationMode
		{
			get { return ValidationType.Device; }
		}

		public override ValidationContext ValidationContext
		{
			get { return ValidationContext.Label; }
		}

		public override ValidationError Apply(ValidationManager vm)
		{
			Type t = vm.LabelManager.LabelTemplate.GetType();
			// Contains compares exact types, so a subclass of a listed type is not treated as
			// supported.
			if (_supportedLabelTypes.Contains(t)) return null;

			foreach (CellData c in vm.LabelManager.LabelData[vm.LabelIndex].ItemArray )
			{
				if (HasBarcode(c))
					return vm.CreateLabelError(string.Format(Resource.WrongLabelTypeForBarcode));
			}
			return null;
		}

		public override void Fix(ValidationManager vm)
		{
			ValidationError error = Apply(vm);
			if (error == null) return;

			System.Data.DataRow row = vm.LabelManager.LabelData[vm.LabelIndex];

			for (int i = 0, cellCount = vm.LabelManager.LabelData.DataTable.Columns.Count;
				i < cellCount; ++i)
			{
				// Each cell that holds a barcode is rebuilt from its non-barcode items in order;
				// for example, [text, barcode, symbol] becomes [text, symbol].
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

		/// <summary>
		/// Returns on the first barcode found; a cell with no items gives false.
		/// </summary>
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
}
