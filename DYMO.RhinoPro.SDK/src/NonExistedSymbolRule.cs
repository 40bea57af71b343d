/*
 * Finds cell items whose symbol table entry is null in the symbol manager and, when fixing,
 * rebuilds the cell without them. Two private visitors split the work: one only raises a flag, the
 * other copies each item it keeps into a new list in the original order. The printer and device
 * variants differ only in the mode they report.
 */
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK
{
    public abstract class NonExistedSymbolRule : IValidationRule
    {
		private class Visitor : ICellDataItemVisitor
		{
			private SymbolManager _sm;
			/// <summary>
			/// Set once and never cleared, so each Apply needs a fresh instance.
			/// </summary>
			public bool HasInvalidSymbols;

			public Visitor(SymbolManager sm)
			{
				_sm = sm;
			}

			#region ICellDataItemVisitor Members

			public void VisitText(CellDataText item)
			{
				// do nothing
			}

			public void VisitBarcode(CellDataBarcode item)
			{
				// do nothing
			}

			public void VisitSymbol(CellDataSymbol item)
			{
				if (_sm.Symbols[item.TableIndex] == null)
					HasInvalidSymbols = true;
			}

			public void VisitLineSeparator(CellDataLineSeparator item)
			{
				// do nothing
			}
			#endregion
		}

		private class FixVisitor : ICellDataItemVisitor
		{
			private SymbolManager _sm;
			private List<ICellDataItem> _newItems;
			internal List<ICellDataItem> NewItems
			{
				get { return _newItems; }
			}

			public FixVisitor(SymbolManager sm)
			{
				_sm = sm;
				_newItems = new List<ICellDataItem>();
			}

			#region ICellDataItemVisitor Members

			public void VisitText(CellDataText item)
			{
				_newItems.Add(item);
			}

			public void VisitBarcode(CellDataBarcode item)
			{
				_newItems.Add(item);
			}

			/// <summary>
			/// A symbol whose table entry is null is dropped; every other item passes through
			/// unchanged.
			/// </summary>
			public void VisitSymbol(CellDataSymbol item)
			{
				if (_sm.Symbols[item.TableIndex] != null)
					_newItems.Add(item);
			}

			public void VisitLineSeparator(CellDataLineSeparator item)
			{
				_newItems.Add(item);
			}
			#endregion
		}

		public override ValidationContext ValidationContext
		{
			get { return ValidationContext.Cell; }
		}

		public override ValidationError Apply(ValidationManager vm)
		{

			Visitor vis = new Visitor(vm.SymbolManager);
			foreach (ICellDataItem item in vm.CellData.Items)
			{
				item.Visit(vis);
				// Stops at the first missing symbol, since one is enough to report the error.
				if (vis.HasInvalidSymbols)
					break;
			}
			if (vis.HasInvalidSymbols)
				return vm.CreateCellError(Resource.InvalidSymbolInTheCell);
			return null;
		}

		public override void Fix(ValidationManager vm)
		{
			// Running Apply again leaves the cell untouched when every symbol resolves.
			ValidationError error = Apply(vm);
			if (error == null) return;

			FixVisitor vis = new FixVisitor(vm.SymbolManager);
			foreach (ICellDataItem item in vm.CellData.Items)
				item.Visit(vis);

			System.Data.DataRow row = vm.LabelManager.LabelData[vm.LabelIndex];
			// Replaces the cell value in the label's data row; for example, [text, missing symbol,
			// text] becomes [text, text].
			row[vm.CellIndex] = new CellData(vis.NewItems);

		}

	}

	public class NonExistedSymbolPrinterRule : NonExistedSymbolRule
	{
		public override ValidationType ValidationMode
		{
			get { return ValidationType.Printer; }
		}
	}

	public class NonExistedSymbolDeviceRule : NonExistedSymbolRule
	{
		public override ValidationType ValidationMode
		{
			get { return ValidationType.Device; }
		}
	}
}
