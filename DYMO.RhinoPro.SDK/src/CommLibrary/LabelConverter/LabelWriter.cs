/*
 * Turns a label template and its data rows into two Unicode XML files: a label file in the
 * "urn:instances" namespace and an optional template file in the "urn:template" namespace. Write
 * builds the label file first, with common settings, label-specific settings and one CONTENT
 * element per data row, and then builds the template file, with the tape size and each cell's
 * graphics as base64 bitmaps plus pixel offsets and paddings. Geometry comes from
 * DataLabelCellLayoutManager and is converted to pixels with _resX across the tape and _resY along
 * it. For vertical labels the axes swap and images are rotated. Derived writers fill in
 * label-specific settings and filter or reshape cell output through the virtual hooks, and they
 * must implement ILabelConverter because WriteLabel and WriteDataRow cast this to it.
 */
using System;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Drawing.Imaging;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    internal class LabelWriter
    {
        /// <summary>
        /// Its PrintableWidth is the across-tape extent used to centre leader images and to measure
        /// vertical-label offsets back from the far edge.
        /// </summary>
        protected readonly TapeMetrics _tapeMetrics;
        /// <summary>
        /// Resolution for across-tape distances (top offsets and available text height), in the
        /// units that Tools.ToPixels takes.
        /// </summary>
        protected readonly int _resX;
        /// <summary>
        /// Resolution for along-tape distances (left and right paddings).
        /// </summary>
        protected readonly int _resY;
        protected readonly string _labelName;
        protected readonly LabelTemplate _label;
        protected readonly LabelData _data;
        protected readonly MeasureUnits _units;
        protected readonly string _labelPath;
        protected readonly string _templatePath;
        /// <summary>
        /// Number format with "." as decimal separator, so numbers written with ToString(_ni) do
        /// not depend on the current culture.
        /// </summary>
        protected readonly NumberFormatInfo _ni;


        /// <summary>
        /// Only stores its arguments; nothing is validated or written until Write is called.
        /// </summary>
        public LabelWriter(TapeMetrics tapeMetrics, int resX, int resY, 
            string labelName, LabelTemplate label, LabelData data, 
            MeasureUnits units, string labelPath, string templatePath)
        {
            _tapeMetrics = tapeMetrics;
            _resX = resX;
            _resY = resY;
            _labelName = labelName;
            _label = label;
            _data = data;
            _units = units;
            _labelPath = labelPath;
            _templatePath = templatePath;

            // Clone gives a writable copy, so changing the separator leaves the culture's own
            // format untouched.
            _ni = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            _ni.NumberDecimalSeparator = ".";
        }


        /// <summary>
        /// The label file is built and saved first; if it throws, no template file is written.
        /// </summary>
        public void Write()
        {
            WriteLabel();
            WriteTemplate();
        }


        // element creation

        protected static XmlElement CreateLabelElement(XmlDocument doc, string elemName)
        {
            // Every label-file element must go through here so that all of them share the
            // "urn:instances" namespace.
            return doc.CreateElement(elemName, "urn:instances");
        }

        protected static XmlElement CreateTemplateElement(XmlDocument doc, string elemName)
        {
            // Template-file counterpart of CreateLabelElement, using the "urn:template" namespace.
            return doc.CreateElement(elemName, "urn:template");
        }



        // label template
        

        protected virtual void WriteTemplate()
        {
            // An empty path means no template file is wanted. Any other value, null included, goes
            // on to building and saving.
            if (_templatePath == "")
                return;

            XmlDocument doc = new XmlDocument();

            XmlElement templateElem = CreateTemplateElement(doc, "TEMPLATE");
            doc.AppendChild(templateElem);

            XmlElement elem = CreateTemplateElement(doc, "NAME");
            elem.InnerText = _labelName;
            templateElem.AppendChild(elem);


            // TAPESIZE element

            XmlElement tapeSizeElem = CreateTemplateElement(doc, "TAPESIZE");
            XmlAttribute tapeSizeAttr = doc.CreateAttribute("size");
            // Self-laminated labels always declare the 12 mm size, whatever their own TapeWidth
            // says.
            if (_label is SelfLaminatedLabel)
                tapeSizeAttr.Value = TapeWidthToSizeAttr(TapeWidth.Standard12mm);
            else
                tapeSizeAttr.Value = TapeWidthToSizeAttr(_label.TapeWidth);
            tapeSizeElem.Attributes.Append(tapeSizeAttr);
            templateElem.AppendChild(tapeSizeElem);


            // Cell elements are nested inside TAPESIZE, not directly under TEMPLATE.
            WriteTemplateCells(tapeSizeElem, doc);
            Tools.SaveXmlDocument(doc, _templatePath, System.Text.UnicodeEncoding.Unicode);
        }

        /// <summary>
        /// Output order is leader, then CELLS, then trailer. Leader and trailer exist only for
        /// MultiCellLabel, and each is skipped when it has no image.
        /// </summary>
        private void WriteTemplateCells(XmlElement parent, XmlDocument doc)
        {
            if (_label is MultiCellLabel)
                WriteTemplateLeaderCell(((MultiCellLabel)_label).LeaderCell, parent, doc, "MODELEADER");

            WriteTemplateDataCells(parent, doc);

            if (_label is MultiCellLabel)
                WriteTemplateLeaderCell(((MultiCellLabel)_label).TrailerCell, parent, doc, "MODETRAILER");
        }

        /// <summary>
        /// Run-length groups the data cells: consecutive data cells with matching graphics become
        /// one CELL with a repeat count, laid out from the first cell of the run. Example: cells A,
        /// A, B, where both A cells have equal graphics, give CELL repeat="2" and then CELL
        /// repeat="1". Cells that are not DataLabelCell are skipped and do not break a run. With no
        /// data cells, an empty CELLS element is written.
        /// </summary>
        private void WriteTemplateDataCells(XmlElement parent, XmlDocument doc)
        {
            XmlElement cellsElem = CreateTemplateElement(doc, "CELLS");
            parent.AppendChild(cellsElem);

            DataLabelCell lastCell = null;
            int lastCellRepeatCount = 1;

            foreach(LabelCell cell in _label.AllCells)
            {
                DataLabelCell dataCell = cell as DataLabelCell;
                if (dataCell != null)
                {
                    // On the first data cell lastCell is null, so the comparison is false and a
                    // new run starts.
                    if (CompareCellImagesAndLength(dataCell, lastCell))
                    {
                        lastCellRepeatCount++;
                    }
                    else
                    {
                        // Flushes the finished run before starting a new one. The last run is
                        // flushed after the loop.
                        if (lastCell != null)
                            WriteTemplateDataCell(lastCell, lastCellRepeatCount, cellsElem, doc);

                        lastCell = dataCell;
                        lastCellRepeatCount = 1;
                    }
                }
            }

            if (lastCell != null)
                WriteTemplateDataCell(lastCell, lastCellRepeatCount, cellsElem, doc);
        }

        /// <summary>
        /// Cells match only when all four graphics compare Equal. A null on either side counts as
        /// no match.
        /// </summary>
        private bool CompareCellImagesAndLength(DataLabelCell cell1, DataLabelCell cell2)
        {
            if (cell1 == null || cell2 == null)
                return false;

            if (!cell1.LeftGraphic.Equals(cell2.LeftGraphic) ||
                !cell1.TopGraphic.Equals(cell2.TopGraphic) ||
                !cell1.RightGraphic.Equals(cell2.RightGraphic) ||
                !cell1.BottomGraphic.Equals(cell2.BottomGraphic))
                return false;

            return true;
        }

        /// <summary>
        /// Lays the cell out without data so that only its graphics set the geometry. It then
        /// writes FIXED_GRAPHS, optional FLOAT_GRAPHS, TAIL_GRAPHS and TEXT_SETTING, in that order.
        /// </summary>
        protected virtual void WriteTemplateDataCell(DataLabelCell cell, int repeatCount, XmlElement parent, XmlDocument doc)
        {
            XmlElement cellElem = CreateTemplateElement(doc, "CELL");
            XmlAttribute repeatCountAttr = doc.CreateAttribute("repeat");
            repeatCountAttr.Value = repeatCount.ToString();
            cellElem.Attributes.Append(repeatCountAttr);
            parent.AppendChild(cellElem);

            // This sets CellData to null on the cell object itself, not on a copy.
            cell.CellData = null;
            LabelCell.RenderParams rp = CreateCellRenderingParams();
            DataLabelCellLayoutManager lm = new DataLabelCellLayoutManager(cell, rp);
            lm.DoLayout(); // shouldn't throw any exceptions since the only visual items (images) are at the top level

            // graphics

            WriteTemplateLeftGraphic(cell.LeftGraphic.Image, cell.TopGraphic.Image, 
                lm.LeftImageInfo, lm.TopImageInfo, cellElem, doc);

            // Float graphics are the ones beside the text across the tape: top and bottom on
            // horizontal labels, left and right on vertical ones. On vertical labels the right
            // graphic becomes the first float graphic and the left one the second. The same
            // vertical swap makes top the leading fixed graphic.
            if ((_label.IsVertical && (cell.LeftGraphic.Image != null || cell.RightGraphic.Image != null)) || 
                (!_label.IsVertical && (cell.TopGraphic.Image != null || cell.BottomGraphic.Image != null)))
            {
                // FLOAT_GRAPHS is only created when at least one float graphic exists. Each call
                // below still skips its own missing image.
                XmlElement floatGraphs = CreateTemplateElement(doc, "FLOAT_GRAPHS");
                cellElem.AppendChild(floatGraphs);

                WriteTemplateTopBottomGraphic(cell.TopGraphic.Image, cell.RightGraphic.Image, 
                    lm.TopImageInfo, lm.RightImageInfo, "center", floatGraphs, doc);

                WriteTemplateTopBottomGraphic(cell.BottomGraphic.Image, cell.LeftGraphic.Image, 
                    lm.BottomImageInfo, lm.LeftImageInfo, "center", floatGraphs, doc);
            }

            // The tail graphic is the right graphic on horizontal labels and the bottom graphic on
            // vertical ones.
            WriteTemplateRightGraphic(cell.RightGraphic.Image, cell.BottomGraphic.Image, 
                lm.RightImageInfo, lm.BottomImageInfo, cellElem, doc);

            // text

            WriteTemplateDataCellTextSettings(lm, cellElem, doc);
        }

        /// <summary>
        /// Horizontal: uses hImage, offset is the image rect's Y and padding is its left padding.
        /// Vertical: uses vImage, padding is its top padding and offset is PrintableWidth minus the
        /// rect's right edge. Example: PrintableWidth 100 and Right 80 give an offset of 20 before
        /// pixel conversion.
        /// </summary>
        private void WriteTemplateLeftGraphic(Image hImage, Image vImage, ImageLayoutInfo hImageInfo, ImageLayoutInfo vImageInfo, XmlElement parent, XmlDocument doc)
        {
            Image image = hImage;
            SizeF imageSize = hImageInfo.ImageSize;
            float paddingValue = hImageInfo.LeftPadding;
            float offsetValue = hImageInfo.ImageRect.Y;

            if (_label.IsVertical)
            {
                image = vImage;
                imageSize = vImageInfo.ImageSize;
                paddingValue= vImageInfo.TopPadding;
                offsetValue = _tapeMetrics.PrintableWidth - vImageInfo.ImageRect.Right;
            }

            // With no image on the chosen side, no FIXED_GRAPHS element is written at all.
            if (image == null)
                return;

            // The offset crosses the tape and uses _resX, while the padding runs along it and uses
            // _resY. The int casts drop any fraction.
            int offset = (int)Tools.ToPixels(offsetValue, _resX);
            int padding = (int)Tools.ToPixels(paddingValue, _resY);

            XmlElement fixedGraphs = CreateTemplateElement(doc, "FIXED_GRAPHS");
            parent.AppendChild(fixedGraphs);

            WriteTemplateFixedGraphic(GetImageForTemplate(image), ImageSizeToPixels(imageSize), offset, padding, fixedGraphs, doc);
        }

        /// <summary>
        /// Mirror of WriteTemplateLeftGraphic for the trailing side: it uses right or bottom
        /// padding and writes TAIL_GRAPHS.
        /// </summary>
        private void WriteTemplateRightGraphic(Image hImage, Image vImage, ImageLayoutInfo hImageInfo, ImageLayoutInfo vImageInfo, XmlElement parent, XmlDocument doc)
        {
            Image image = hImage;
            SizeF imageSize = hImageInfo.ImageSize;
            float paddingValue = hImageInfo.RightPadding;
            float offsetValue = hImageInfo.ImageRect.Y;

            if (_label.IsVertical)
            {
                image = vImage;
                imageSize = vImageInfo.ImageSize;
                paddingValue = vImageInfo.BottomPadding;
                offsetValue = _tapeMetrics.PrintableWidth - vImageInfo.ImageRect.Right;
            }

            if (image == null)
                return;

            int offset = (int)Tools.ToPixels(offsetValue, _resX);
            int padding = (int)Tools.ToPixels(paddingValue, _resY);

            // Like FIXED_GRAPHS, this element is created only when an image exists.
            XmlElement etailGraphs = CreateTemplateElement(doc, "TAIL_GRAPHS");
            parent.AppendChild(etailGraphs);

            WriteTemplateTailGraphic(GetImageForTemplate(image), ImageSizeToPixels(imageSize), offset, padding, etailGraphs, doc);
        }

        /// <summary>
        /// Takes both paddings along the tape: left and right when horizontal, top and bottom when
        /// vertical. The offset is computed the same way as for fixed graphics. The element is
        /// appended straight to the FLOAT_GRAPHS parent made by the caller.
        /// </summary>
        private void WriteTemplateTopBottomGraphic(Image hImage, Image vImage, 
            ImageLayoutInfo hImageInfo, ImageLayoutInfo vImageInfo,
            string alignment, XmlElement parent, XmlDocument doc)
        {
            Image image = hImage;
            SizeF imageSize = hImageInfo.ImageSize;
            float paddingValue1 = hImageInfo.LeftPadding;
            float paddingValue2 = hImageInfo.RightPadding;
            float offsetValue = hImageInfo.ImageRect.Y;

            if (_label.IsVertical)
            {
                image = vImage;
                imageSize = vImageInfo.ImageSize;
                paddingValue1 = vImageInfo.TopPadding;
                paddingValue2 = vImageInfo.BottomPadding;
                offsetValue = _tapeMetrics.PrintableWidth - vImageInfo.ImageRect.Right;
            }

            if (image == null)
                return;

            int offset = (int)Tools.ToPixels(offsetValue, _resX);
            int padding1 = (int)Tools.ToPixels(paddingValue1, _resY);
            int padding2 = (int)Tools.ToPixels(paddingValue2, _resY);

            WriteTemplateFloatGraphic(GetImageForTemplate(image), ImageSizeToPixels(imageSize), alignment, 
                offset, padding1, padding2, parent, doc);
        }


        /// <summary>
        /// Child order is IMAGE_DATA, TOP_OFFSET, LEFT_PADDING. All values are already in pixels.
        /// </summary>
        private void WriteTemplateFixedGraphic(Image image, Size imageSize, int topOffset, int leftPadding, XmlElement parent, XmlDocument doc)
        {
            XmlElement elem = CreateTemplateElement(doc, "FIXED_GRAPH");
            parent.AppendChild(elem);

            CreateImageDataElem(image, imageSize, elem, doc);

            XmlElement subElem = CreateTemplateElement(doc, "TOP_OFFSET");
            subElem.InnerText = topOffset.ToString();
            elem.AppendChild(subElem);

            subElem = CreateTemplateElement(doc, "LEFT_PADDING");
            subElem.InnerText = leftPadding.ToString();
            elem.AppendChild(subElem);
        }

        /// <summary>
        /// Same layout as FIXED_GRAPH, except that the padding is written as RIGHT_PADDING.
        /// </summary>
        private void WriteTemplateTailGraphic(Image image, Size imageSize, int topOffset, int rightPadding, XmlElement parent, XmlDocument doc)
        {
            XmlElement elem = CreateTemplateElement(doc, "TAIL_GRAPH");
            parent.AppendChild(elem);

            CreateImageDataElem(image, imageSize, elem, doc);

            XmlElement subElem = CreateTemplateElement(doc, "TOP_OFFSET");
            subElem.InnerText = topOffset.ToString();
            elem.AppendChild(subElem);

            subElem = CreateTemplateElement(doc, "RIGHT_PADDING");
            subElem.InnerText = rightPadding.ToString();
            elem.AppendChild(subElem);
        }

        /// <summary>
        /// Writes IMAGE_DATA, TOP_OFFSET, both paddings and the ALIGNMENT text as given, which is
        /// always "center" from WriteTemplateDataCell.
        /// </summary>
        private void WriteTemplateFloatGraphic(Image image, Size imageSize, string alignment, 
            int topOffset, int leftPadding, int rightPadding, XmlElement parent, XmlDocument doc)
        {
            XmlElement elem = CreateTemplateElement(doc, "FLOAT_GRAPH");
            parent.AppendChild(elem);

            CreateImageDataElem(image, imageSize, elem, doc);

            XmlElement subElem = CreateTemplateElement(doc, "TOP_OFFSET");
            subElem.InnerText = topOffset.ToString();
            elem.AppendChild(subElem);

            subElem = CreateTemplateElement(doc, "LEFT_PADDING");
            subElem.InnerText = leftPadding.ToString();
            elem.AppendChild(subElem);

            subElem = CreateTemplateElement(doc, "RIGHT_PADDING");
            subElem.InnerText = rightPadding.ToString();
            elem.AppendChild(subElem);

            subElem = CreateTemplateElement(doc, "ALIGNMENT");
            subElem.InnerText = alignment;
            elem.AppendChild(subElem);
        }

        /// <summary>
        /// Horizontal: left padding is the text rect's X, right padding is cell width minus the
        /// rect's right edge, top offset is its Y and the height is its Height. Example: cell width
        /// 500 and a rect from 50 to 450 give paddings of 50 and 50. Vertical labels read the
        /// along-tape values from Y and Bottom, and the top offset is PrintableWidth minus the
        /// rect's right edge.
        /// </summary>
        private void WriteTemplateDataCellTextSettings(DataLabelCellLayoutManager lm, XmlElement parent, XmlDocument doc)
        {
            RectangleF textPaddingRect = lm.TextInfo.PaddingRect;
            float offsetValue = textPaddingRect.X;
            float paddingValue = lm.CellInfo.Width - textPaddingRect.Right;
            float heightOffsetValue = textPaddingRect.Y;
            float heightValue = textPaddingRect.Height;

            if (_label.IsVertical)
            {
                offsetValue = textPaddingRect.Y;
                paddingValue = lm.CellInfo.Height - textPaddingRect.Bottom;
                heightOffsetValue = _tapeMetrics.PrintableWidth - textPaddingRect.Right;
                heightValue = textPaddingRect.Width;
            }

            // Across-tape values use _resX and along-tape values use _resY, as for the graphics.
            int heightOffset = (int)Tools.ToPixels(heightOffsetValue, _resX);
            int height = (int)Tools.ToPixels(heightValue, _resX);
            int offset = (int)Tools.ToPixels(offsetValue, _resY);
            int padding = (int)Tools.ToPixels(paddingValue, _resY);


            XmlElement textSettingElem = CreateTemplateElement(doc, "TEXT_SETTING");
            parent.AppendChild(textSettingElem);

            XmlElement elem = CreateTemplateElement(doc, "LEFT_PADDING");
            elem.InnerText = offset.ToString();
            textSettingElem.AppendChild(elem);

            elem = CreateTemplateElement(doc, "RIGHT_PADDING");
            elem.InnerText = padding.ToString();
            textSettingElem.AppendChild(elem);

            elem = CreateTemplateElement(doc, "TOP_OFFSET");
            elem.InnerText = heightOffset.ToString();
            textSettingElem.AppendChild(elem);

            elem = CreateTemplateElement(doc, "AVAILABLE_HEIGHT");
            elem.InnerText = height.ToString();
            textSettingElem.AppendChild(elem);
        }

        /// <summary>
        /// Writes a leader or trailer element under the given tag, with the image centred across
        /// the tape and equal paddings on both sides.
        /// </summary>
        private void WriteTemplateLeaderCell(LeaderLabelCell cell, XmlElement parent, XmlDocument doc, string tag)
        {
            // A leader cell without an image produces no element.
            if (cell.Graphic.Image == null)
                return;

            XmlElement cellElem = CreateTemplateElement(doc, tag);
            parent.AppendChild(cellElem);

            LabelCell.RenderParams rp = CreateCellRenderingParams();
            Size imageSize = ImageSizeToPixels(cell.GetRenderImageSize(rp, cell.Graphic.ImageSize).ToSize());
            
            // The cast applies before the division, so the halving is integer division. Example:
            // 127 pixels printable minus a 64-pixel image gives 63, and 63 / 2 = 31.
            int topOffset = (int)(Tools.ToPixels(_tapeMetrics.PrintableWidth, _resX) - imageSize.Height) / 2;
            // The same converted constant is used for both paddings.
            int leftPadding = (int)Tools.ToPixels(16 /* DEFAULT_LEADER_PIXELS */, _resY);
            int rightPadding = leftPadding;

            CreateImageDataElem(GetImageForTemplate(cell.Graphic.Image), imageSize, cellElem, doc);

            XmlElement elem = CreateTemplateElement(doc, "TOP_OFFSET");
            elem.InnerText = topOffset.ToString();
            cellElem.AppendChild(elem);

            elem = CreateTemplateElement(doc, "LEFT_PADDING");
            elem.InnerText = leftPadding.ToString();
            cellElem.AppendChild(elem);

            elem = CreateTemplateElement(doc, "RIGHT_PADDING");
            elem.InnerText = rightPadding.ToString();
            cellElem.AppendChild(elem);
        }

        /// <summary>
        /// Scales the image to the target pixel size, halftones it, saves it as BMP into memory and
        /// stores the buffer as base64 text under IMAGE_DATA. Callers ignore the returned element.
        /// </summary>
        private XmlElement CreateImageDataElem(Image image, Size imageSize, XmlElement parent, XmlDocument doc)
        {
            Image thumbnail = Tools.HalftoneImage(
                Tools.GetThumbnailImage(image, imageSize.Width, imageSize.Height));

            MemoryStream stream = new MemoryStream();
            thumbnail.Save(stream, ImageFormat.Bmp);

            XmlElement imageDataElem = CreateTemplateElement(doc, "IMAGE_DATA");
            imageDataElem.InnerText = Convert.ToBase64String(stream.GetBuffer());

            parent.AppendChild(imageDataElem);

            return imageDataElem;
        }

        /// <summary>
        /// Render settings for layout in device mode rather than printing, with the writer's tape
        /// metrics. The label turns them into cell-level parameters, and each call creates a fresh
        /// CommunicationLibraryAdapter.
        /// </summary>
        private LabelCell.RenderParams CreateCellRenderingParams()
        {
            LabelTemplate.RenderParams rp = new LabelTemplate.RenderParams();
            
            rp.IsDeviceMode = true;
            rp.IsPrinting = false;
            rp.TapeMetrics = _tapeMetrics;
            rp.UseDeviceMetrics = true;
            rp.DeviceMetrics = null;
            rp.CommLibrary = new CommunicationLibraryAdapter();

            return _label.CreateCellRenderParams(rp);
        }

        /// <summary>
        /// Vertical labels get a clone rotated 270 degrees, so the label's own image is left
        /// unchanged. Horizontal labels get the same instance back.
        /// </summary>
        private Image GetImageForTemplate(Image originalImage)
        {
            Image image = originalImage;
            if (_label.IsVertical)
            {
                image = originalImage.Clone() as Image;
                image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }

            return image;
        }

        /// <summary>
        /// ToPixels receives _resX and _resY swapped for horizontal labels and unswapped for
        /// vertical ones. On vertical labels the result is then transposed to match the rotated
        /// image. Example: a vertical size converting to 30 x 10 is returned as 10 x 30. A
        /// dimension that rounds to 0 is raised to 1.
        /// </summary>
        private Size ImageSizeToPixels(SizeF imageSize)
        {
            int resX = _resX;
            int resY = _resY;
            if (!_label.IsVertical)
            {
                int tmp = resX;
                resX = resY;
                resY = tmp;
            }

            Size size = Tools.ToPixels(imageSize, (float)resX, (float)resY).ToSize();
            size.Width = Math.Max(1, size.Width);
            size.Height = Math.Max(1, size.Height);
            
            if (_label.IsVertical)
                return new Size(size.Height, size.Width);
            else
                return size;
        }

        /// <summary>
        /// Maps the five standard widths to their millimetre text. Any other value throws
        /// RhinoException.
        /// </summary>
        internal static string TapeWidthToSizeAttr(TapeWidth value)
        {
            switch (value)
            {
                case TapeWidth.Standard6mm:
                    return "6";

                case TapeWidth.Standard9mm:
                    return "9";

                case TapeWidth.Standard12mm:
                    return "12";

                case TapeWidth.Standard19mm:
                    return "19";

                case TapeWidth.Standard24mm:
                    return "24";

                default:
                    throw new RhinoException(String.Format(Resource.UnknownTapeWidth, value));
            }
        }

        /// <summary>
        /// Maps the seven listed barcode types to their names. Any other type throws
        /// RhinoException.
        /// </summary>
        private static string BarcodeTypeToString(BarcodeType value)
        {
            switch (value)
            {
                case BarcodeType.I2of5:
                    return "i2of5";

                case BarcodeType.Ean13:
                    return "ean13";
        
                case BarcodeType.Ean8:
                    return "ean8";

                case BarcodeType.UpcA:
                    return "upca";

                case BarcodeType.UpcE:
                    return "upce";

                case BarcodeType.Code128:
                    return "code128";

                case BarcodeType.Code39:
                    return "code39";

                default:
                    throw new RhinoException(String.Format(Resource.UnsupportedBarcodeType, value));
            }
        }

        /// <summary>
        /// Shrink-to-fit takes precedence over the chosen size and is written as "auto".
        /// </summary>
        private static string FontSizeToString(DeviceFont.FontSize value, bool shrinkToFit)
        {
            if (shrinkToFit)
                return "auto";

            switch (value)
            {
                case DeviceFont.FontSize.BIG:   return "bf";
                case DeviceFont.FontSize.XXL:       return "xxl";
                case DeviceFont.FontSize.XL:        return "xl";
                case DeviceFont.FontSize.L:         return "l";
                case DeviceFont.FontSize.M:         return "m";
                case DeviceFont.FontSize.S:         return "s";
                case DeviceFont.FontSize.XS:        return "xs";
                case DeviceFont.FontSize.XXS:       return "xxs";

                default:
                    throw new RhinoException(String.Format(Resource.UnknownFontSize, value));
            }
        }

        protected static string BoolToString(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// Only inch and millimetre are accepted. Other units throw RhinoException.
        /// </summary>
        private static string MeasureUnitsToString(MeasureUnits value)
        {
            switch (value)
            {
                case MeasureUnits.Inch:
                    return "inch";
                
                case MeasureUnits.Millimeter:
                    return "mm";
                
                default:
                    throw new RhinoException(String.Format(Resource.UnknownMeasureUnits, value));
            }
        }

        /// <summary>
        /// A border is written as "square", and no border as "off".
        /// </summary>
        private static string BoxToString(bool value)
        {
            return value ? "square" : "off";
        }

        /// <summary>
        /// Only Arial and Arial Narrow are accepted. Other faces throw RhinoException.
        /// </summary>
        private static string FontFaceToString(DeviceFont.FontType value)
        {
            switch (value)
            {
                case DeviceFont.FontType.ArialNarrow:
                    return "arial narrow";
                
                case DeviceFont.FontType.Arial:
                    return "arial";
                
                default:
                    throw new RhinoException(String.Format(Resource.UnknownFontType, value));
            }
        }



        // label generation

        protected virtual void WriteLabel()
        {
            // Builds the FILE root with LABEL_NAME and COMMON_SETTINGS, then a label element whose
            // name comes from ILabelConverter holding SETTINGS and the CONTENT elements. The cast
            // throws InvalidCastException if the concrete writer does not implement that
            // interface.
            XmlDocument doc = new XmlDocument();

            // FILE element

            XmlElement fileElem = CreateLabelElement(doc, "FILE");
            doc.AppendChild(fileElem);

            XmlElement labelNameElem = CreateLabelElement(doc, "LABEL_NAME");
            labelNameElem.InnerText = _labelName;
            fileElem.AppendChild(labelNameElem);

            // COMMON_SETTINGS element

            WriteCommonLabelProperties(doc, fileElem, _labelName, _units, _label);

            // LABEL element

            XmlElement labelElem = CreateLabelElement(doc, ((ILabelConverter)this).GetLabelElementName());
            fileElem.AppendChild(labelElem);

            WriteSpecificLabelProperties(doc, labelElem, _units, _label);
            WriteData(doc, labelElem);

            // The document is written only after every element is built, so a throwing converter
            // leaves no label file.
            Tools.SaveXmlDocument(doc, _labelPath, System.Text.UnicodeEncoding.Unicode);
        }

        /// <summary>
        /// Writes one CONTENT element per table row, passing a 0-based row index to the per-cell
        /// hooks.
        /// </summary>
        private void WriteData(XmlDocument doc, XmlElement parent)
        {
            int dataRowIndex = 0;

            // With no rows, one CONTENT element is still written from a new, default-filled row.
            // NewRow does not add that row to the table.
            if (_data.DataTable.Rows.Count == 0)
            {
                XmlElement contentElem = CreateLabelElement(doc, "CONTENT");
                parent.AppendChild(contentElem);

                DataRow emptyRow = _data.DataTable.NewRow();

                WriteDataRow(doc, contentElem, emptyRow, dataRowIndex);

                return;
            }

            foreach (DataRow row in _data.DataTable.Rows)
            {
                XmlElement contentElem = CreateLabelElement(doc, "CONTENT");
                parent.AppendChild(contentElem);

                WriteDataRow(doc, contentElem, row, dataRowIndex++);
            }
        }

        /// <summary>
        /// Each item in the row is cast to CellData. If the converter's tag name is empty, cell
        /// output goes straight into CONTENT; otherwise each written column gets its own wrapper
        /// element.
        /// </summary>
        private void WriteDataRow(XmlDocument doc, XmlElement rowElem, DataRow r, int dataRowIndex)
        {
            string tagName = ((ILabelConverter)this).GetCellDataTagName();
            int dataColumn = 0;
            foreach (CellData cell in r.ItemArray)
            {
                // Columns rejected by the hook produce no wrapper element.
                if (DoWriteDataCell(dataRowIndex, dataColumn))
                {
                    XmlElement tempElem;
                    if (tagName == "")
                        tempElem = rowElem;
                    else
                    {
                        tempElem = CreateLabelElement(doc, tagName);
                        rowElem.AppendChild(tempElem);
                    }

                    if (DoWriteDataCell(dataRowIndex, dataColumn))
                        WriteDataCell(doc, tempElem, cell, dataColumn, dataRowIndex);
                }

                // The column index advances for skipped columns too, so it always matches the
                // table's column position.
                dataColumn++;
            }
        }

        /// <summary>
        /// The base writer keeps every cell. Derived writers can drop cells by row and column.
        /// </summary>
        protected virtual bool DoWriteDataCell(int rowIndex, int columnIndex)
        {
            return true;
        }

        /// <summary>
        /// A fresh visitor per cell restarts its line count, so the five-line cap applies to each
        /// cell separately.
        /// </summary>
        protected virtual void WriteDataCell(XmlDocument doc, XmlElement cellElem, CellData data, int dataColumn, int rowIndex)
        {
            // An empty cell still gets one empty TEXT element, so the cell stays present in the
            // output.
            if (data.IsEmpty)
            {
                XmlElement textElem = CreateLabelElement(doc, "TEXT");
                textElem.InnerText = "";
                cellElem.AppendChild(textElem);
                
                return;
            }

            LabelWriter.WriteDataCellVisitor visitor = new LabelWriter.WriteDataCellVisitor(doc, cellElem);
            foreach (ICellDataItem item in data.Items)
                item.Visit(visitor);
        }

        /// <summary>
        /// Wraps label-specific settings in SETTINGS. Derived writers normally add content through
        /// WriteSpecificLabelProperties2 rather than overriding this.
        /// </summary>
        protected virtual void WriteSpecificLabelProperties(XmlDocument doc, XmlElement parent, MeasureUnits units, LabelTemplate label)
        {
            XmlElement settingsElem = CreateLabelElement(doc, "SETTINGS");
            parent.AppendChild(settingsElem);

            WriteSpecificLabelProperties2(doc, settingsElem, units, label);
        }

        /// <summary>
        /// Intentionally empty in the base writer, so derived overrides can call base first.
        /// </summary>
        protected virtual void WriteSpecificLabelProperties2(XmlDocument doc, XmlElement parent, MeasureUnits units, LabelTemplate label)
        {
        }

        /// <summary>
        /// HasGraphics is read from _label, while the other settings come from the label parameter.
        /// WriteLabel passes _label for both.
        /// </summary>
        protected virtual void WriteCommonLabelProperties(XmlDocument doc, XmlNode parent, string labelName, MeasureUnits units, LabelTemplate label)
        {
            XmlElement commonSettingsElem = CreateLabelElement(doc, "COMMON_SETTINGS");
            parent.AppendChild(commonSettingsElem);

            // TEMPLATE links the label file to the template file through the label name, and is
            // written only when the label has graphics.
            if (_label.HasGraphics())
            {
                XmlElement templateElem = CreateLabelElement(doc, "TEMPLATE");
                templateElem.InnerText = labelName;
                commonSettingsElem.AppendChild(templateElem);
            }

            XmlElement fontSizeElem = CreateLabelElement(doc, "FONT_SIZE");
            fontSizeElem.InnerText = FontSizeToString(label.DeviceFont.Size, label.ShrinkToFit);
            commonSettingsElem.AppendChild(fontSizeElem);

            fontSizeElem = CreateLabelElement(doc, "FONT_FACE");
            fontSizeElem.InnerText = FontFaceToString(label.DeviceFont.Type);
            commonSettingsElem.AppendChild(fontSizeElem);

            fontSizeElem = CreateLabelElement(doc, "BOLD");
            // Each style flag is tested on its own bit, so any mix of bold, italic and underline
            // is written as three separate booleans.
            fontSizeElem.InnerText = BoolToString((label.DeviceFont.Style & DeviceFont.FontStyle.Bold) == DeviceFont.FontStyle.Bold);
            commonSettingsElem.AppendChild(fontSizeElem);

            fontSizeElem = CreateLabelElement(doc, "ITALIC");
            fontSizeElem.InnerText = BoolToString((label.DeviceFont.Style & DeviceFont.FontStyle.Italic) == DeviceFont.FontStyle.Italic);
            commonSettingsElem.AppendChild(fontSizeElem);

            fontSizeElem = CreateLabelElement(doc, "UNDERLINE");
            fontSizeElem.InnerText = BoolToString((label.DeviceFont.Style & DeviceFont.FontStyle.Underline) == DeviceFont.FontStyle.Underline);
            commonSettingsElem.AppendChild(fontSizeElem);

            fontSizeElem = CreateLabelElement(doc, "BOX");
            fontSizeElem.InnerText = BoxToString(label.HasBorder);
            commonSettingsElem.AppendChild(fontSizeElem);

            fontSizeElem = CreateLabelElement(doc, "BARCODE_HR");
            fontSizeElem.InnerText = BoolToString(label.HasBarcodeHumanReadable);
            commonSettingsElem.AppendChild(fontSizeElem);

            fontSizeElem = CreateLabelElement(doc, "UNITS");
            fontSizeElem.InnerText = MeasureUnitsToString(units);
            commonSettingsElem.AppendChild(fontSizeElem);
        }

        /// <summary>
        /// Writes one cell's items in order and caps output at MaxLineCount lines. Items on any
        /// later line, and the NEWLINEs that would start them, are dropped.
        /// </summary>
        private class WriteDataCellVisitor : ICellDataItemVisitor
        {
            /// <summary>
            /// Maximum number of lines written per cell.
            /// </summary>
            private const int MaxLineCount = 5;

            private readonly XmlDocument _doc;
            private readonly XmlElement _cellElem;
            /// <summary>
            /// Starts at 1 because a cell already has one line before any separator.
            /// </summary>
            private int _lineCount = 1;

            public WriteDataCellVisitor(XmlDocument doc, XmlElement cellElem)
            {
                _doc = doc;
                _cellElem = cellElem;
            }

            public void VisitText(CellDataText item)
            {
                // Items after the fifth line are dropped.
                if (_lineCount > MaxLineCount)
                    return;

                XmlElement textElem = CreateLabelElement(_doc, "TEXT");
                textElem.InnerText = item.Text;
                _cellElem.AppendChild(textElem);
            }

            public void VisitBarcode(CellDataBarcode item)
            {
                if (_lineCount > MaxLineCount)
                    return;

                // Unsupported barcode types are skipped silently, without writing a BARCODE
                // element.
                if (!RhinoCommon.IsBarcodeTypeSupported(item.Type))
                    return;

                XmlElement barcodeElem = CreateLabelElement(_doc, "BARCODE");
                _cellElem.AppendChild(barcodeElem);

                XmlElement elem = CreateLabelElement(_doc, "BARCODE_TYPE");
                elem.InnerText = LabelWriter.BarcodeTypeToString(item.Type);
                barcodeElem.AppendChild(elem);

                elem = CreateLabelElement(_doc, "BARCODE_VALUE");
                elem.InnerText = item.Text;
                barcodeElem.AppendChild(elem);
            }

            public void VisitSymbol(CellDataSymbol item)
            {
                if (_lineCount > MaxLineCount)
                    return;

                // Built-in symbols are written as TEXT holding the character whose code is the
                // table index. User-defined symbols become SYMBOL with a CODE counted from
                // FirstUserDefinedIndex. Example: an index of FirstUserDefinedIndex + 3 gives CODE
                // "3".
                if (SymbolManager.IsBuiltInSymbol(item.TableIndex))
                {
                    XmlElement textElem = CreateLabelElement(_doc, "TEXT");
                    _cellElem.AppendChild(textElem);
                    textElem.InnerText = ((char)item.TableIndex).ToString();
                }
                else
                {
                    XmlElement symbolElem = CreateLabelElement(_doc, "SYMBOL");
                    _cellElem.AppendChild(symbolElem);

                    XmlElement elem = CreateLabelElement(_doc, "CODE");
                    elem.InnerText = (item.TableIndex - SymbolManager.FirstUserDefinedIndex).ToString();
                    symbolElem.AppendChild(elem);
                }
            }

            /// <summary>
            /// Trace: the first four separators write NEWLINE and raise the count to 5. The fifth
            /// separator writes nothing and raises the count to 6, so every later item is dropped.
            /// At most four NEWLINEs are written per cell.
            /// </summary>
            public void VisitLineSeparator(CellDataLineSeparator item)
            {
                // The count still rises without writing anything, so that items after this
                // separator are dropped.
                if (_lineCount >= MaxLineCount)
                {
                    _lineCount++;
                    return;
                }

                XmlElement newlineElem = CreateLabelElement(_doc, "NEWLINE");
                _cellElem.AppendChild(newlineElem);

                _lineCount++;
            }
        }
    }
}
