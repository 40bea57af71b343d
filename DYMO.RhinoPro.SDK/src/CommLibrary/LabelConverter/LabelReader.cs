using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Drawing;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
	internal class LabelReader
	{
		/// <summary>
		/// Encapsulates the results of label read operations.
		/// </summary>
		public class ReadResult
		{
			public LabelTemplate Label;
			public LabelData Data;
		};

		/// <summary>
		/// Label Template reader results.
		/// </summary>
		protected readonly ReadResult _result;
		/// <summary>
		/// Path of the label to import.
		/// </summary>
		protected readonly string _labelPath;
		/// <summary>
		/// Path of the label template.
		/// </summary>
		protected readonly string _templatePath;
		/// <summary>
		/// Horizontal resoultion of the printer.
		/// </summary>
		protected readonly float _resX;
		/// <summary>
		/// Vertical resoultion of the printer.
		/// </summary>
		protected readonly float _resY;
		/// <summary>
		/// Numeric format info.
		/// </summary>
		protected readonly NumberFormatInfo _ni;
		/// <summary>
		/// Units of the label file.
		/// </summary>
		protected DYMO.Common.MeasureUnits _readUnits;

		/// <summary>
		/// Read operation results.
		/// </summary>
		public ReadResult Result
		{
			get { return _result; }
		}

		/// <summary>
		/// Initializes new instance of the LabelReader class.
		/// </summary>
		/// <param name="labelPath">Path of the label to import.</param>
		/// <param name="templatePath">Path of the label template.</param>
		/// <param name="resX">Horizontal resoultion of the printer.</param>
		/// <param name="resY">Vertical resoultion of the printer.</param>
		public LabelReader(string labelPath, string templatePath, float resX, float resY)
		{
			_labelPath = labelPath;
			_templatePath = templatePath;
			_resX = resX;
			_resY = resY;
			_result = new ReadResult();
			// Cloned so the decimal separator can be changed without altering the shared culture;
			// lengths in label files always use "." whatever the user's locale.
			_ni = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
			_ni.NumberDecimalSeparator = ".";
		}
		#region Converional Methods

		#region String to object

		/// <summary>
		/// Only the exact lowercase string "auto" turns shrink-to-fit on; any other value,
		/// including "AUTO", leaves it off.
		/// </summary>
		private static bool StringToShrinkToFit(string value)
		{
			return (value == "auto") ? true : false;
		}

		/// <summary>
		/// Accepts only the five whole-millimetre widths; anything else throws, so callers that can
		/// live without a width must catch.
		/// </summary>
		private static TapeWidth SizeAttrToTapeWidth(string value)
		{
			if (value == "6")
				return TapeWidth.Mm6;
			if (value == "9")
				return TapeWidth.Mm9;
			if (value == "12")
				return TapeWidth.Mm12;
			if (value == "19")
				return TapeWidth.Mm19;
			if (value == "24")
				return TapeWidth.Mm24;
			throw new RhinoException(string.Format(Resource.UnknownTapeWidth, value));
		}

		/// <summary>
		/// The file value "i2of5" is mapped to ITF14; there is no separate interleaved 2 of 5 type
		/// here.
		/// </summary>
		private static BarcodeType StringToBarcodeType(string value)
		{
			if (value == "code128")
				return BarcodeType.Code128;
			if (value == "code39")
				return BarcodeType.Code39;
			if (value == "ean13")
				return BarcodeType.EAN13;
			if (value == "ean8")
				return BarcodeType.EAN8;
			if (value == "i2of5")
				return BarcodeType.ITF14;
			if (value == "upca")
				return BarcodeType.UPCA;
			if (value == "upce")
				return BarcodeType.UPCE;
			throw new RhinoException(string.Format(Resource.UnknownBarcodeType, value));
		}

		/// <summary>
		/// "auto" and "bf" both give BIG, so an auto-sized label starts from the largest size and
		/// relies on ShrinkToFit to reduce it.
		/// </summary>
		private static DeviceFont.FontSize StringToFontSize(string value)
		{
			if (value == "auto")
				return DeviceFont.FontSize.BIG;
			if (value == "bf")
				return DeviceFont.FontSize.BIG;
			if (value == "xxl")
				return DeviceFont.FontSize.XXL;
			if (value == "xl")
				return DeviceFont.FontSize.XL;
			if (value == "l")
				return DeviceFont.FontSize.L;
			if (value == "m")
				return DeviceFont.FontSize.M;
			if (value == "s")
				return DeviceFont.FontSize.S;
			if (value == "xs")
				return DeviceFont.FontSize.XS;
			if (value == "xxs")
				return DeviceFont.FontSize.XXS;
			throw new RhinoException(string.Format(Resource.UnknownFontSize, value));
		}

		private static DeviceFont.FontType StringToFontFace(string value)
		{
			if (value == "arial")
				return DeviceFont.FontType.Arial;
			if (value == "arial narrow")
				return DeviceFont.FontType.ArialNarrow;
			throw new RhinoException(string.Format(Resource.UnknownFontType, value));
		}

		/// <summary>
		/// Case-sensitive: only "true" is true, so "True" or "1" read as false.
		/// </summary>
		protected static bool StringToBool(string value)
		{
			return (value == "true") ? true : false;
		}

		/// <summary>
		/// Only "square" gives a border; any other box style reads as no border.
		/// </summary>
		private static bool StringToBox(string value)
		{
			return (value == "square") ? true : false;
		}

		private static MeasureUnits StringToMeasureUnits(string value)
		{
			if (value == "inch") return MeasureUnits.Inch;
			if (value == "mm") return MeasureUnits.Mm;
			throw new RhinoException(string.Format(Resource.UnknownMeasureUnits, value));
		}

		#endregion //String to object
		#endregion //Converional Methods

		/// <summary>
		/// Reads the label file and the label template.
		/// </summary>
		public void Read()
		{
			// Every concrete reader must also implement ILabelConverter; without it the cast
			// yields null and this line throws.
			Result.Label = Activator.CreateInstance((this as ILabelConverter).GetLabelType()) as LabelTemplate;

			XmlDocument xmlDoc = new XmlDocument();
			// No resolver, so external DTDs and entities referenced by the file are never fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(_labelPath);

			// Common settings are read first because the specific settings convert lengths with
			// _readUnits set here.
			ReadCommonLabelProperties(xmlDoc.DocumentElement["COMMON_SETTINGS"]);
			ReadSpecificLabelProperties(xmlDoc.DocumentElement[(this as ILabelConverter).GetLabelElementName()]);

			// The template is optional; a missing file just leaves the label without template
			// graphics.
			if (File.Exists(_templatePath))
			{
				// Read the template for the label.
				XmlDocument templateXmlDoc = new XmlDocument();
				templateXmlDoc.XmlResolver = null;
				templateXmlDoc.Load(_templatePath);
				// Read before ReadData, which names columns after the label's cells, so cell
				// graphics are applied to the label before the data table is built.
				ReadTemplate(Result.Label, templateXmlDoc);
			}

			Result.Data = new LabelData();
			ReadData(xmlDoc.DocumentElement[(this as ILabelConverter).GetLabelElementName()]);
		}

		/// <summary>
		/// Reads the data table for the label.
		/// </summary>
		/// <param name="labelElem">Specific label element from the xml file.</param>
		protected virtual void ReadData(XmlElement labelElem)
		{
			// One column per expected cell; a CONTENT element with more cell elements than this
			// fails on the extra index.
			int colCount = GetDataColumnCount(labelElem);
			for (int i = 0; i < colCount; ++i)
			{
				DataColumn col = new DataColumn(null, typeof(CellData));
				// Cells are never null; missing cells default to an empty CellData.
				col.AllowDBNull = false;
				col.DefaultValue = new CellData("");
				col.ColumnName = Result.Label.GetCellName(i);
				Result.Data.DataTable.Columns.Add(col);
			}

			foreach (XmlNode node in labelElem.ChildNodes)
			{
				if (node.Name == "CONTENT")
				{
					ReadDataRow(node);
				}
			}
		}

		/// <summary>
		/// Gets the number of expected cells in the label.
		/// </summary>
		/// <param name="labelElem">Specific label element from the xml file.</param>
		/// <returns>Number of expected cells.</returns>
		protected virtual int GetDataColumnCount(XmlElement labelElem)
		{
			return Result.Label.DataColumnCount;
		}

		/// <summary>
		/// Reads the data row from the label file.
		/// </summary>
		/// <param name="contentElem">One "CONTENT" elements from the label file.</param>
		protected virtual void ReadDataRow(XmlNode contentElem)
		{
			// An empty tag name means a single-cell label: the whole CONTENT element is one cell.
			string cellDataTagName = (this as ILabelConverter).GetCellDataTagName();
			DataRow row = Result.Data.AddRow();
			// Single cell label?
			if (cellDataTagName == "")
			{
				row[0] = ReadDataCell(contentElem);
			}
			else
			{
				// Cells are filled by position, in document order, skipping child nodes with other
				// names.
				int i = 0;
				foreach (XmlNode node in contentElem.ChildNodes)
				{
					if (node.Name == cellDataTagName)
					{
						row[i] = ReadDataCell(node);
						i++;
					}
				}
			}
		}


		private CellData ReadDataCell(XmlNode node)
		{
			List<ICellDataItem> items = new List<ICellDataItem>();
			// Every child must be an element; a comment or text node between cell items would fail
			// this cast.
			foreach (XmlElement elem in node.ChildNodes)
			{
				if (elem.Name == "TEXT")
				{
					string text = "";
					string xmlText = elem.InnerText;
					for (int i = 0; i < xmlText.Length; i++)
					{
						char ch = xmlText[i];
						int sym = ch;
						// Are there any special symbols in a text (user-defined and Private Use Area).
						if (SymbolManager.IsUserDefinedTableCode(sym) || SymbolManager.IsPrivateUseTableCode(sym))
						{
							// Special symbol is found.
							if (text != "")
							{
								// Add text before the symbol.
								CellData.AddText(items, text);
							}
							// Add symbol.
							CellData.AddSymbol(items, sym);
							text = "";
						}
						else
						{
							// Add character to existing string.
							text += ch;
						}
					}

					if (text != "")
					{
						// Append rest of the text.
						CellData.AddText(items, text);
					}
				}
				else if (elem.Name == "SYMBOL")
				{
					// SYMBOL codes in the file are offset by 1536 to get the symbol code; a CODE
					// of 5 becomes 1541.
					CellData.AddSymbol(items, VC.AsInt32(elem["CODE"].InnerText) + SymbolManager.FirstUserDefinedIndex);
				}
				else if (elem.Name == "NEWLINE")
				{
					CellData.AddLineSeparator(items);
				}
				else if (elem.Name == "BARCODE")
				{
					CellData.AddBarcode(items, StringToBarcodeType(elem["BARCODE_TYPE"].InnerText), elem["BARCODE_VALUE"].InnerText);
				}
			}
			return new CellData(items);
		}


		/// <summary>
		/// Holds four non-null graphics; a missing side becomes an empty GraphicInfo.
		/// </summary>
		private class CellImages
		{
			public readonly LabelCell.GraphicInfo LeftImage;
			public readonly LabelCell.GraphicInfo TopImage;
			public readonly LabelCell.GraphicInfo RightImage;
			public readonly LabelCell.GraphicInfo BottomImage;

			public CellImages(LabelCell.GraphicInfo leftImage, LabelCell.GraphicInfo topImage, LabelCell.GraphicInfo rightImage, LabelCell.GraphicInfo bottomImage)
			{
				LeftImage = (leftImage != null) ? leftImage : new LabelCell.GraphicInfo();
				TopImage = (topImage != null) ? topImage : new LabelCell.GraphicInfo();
				RightImage = (rightImage != null) ? rightImage : new LabelCell.GraphicInfo();
				BottomImage = (bottomImage != null) ? bottomImage : new LabelCell.GraphicInfo();
			}

			/// <summary>
			/// Deep copy including the bitmaps, so cells filled from one template CELL never share
			/// Image objects.
			/// </summary>
			public CellImages Clone()
			{
				LabelCell.GraphicInfo leftImage = new LabelCell.GraphicInfo((LeftImage.Image != null) ? LeftImage.Image.Clone() as Image : null, new SizeF(LeftImage.ImageSize.Width, LeftImage.ImageSize.Height));
				LabelCell.GraphicInfo topImage = new LabelCell.GraphicInfo((TopImage.Image != null) ? TopImage.Image.Clone() as Image : null, new SizeF(TopImage.ImageSize.Width, TopImage.ImageSize.Height));
				LabelCell.GraphicInfo rightImage = new LabelCell.GraphicInfo((RightImage.Image != null) ? RightImage.Image.Clone() as Image : null, new SizeF(RightImage.ImageSize.Width, RightImage.ImageSize.Height));
				LabelCell.GraphicInfo bottomImage = new LabelCell.GraphicInfo((BottomImage.Image != null) ? BottomImage.Image.Clone() as Image : null, new SizeF(BottomImage.ImageSize.Width, BottomImage.ImageSize.Height));
				return new CellImages(leftImage, topImage, rightImage, bottomImage);
			}
		}

		/// <summary>
		/// Reads the specified label template.
		/// </summary>
		/// <param name="label">The label in the template file.</param>
		/// <param name="doc">Label template xml document.</param>
		private void ReadTemplate(LabelTemplate label, XmlDocument doc)
		{
			// Find the largest tape size element in the document.
			XmlNode tapeSizeElem = null;
			int tapeSize = 0;
			// Walks every following sibling, not only TAPESIZE elements; any sibling carrying a
			// size attribute also competes.
			for (XmlNode node = doc.DocumentElement["TAPESIZE"]; node != null; node = node.NextSibling)
			{
				XmlAttribute sizeAttr = node.Attributes["size"];
				if (sizeAttr != null)
				{
					int attrSize = 0;
					try
					{
						attrSize = VC.AsInt32(sizeAttr.Value);
					}
					catch (System.Exception)
					{
					}

					if (attrSize > tapeSize)
					{
						tapeSize = attrSize;
						tapeSizeElem = node;
					}
				}
			}

			if (tapeSizeElem != null)
			{
				ReadTemplateForSpecificTapeSize(label, tapeSizeElem);

				// A width outside the supported five leaves the label's tape width as it was while
				// the graphics are still applied.
				try
				{
					label.TapeWidth = LabelReader.SizeAttrToTapeWidth(tapeSize.ToString());
				}
				catch (System.Exception)
				{
				}
			}
		}

		private void ReadTemplateForSpecificTapeSize(LabelTemplate label, XmlNode tapeSizeElem)
		{
			XmlElement leader = tapeSizeElem["MODELEADER"];
			if (leader != null)
			{
				ReadTemplateLeaderCell(label, leader);
			}

			XmlElement cells = tapeSizeElem["CELLS"];
			ReadTemplateDataCells(label, cells);

			XmlElement trailer = tapeSizeElem["MODETRAILER"];
			if (trailer != null)
			{
				ReadTemplateTrailerCell(label, trailer);
			}
		}

		private void ReadTemplateDataCells(LabelTemplate label, XmlElement cellsElem)
		{
			// Template CELL elements are applied in repeated passes until every label cell is
			// filled; e.g. two CELLs with repeat 1 over five label cells give graphics A, B, A, B,
			// A.
			int cellIndex = 0;
			List<LabelCell> labelCells = new List<LabelCell>(label.AllCells);
			do
			{
				int passStartIndex = cellIndex;
				for (XmlNode node = cellsElem["CELL"]; node != null && (cellIndex < labelCells.Count); node = node.NextSibling)
				{
					if (node.Name == "CELL")
					{
						cellIndex = ReadTemplateDataCell(label, node, labelCells, cellIndex);
					}
				}
				// Stops when a whole pass fills nothing, such as when every CELL has a negative
				// repeat, to avoid looping forever.
				if (cellIndex == passStartIndex)
					break;
			} while (cellIndex < labelCells.Count);
		}

		private int ReadTemplateDataCell(LabelTemplate label, XmlNode cellElem, List<LabelCell> labelCells, int labelCellIndex)
		{
			// Returns the index of the next unfilled label cell.
			int i = labelCellIndex;

			// Absent or unparsable repeat counts as 1; zero means repeat until the cells run out.
			int repeatValue = GetTemplateCellRepeatValue(cellElem);
			// Don't repeat the block. Doesn't have sense to read it at all.
			if (repeatValue < 0)
				return i;

			// Infinite repeat.
			if (repeatValue == 0)
			{
				repeatValue = int.MaxValue;
			}

			CellImages cellImages = ReadTemplateExtractCellImages(label, cellElem);
			while (repeatValue > 0 && i < labelCells.Count)
			{
				// Non-data cells are skipped and do not use up the repeat count.
				if (labelCells[i] is DataLabelCell)
				{
					DataLabelCell cell = labelCells[i] as DataLabelCell;
					cell.LeftGraphic = cellImages.LeftImage;
					cell.TopGraphic = cellImages.TopImage;
					cell.RightGraphic = cellImages.RightImage;
					cell.BottomGraphic = cellImages.BottomImage;
					repeatValue--;
					i++;
					// The first cell keeps the original images; each later cell gets a fresh copy.
					if (repeatValue > 0 && i < labelCells.Count)
					{
						cellImages = cellImages.Clone();
					}
				}
				else
				{
					i++;
				}
			}

			return i;
		}

		/// <summary>
		/// Extracts the left,top right and bottom images from the cell element in the template file.
		/// </summary>
		/// <param name="label">Label to extract images for.</param>
		/// <param name="cellElem">Cell element in the template file.</param>
		/// <returns>Cell images of the cell element.</returns>
		private CellImages ReadTemplateExtractCellImages(LabelTemplate label, XmlNode cellElem)
		{
			TextSetting textSettings = ReadTemplateExtractTextSettings(cellElem);
			FloatGraphicsInfo floatImages = ReadTemplateExtractFloatCellImages(label, cellElem, textSettings);

			LabelCell.GraphicInfo leftImage;
			LabelCell.GraphicInfo rightImage;
			LabelCell.GraphicInfo topImage;
			LabelCell.GraphicInfo bottomImage;

			// Fixed and tail graphics lie along the label's length: left/right when horizontal,
			// top/bottom when vertical. In vertical labels the float images swap onto the sides,
			// with the upper one on the right.
			if (!label.IsVertical)
			{
				leftImage = ReadTemplateExtractFixedCellImages(label, cellElem);
				rightImage = ReadTemplateExtractTailCellImages(label, cellElem);
				topImage = floatImages.TopGraphic;
				bottomImage = floatImages.BottomGraphic;
			}
			else
			{
				topImage = ReadTemplateExtractFixedCellImages(label, cellElem);
				bottomImage = ReadTemplateExtractTailCellImages(label, cellElem);
				leftImage = floatImages.BottomGraphic;
				rightImage = floatImages.TopGraphic;
			}

			return new CellImages(leftImage, topImage, rightImage, bottomImage);

		}

		/// <summary>
		/// Extracts fixed image from cell in the label.
		/// </summary>
		/// <param name="label">Label to find the images in.</param>
		/// <param name="cellElem">Template cell element.</param>
		private LabelCell.GraphicInfo ReadTemplateExtractFixedCellImages(LabelTemplate label, XmlNode cellElem)
		{
			XmlElement fixedGraphImageDataElem = cellElem["FIXED_GRAPHS"];
			if (fixedGraphImageDataElem == null)
			{
				return null;
			}
			fixedGraphImageDataElem = fixedGraphImageDataElem["FIXED_GRAPH"];
			if (fixedGraphImageDataElem == null)
			{
				return null;
			}
			fixedGraphImageDataElem = fixedGraphImageDataElem["IMAGE_DATA"];
			if (fixedGraphImageDataElem == null)
			{
				return null;
			}

			return ReadTemplateGraphic(fixedGraphImageDataElem, label.IsVertical);
		}

		/// <summary>
		/// Carries only the text top offset, used to decide whether a float graphic sits above or
		/// below the text.
		/// </summary>
		private class TextSetting
		{
			public readonly int TopOffset;

			public TextSetting(int topOffset)
			{
				TopOffset = topOffset;
			}
		}

		private class FloatGraphicsInfo
		{
			public readonly LabelCell.GraphicInfo TopGraphic;
			public readonly LabelCell.GraphicInfo BottomGraphic;

			public FloatGraphicsInfo(LabelCell.GraphicInfo topGraphic, LabelCell.GraphicInfo bottomGraphic)
			{
				TopGraphic = topGraphic;
				BottomGraphic = bottomGraphic;
			}
		}

		/// <summary>
		/// Extracts text settings from the template cell.
		/// </summary>
		private TextSetting ReadTemplateExtractTextSettings(XmlNode cellElem)
		{
			int textTopOffset = 0;
			XmlElement textSettingsElem = cellElem["TEXT_SETTING"];
			if (textSettingsElem != null)
			{
				XmlElement topOffsetElem = textSettingsElem["TOP_OFFSET"];
				if (topOffsetElem != null)
				{
					try
					{
						textTopOffset = VC.AsInt32(topOffsetElem.InnerText);
					}
					catch (System.Exception)
					{
					}
				}
			}
			return new TextSetting(textTopOffset);
		}

		/// <summary>
		/// Extracts floating images from cell in the label.
		/// </summary>
		/// <param name="label">Label to find the images in.</param>
		/// <param name="cellElem">Template cell element.</param>
		/// <param name="textSettings">Text settings for the label.</param>
		private FloatGraphicsInfo ReadTemplateExtractFloatCellImages(LabelTemplate label, XmlNode cellElem, TextSetting textSettings)
		{
			// Trying to find suitable float graphs if any.
			LabelCell.GraphicInfo topGraphic = null;
			LabelCell.GraphicInfo bottomGraphic = null;
			XmlElement floatGraphsElem = cellElem["FLOAT_GRAPHS"];

			if (floatGraphsElem == null)
			{
				return new FloatGraphicsInfo(null, null);
			}

			XmlNode node = floatGraphsElem["FLOAT_GRAPH"];
			// Stops once both a top and a bottom graphic are found; later FLOAT_GRAPH entries are
			// ignored.
			while (node != null && (topGraphic == null || bottomGraphic == null))
			{
				if (node["IMAGE_DATA"] == null)
				{
					node = node.NextSibling;
					continue;
				}

				int topOffset = 0;
				// A missing ALIGNMENT counts as centred; graphics with any other alignment are
				// skipped.
				string alignment = "center";

				if (node["ALIGNMENT"] != null)
				{
					alignment = node["ALIGNMENT"].InnerText;
				}

				if (node["TOP_OFFSET"] != null)
				{
					try
					{
						topOffset = VC.AsInt32(node["TOP_OFFSET"].InnerText);
					}
					catch (System.Exception)
					{
					}
				}

				if (alignment == "center")
				{
					// A graphic offset above the text becomes the top graphic, otherwise the
					// bottom one; e.g. text offset 10, graphic offset 4 gives top. A later graphic
					// on the same side replaces an earlier one.
					if (topOffset < textSettings.TopOffset)
					{
						topGraphic = ReadTemplateGraphic(node["IMAGE_DATA"], label.IsVertical);
					}
					else
					{
						bottomGraphic = ReadTemplateGraphic(node["IMAGE_DATA"], label.IsVertical);
					}
				}

				node = node.NextSibling;
			}

			return new FloatGraphicsInfo(topGraphic, bottomGraphic);
		}

		/// <summary>
		/// Extracts tail image from cell in the label.
		/// </summary>
		/// <param name="label">Label to find the images in.</param>
		/// <param name="cellElem">Template cell element.</param>
		private LabelCell.GraphicInfo ReadTemplateExtractTailCellImages(LabelTemplate label, XmlNode cellElem)
		{
			XmlElement tailGraphsImageDataElem = cellElem["TAIL_GRAPHS"];
			if (tailGraphsImageDataElem == null)
			{
				return null;
			}

			tailGraphsImageDataElem = tailGraphsImageDataElem["TAIL_GRAPH"];
			if (tailGraphsImageDataElem == null)
			{
				return null;
			}

			tailGraphsImageDataElem = tailGraphsImageDataElem["IMAGE_DATA"];
			if (tailGraphsImageDataElem == null)
			{
				return null;
			}

			return ReadTemplateGraphic(tailGraphsImageDataElem, label.IsVertical);
		}

		/// <summary>
		/// Gets the repeat value for the specific cell.
		/// </summary>
		/// <param name="cellElem">Cell element in the template file.</param>
		private int GetTemplateCellRepeatValue(XmlNode cellElem)
		{
			// Defaults to 1 when the attribute is missing or not a valid integer.
			int repeatValue = 1;
			XmlAttribute repeatAttr = cellElem.Attributes["repeat"];
			if (repeatAttr != null)
			{
				try
				{
					repeatValue = Convert.ToInt32(repeatAttr.Value);
				}
				catch (System.Exception)
				{
				}
			}
			return repeatValue;
		}

		/// <summary>
		/// Reads leader cell in the template file.
		/// </summary>
		/// <param name="label">Label template.</param>
		/// <param name="leaderElem">Leader element in the template file.</param>
		protected virtual void ReadTemplateLeaderCell(LabelTemplate label, XmlElement leaderElem)
		{
			// Maybe overriden by descendant.
		}

		/// <summary>
		/// Reads trailer cell in the template file.
		/// </summary>
		/// <param name="label">Label template.</param>
		/// <param name="trailerElem">Trailer element in the template file.</param>
		protected virtual void ReadTemplateTrailerCell(LabelTemplate label, XmlElement trailerElem)
		{
			// Maybe overriden by descendant.
		}

		/// <summary>
		/// Creates the <see cref="LabelCell.GraphicInfo"/> from the image found in the template file.
		/// </summary>
		/// <param name="imageDataElem">Element of the file that contains the base64 image.</param>
		/// <param name="isVertical">Was the image in lanscape or portrate mode.</param>
		/// <returns>Instance of the <see cref="LabelCell.GraphicInfo"/></returns>
		protected LabelCell.GraphicInfo ReadTemplateGraphic(XmlElement imageDataElem, bool isVertical)
		{
			// The stream is left open because Image.FromStream needs it for the image's lifetime.
			MemoryStream ms = new MemoryStream(Convert.FromBase64String(imageDataElem.InnerText));
			System.Drawing.Image img = System.Drawing.Image.FromStream(ms);

			// If the template is for vertical label then, we have to rotate the loaded image 90 degrees clock wise.
			if (isVertical)
			{
				img.RotateFlip(RotateFlipType.Rotate90FlipNone);
			}

			// After the 90 degree rotation width and height have swapped, so width is converted
			// with the vertical resolution and height with the horizontal one.
			return new LabelCell.GraphicInfo(img, new SizeF(Tools.ToTwips((float)img.Width, this._resY), Tools.ToTwips((float)img.Height, this._resX)));
		}

		#region Specific label read implementation

		/// <summary>
		/// Reads the specific properties for the current label.
		/// </summary>
		/// <param name="labelElem">Specific label element from the xml file.</param>
		protected virtual void ReadSpecificLabelProperties(XmlElement labelElem)
		{
			if (labelElem["SETTINGS"] != null)
			{
				ReadSpecificLabelProperties2(labelElem["SETTINGS"]);
			}
		}

		/// <summary>
		/// Reads the specific properties for the current label.
		/// </summary>
		/// <remarks>
		/// This method is invoked from the <see cref="ReadSpecificLabelProperties"/> method.
		/// </remarks>
		/// <param name="settingsElem">SETTINGS element of the current label.</param>
		protected virtual void ReadSpecificLabelProperties2(XmlElement settingsElem)
		{ }

		#endregion

		#region Common label read implementation

		private void ReadCommonLabelProperties(XmlElement commonSettingsElem)
		{
			XmlElement element = commonSettingsElem["FONT_SIZE"];
			// FONT_SIZE drives both shrink-to-fit and the font size; "auto" sets both.
			Result.Label.ShrinkToFit = StringToShrinkToFit(element.InnerText);
			DeviceFont.FontSize fontSize = StringToFontSize(element.InnerText);

			element = commonSettingsElem["FONT_FACE"];
			DeviceFont.FontType fontType = StringToFontFace(element.InnerText);

			// Sizes the label type cannot print fall back to its largest supported size.
			if (!Result.Label.IsDeviceFontSizeSupported(fontSize))
			{
				fontSize = Result.Label.MaxDeviceFontSize;
			}

			DeviceFont.FontStyle fontStyle = DeviceFont.FontStyle.Regular;

			element = commonSettingsElem["BOLD"];
			if (StringToBool(element.InnerText))
			{
				fontStyle |= DeviceFont.FontStyle.Bold;
			}

			element = commonSettingsElem["UNDERLINE"];
			if (StringToBool(element.InnerText))
			{
				fontStyle |= DeviceFont.FontStyle.Underline;
			}

			element = commonSettingsElem["ITALIC"];
			if (StringToBool(element.InnerText))
			{
				fontStyle |= DeviceFont.FontStyle.Italic;
			}

			Result.Label.DeviceFont = new DeviceFont(fontType, fontSize, fontStyle);

			element = commonSettingsElem["BOX"];
			Result.Label.HasBorder = StringToBox(element.InnerText);

			element = commonSettingsElem["BARCODE_HR"];
			Result.Label.HasBarcodeHumanReadable = StringToBool(element.InnerText);

			element = commonSettingsElem["UNITS"];
			// Must be set before any length is read; all length conversions use this unit.
			_readUnits = StringToMeasureUnits(element.InnerText);
		}
		#endregion
	}
}
