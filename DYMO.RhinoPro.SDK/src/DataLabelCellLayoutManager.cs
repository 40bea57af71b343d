/*
 * Computes the geometry of one label cell: up to four edge images around a text body made of lines
 * of text, barcode and symbol items, for either tape orientation. DoLayout fills the shared layout
 * fields in a fixed order. It starts with the cell bounds, then the edge images, each restricted
 * by those placed before it. Next come the text area and its font, found by an optional
 * shrink-to-fit search, then the final text extent and line and item positions. Last, the images
 * beside the text are stretched and placed, and the cell length is set. Text is measured through a
 * metrics object chosen from the render params, and a visitor turns each data item of a line into
 * an item box that is positioned later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Drawing.Drawing2D;
using System.Globalization;


using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    /// <summary>
    /// One instance lays out one cell for one set of render params. The layout properties are null
    /// until DoLayout has run, and they are only meaningful after it completes.
    /// </summary>
    public  class DataLabelCellLayoutManager    
    {
        private readonly DataLabelCell _cell;
        /// <summary>
        /// These are the params after the cell's AdjustRenderingParams. All layout steps read them,
        /// except the shrink search, which changes fonts on a clone.
        /// </summary>
        private readonly LabelCell.RenderParams _renderParams;

        /// <summary>
        /// Across the tape this is the printable width. Along the tape it is the fixed length, or
        /// the sum of images and text for cells without a fixed length, set in FinitCellInfo.
        /// </summary>
        private LayoutInfo _cellInfo;

        private ImageLayoutInfo _leftImageInfo;
        private ImageLayoutInfo _rightImageInfo;
        private ImageLayoutInfo _topImageInfo;
        private ImageLayoutInfo _bottomImageInfo;
        private TextLayoutInfo _textInfo;

        /// <summary>
        /// This strip spans the text body along the tape and the full printable width across it.
        /// Images before and after the text along the tape are excluded.
        /// </summary>
        private RectangleF _cellRectwithoutLeaderTrailerGraphics;

        /// <summary>
        /// Both are copied from the cell at the start of DoLayout. When the cell has no fixed
        /// length, _fixedCellLength stays 0 and every fixed-length branch in the Init methods is
        /// skipped.
        /// </summary>
        private bool _isFixed;
        private float _fixedCellLength;

        public DataLabelCell Cell
        {
            get
            {
                return _cell;
            }
        }
        public LabelCell.RenderParams RenderParams
        {
            get
            {
                return _renderParams;
            }
        }
        public LayoutInfo CellInfo
        {
            get
            {
                return _cellInfo;
            }
        }
        public ImageLayoutInfo LeftImageInfo
        {
            get
            {
                return _leftImageInfo;
            }
        }
        public ImageLayoutInfo RightImageInfo
        {
            get
            {
                return _rightImageInfo;
            }
        }
        public ImageLayoutInfo TopImageInfo
        {
            get
            {
                return _topImageInfo;
            }
        }
        public ImageLayoutInfo BottomImageInfo
        {
            get
            {
                return _bottomImageInfo;
            }
        }
        public TextLayoutInfo TextInfo
        {
            get
            {
                return _textInfo;
            }
        }
        public RectangleF CellRectwithoutLeaderTrailerGraphics
        {
            get
            {
                return _cellRectwithoutLeaderTrailerGraphics;
            }
        }


        public DataLabelCellLayoutManager(DataLabelCell cell, LabelCell.RenderParams renderParams)
        {
            _cell = cell;
            // The cell adjusts the incoming params, and only the adjusted result is stored, so
            // every later step measures with it.
            _renderParams = cell.AdjustRenderingParams(renderParams);
        }

        /// <summary>
        /// Order matters here. Images need the cell bounds, and the text rect needs the image
        /// sizes. FinitImageInfo needs the final text extent, and FinitCellInfo sums the final
        /// sizes. Calling DoLayout again recomputes every field from the cell.
        /// </summary>
        public void DoLayout()
        {
            _isFixed = _cell.HasFixedLength;

            // Below, CellLengthCompensation is subtracted and the result clamped at 0. For
            // example, a fixed length of 1000 with a compensation of 40 gives 960. Without a fixed
            // length the value stays 0.
            if ( _isFixed )
            {
                _fixedCellLength = _cell.GetCellLength(_renderParams);           
            }

            // is positive
            _fixedCellLength = Math.Max(0, _fixedCellLength - _cell.CellLengthCompensation);

            InitCellInfo();

            // On vertical tape the top image is placed first with no restriction, and the bottom
            // image is restricted by the top's height. Left and right images then get the sum of
            // both heights as their height restriction. With a fixed length of 1000 and a top slot
            // of 300, the bottom image is sized against 1000 - 300 minus its paddings.
            if ( _renderParams.IsVertical )
            {
                _topImageInfo = InitTopBottomImageInfo(_cell.TopGraphic, 0, 0, true);
                _bottomImageInfo = InitTopBottomImageInfo(_cell.BottomGraphic, 0, _topImageInfo.Rect.Height, false);
                _leftImageInfo = InitLeftRightImageInfo(_cell.LeftGraphic, 0, _topImageInfo.Rect.Height + _bottomImageInfo.Rect.Height, true);
                _rightImageInfo = InitLeftRightImageInfo(_cell.RightGraphic, _leftImageInfo.Rect.Width, 
                    _topImageInfo.Rect.Height + _bottomImageInfo.Rect.Height, false);
            }
            else
            {
                // The horizontal case mirrors the vertical one with widths. The left image has no
                // restriction, the right one is restricted by the left width, and the top and
                // bottom images are restricted by left plus right widths.
                _leftImageInfo = InitLeftRightImageInfo(_cell.LeftGraphic, 0, 0,true);
                _rightImageInfo = InitLeftRightImageInfo(_cell.RightGraphic, _leftImageInfo.Rect.Width, 0,false);
                _topImageInfo = InitTopBottomImageInfo(_cell.TopGraphic, 
                    _leftImageInfo.Rect.Width + _rightImageInfo.Rect.Width, 0,true);
                _bottomImageInfo = InitTopBottomImageInfo(_cell.BottomGraphic, 
                    _leftImageInfo.Rect.Width + _rightImageInfo.Rect.Width, _topImageInfo.Rect.Height, false);
            }

            InitTextInfo();
            FinitTextInfo();
            FinitImageInfo();
            FinitCellInfo();
        }

        /// <summary>
        /// This runs last, after text and images have their final sizes.
        /// </summary>
        private void FinitCellInfo()
        {
            // Calculate layout of the label without leader/trailer blank. A rectangular area which includes the text body and all the graphics
            if (_renderParams.IsVertical)
            {
		        // Vertical: the strip starts at the text's Y and is as long as the text extent,
		        // across the full printable width. The horizontal case swaps the axes.
		        _cellRectwithoutLeaderTrailerGraphics = new RectangleF(0, _textInfo.Y, _renderParams.TapeMetrics.PrintableWidth, 
                    _textInfo.Height);
		    } 
		    else {
                _cellRectwithoutLeaderTrailerGraphics = new RectangleF(_textInfo.X, 0, _textInfo.Width, 
                    _renderParams.TapeMetrics.PrintableWidth);
            }

            // Fixed-length cells keep the length set in InitCellInfo, so only the strip above is
            // updated for them.
            if ( _cell.HasFixedLength )
            {
                return;
            }
        
            // is positive
            if ( _renderParams.IsVertical )
            {
                // For example, a top image of 100, text of 500 and a bottom image of 80 give a
                // cell height of 680.
                _cellInfo.Height = _topImageInfo.Height + _textInfo.Height + _bottomImageInfo.Height;
            }
            else
            {
                _cellInfo.Width = _leftImageInfo.Width + _textInfo.Width + _rightImageInfo.Width;
            }
        }

        /// <summary>
        /// This stretches the two images beside the text to the final text extent and moves the
        /// trailing image past the text. The extent is only final after FinitTextInfo.
        /// </summary>
        private void FinitImageInfo()
        {
            //positions in assumption that text info being already finitted
            if ( _renderParams.IsVertical )
            {
                _leftImageInfo.Height = _textInfo.Height;
                _rightImageInfo.Height = _textInfo.Height;

                // The bottom image follows the text: a top of 100 and a text extent of 500 put it
                // at Y = 600.
                _bottomImageInfo.Y = _topImageInfo.Height + _textInfo.Height;
            }
            else
            {
                _topImageInfo.Width = _textInfo.Width;
                _bottomImageInfo.Width = _textInfo.Width;

                // The right image follows the text. Its X stayed 0 in InitLeftRightImageInfo for
                // horizontal tape.
                _rightImageInfo.X = _leftImageInfo.Width + _textInfo.Width;
            }
        }

        /// <summary>
        /// This starts from the area left between the images. On each side whose image has zero
        /// extent, the cell's minimum text offset becomes the padding. The padded size bounds the
        /// shrink search. The stored Rect is the unpadded area, and the four paddings are kept so
        /// PaddingRect gives the padded area back.
        /// </summary>
        private void InitTextInfo()
        {
            RectangleF availableTextRect = InitTextInfoRect();

            float leftTextPadding = 0;

            if ( _leftImageInfo.Width == 0 )
            {
                leftTextPadding = _cell.MinLeftTextRectOffset;
            }

            float topTextPadding = 0;

            if ( _topImageInfo.Height == 0 )
            {
                topTextPadding = _cell.MinTopTextRectOffset;
            }

            float rightTextPadding = 0;

            if ( _rightImageInfo.Width == 0 )
            {
                rightTextPadding = _cell.MinRightTextRectOffset;
            }

            float bottomTextPadding = 0;

            if ( _bottomImageInfo.Height == 0 )
            {
                bottomTextPadding = _cell.MinBottomTextRectOffset;
            }


            // For example, a width of 500 with no left image (offset 20) and a right image (no
            // padding) leaves 480. Without a fixed length the along-tape value here is zero or
            // negative, but the shrink search replaces it with float.MaxValue in that case.
            SizeF availableTextSize = new SizeF(availableTextRect.Width - leftTextPadding - rightTextPadding,
                                             availableTextRect.Height - topTextPadding - bottomTextPadding);

            // The returned layout carries only measured text sizes and line infos, so its rect and
            // paddings are filled in afterwards.
            _textInfo = InitTextInfoShrink(availableTextSize);

            _textInfo.Rect = availableTextRect;
            _textInfo.LeftPadding = leftTextPadding;
            _textInfo.TopPadding = topTextPadding;
            _textInfo.RightPadding = rightTextPadding;
            _textInfo.BottomPadding = bottomTextPadding;
        }

        /// <summary>
        /// For cells without a fixed length, the along-tape text extent becomes the largest of the
        /// measured text and the two side images. It is then raised so that text plus end images
        /// reach at least 300. Fixed-length cells keep the extent from InitTextInfoRect.
        /// </summary>
        private void FinitTextInfo()
        {
            if ( !_cell.HasFixedLength )
            {
                if (_renderParams.IsVertical)
                {
                    _textInfo.Height = Math.Max(Math.Max(_textInfo.TextHeight, _leftImageInfo.Height),
                                            _rightImageInfo.Height);
                    //min width 1"
                    if (_textInfo.Height + _topImageInfo.Height + _bottomImageInfo.Height < 300)
                    {
                        // For example, text 200 with a top image of 30 and a bottom image of 20
                        // sums to 250, which is below 300. The text height becomes 250, so the
                        // cell totals exactly 300.
                        _textInfo.Height = 300 - _topImageInfo.Height - _bottomImageInfo.Height;
                    }

                }
                else
                {
                    _textInfo.Width = Math.Max(Math.Max(_textInfo.TextWidth, _topImageInfo.Width),
                                            _bottomImageInfo.Width);
                    //min width 1"
                    if (_textInfo.Width + _leftImageInfo.Width + _rightImageInfo.Width < 300)
                    {
                        _textInfo.Width = 300 - _leftImageInfo.Width - _rightImageInfo.Width;
                    }

                }
            }

            // Lines are placed first because adding repeated lines can grow TextHeight, and the
            // box rect is centered on that value.
            FinitTextLayoutLines();
            FinitTextLayoutBoxRect();
        }

        /// <summary>
        /// This centers a rect the length of the text content inside the text extent, spanning the
        /// full printable width. The content length includes the 2 * 200 box allowance and any
        /// added repeated lines. For example, Y 100, Height 800 and TextHeight 600 put the box at Y
        /// 200.
        /// </summary>
        private void FinitTextLayoutBoxRect()
        {
    	    if (_renderParams.IsVertical) {
                _textInfo.BoxRect = new RectangleF(0, _textInfo.Y + (_textInfo.Height - _textInfo.TextHeight) / 2, 
                    _renderParams.TapeMetrics.PrintableWidth, _textInfo.TextHeight);

    	    } else {
                _textInfo.BoxRect = new RectangleF(_textInfo.X + (_textInfo.Width - _textInfo.TextWidth) / 2,
                    0, _textInfo.TextWidth, _renderParams.TapeMetrics.PrintableWidth);
            }
        }

        /// <summary>
        /// For repeating data, the spare room is first filled with copies of the original lines.
        /// Then every line and item is positioned inside PaddingRect, with the text block and each
        /// line centered.
        /// </summary>
        private void FinitTextLayoutLines()
        {
       
            int addedLinesCount = 0;
		    int lineCount = _textInfo.LineInfos.Count;

            if (_cell.HasDataRepetition && lineCount > 0)
            {
                // The reserve is the 2 * 200 box allowance that InitTextLayout adds on vertical
                // tape. It is kept out of the per-repetition height.
                int minRepetition = _cell.GetMinDataRepetitionCount(_renderParams);
                int maxRepetition = _cell.GetMaxDataRepetitionCount(_renderParams);

                float reserved = 0;
                if (_renderParams.IsVertical && _renderParams.HasBox)
                {
                    reserved = 2 * 200;
                }

                // TextHeight already holds the minimum number of repetitions. For example, 600 at
                // a minimum of 2 with no reserve gives 300 per repetition.
                float oneRepetitionHeight = (_textInfo.TextHeight - reserved) / minRepetition;

                // Continuing the example, a Height of 1000 gives floor(3.33) = 3, which is then
                // clamped into the min..max range. This count is only recorded; the copying below
                // is driven by the remaining height.
                _textInfo.RepetitionCount = Math.Min(maxRepetition, Math.Max(minRepetition, (int)Math.Floor(
                        (_textInfo.Height - reserved) / oneRepetitionHeight)));

			    // For example, 1000 - 600 leaves 400 of spare room.
			    float remainingHeight = _textInfo.Height - _textInfo.TextHeight;

			    int maxAddedLinesCount = Int32.MaxValue;

                // In device mode on horizontal tape, added lines are capped so the total stays
                // within the device's maximum line count for this tape width and device font size.
                if (_renderParams.IsDeviceMode && !_renderParams.IsVertical)
                {
                    maxAddedLinesCount = RhinoCommon.GetMaxDeviceLineCount(_renderParams.TapeWidth, _textInfo.RealRenderParams.DeviceFont.Size, false) - lineCount;
                }

                // Original lines are walked in order, repeatedly, and each one is added while its
                // height is strictly below the remaining room. The first line that does not fit
                // sets the room to -1, which ends both loops. With 150-high lines and 400 of room,
                // two are added (400, 250, 100 left) and the third stops the walk. Reaching the
                // cap breaks the inner loop, and the outer condition then ends.
                while ( remainingHeight > 0 && addedLinesCount < maxAddedLinesCount )
			    {
				    int index;
				    for (index = 0; index < lineCount; index++)
				    {
					    if ( _textInfo.LineInfos[index].Height < remainingHeight ) 
					    {
						    remainingHeight -= (_textInfo.LineInfos[index].Height);
						    _textInfo.TextHeight += (_textInfo.LineInfos[index].Height);
						    if (++addedLinesCount >= maxAddedLinesCount) 
						    {
							    break;
						    }
					    } else
					    {
						    remainingHeight = -1;
						    break;
					    }
				    }


			    }

                // The counted copies are appended by cycling through the first lineCount lines, so
                // the repeats follow the original sequence. LineLayoutInfo.Clone copies the item
                // boxes too, so positioning below never moves an original's items.
                while (addedLinesCount > 0)
                {
                    for (int index = 0; index < lineCount; index++)
                    {
                       _textInfo.LineInfos.Add(_textInfo.LineInfos[index].Clone() as LineLayoutInfo);
                       if (--addedLinesCount <= 0)
                        {
                            break;
                        }                        
                    }

                }

            }

            // The padded area comes from the rect set in InitTextInfo, any extent changed in
            // FinitTextInfo, and the stored paddings.
            RectangleF paddingRect = _textInfo.PaddingRect;

            // Lines are stacked top to bottom and the block is centered vertically. Each line is
            // centered horizontally, and its items run left to right, each centered on the line's
            // height.
            if ( !_cell.UseVerticalLineLayout )
            {
                //initial
                float lineY = paddingRect.Y + (paddingRect.Height - _textInfo.TextHeight) / 2;
                // With a box on vertical tape, the first line moves past the 200 allowance at the
                // start that is included in TextHeight.
                if (_renderParams.IsVertical && _renderParams.HasBox)
                {
                    lineY = lineY + 200;
                }
                // For example, a padded X of 10, a padded width of 500 and a line width of 300 put
                // the line at X = 110.
                foreach (LineLayoutInfo lineInfo in _textInfo.LineInfos)
                {
                    //final
                    lineInfo.X = paddingRect.X + (paddingRect.Width - lineInfo.Width) / 2;
                    lineInfo.Y = lineY;
                    float itemX = lineInfo.X;
                    foreach (DataItemLayoutInfo itemInfo in lineInfo.ItemsInfo)
                    {
                        itemInfo.X = itemX;
                        // For example, a 30-high item on a 40-high line sits 5 below the line's Y.
                        itemInfo.Y = lineY + (lineInfo.Height - itemInfo.Height) / 2;

                        itemX += itemInfo.Width;
                    }

                    lineY += lineInfo.Height;
                }
            }
            else
            {
                //initial
                float lineX = paddingRect.X + (paddingRect.Width - _textInfo.TextWidth) / 2;

                // In column layout, lines are columns placed left to right and the block is
                // centered horizontally. Each column is centered vertically, and its items stack
                // top to bottom, each centered on the column width. With a box on horizontal tape,
                // the first column moves past the 200 allowance.
                if ( !_renderParams.IsVertical && _renderParams.HasBox )
                    lineX = lineX + 200; 

                foreach (LineLayoutInfo lineInfo in _textInfo.LineInfos)
                {
                    //final
                    lineInfo.X = lineX;
                    lineInfo.Y = paddingRect.Y + (paddingRect.Height - lineInfo.Height) / 2;

                    
                    float itemY = lineInfo.Y;
                    foreach (DataItemLayoutInfo itemInfo in lineInfo.ItemsInfo)
                    {
                        itemInfo.X = lineX + (lineInfo.Width - itemInfo.Width) / 2;
                        itemInfo.Y = itemY;

                        itemY += itemInfo.Height;
                    }
                    lineX += lineInfo.Width;
                }
            }



        }

        //simple version - reference material: http://msdn2.microsoft.com/en-us/library/6ayfys3h.aspx
        // When shrinked - returns (guesses) the largest size the text can be be while still fit the `availableTextSize`` 
        private TextLayoutInfo InitTextInfoShrink(SizeF availableTextSize)
        {
            // Without ShrinkToFit a single layout is made at the current font, and
            // availableTextSize is ignored.
            LabelCell.RenderParams renderParams = _renderParams;

            if (!renderParams.ShrinkToFit)
            {
                return InitTextLayout(renderParams);
            }

            SizeF availableTextSizeInGraphics = availableTextSize;

            // A cell without a fixed length can grow along the tape, so only the cross-tape size
            // constrains the search and the along-tape limit is lifted.
            if ( !_cell.HasFixedLength )
            {
                if (renderParams.IsVertical)
                    availableTextSizeInGraphics.Height = float.MaxValue;
                else
                    availableTextSizeInGraphics.Width = float.MaxValue;
            }

            // The search works on a clone so stepping the font down leaves _renderParams
            // unchanged. The returned layout's RealRenderParams refers to this clone with the
            // chosen font.
            renderParams = renderParams.Clone() as LabelCell.RenderParams;

            bool realUseDeviceMetrics = renderParams.UseDeviceMetrics;
            // Device mode starts from the largest device font size the cell allows. It measures
            // with device metrics when they are present, and the caller's UseDeviceMetrics setting
            // is restored for the returned layout.
            if (renderParams.IsDeviceMode)
            {
                DeviceFont.FontSize maxDeviceFontSize = _cell.GetMaxDeviceFontSize(renderParams);
                renderParams.DeviceFont = new DeviceFont(renderParams.DeviceFont, maxDeviceFontSize);

                if (renderParams.DeviceMetrics != null)
                {
                    renderParams.UseDeviceMetrics = true;
                }
            }

            // Starting at float.MaxValue means the first failing attempt cannot match the previous
            // size.
            SizeF prevTextInfoSize = new SizeF(float.MaxValue, float.MaxValue);
            while (true)
            {
                TextLayoutInfo textInfo = InitTextLayout(renderParams);

                // When the text fits, it is returned. If the metrics flag was swapped, the layout
                // is measured again with the original flag so the result matches the caller's
                // setting.
                if (textInfo.TextWidth <= availableTextSizeInGraphics.Width && 
                    textInfo.TextHeight <= availableTextSizeInGraphics.Height)
                {
                    if (renderParams.UseDeviceMetrics != realUseDeviceMetrics)
                    {
                            renderParams.UseDeviceMetrics = realUseDeviceMetrics;
                            return InitTextLayout(renderParams);
                    }

                    return textInfo;
                }

                // The search stops with the last, still overflowing layout in any of these cases:
                // the device size reaches 0, the printer font is at or below 4, or the overflowing
                // dimension did not change from the previous step, so a smaller font no longer
                // helps.
                if (renderParams.IsDeviceMode && renderParams.DeviceFont.Size == 0
                                        || !renderParams.IsDeviceMode && renderParams.Font.Size <= 4 //min font size
                                        || prevTextInfoSize.Width == textInfo.TextWidth && textInfo.TextWidth > availableTextSizeInGraphics.Width ||
                                           prevTextInfoSize.Height == textInfo.TextHeight && textInfo.TextHeight > availableTextSizeInGraphics.Height)
                {
                    if (renderParams.UseDeviceMetrics != realUseDeviceMetrics)
                    {
                            renderParams.UseDeviceMetrics = realUseDeviceMetrics;
                            return InitTextLayout(renderParams);
                    }
                    return textInfo;
                }

                prevTextInfoSize.Width = textInfo.TextWidth;
                prevTextInfoSize.Height = textInfo.TextHeight;

                // Each pass steps the font down by one: one device size, or one point for a
                // printer font, keeping family, style and GDI settings. For example, if 10pt and
                // 9pt overflow and 8pt fits, the 8pt layout is returned.
                if (renderParams.IsDeviceMode)
                {
                    renderParams.DeviceFont = new DeviceFont(renderParams.DeviceFont, renderParams.DeviceFont.Size - 1);
                }
                else
                {
                    renderParams.Font = new Font(renderParams.Font.FontFamily, renderParams.Font.SizeInPoints - 1,
                                                              renderParams.Font.Style, GraphicsUnit.Point,
                                                              renderParams.Font.GdiCharSet,
                                                              renderParams.Font.GdiVerticalFont);
                }
            }
        }

        /// <summary>
        /// This measures every line with metrics built from p. Sizes add along the stacking
        /// direction, and the widest or tallest line sets the other dimension. With no CellData it
        /// returns no lines and zero text size, apart from the box allowance.
        /// </summary>
        private TextLayoutInfo InitTextLayout(LabelCell.RenderParams p)
        {
            TextLayoutInfo textInfo = new TextLayoutInfo();

            textInfo.RealRenderParams = p;

            if ( _cell.CellData != null )
            {
                int lineCount = _cell.CellData.GetLineCount();

                IDataLabelCellMetrics metrics = DataLabelCellMetricsFactory.CreateMetrics(p);

                textInfo.RenderingFont = metrics.GetRenderingFont();

                for (int i = 0; i < lineCount; i++)
                {
                    LineLayoutInfo lineInfo = InitTextLayoutLine(p, metrics, i);
                    if (_cell.UseVerticalLineLayout)
                    {
                        textInfo.TextWidth += lineInfo.Width;
                        textInfo.TextHeight = Math.Max(textInfo.TextHeight, lineInfo.Height);
                    }
                    else
                    {
                        textInfo.TextWidth = Math.Max(textInfo.TextWidth, lineInfo.Width);
                        textInfo.TextHeight += lineInfo.Height;
                    }
                    textInfo.LineInfos.Add(lineInfo);
                }
            }

            // Repeated data reserves room for the minimum repetition count along the stacking
            // direction. For example, 200 with a minimum of 3 becomes 600.
            if (_cell.HasDataRepetition)
            {
                if (_cell.UseVerticalLineLayout)
                {
                    textInfo.TextWidth *= _cell.GetMinDataRepetitionCount(p);
                }
                else
                {
                    textInfo.TextHeight *= _cell.GetMinDataRepetitionCount(p);
                }
            }

            // A box adds 200 at each end along the tape length, 400 in total: to the height on
            // vertical tape and to the width on horizontal tape.
            if (p.HasBox)
            {
                if (p.IsVertical)
                {
                    textInfo.TextHeight += 2 * 200;
                }
                else
                {
                    textInfo.TextWidth += 2 * 200;
                }
            }

            return textInfo;
        }

        /// <summary>
        /// CellData must be non-null here; the only caller checks it first.
        /// </summary>
        private LineLayoutInfo InitTextLayoutLine(LabelCell.RenderParams p, IDataLabelCellMetrics metrics, int lineNo)
        {
            return InitTextLayoutLine(p, metrics, _cell.CellData.GetLine(lineNo));
        }

        private LineLayoutInfo InitTextLayoutLine(LabelCell.RenderParams p, IDataLabelCellMetrics metrics, List<ICellDataItem> line)
        {
            LineLayoutInfo lineInfo = new LineLayoutInfo();
            // The line starts with the thickness of a "W" (its height, or its width in column
            // layout), so an empty line still takes space. The visitor uses Math.Max on that
            // dimension, so items can only enlarge it.
            float lineHeight = metrics.GetTextHeight("W");

            if (!_cell.UseVerticalLineLayout)
            {
                lineInfo.Height = lineHeight;
            }
            else
            {
                lineInfo.Width = lineHeight;
            }

    	    // process all the data in the line
            LayoutLineVisitor visitor = new LayoutLineVisitor();
            // The visitor writes straight into lineInfo, and p selects the render text that is
            // measured.
            visitor.p = p;
            visitor.Cell = _cell;
            visitor.Metrics = metrics;
            visitor.Result = lineInfo;

            foreach (ICellDataItem item in line )
            {
                // Each item calls back into the visitor, which appends one or more item boxes and
                // grows lineInfo.
                item.Visit(visitor);
            }

    	    // The metrics' compensation is added to the width once per line, after all items, in
    	    // both layouts.
    	    lineInfo.Width += metrics.GetLineWidthCompensation();

            return lineInfo;
        }

    	/// <summary>
    	/// The text area starts after the left and top images. Across the tape its size is the
    	/// printable width minus the two images on that axis. Along the tape it is set only for
    	/// fixed lengths: 1000 minus a left image of 200 and a right image of 150 leaves 650.
    	/// Otherwise it stays 0 until FinitTextInfo.
    	/// </summary>
    	private RectangleF InitTextInfoRect()
        {

             RectangleF textRect = new RectangleF();

             textRect.X = _leftImageInfo.Width;
             textRect.Y = _topImageInfo.Height;
            
            if ( _renderParams.IsVertical )
            {
                textRect.Width = _renderParams.TapeMetrics.PrintableWidth - _leftImageInfo.Width - _rightImageInfo.Width;
                if ( _isFixed )
                    textRect.Height = _fixedCellLength - _topImageInfo.Height - _bottomImageInfo.Height;

            } else
            {
                textRect.Height = _renderParams.TapeMetrics.PrintableWidth - _topImageInfo.Height - _bottomImageInfo.Height;
                if ( _isFixed )
                    textRect.Width = _fixedCellLength - _leftImageInfo.Width - _rightImageInfo.Width;
            }

            return textRect;
        }

        private ImageLayoutInfo InitLeftRightImageInfo(LabelCell.GraphicInfo graphicInfo, float widthRestriction, 
            float heightRestriction, bool isLeft)
        {
            ImageLayoutInfo info = new ImageLayoutInfo();
            // A missing image or one with a zero dimension yields an all-zero info. InitTextInfo
            // then treats that side as having no image and applies the minimum text offset.
            if ( graphicInfo.Image == null || graphicInfo.ImageSize.Width == 0 || graphicInfo.ImageSize.Height == 0 )
                return info;

            RectangleF rect = new RectangleF(0,0,0,0);
            SizeF imageSize;
            
            if ( _renderParams.IsVertical )
            {
                //vertical
                //paddings


                info.LeftPadding =  16;
                // On vertical tape these images sit beside the text, with 16 of padding on every
                // side except the one touching the tape edge.
                info.RightPadding = 16;
                info.TopPadding = 16;
                info.BottomPadding = 16;

                //L
                if ( isLeft ) 
                {
                    info.LeftPadding = 0;

                } else //R
                {
                    info.RightPadding = 0;
                }

                //Y
                rect.Y = _topImageInfo.Rect.Height;

                //image size
                imageSize = Tools.ScaleSizeByWidth(graphicInfo.ImageSize, 
                    _renderParams.TapeMetrics.PrintableWidth - info.LeftPadding - info.RightPadding
                    );

                // With a fixed length, the image is also limited to what earlier images and the
                // paddings leave of the length.
                if ( _isFixed )
                {
                    imageSize = Tools.ScaleSizeByHeight(imageSize,
                        _fixedCellLength - heightRestriction - info.TopPadding - info.BottomPadding);
                }

                //W
                rect.Width = Math.Max(0,imageSize.Width + info.LeftPadding + info.RightPadding);

                //H

                if ( _isFixed )
                {
                    // The slot takes all remaining length. For example, a fixed length of 1000
                    // with a restriction of 300 gives 700, and the image is sized against 700 -
                    // 32.
                    rect.Height = Math.Max(0, _fixedCellLength - heightRestriction);
                } else
                {
                    rect.Height = Math.Max(0, imageSize.Height + info.TopPadding + info.BottomPadding);
                }


                //X
                if ( isLeft )
                {
                    rect.X = 0;
                } else
                {
                    // The right image is aligned to the far edge of the printable width.
                    rect.X = _renderParams.TapeMetrics.PrintableWidth - rect.Width;
                }


            
            } else
            {
                //horizontal
                
                //paddings
				info.LeftPadding =  16;
				info.RightPadding = 16;

                // On horizontal tape the slot spans the full printable width across the tape, with
                // padding only before and after the image. X and Y stay 0 here; the right image is
                // moved after the text in FinitImageInfo.
                rect.Height = _renderParams.TapeMetrics.PrintableWidth;

                //image size
                imageSize = Tools.ScaleSizeByHeight(graphicInfo.ImageSize, rect.Height);

                // With a fixed length, the image width is limited to the length left after earlier
                // images and the 32 of padding.
                if ( _isFixed )
                {
                    imageSize = Tools.ScaleSizeByWidth(imageSize,
                        _fixedCellLength - widthRestriction - info.LeftPadding - info.RightPadding);
                }

                //W
                rect.Width = Math.Max(0, imageSize.Width + info.LeftPadding + info.RightPadding);
                
            }

            info.Rect = rect;

            // The scaled picture size is later centered inside Rect by ImageRect.
            info.ImageSize = imageSize;

            return info;
        }


        private ImageLayoutInfo InitTopBottomImageInfo(LabelCell.GraphicInfo graphicInfo, float widthRestriction,
            float heightRestriction, bool isTop)
        {
            ImageLayoutInfo info = new ImageLayoutInfo();
            // As with side images, a missing or zero-size image yields an all-zero info.
            if ( graphicInfo.Image == null || graphicInfo.ImageSize.Width == 0 || graphicInfo.ImageSize.Height == 0 )
                return info;

            RectangleF rect = new RectangleF(0,0,0,0);
            SizeF imageSize;
            
            if ( !_renderParams.IsVertical )
            {
                //horizontal
                //paddings

				info.LeftPadding =  16;
				// On horizontal tape these images sit above and below the text, with 16 of padding
				// on every side except the tape edge. X is placed after the left image.
				info.RightPadding = 16;
				info.TopPadding = 16;
				info.BottomPadding = 16;

                //T
                if ( isTop ) 
                {
                    info.TopPadding = 0;

                } else //B
                {
                    info.BottomPadding = 0;
                }

                //X
                rect.X = _leftImageInfo.Rect.Width;

                //image size
                imageSize = Tools.ScaleSizeByHeight(graphicInfo.ImageSize, 
                    _renderParams.TapeMetrics.PrintableWidth - info.TopPadding - info.BottomPadding
                    );

                // With a fixed length, the width is limited to the length left after the left and
                // right images and the paddings.
                if ( _isFixed )
                {
                    imageSize = Tools.ScaleSizeByWidth(imageSize,
                        _fixedCellLength - widthRestriction - info.LeftPadding - info.RightPadding);
                }

                //H
                rect.Height = Math.Max(0,imageSize.Height + info.TopPadding + info.BottomPadding);

                //W

                if ( _isFixed )
                {
                    // The slot takes all remaining length. For example, 1000 minus left and right
                    // images totalling 250 gives 750.
                    rect.Width = Math.Max(0, _fixedCellLength - widthRestriction);
                } else
                {
                    rect.Width = Math.Max(0, imageSize.Width + info.LeftPadding + info.RightPadding);
                }


                //Y
                if ( isTop )
                {
                    rect.Y = 0;
                } else
                {
                    // The bottom image is aligned to the far edge across the tape.
                    rect.Y = _renderParams.TapeMetrics.PrintableWidth - rect.Height;
                }


            
            } else
            {
                //vertical
                
                //paddings

				info.TopPadding = 16;
				info.BottomPadding = 16;

                // On vertical tape the slot spans the full printable width, with only top and
                // bottom padding. Y stays 0, and the bottom image is moved after the text in
                // FinitImageInfo.
                rect.Width = _renderParams.TapeMetrics.PrintableWidth;

                //image size
                imageSize = Tools.ScaleSizeByWidth(graphicInfo.ImageSize, rect.Width);

                if ( _isFixed )
                {
                    imageSize = Tools.ScaleSizeByHeight(imageSize,
                        _fixedCellLength - heightRestriction - info.TopPadding - info.BottomPadding);
                }

                //H
                rect.Height = Math.Max(0, imageSize.Height + info.TopPadding + info.BottomPadding);
                
            }

            info.Rect = rect;

            info.ImageSize = imageSize;

            return info;
        }

        /// <summary>
        /// The along-tape size is the fixed length, or 0 until FinitCellInfo sums the parts. Across
        /// the tape it is the printable width, and padding is zero.
        /// </summary>
        private void InitCellInfo()
        {
            RectangleF rect = new RectangleF(0,0,0,0);
            if ( _isFixed )
            {
                if ( _renderParams.IsVertical )
                {
                    rect.Height = _fixedCellLength;
                }
                else
                {
                    rect.Width = _fixedCellLength;
                }
            }

            if ( _renderParams.IsVertical )
            {
                rect.Width = _renderParams.TapeMetrics.PrintableWidth;
            }
            else
            {
                rect.Height = _renderParams.TapeMetrics.PrintableWidth;
            }

            _cellInfo = new LayoutInfo(rect, 0);
        }

       /// <summary>
       /// InitTextLayoutLine sets these public fields before visiting. Result is the line being
       /// built, and each visit appends item boxes at the origin, to be positioned later by
       /// FinitTextLayoutLines.
       /// </summary>
       private class LayoutLineVisitor : ICellDataItemVisitor
        {
            public DataLabelCell Cell;
            public IDataLabelCellMetrics Metrics;
            public LabelCell.RenderParams p;
            public LineLayoutInfo Result;

            public void VisitText(CellDataText item)
            {
                // Without column layout, each text run becomes one box; widths add and the tallest
                // run sets the line height.
                if ( !Cell.UseVerticalLineLayout ) 
        	    {
                    SizeF textSize = Metrics.GetTextSize(Cell.GetRenderText(p, item)) ;
                    Result.ItemsInfo.Add(new DataItemLayoutInfo(new RectangleF(0, 0, textSize.Width, textSize.Height), 0 , item));
        		    Result.Width += textSize.Width;
        		    Result.Height = Math.Max(Result.Height, textSize.Height);
        	    } else {
        		    // In column layout, every character becomes its own CellDataText and box,
        		    // stacked downward. These boxes refer to the new one-character objects, not to
        		    // item.
        		    string text = item.Text;
        		    for ( int j = 0; j < text.Length; j++ )
        		    {
        		        char letter = text[j];
            		    CellDataText charTextData = new CellDataText(letter.ToString());
        			    SizeF charTextSize = Metrics.GetTextSize(Cell.GetRenderText(p,charTextData));
        			    Result.ItemsInfo.Add(new DataItemLayoutInfo(new RectangleF(0, 0, charTextSize.Width, charTextSize.Height), 0 ,charTextData));

        			    Result.Width = Math.Max(Result.Width, charTextSize.Width);
        			    Result.Height += charTextSize.Height;
        		    }
        	    }
            }

            public void VisitBarcode(CellDataBarcode item)
            {
                // A barcode is always one box. Its size is added along the stacking direction and
                // compared by Math.Max across it.
                float barcodeWidth = Metrics.GetBarcodeWidth(item.Text, item.Type);
                float barcodeHeight = Metrics.GetBarcodeHeight(item.Text, item.Type);

                Result.ItemsInfo.Add(new DataItemLayoutInfo(new RectangleF(0, 0, barcodeWidth, barcodeHeight), 0, item));

                if ( !Cell.UseVerticalLineLayout )
        	    {
        		    Result.Width += barcodeWidth;
        		    Result.Height = Math.Max(Result.Height, barcodeHeight);
        	    } else {
                    Result.Width = Math.Max(Result.Width, barcodeWidth);
                    Result.Height += barcodeHeight;

        	    }

            }

            public void VisitSymbol(CellDataSymbol item)
            {
                float symbolWidth = 0;
                float symbolHeight = 0;
			    // Without a SymbolManager the symbol gets a zero-size box but is still added. A
			    // null table entry is measured as SurrogateSymbol.
			    if (p.SymbolManager != null) 
			    {
				    Symbol currentSymbol = (Symbol) p.SymbolManager.Symbols[item.TableIndex];
				    if (currentSymbol == null) 
				    {
					    currentSymbol = SymbolManager.SurrogateSymbol;
				    }
				    symbolWidth = Metrics.GetSymbolWidth(currentSymbol);
				    symbolHeight = Metrics.GetSymbolHeight(currentSymbol);
			    }

                Result.ItemsInfo.Add(new DataItemLayoutInfo(new RectangleF(0, 0, symbolWidth, symbolHeight), 0, item));

    		    if ( !Cell.UseVerticalLineLayout ) 
    		    {
                    Result.Width += symbolWidth;
    			    Result.Height = Math.Max(Result.Height, symbolHeight);
            	} 
                else {
        		        Result.Width = Math.Max(Result.Width, symbolWidth);
                            Result.Height += symbolHeight;

                		
                }
            }

            /// <summary>
            /// Separators add no box and no size; line structure comes from CellData.GetLine.
            /// </summary>
            public void VisitLineSeparator(CellDataLineSeparator item)
            {
            }



        }
    }

    /// <summary>
    /// This is a mutable rectangle with four paddings. Clone makes a shallow memberwise copy.
    /// </summary>
    public class LayoutInfo  : ICloneable
    {
        private float _x, _y, _width, _height,
                            _leftPadding, _rightPadding, _topPadding, _bottomPadding;

        public float X
        {
            get
            {
                return _x;
            }
            set
            {
                _x=value;
            }

        }
        public float Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y=value;
            }

        }
        public float Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width=value;
            }
        }
        public float Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height=value;
            }
        }

        /// <summary>
        /// Get builds a new RectangleF on each call, so changing the returned value leaves the info
        /// unchanged. Set replaces all four values together.
        /// </summary>
        public RectangleF Rect
        {
            get
            {
                return new RectangleF(X, Y, Width, Height);
            }
            set
            {
                _x = value.X;
                _y = value.Y;
                _width = value.Width;
                _height = value.Height;
            }
        }


        public float LeftPadding
        {
            get
            {
                return _leftPadding;
            }
            set
            {
                _leftPadding=value;
            }
        }
        public float RightPadding
        {
            get
            {
                return _rightPadding;
            }
            set
            {
                _rightPadding=value;
            }
        }
        public float TopPadding
        {
            get
            {
                return _topPadding;
            }
            set
            {
                _topPadding=value;
            }
        }
        public float BottomPadding
        {
            get
            {
                return _bottomPadding;
            }
            set
            {
                _bottomPadding=value;
            }
        }

        /// <summary>
        /// The inner area is the rect minus the paddings. For example, (0,0,500,100) with left 20
        /// and right 10 gives (20,0,470,100). Paddings larger than the rect give a negative size.
        /// </summary>
        public RectangleF PaddingRect
        {
            get
            {
                return new RectangleF(X + _leftPadding, Y + _topPadding, 
                    Width - _leftPadding - _rightPadding, Height - _topPadding - _bottomPadding);
            }
        }
        #region ICloneable Members

        public LayoutInfo()
        {
        }

        /// <summary>
        /// The same padding is applied on all four sides.
        /// </summary>
        public LayoutInfo(RectangleF rect, float defaultPadding)
        {
            Rect = rect;
            _leftPadding = defaultPadding;
            _topPadding = defaultPadding;
            _rightPadding = defaultPadding;
            _bottomPadding = defaultPadding;
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

    /// <summary>
    /// Rect is the whole slot including paddings, and ImageSize is the scaled picture drawn inside
    /// it.
    /// </summary>
    public class ImageLayoutInfo : LayoutInfo
    {
       
        private SizeF _imageSize;

        public SizeF ImageSize
        {
            get
            {
                return _imageSize;
            }
            set
            {
                _imageSize=value;
            }
        }

        /// <summary>
        /// The picture is centered in the padded slot. For example, a slot at X 0, 100 wide, with
        /// left padding 16, right 0 and an image 60 wide draws at X = 16 + (100 - 16 - 60) / 2 =
        /// 28.
        /// </summary>
        public RectangleF ImageRect
        {
            get
            {
                
                RectangleF rect = Rect;

                return new RectangleF(rect.Left + LeftPadding + (Rect.Width - LeftPadding - RightPadding -_imageSize.Width)/2, 
                    Rect.Top + TopPadding + (Rect.Height - TopPadding - BottomPadding - _imageSize.Height)/2,
                                _imageSize.Width,
                                _imageSize.Height);
            }
        }

        /// <summary>
        /// The default has a zero image size, matching the empty info returned for missing
        /// graphics.
        /// </summary>
        public ImageLayoutInfo() 
        {
            _imageSize = new SizeF(0,0);
        }

        public ImageLayoutInfo(RectangleF rect, float defaultPadding, SizeF imageSize) : 
            base(rect, defaultPadding)
        {
            _imageSize = imageSize;
        }
    }

    /// <summary>
    /// A line holds its item boxes in drawing order.
    /// </summary>
    public class LineLayoutInfo  : LayoutInfo, ICloneable
    {
        private List<DataItemLayoutInfo> _itemsInfo = new List<DataItemLayoutInfo>();


        public List<DataItemLayoutInfo> ItemsInfo
        {
            get
            {
                return _itemsInfo;
            }
        }

        /// <summary>
        /// This hides the base Clone and copies the item list, cloning each item box memberwise, so
        /// the copies share DataItem but not positions. A call through a LayoutInfo-typed reference
        /// gets the shallow base copy instead.
        /// </summary>
        public new object Clone()
        {
            LineLayoutInfo copy = this.MemberwiseClone() as LineLayoutInfo;
            copy._itemsInfo = new List<DataItemLayoutInfo>();
            foreach (DataItemLayoutInfo info in this.ItemsInfo )
            {
                copy.ItemsInfo.Add(info.Clone() as DataItemLayoutInfo);
            }
            return copy;
        }

    }

    /// <summary>
    /// This ties a box to the data item it shows. For split text, that is the one-character item
    /// made by the visitor.
    /// </summary>
    public class DataItemLayoutInfo : LayoutInfo
    {
        private readonly ICellDataItem _dataItem;

        public ICellDataItem DataItem
        {
            get
            {
                return _dataItem;
            }
        }

        public DataItemLayoutInfo(RectangleF rect, float defaultPadding, ICellDataItem dataItem) : 
            base(rect, defaultPadding)
        {
            _dataItem = dataItem;
        }
    }

    /// <summary>
    /// Rect with its paddings is the text area, while TextWidth and TextHeight are the measured
    /// content, which may be smaller and is centered inside it.
    /// </summary>
    public class TextLayoutInfo : LayoutInfo
    {
        private RectangleF _boxRect = new RectangleF();
        private float _textWidth;
        private float _textHeight;
        /// <summary>
        /// These are the params the lines were measured with. After a shrink search they are the
        /// clone holding the reduced font.
        /// </summary>
        private LabelCell.RenderParams _realRenderParams;
        private Font _renderingFont;

        private List<LineLayoutInfo> _lineInfos = new List<LineLayoutInfo>();

        /// <summary>
        /// The default of 1 holds unless FinitTextLayoutLines computes a count for repeating data.
        /// </summary>
        private int _repetitionCount = 1;


        public RectangleF BoxRect
        {
            get
            {
                return _boxRect;
            }
            set
            {
                _boxRect = value;
            }
        }
        public float TextWidth
        {
            get
            {
                return _textWidth;
            }
            set
            {
                _textWidth = value;
            }
        }
        public float TextHeight
        {
            get
            {
                return _textHeight;
            }
            set
            {
                _textHeight = value;
            }
        }

        public LabelCell.RenderParams RealRenderParams
        {
            get
            {
                return _realRenderParams;
            }
            set
            {
                _realRenderParams = value;
            }
        }

        public Font RenderingFont
        {
            get
            {
                return _renderingFont;
            }
            set
            {
                _renderingFont = value;
            }
        }

        public List<LineLayoutInfo> LineInfos
        {
            get
            {
                return _lineInfos;
            }
        }
        public int RepetitionCount
        {
            get
            {
                return _repetitionCount;
            }
            set
            {
                _repetitionCount=value;
            }
        }



    }

   internal class DataLabelCellMetricsFactory
    {
        /// <summary>
        /// Device metrics are used when UseDeviceMetrics is set; printer metrics are used
        /// otherwise.
        /// </summary>
        internal static IDataLabelCellMetrics CreateMetrics(LabelCell.RenderParams p)
        {
            if (p.UseDeviceMetrics) 
            {
                return new DataLabelCellDeviceMetrics(p);
                
            }
            
            return new DataLabelCellPrinterMetrics(p);
        }
    }

    /// <summary>
    /// This holds the render params a metrics object measures with, fixed at construction.
    /// </summary>
    internal class DataLabelCellMetricsBase
    {
        private readonly LabelCell.RenderParams _renderParams;

        public LabelCell.RenderParams RenderParams
        {
            get
            {
                return _renderParams;
            }
        }

        public DataLabelCellMetricsBase(LabelCell.RenderParams renderParams)
        {
            _renderParams = renderParams;
        }
    }
}
