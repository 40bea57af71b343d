/*
 * Double-dispatch callbacks, one for each cell item kind: text, barcode, symbol and line
 * separator.
 */
namespace DYMO.RhinoPro.SDK
{
    public interface ICellDataItemVisitor
    {
        void VisitText(CellDataText item);
		
        void VisitBarcode(CellDataBarcode item);
		
        void VisitSymbol(CellDataSymbol item);
		
        void VisitLineSeparator(CellDataLineSeparator item);
	}
}
