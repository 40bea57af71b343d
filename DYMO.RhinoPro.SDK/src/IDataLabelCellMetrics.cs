/*
 * Measuring contract for cell content: width, height or both for text, barcodes and symbols, plus
 * the font used for rendering and a line-width compensation value.
 */
using System.Drawing;

namespace DYMO.RhinoPro.SDK
{
    interface IDataLabelCellMetrics
    {
        float GetTextWidth(string text);

        float GetTextHeight(string text);

        SizeF GetTextSize(string text);

        float GetBarcodeWidth(string barcodeText, DYMO.Common.BarcodeType barcodeType);

        float GetBarcodeHeight(string barcodeText, DYMO.Common.BarcodeType barcodeType);

        SizeF GetBarcodeSize(string barcodeText, DYMO.Common.BarcodeType barcodeType);

        float GetSymbolWidth(Symbol symbol);

        float GetSymbolHeight(Symbol symbol);

        SizeF GetSymbolSize(Symbol symbol);

        Font GetRenderingFont();

        float GetLineWidthCompensation();
    }
}
