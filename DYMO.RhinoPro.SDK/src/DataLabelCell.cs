/*
 * Measures and draws one label cell made of data items (text, barcodes, symbols, line separators)
 * with optional graphics on its left, top, right and bottom edges. Render and GetCellLength follow
 * the same path: check whether the cell is shown, possibly rewrite CellData for italic fonts, then
 * run a DataLabelCellLayoutManager whose rectangles drive every later drawing step. Nested
 * visitors walk the data items: one draws them, one checks whether they can use the big device
 * font, and one appends trailing spaces. The four graphics are saved to and loaded from a
 * TDictionary under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DYMO.Common;
using DYMO.RhinoPro.SDK.CommLibrary;
using DYMOBarcodeLib;

namespace DYMO.RhinoPro.SDK {

	/// <summary>
	/// Cell whose content is a CellData item list plus four edge graphics; the virtual members give
	/// defaults (no repetition, zero offsets) that derived cells can override.
	/// </summary>
	public class DataLabelCell : LabelCell {

		/// <summary>
		/// Keys under which each edge graphic's sub-dictionary is stored; SaveToDict and
		/// LoadFromDict must use the same key for each slot.
		/// </summary>
		const string LeftGraphicKey = "LeftImage";
		const string TopGraphicKey = "TopImage";
		const string RightGraphicKey = "RightImage";
		const string BottomGraphicKey = "BottomImage";

		CellData _cellData;
		/// <summary>
		/// The constructor fills every graphic slot with an empty GraphicInfo, so HasGraphics and
		/// ClearAllGraphics can read .Image without null checks.
		/// </summary>
		GraphicInfo _leftGraphic;
		GraphicInfo _rightGraphic;
		GraphicInfo _topGraphic;
		GraphicInfo _bottomGraphic;

		public virtual CellData CellData {
			get { return _cellData; }
			set { _cellData = value; }
		}

		/// <summary>
		/// When true, AdjustCellData returns the data unchanged, so no trailing spaces are added
		/// for italic fonts.
		/// </summary>
		internal virtual bool UseVerticalLineLayout {
			get { return false; }
		}

		public bool IsRenderedForEmptyData {
			get { return _isRenderedForEmptyData; }
			set { _isRenderedForEmptyData = value; }
		}

		/// <summary>
		/// True if any of the four slots holds an image; with this true, ShouldRenderCell shows the
		/// cell even when it has no data.
		/// </summary>
		public override bool HasGraphics {
			get { return LeftGraphic.Image != null || TopGraphic.Image != null || RightGraphic.Image != null || BottomGraphic.Image != null; }
		}

		public virtual GraphicInfo LeftGraphic { get { return _leftGraphic; } set { _leftGraphic = value; } }
		public virtual GraphicInfo RightGraphic { get { return _rightGraphic; } set { _rightGraphic = value; }  }
		public virtual GraphicInfo TopGraphic { get { return _topGraphic; } set { _topGraphic = value; }  }
		public virtual GraphicInfo BottomGraphic { get { return _bottomGraphic; } set { _bottomGraphic = value; }  }

		/// <summary>
		/// Only slots holding an image are reset; a slot with no image but a stored size keeps that
		/// size.
		/// </summary>
		public virtual void ClearAllGraphics() {
			if (_leftGraphic.Image != null) {
				_leftGraphic = new GraphicInfo();
			}
			if (_topGraphic.Image != null) {
				_topGraphic = new GraphicInfo();
			}
			if (_rightGraphic.Image != null) {
				_rightGraphic = new GraphicInfo();
			}
			if (_bottomGraphic.Image != null) {
				_bottomGraphic = new GraphicInfo();
			}
		}

		/// <summary>
		/// Gets whether the cell has a data repetition area.
		/// </summary>
		public virtual bool HasDataRepetition { get { return false; } }

		/// <summary>
		/// Gets the minimum number of repeated data sequences for the
		/// specified render parameters.
		/// The data repetition area size is evaluated by the number of the repeated
		/// sequences and labe width, printer resolution, the font size, etc.
		/// </summary>
		/// <param name="p">The render parameters.</param>
		/// <returns>The number of the data repetitions.</returns>
		public virtual int GetMinDataRepetitionCount(RenderParams p) { return 1; }

		/// <summary>
		/// Gets the maximum number of repeated data sequences for the
		/// specified render parameters.
		/// The data repetition area size is evaluated by the number of the repeated
		/// sequences and labe width, printer resolution, the font size, etc.
		/// </summary>
		/// <param name="p">The render parameters.</param>
		/// <returns>The number of the data repetitions.</returns>
		public virtual int GetMaxDataRepetitionCount(RenderParams p) { return 1; }

		/// <summary>
		/// Defaults to true, so a cell with empty or null data still renders and takes length
		/// unless this is cleared.
		/// </summary>
		bool _isRenderedForEmptyData = true;

		public virtual float MinLeftTextRectOffset { get { return 0f; } }
		public virtual float MinTopTextRectOffset { get { return 0f; } }
		public virtual float MinRightTextRectOffset { get { return 0f; } }
		public virtual float MinBottomTextRectOffset { get { return 0f; } }
		public virtual float CellLengthCompensation { get { return 0f; } }

		public DataLabelCell() {
			_leftGraphic = new GraphicInfo();
			_topGraphic = new GraphicInfo();
			_rightGraphic = new GraphicInfo();
			_bottomGraphic = new GraphicInfo();
		}

        public override void Render(RenderParams p)
        {
            // A hidden cell draws nothing at all, borders included; GetCellLength gives 0 for it
            // under the same check.
            if (!ShouldRenderCell())
            {
                return;
            }

            if (CellData != null)
            {
                // The adjusted data is stored back into CellData, so the layout manager below sees
                // the trailing spaces. Running it again is harmless: text that already ends in a
                // space is kept as it is, and a symbol that already has a space after it is no
                // longer last on its line.
                CellData = AdjustCellData(CellData, p);
            }

            var lm = new DataLabelCellLayoutManager(this, p);
            lm.DoLayout();

            // Borders get the cell's length along the tape, which is its height when vertical and
            // its width otherwise.
            if (p.IsVertical)
            {
                RenderBorders(p, lm.CellInfo.Height);
            }
            else
            {
                RenderBorders(p, lm.CellInfo.Width);
            }

            // Drawing order matters: graphics, then data and box, then the translucent selection
            // fill laid over everything.
            RenderGraphics(p, lm);
            RenderData(p, lm);
            RenderSelection(p, lm);
        }

        private bool ShouldRenderCell()
        {
            // A fixed length of zero hides the cell before any other check.
            if (HasFixedLength && FixedLength == 0f)
            {
                return false;
            }

            // Graphics alone are enough to show a cell; otherwise it needs non-empty data unless
            // IsRenderedForEmptyData is set.
            if (IsRenderedForEmptyData || HasGraphics)
            {
                return true;
            }

            if (CellData == null)
            {
                return false;
            }

            if (CellData.IsEmpty)
            {
                return false;
            }

            return true;
        }

        private void RenderSelection(RenderParams p, DataLabelCellLayoutManager lm)
        {
            // The highlight appears only in on-screen preview of a selected cell, never in printed
            // output.
            if (!p.IsSelected)
            {
                return;
            }

            if (p.IsPrinting)
            {
                return;
            }

            // Alpha 48 of 255 gives a faint tint of the system highlight colour, so the content
            // stays readable under it.
            using (Brush brush = new SolidBrush(Color.FromArgb(48, Color.FromKnownColor(KnownColor.Highlight))))
            {
                if (p.IsVertical)
                {
                    // The fill covers the full printable width across the tape and the cell's
                    // length along it; only the axis swaps between vertical and horizontal.
                    p.G.FillRectangle(brush, new RectangleF(0, 0, p.TapeMetrics.PrintableWidth, lm.CellInfo.Height).ToPixels(p.G.DpiX, p.G.DpiY));
                }
                else
                {
                    p.G.FillRectangle(brush, new RectangleF(0, 0, lm.CellInfo.Width, p.TapeMetrics.PrintableWidth).ToPixels(p.G.DpiX, p.G.DpiY));
                }
            }
        }

		protected void RenderData(RenderParams p, DataLabelCellLayoutManager lm) {
			// With no data, neither text nor box is drawn.
			if (CellData == null) {
				return;
			}

			RenderData2(lm);
			RenderBox(lm);
		}

		protected virtual void RenderBox(DataLabelCellLayoutManager lm) {
			if (!lm.RenderParams.HasBox) {
				return;
			}

			RenderParams p = lm.RenderParams;

			// Clipping to the cell rectangle without the leader and trailer graphics keeps the box
			// stroke out of the edge graphics.
			p.G.SetClip(lm.CellRectwithoutLeaderTrailerGraphics.ToPixels(p.G.DpiX, p.G.DpiY));

			try {
				RectangleF r = lm.TextInfo.BoxRect.ToPixels(p.G.DpiX, p.G.DpiY);
				// The box line is 24 layout units wide, rounded to whole pixels at the current
				// DPI.
				Int32 boxThickness = (Int32)Math.Round(24f.ToPixels(p.G.DpiX));
				using (Pen pen = new Pen(Color.Black, boxThickness)) {
					// A pen is centred on its path, so the rectangle is shrunk by half the
					// thickness to keep the stroke inside BoxRect. For odd widths one more pixel
					// is taken off, since integer division drops the half: thickness 3 gives diff
					// -1 then -2, thickness 4 gives -2.
					Int32 diff = -(boxThickness / 2);
					if (boxThickness % 2 != 0) {
						diff--;
					}
					r.Inflate(diff, diff);
					p.G.DrawRectangle(pen, r.Left, r.Top, r.Width, r.Height);
				}
			} finally {
				p.G.ResetClip();
			}
		}

		void RenderData2(DataLabelCellLayoutManager lm) {
			RenderParams p = lm.RenderParams;
			// All lines are clipped to the text rectangle so glyphs cannot spill onto the edge
			// graphics.
			p.G.SetClip(lm.TextInfo.Rect.ToPixels(p.G.DpiX, p.G.DpiY));

			try {
				foreach (LineLayoutInfo lineLayoutInfo in lm.TextInfo.LineInfos) {
					// Lines are drawn with the layout's RealRenderParams and RenderingFont rather
					// than the lm.RenderParams used for clipping, so drawing uses the values the
					// layout was measured with.
					RenderLine(lm.TextInfo.RealRenderParams, lm.TextInfo.RenderingFont, lineLayoutInfo);
				}
			} finally {
				p.G.ResetClip();
			}
		}


		void RenderLine(RenderParams p, Font renderingFont, LineLayoutInfo lineLayoutInfo) {
			// One visitor serves a whole line; ItemLayoutInfo is swapped before each item so every
			// item draws in its own rectangle.
			RenderVisitor v = new RenderVisitor();
			v.Cell = this;
			v.p = p;
            v.RenderingFont = renderingFont;
			foreach (DataItemLayoutInfo itemLayoutInfo in lineLayoutInfo.ItemsInfo) {
				v.ItemLayoutInfo = itemLayoutInfo;
				itemLayoutInfo.DataItem.Visit(v);
			}
		}

        protected void RenderGraphics(RenderParams p, DataLabelCellLayoutManager lm)
        {
            RenderGraphic(p, LeftGraphic, lm.LeftImageInfo);
            RenderGraphic(p, RightGraphic, lm.RightImageInfo);
            RenderGraphic(p, TopGraphic, lm.TopImageInfo);
            RenderGraphic(p, BottomGraphic, lm.BottomImageInfo);
        }

		void RenderGraphic(RenderParams p, GraphicInfo graphic, ImageLayoutInfo layoutInfo) {
            // An empty slot is skipped, so its layout rectangle is neither clipped nor drawn.
            if (graphic.Image == null)
            {
                return;
            }

            p.G.SetClip(layoutInfo.Rect.ToPixels(p.G.DpiX, p.G.DpiY));

            try
            {
                // it is better to stretch image using Windows API (on rendering to GDI) 
                // instead of Graphics.Scale for sharp edges and having anitaliasinf on both horizontal and vertical lines
                Image image;
                // When printing, the image is resized to the exact target pixel size and halftoned
                // before drawing; preview draws the original image and lets DrawImage scale it.
                if (p.IsPrinting)
                {
                    image = graphic.Image.StretchImage(layoutInfo.ImageSize.ToPixels(p.G.DpiX, p.G.DpiY).ToSize()).HalftoneImage();
                }
                else
                {
                    image = graphic.Image;
                }

                // print always ignoring aspect ratio
                p.G.DrawImage(image, layoutInfo.ImageRect.ToPixels(p.G.DpiX, p.G.DpiY));
            }
            finally
            {
                p.G.ResetClip();
            }
		}

        public override float GetCellLength(RenderParams p)
        {
            // The visibility check comes before the fixed-length check, so a hidden cell reports 0
            // even if it has a fixed length.
            if (!ShouldRenderCell())
            {
                return 0f;
            }

            if (HasFixedLength)
            {
                return FixedLength;
            }

            if (CellData != null)
            {
                // The same italic adjustment as in Render is applied, so the measured length
                // matches what gets drawn.
                CellData = AdjustCellData(CellData, p);
            }

			DataLabelCellLayoutManager lm = new DataLabelCellLayoutManager(this, p);
            
            lm.DoLayout();

            if (p.IsVertical)
            {
                return lm.CellInfo.Height;
            }
            else
            {
                return lm.CellInfo.Width;
            }
        }

		internal string GetRenderText(RenderParams p, CellDataText textItem) {
            // Only the big device font upper-cases text; every other mode draws it as stored.
            if (p.IsDeviceMode && p.DeviceFont.Size == DeviceFont.FontSize.BIG)
            {
                return textItem.Text.ToUpper();
            }
            else
            {
                return textItem.Text;
            }
		}

		/// <summary>
		/// Outside device mode this returns p.Font itself; in device mode it returns the simulated
		/// device font, and for the big size a new Font sized to the tape.
		/// </summary>
		public static Font GetRenderingFont(RenderParams p) {
            Font font = p.Font;
            if (p.IsDeviceMode)
            {
                font = p.DeviceFont.SimulatedFont;
                if (p.DeviceFont.Size == DeviceFont.FontSize.BIG)
                {
                    // Starts at the printable width converted from twips to points (1440 twips and
                    // 72 points per inch), so 720 twips starts at 10 pt.
                    float curSize = p.TapeMetrics.PrintableWidth * 72f / 1440f;
                    SizeF strSize = new SizeF();
                    // Steps down 0.5 pt at a time until the height of "X" fits within the
                    // printable width. If nothing fits, the loop stops with curSize at 4, since 4
                    // > 4 fails, and the font is built at 4 pt.
                    for (; curSize > 4f; curSize -= 0.5f)
                    {
                        using (Font curFont = new Font(font.FontFamily, curSize, font.Style))
                        {
                            strSize = p.G.MeasureString("X", curFont, new SizeF(), Tools.GetStringFormat());
                            float h = strSize.Height.ToTwips(p.G.DpiX);
                            if (h <= p.TapeMetrics.PrintableWidth)
                            {
                                break;
                            }
                        }
                    }
                    font = new Font(font.FontFamily, curSize, font.Style);
                }
            }
            return font;
        }

        private void SaveGraphicInfo(GraphicInfo info, TDictionary dict, String key, List<ImageInfo> labelImages)
        {
            // A slot is omitted only when it has neither an image nor a size; a slot with a size
            // and no image is still written.
            if (info.Image == null)
            {
                if (info.ImageSize.Width == 0 && info.ImageSize.Height == 0)
                {
                    return;
                }
            }

            TDictionary graphicInfoDict = new TDictionary();
            info.SaveToDict(graphicInfoDict, labelImages);
            dict.Add(key, graphicInfoDict);
        }

        private GraphicInfo LoadGraphicInfo(TDictionary dict, String key, List<ImageInfo> labelImages)
        {
            GraphicInfo g = new GraphicInfo();
            // A missing key yields an empty GraphicInfo, so loading always replaces all four
            // slots, even ones absent from the dictionary.
            if (dict.ContainsKey(key))
            {
                g.LoadFromDict(dict[key] as TDictionary, labelImages);
            }
            return g;
        }

        public override void SaveToDict(TDictionary dict, List<ImageInfo> labelImages)
        {
            // The base cell's data is written first, then each graphic under its key, which is the
            // order LoadFromDict reads them back.
            base.SaveToDict(dict, labelImages);
            this.SaveGraphicInfo(this.LeftGraphic, dict, LeftGraphicKey, labelImages);
            this.SaveGraphicInfo(this.TopGraphic, dict, TopGraphicKey, labelImages);
            this.SaveGraphicInfo(this.RightGraphic, dict, RightGraphicKey, labelImages);
            this.SaveGraphicInfo(this.BottomGraphic, dict, BottomGraphicKey, labelImages);
        }

        public override void LoadFromDict(TDictionary dict, List<ImageInfo> labelImages)
        {
            base.LoadFromDict(dict, labelImages);
            this.LeftGraphic = this.LoadGraphicInfo(dict, LeftGraphicKey, labelImages);
            this.TopGraphic = this.LoadGraphicInfo(dict, TopGraphicKey, labelImages);
            this.RightGraphic = this.LoadGraphicInfo(dict, RightGraphicKey, labelImages);
            this.BottomGraphic = this.LoadGraphicInfo(dict, BottomGraphicKey, labelImages);
        }

		/// <summary>
		/// The checks run in order: vertical layout, data repetition and more than one line each
		/// rule out the big font; null data or no comm library allow it; otherwise every item is
		/// checked.
		/// </summary>
		public bool IsBigFontOKForRendering(RenderParams p, CellData data) {
			if (p.IsVertical) {
				return false;
			}

			if (HasDataRepetition) {
				return false;
			}

            if (data == null)
            {
                return true;
            }

            if (data.GetLineCount() > 1)
            {
                return false;
            }

            if (p.CommLibrary == null)
            {
                return true;
            }

            BigFontCheckerVisitor visitor = new BigFontCheckerVisitor();
            visitor.CommLibrary = p.CommLibrary;
            visitor.Result = true;

            // Stops at the first item that fails; the visitor's Result starts true, so a list with
            // no text or symbols passes.
            foreach (ICellDataItem item in data.Items)
            {
                item.Visit(visitor);
                if (!visitor.Result)
                {
                    break;
                }
            }

            return visitor.Result;
		}

		public virtual DeviceFont.FontSize GetMaxDeviceFontSize(RenderParams p) {
			// With no data the count is 0. In horizontal mode with repetition, 2 lines repeated at
			// least 3 times count as 6 lines when choosing the largest device font size.
			Int32 lineCount = 0;
			if (CellData != null) {
				lineCount = CellData.GetLineCount();
			}
			if (HasDataRepetition && !p.IsVertical) {
				lineCount *= GetMinDataRepetitionCount(p);
			}
			return RhinoCommon.GetMaxDeviceFontSize(p.TapeWidth, lineCount, p.IsVertical);
		}

		public virtual int GetMaxDeviceLineCount(RenderParams p) {
			return RhinoCommon.GetMaxDeviceLineCount(p.TapeWidth, p.DeviceFont.Size, p.IsVertical);
		}

		public virtual RenderParams AdjustRenderingParams(RenderParams renderParams) {
			// Default is to return the parameters unchanged.
			return renderParams;
		}

		/// <summary>
		/// Draws each data item into its own layout rectangle; Cell, p, RenderingFont and
		/// ItemLayoutInfo must be set before Visit is called.
		/// </summary>
		class RenderVisitor : ICellDataItemVisitor {
			public DataLabelCell Cell;
			public RenderParams p;
			public DataItemLayoutInfo ItemLayoutInfo;
			public Font RenderingFont;

			public void VisitText(CellDataText item) {
				Font renderingFont = RenderingFont;
                String text = Cell.GetRenderText(p, item);

				using (SolidBrush brush = new SolidBrush(Color.Black)) {
					p.G.DrawString(
						text,
						renderingFont,
						brush,
						ItemLayoutInfo.Rect.Location.ToPixels(p.G.DpiX, p.G.DpiY),
						Tools.GetStringFormat()
						);
				}
			}

			public void VisitBarcode(CellDataBarcode item) {
				// bcLength is taken from the axis that is not trimmed below, and the bitmap size
				// from the trimmed rectangle.
				DYMOBarcodeClass lib = RenderUtils.CreateBarcodeObj(item.Type, item.Text, p.HasBarcodeHumanReadable, p.IsVertical);
				
				float bcLength;
				float x = ItemLayoutInfo.X;
				float y = ItemLayoutInfo.Y;
				float w = ItemLayoutInfo.Width;
				float h = ItemLayoutInfo.Height;

				// The trimmed axis is shortened by 160 units at each end (320 in all), with the
				// start moved in by 160 so the barcode stays centred.
				if (p.IsVertical) {
					bcLength = ItemLayoutInfo.Width.ToPixels(p.LayoutG.DpiX);
					y += 160f;
					h -= 320f;
				} else {
					bcLength = ItemLayoutInfo.Height.ToPixels(p.LayoutG.DpiY);
					x += 160f;
					w -= 320f;
				}

				// The bitmap matches the LayoutG DPI and is drawn through a GDI device context;
				// ReleaseHdc runs in finally so the Graphics is usable again before disposal.
				using (Bitmap bitmap = new Bitmap((Int32)w.ToPixels(p.LayoutG.DpiX), (Int32)h.ToPixels(p.LayoutG.DpiY), p.LayoutG)) {
				using (Graphics g = Graphics.FromImage(bitmap)) {
                    IntPtr hdc = g.GetHdc();
                    try
                    {
                        lib.Draw(hdc, (Int32)p.LayoutG.DpiX, (Int32)p.LayoutG.DpiY, 0, 0, (Int32)bcLength, p.HasBarcodeHumanReadable);
                    }
                    finally
                    {
                        g.ReleaseHdc();
                    }
				}

                // Printing draws the bitmap pixel for pixel at the item's position; preview
                // stretches it into the item rectangle at screen DPI.
                if (p.IsPrinting)
                {
                    // drawing printing-sized bitmaps without stretching
                    p.G.DrawImageUnscaled(bitmap, (Int32)x.ToPixels(p.G.DpiX), (Int32)y.ToPixels(p.G.DpiY));
                }
                else
                {
                    // stretching for preview
                    var bvr = new RectangleF(x, y, w, h).ToPixels(p.G.DpiX, p.G.DpiY);
                    p.G.DrawImage(bitmap, bvr);
                }
				}
            }

			public void VisitSymbol(CellDataSymbol item) {
                // Symbols are skipped entirely when there is no symbol manager.
                if (p.SymbolManager == null)
                {
                    return;
                }

                Symbol symbol = p.SymbolManager.Symbols[item.TableIndex];
                // An entry without a symbol falls back to SymbolManager.SurrogateSymbol, so
                // something is still drawn.
                if (symbol == null)
                {
                    symbol = SymbolManager.SurrogateSymbol;
                }

                var baseFont = RenderingFont;
                // An image is preferred over a font glyph; a symbol with neither draws nothing.
                if (symbol.Image != null)
                {
                    var image = symbol.Image;
                    if (p.IsPrinting)
                    {
                        // When printing, the image is resized to the aspect-correct pixel size
                        // that fits the item rectangle and halftoned before drawing.
                        image = image.StretchImage(symbol.Image.GetImageSizeForDrawingWithAspectRatio(ItemLayoutInfo.Rect.Size.ToPixels(p.G.DpiX, p.G.DpiY)).ToSize()).HalftoneImage();
                    }
                    p.G.DrawImageWithAspectRatio(image, ItemLayoutInfo.Rect.ToPixels(p.G.DpiX, p.G.DpiY));
                }
                else if (symbol.FontFamily != null)
                {
                    using (var symbolFont = CreateSymbolFont(symbol, baseFont))
                    {
                        p.G.DrawString(symbol.Char.ToString(), symbolFont, Brushes.Black, ItemLayoutInfo.Rect.Location.ToPixels(p.G.DpiX, p.G.DpiY), Tools.GetStringFormat());
                    }
                }
            }

            /// <summary>
            /// Built-in symbols keep the base font's style; other symbols use Regular. If
            /// constructing the Font throws (for example, the family lacks that style), the
            /// family's first available style is used at the same point size.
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
                        return new Font(symbol.FontFamily, baseFont.SizeInPoints, FontStyle.Regular); // other fonts has no styles
                    }
                }
                catch (Exception)
                {
                    return new Font(symbol.FontFamily, baseFont.SizeInPoints, symbol.FontFamily.GetFirstAvailableFontStyle());
                }
            }

			public void VisitLineSeparator(CellDataLineSeparator item) {
			
			}
		}

		/// <summary>
		/// Records in Result whether every text character is supported by the comm library for the
		/// big font; any symbol fails it, while barcodes and separators leave it unchanged.
		/// </summary>
		class BigFontCheckerVisitor : ICellDataItemVisitor {
			public ICommunicationLibraryAdapter CommLibrary;
			public bool Result = true;

			public void VisitText(CellDataText item) {
				String text = item.Text;
				// Result is overwritten for each character, and the loop stops at the first
				// unsupported one so Result stays false; empty text leaves Result as it was.
				for (Int32 i = 0; i < text.Length; i++) {
					Char c = text[i];
					Result = CommLibrary.IsCharacterSupportedForBigFont(c);
					if (!Result) {
						break;
					}
				}
			}

			public void VisitBarcode(CellDataBarcode item) {
				;
			}

			public void VisitSymbol(CellDataSymbol item) {
				Result = false;
			}

			public void VisitLineSeparator(CellDataLineSeparator item) {

			}
		}

		// Italic letters at the end of a line may be clipped on the right,
		// so a trailing space is appended to the last text of each line.
		class AdjustCellDataVisitor : ICellDataItemVisitor {
			/// <summary>
			/// Set by AdjustCellData before each Visit to the following item, or to null for the
			/// last item; the visitor uses it to tell whether the current item ends its line.
			/// </summary>
			internal ICellDataItem NextItem;
			internal List<ICellDataItem> AdjustedItems = new List<ICellDataItem>();
			public void VisitText(CellDataText item) {
				// A text that ends a line gets one space appended unless it already ends in
				// whitespace: "ab" becomes "ab ", while "ab " is kept as is.
				if (NextItem == null || NextItem as CellDataLineSeparator != null) {
					if (item.Text.TrimEnd() == item.Text) {
						AdjustedItems.Add(new CellDataText(item.Text + ' '));
					} else {
						AdjustedItems.Add(item);
					}
				} else {
					AdjustedItems.Add(item);
				}
			}


			public void VisitBarcode(CellDataBarcode item) {
				AdjustedItems.Add(item);
			}
			public void VisitSymbol(CellDataSymbol item) {
				AdjustedItems.Add(item);
				// A built-in symbol that ends a line gets a separate " " text item after it; other
				// symbols get nothing.
				if (NextItem == null || NextItem as CellDataLineSeparator != null) {
					if (SymbolManager.IsBuiltInSymbol(item.TableIndex)) {
						AdjustedItems.Add(new CellDataText(" "));
					}
				}
			}
			public void VisitLineSeparator(CellDataLineSeparator item) {
				AdjustedItems.Add(item);
			}
		}

		protected virtual CellData AdjustCellData(CellData cellData, RenderParams p) {
			// The adjustment applies only to italic fonts, read from the device font style in
			// device mode and from p.Font otherwise.
			if (UseVerticalLineLayout) {
				return cellData;
			}
			if (p.IsDeviceMode) {
				if ((p.DeviceFont.Style & DeviceFont.FontStyle.Italic) != DeviceFont.FontStyle.Italic) {
					return cellData;
				}
			} else {
				if ((p.Font.Style & FontStyle.Italic) != FontStyle.Italic) {
					return cellData;
				}
			}
			var visitor = new AdjustCellDataVisitor();
			// Items are copied into a list so each one's successor can be looked up. For [Text
			// "ab", LineSeparator, built-in Symbol] the result is [Text "ab ", LineSeparator,
			// Symbol, Text " "].
			List<ICellDataItem> items = new List<ICellDataItem>(cellData.Items);
			int count = items.Count;
			for (int i = 0; i < count; ++i) {
				if (i < count - 1) {
					visitor.NextItem = items[i + 1];
				} else {
					visitor.NextItem = null;
				}
				items[i].Visit(visitor);
			}
			// A new CellData is returned; the original cellData is left unchanged.
			return new CellData(visitor.AdjustedItems);
		}

		internal override IEnumerable<ImageInfo> GetImageInfos() {
			// The four entries come in left, right, top, bottom order, including slots that hold
			// no image.
			yield return LeftGraphic.ImageInfo;
			yield return RightGraphic.ImageInfo;
			yield return TopGraphic.ImageInfo;
			yield return BottomGraphic.ImageInfo;
		}
	}
}
