/*
 * Computes the sizes of text, barcodes and symbols for labels drawn with the printer's built-in
 * device font, using measurements from RenderParams.DeviceMetrics and not GDI+ text layout.
 * Barcodes get a metric-derived length along one axis and a fixed 560 across the other, and the
 * two axes swap when the cell is vertical. Symbols are sized by whichever applies first: a
 * built-in symbol's character width, an image scaled to the line height, or a GDI+ measurement of
 * the symbol's own font family. All symbol widths are capped at 255 pixels before Tools.ToTwips
 * converts them at DeviceMetrics.ResX.
 */
using System.Drawing;
using DYMO.Common;
using System;

namespace DYMO.RhinoPro.SDK
{
    // Device metrics
    internal class DataLabelCellDeviceMetrics
        : DataLabelCellMetricsBase, IDataLabelCellMetrics
    {
        /// <summary>
        /// Static, so it is shared by every instance. It is created once from
        /// Resource.ScreenGraphics on the first font-family symbol measurement and reused after
        /// that.
        /// </summary>
        private static Graphics _graphic;

        public DataLabelCellDeviceMetrics(LabelCell.RenderParams renderParams)
            : base(renderParams)
        {
        }

        /// <summary>
        /// Sums the device width of each character separately, with no pairwise adjustment, so an
        /// empty string gives 0.
        /// </summary>
        public float GetTextWidth(string text)
        {
            float width = 0;
            foreach (char c in text) {
                width += RenderParams.DeviceMetrics.GetCharTwipsWidth(c, RenderParams.DeviceFont);
            }
            return width;
        }

        /// <summary>
        /// The text is ignored: any string, including an empty one, gets the single line height of
        /// the device font.
        /// </summary>
        public float GetTextHeight(string text)
        {
            return RenderParams.DeviceMetrics.GetLineTwipsHeight(
                    RenderParams.DeviceFont);
        }

        public SizeF GetTextSize(string text)
        {
            return new SizeF(GetTextWidth(text), GetTextHeight(text));
        }

        public float GetBarcodeWidth(string barcodeText, BarcodeType barcodeType)
        {
            // When vertical, the width is fixed and the barcode's metric length becomes the height
            // in GetBarcodeHeight.
            if (RenderParams.IsVertical)
            {
                return 560; // not correct for 24mm
            }
            return RenderParams.DeviceMetrics.GetBarcodeTwipsWidth(
                barcodeType, 
                barcodeText, 
                RenderParams.HasBarcodeHumanReadable);
        }

        public float GetBarcodeHeight(string barcodeText, BarcodeType barcodeType)
        {
            if (RenderParams.IsVertical)
            {
                return RenderParams.DeviceMetrics.GetBarcodeTwipsWidth(
                    barcodeType, 
                    barcodeText, 
                    RenderParams.HasBarcodeHumanReadable);
            }
            return 560; // not correct for 24mm
        }

        public SizeF GetBarcodeSize(string barcodeText, BarcodeType barcodeType)
        {
            return new SizeF(
                GetBarcodeWidth(barcodeText, barcodeType),
                GetBarcodeHeight(barcodeText, barcodeType));
        }

        /// <summary>
        /// The built-in test runs first, so a built-in symbol is measured as a character even if it
        /// also has an Image. A symbol matching no branch keeps width 0. Example: with a line
        /// height of 16 pixels and a 40x20 image, the width is 16 * 40 / 20 = 32 pixels plus the
        /// per-char style difference.
        /// </summary>
        public float GetSymbolWidth(Symbol symbol)
        {
             float width        = 0;
             float contentWidth = 0;

              if (SymbolManager.IsBuiltInSymbol(symbol.TableIndex)) {

                width = RenderParams.DeviceMetrics.GetCharPixelWidth(
                    symbol.Char, 
                    RenderParams.DeviceFont);
             }
             else if (symbol.Image != null) {

                 float height = RenderParams.DeviceMetrics.GetLinePixelHeight(
                     RenderParams.DeviceFont);

                 width = height * symbol.Image.Width / symbol.Image.Height;
                 contentWidth = RenderParams.DeviceMetrics.GetPerCharStyleDifferencePixels(
                     RenderParams.DeviceFont);
                 width += contentWidth;
             }
             else if (symbol.FontFamily != null) {

                 // The point size comes from the cell's GDI+ rendering font, and the style is the
                 // first one the family makes available.
                 var font = new Font(
                     symbol.FontFamily, 
                    DataLabelCell.GetRenderingFont(RenderParams).SizeInPoints,
                     Tools.GetFirstAvailableFontStyle(symbol.FontFamily));

                 if (_graphic == null) {
                     _graphic = Graphics.FromImage(Resource.ScreenGraphics);
                 }

                 // A zero layout size leaves MeasureString unconstrained, so the width is the
                 // string's natural single-line width.
                 width = _graphic.MeasureString(symbol.Char.ToString(), font,
                                                new Size(0, 0), Tools.GetStringFormat()).Width;

                 contentWidth = RenderParams.DeviceMetrics.GetPerCharStyleDifferencePixels(
                     RenderParams.DeviceFont);
                 width += contentWidth;
             }

             /*
              * For chars with width > 255 pixels
              * the contents of line will stretch outside of label.
              * We need this test. 
              */

             return Tools.ToTwips(Math.Min(255f, width), RenderParams.DeviceMetrics.ResX);
        }

        public float GetSymbolHeight(Symbol symbol)
        {
            // Every symbol is given the same height as a line of device-font text.
            return GetTextHeight("X");
        }

        public SizeF GetSymbolSize(Symbol symbol)
        {
            return new SizeF(GetSymbolWidth(symbol), GetSymbolHeight(symbol));
        }

        /// <summary>
        /// Device rendering uses no GDI+ font, so callers of this class get null.
        /// </summary>
        public Font GetRenderingFont()
        {
            return null;
        }

        /// <summary>
        /// Returns the device's per-line style difference for the current font.
        /// </summary>
        public float GetLineWidthCompensation()
        {
            return RenderParams.DeviceMetrics.GetPerLineStyleDifferenceTwips(RenderParams.DeviceFont);
        }
    }
}
