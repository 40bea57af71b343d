/*
 * Finds characters in a cell's text items that the device can't print, as judged by the
 * communication library adapter, and can strip them. Apply walks the items with a visitor that
 * gathers each unsupported character once and reports them all in one cell error. Fix runs Apply
 * first, then walks the items with a second visitor that copies barcodes, symbols and separators
 * unchanged and rebuilds each text item without the unsupported characters; the new list, in the
 * same order, replaces the cell in the label data.
 */
using System.Collections.Generic;
using DYMO.RhinoPro.SDK.CommLibrary;

namespace DYMO.RhinoPro.SDK {
    public class UnsupportedCharRule : IValidationRule
    {
        private class ValidationVisitor : ICellDataItemVisitor
        {
            private ValidationManager _vm;
            /// <summary>
            /// Distinct unsupported characters in order of first appearance; still empty means the
            /// text passed.
            /// </summary>
            internal string UnsupportedChars = "";

            internal ValidationVisitor(ValidationManager vm)
            {
                _vm = vm;
            }

            public void VisitText(CellDataText item)
            {
                string text = item.Text;
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    // The IndexOf test keeps duplicates out, e.g. text "aXbX" with X unsupported
                    // collects just "X".
                    if (!_vm.CommLibrary.IsCharacterSupported(c) && UnsupportedChars.IndexOf(c) < 0)
                    {
                        UnsupportedChars += c;
                    }
                }
            }

            /// <summary>
            /// Non-text items are not checked.
            /// </summary>
            public void VisitBarcode(CellDataBarcode item)
            {
            }

            public void VisitSymbol(CellDataSymbol item)
            {
            }

            public void VisitLineSeparator(CellDataLineSeparator item)
            {
            }
        }

        private class FixVisitor : ICellDataItemVisitor
        {
            private List<ICellDataItem> _newDataItems;
            private ValidationManager _vm;

            public List<ICellDataItem> NewDataItems
            {
                get { return _newDataItems; }
            }

            internal FixVisitor(ValidationManager vm)
            {
                _vm = vm;
                _newDataItems = new List<ICellDataItem>();
            }

            public void VisitText(CellDataText item)
            {
                // Each text item is replaced by a new one, even if nothing was removed.
                string text = CommLibraryAdapterHelper.RemoveUnsupportedChars(_vm.CommLibrary, item.Text);
                _newDataItems.Add(new CellDataText(text));
            }

            public void VisitBarcode(CellDataBarcode item)
            {
                _newDataItems.Add(item);
            }

            public void VisitSymbol(CellDataSymbol item)
            {
                _newDataItems.Add(item);
            }

            public void VisitLineSeparator(CellDataLineSeparator item)
            {
                _newDataItems.Add(item);
            }
        }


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
            ValidationVisitor visitor = new ValidationVisitor(vm);
            foreach (ICellDataItem item in vm.CellData.Items)
            {
                item.Visit(visitor);
            }
            if (visitor.UnsupportedChars != "")
            {
                return vm.CreateCellError(string.Format(Properties.Resource.UnsupportedChars, visitor.UnsupportedChars));
            }
            return null;
        }

        public override void Fix(ValidationManager vm)
        {
            if (Apply(vm) == null)
            {
                return;
            }
            FixVisitor visitor = new FixVisitor(vm);
            foreach (ICellDataItem item in vm.CellData.Items)
            {
                item.Visit(visitor);
            }

            // Written back through LabelData, since the CellData property has only a getter.
            vm.LabelManager.LabelData[vm.LabelIndex][vm.CellIndex] = new CellData(visitor.NewDataItems);
        }
    }
}
