/*
 * Flags a cell that holds a barcode together with more than two lines, and can repair it. Fix runs
 * Apply first so a passing cell is left untouched, then finds the first line holding a barcode: a
 * barcode on one of the first two lines keeps just those two lines, otherwise every barcode item
 * is dropped. The rebuilt item list replaces the cell in the label data.
 */
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK {
    public class TooManyLinesForBarcodeRule : IValidationRule
    {
        /// <summary>
        /// Largest line count a cell with a barcode may have.
        /// </summary>
        private const int MaxNumberOfLines = 2;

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
            // Both conditions must hold: three lines without a barcode, or a barcode on two lines,
            // pass.
            if ((vm.CellData.GetLineCount() > MaxNumberOfLines) &&
                HasBarcode(vm.CellData))
            {
                return vm.CreateCellError(string.Format(Properties.Resource.TooManyLinesForBarcode));
            }
            else
            {
                return null;
            }
        }

        public override void Fix(ValidationManager vm)
        {
            if(Apply(vm)== null)
            {
                return;
            }

            List<ICellDataItem> newList = new List<ICellDataItem>();
            CellData data = vm.CellData;

            int b = GetBarcodeLine(data);
            if(b < MaxNumberOfLines)
            {

                for( int i=0; i<MaxNumberOfLines; ++i)
                {
                    newList.AddRange(data.GetLine(i));
                    //separator
                    if( i < MaxNumberOfLines-1)
                    {
                        newList.Add(new CellDataLineSeparator());
                    }
                }
            }
            else
            {
                //remove barcode
                foreach(ICellDataItem i in data.Items)
                {
                    // Separators and all other items are kept; only barcode items go, so the cell
                    // passes afterwards.
                    if( !(i is CellDataBarcode) )
                    {
                        newList.Add(i);
                    }
                }

            }

            vm.LabelManager.LabelData[vm.LabelIndex][vm.CellIndex] = new CellData(newList);
        }


        private int GetBarcodeLine(CellData data)
        {
            int lc = data.GetLineCount();
            for (int i = 0; i < lc; ++i)
            {
                List<ICellDataItem> ldi = data.GetLine(i);
                foreach (ICellDataItem cdi in ldi)
                {
                    if (cdi is CellDataBarcode)
                    {
                        return i;
                    }
                }
            }
            // With no barcode it returns the line count, which sends Fix down the barcode-removal
            // branch.
            return lc;
        }
        private bool HasBarcode(CellData data)
        {
            foreach (ICellDataItem cdi in data.Items)
            {
                if (cdi is CellDataBarcode)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
