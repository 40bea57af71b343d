/*
 * Measures text, barcodes and symbols for GDI+ rendering, converting pixel results from
 * MeasureString or barcode draw sizes into twips with Tools.ToTwips at the relevant Graphics DPI.
 * The rendering font is resolved once in the constructor and then reused for every measurement, so
 * one instance serves one set of RenderParams. Text is measured on RenderParams.G, while barcode
 * draw sizes use RenderParams.LayoutG. When RenderParams.IsDeviceMode is set, symbol widths are
 * capped at 255 pixels.
 */
using System.Drawing;
using System;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    // Printer metrics
    internal class DataLabelCellPrinterMetrics
        : DataLabelCellMetricsBase, IDataLabelCellMetrics
    {
        /// <summary>
        /// Set only in the constructor. The same instance is returned by RenderingFont and
        /// GetRenderingFont, so callers share it.
        /// </summary>
        private Font _renderingFont;

        public Font RenderingFont
        {
            get { return _renderingFont; }
        }

        public DataLabelCellPrinterMetrics(LabelCell.RenderParams renderParams)
            : base(renderParams)
        {
            _renderingFont = DataLabelCell.GetRenderingFont(renderParams);
        }

        /// <summary>
        /// Measures the whole string in one MeasureString call and converts the result at the
        /// horizontal DPI of RenderParams.G.
        /// </summary>
        public float GetTextWidth(string text)
        {
            return Tools.ToTwips(RenderParams.G.MeasureString(
               text, RenderingFont, new Size(0, 0), Tools.GetStringFormat()).Width, RenderParams.G.DpiX);
        }

        /// <summary>
        /// The text argument is ignored. Measuring "X" gives every line the same height whatever
        /// its content, including an empty string.
        /// </summary>
        public float GetTextHeight(string text)
        {
            return Tools.ToTwips(RenderParams.G.MeasureString(
                "X", RenderingFont, new Size(0, 0), Tools.GetStringFormat()).Height, RenderParams.G.DpiY);
        }

        public SizeF GetTextSize(string text)
        {
            return new SizeF(GetTextWidth(text), GetTextHeight(text));
        }

        public float GetBarcodeWidth(string barcodeText, BarcodeType barcodeType)
        {
            // Each call builds a new barcode object through GetBarcodeSize, so asking for both
            // width and height builds it twice.
            return GetBarcodeSize(barcodeText, barcodeType).Width;
        }

        public float GetBarcodeHeight(string barcodeText, BarcodeType barcodeType)
        {
            return GetBarcodeSize(barcodeText, barcodeType).Height;
        }

        public SizeF GetBarcodeSize(string barcodeText, BarcodeType barcodeType)
        {
            // The barcode object itself takes account of orientation and human-readable text, so
            // the draw size already reflects them.
            var barcode = RenderUtils.CreateBarcodeObj(barcodeType, barcodeText,
                RenderParams.HasBarcodeHumanReadable, RenderParams.IsVertical);

            int actualDrawWidthPx, actualDrawHeightPx;
            var g = RenderParams.LayoutG;
            // The draw size is in pixels at LayoutG's DPI, truncated to int, not at the DPI of
            // RenderParams.G.
            barcode.GetDrawSize((int)g.DpiX, (int)g.DpiY, out actualDrawWidthPx, out actualDrawHeightPx);

            // Add one char height. Need for HRT 
            float width = Tools.ToTwips(actualDrawWidthPx, RenderParams.IsVertical ? g.DpiY : g.DpiX) 
                          + 320;

            g.MeasureString("W", RenderingFont, new Size(0, 0), Tools.GetStringFormat());

            // The cross-axis size is fixed, whatever the barcode content.
            float height = 560;

            // Example: if the converted length plus 320 comes to 1320, a horizontal cell gets
            // (1320, 560) and a vertical one gets (560, 1320).
            if (RenderParams.IsVertical)
            {
                return new SizeF(height, width);
            }
            return new SizeF(width, height);
        }

        /// <summary>
        /// An Image takes precedence over FontFamily, and a symbol with neither measures 0.
        /// </summary>
        public float GetSymbolWidth(Symbol symbol)
        {
            float width;
            if (symbol.Image != null)
            {
                float symbolHeight = GetTextHeight("X");
                if (RenderParams.IsDeviceMode)
                {
                    // The cap of 255 pixels is converted to twips at LayoutG.DpiX and compared
                    // with a width that is already in twips, scaled from the text height by the
                    // image's aspect ratio.
                    return Math.Min(Tools.ToTwips(255f, RenderParams.LayoutG.DpiX),
                        symbolHeight * symbol.Image.Width / symbol.Image.Height);
                }
                else
                {
                    return symbolHeight * symbol.Image.Width / symbol.Image.Height;
                }
            }
            else if (symbol.FontFamily != null)
            {
                // The derived font is disposed as soon as the measurement is done.
                using (Font symbolFont = CreateSymbolFont(symbol, RenderingFont))
                {
                    if (RenderParams.IsDeviceMode)
                    {
                        // Here the cap applies to the pixel width before conversion, whereas the
                        // image branch caps after conversion.
                        width = Tools.ToTwips(Math.Min(255, 
                            RenderParams.G.MeasureString(symbol.Char.ToString(), symbolFont, 
                            new Size(0, 0), Tools.GetStringFormat()).Width), RenderParams.G.DpiX);
                    }
                    else
                    {
                        width = Tools.ToTwips(
                            RenderParams.G.MeasureString(symbol.Char.ToString(), symbolFont, 
                            new Size(0, 0), Tools.GetStringFormat()).Width, RenderParams.G.DpiX);
                    }
                }
            }
            else
            {
                return 0;
            }
            return width;
        }

        /// <summary>
        /// Built-in symbols inherit the base font's style, and other symbols use Regular. If either
        /// constructor throws, for example because the family lacks that style, the font falls back
        /// to the family's first available style at the same size.
        /// </summary>
        private Font CreateSymbolFont(Symbol symbol, Font baseFont)
        {
            try
            {
                if (SymbolManager.IsBuiltInSymbol(symbol.TableIndex))
                {
                    return new Font(symbol.FontFamily, baseFont.SizeInPoints, baseFont.Style);
                }
                else
                {
                    return new Font(symbol.FontFamily, baseFont.SizeInPoints, FontStyle.Regular);
                }
            }
            catch (Exception)
            {
                return new Font(
                    symbol.FontFamily, baseFont.SizeInPoints, 
                    Tools.GetFirstAvailableFontStyle(symbol.FontFamily));
            }
        }

        public float GetSymbolHeight(Symbol symbol)
        {
            return GetTextHeight("X");
        }

        public SizeF GetSymbolSize(Symbol symbol)
        {
            return new SizeF(GetSymbolWidth(symbol), GetSymbolHeight(symbol));
        }

        public Font GetRenderingFont()
        {
            return _renderingFont;
        }

        /// <summary>
        /// Printer mode applies no per-line width adjustment, unlike the device metrics class.
        /// </summary>
        public float GetLineWidthCompensation()
        {
            return 0;
        }
    }
}
