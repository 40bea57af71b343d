/*
 * Builds a barcode object from the barcode library with regular size, a white transparent
 * background, the given type and text, optional vertical orientation and a 5-point Arial font.
 */
using DYMO.Common;
using DYMOBarcodeLib;
using stdole;

namespace DYMO.RhinoPro.SDK
{
    class RenderUtils
    {
        public static DYMOBarcodeClass CreateBarcodeObj(BarcodeType barcodeType, string barcodeText, bool hasHumanReadable, bool isVertical)
        {
            DYMOBarcodeClass barcode = new DYMOBarcodeClass();
            barcode.BarcodeSize = DYMOBarcodeLib.BarcodeSize.Regular;
            barcode.BackColor = 0x00FFFFFF; //white
            barcode.IsTransparent = true;
            barcode.BarcodeType = barcodeType;
            barcode.BarcodeText = barcodeText;
            // The flag only chooses between human-readable text at the bottom and none; no other
            // position is offered.
            if (hasHumanReadable)
            {
                barcode.HumanReadablePosition = DYMOBarcodeLib.HRPosition.Bottom;
            }
            else
            {
                barcode.HumanReadablePosition = DYMOBarcodeLib.HRPosition.None;
            }
            barcode.Vertical = isVertical;

            IFontDisp font = new StdFontClass();
            font.Name = "Arial";
            font.Size = 5m;
            barcode.BarcodeFont = font;

            return barcode;
        }

    }
}
