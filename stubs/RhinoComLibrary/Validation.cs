// Stand-in for the device driver's validation object (CValidationClass): measures text and
// barcodes in device dots (180 per inch) the way the device lays them out. Line heights per
// font size are the device's constants; character widths are measured with System.Drawing in
// the device font at that height; barcode widths come from the encoder's module count.
using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;

namespace RhinoComLibrary
{
	public class CValidationClass : IValidation, CValidation
	{
		private const int DotsPerModule = 2;
		private static readonly Dictionary<string, uint> _widths = new Dictionary<string, uint>();

		/// <summary>Line heights in dots, XXS to XXL.</summary>
		private static readonly uint[] LineHeights = { 12, 16, 21, 30, 40, 48, 60 };

		/// <summary>The BIG font fills the printable width of the tape.</summary>
		private static uint BigLineHeight(eTape_Size tape)
		{
			switch (tape)
			{
				case eTape_Size.mm6: return 28;
				case eTape_Size.mm9: return 44;
				case eTape_Size.mm12: return 64;
				case eTape_Size.mm19: return 100;
				default: return 128;
			}
		}

		public virtual uint GetLineHeight(eFont_Size FontSize, eTape_Size TapeSize)
		{
			if (FontSize == eFont_Size.ComSizeBIG)
				return BigLineHeight(TapeSize);
			if (FontSize == eFont_Size.ComSizeAUTO)
				throw DeviceErrors.Error("Incorrect fontsize for selected tapesize.");
			return LineHeights[(int)FontSize - (int)eFont_Size.ComSizeXXS];
		}

		public virtual bool IsCharacterSupported(uint UniCode, eFont_Size FontSize)
		{
			if (FontSize == eFont_Size.ComSizeBIG)
				return UniCode >= 0x20 && UniCode <= 0x7E;
			return (UniCode >= 0x20 && UniCode <= 0x7E) || (UniCode >= 0xA0 && UniCode <= 0xFF) || UniCode == 0x20AC;
		}

		/// <summary>
		/// The advance of the character: its glyph width at the line height, plus one dot of
		/// spacing (two when bold) unless it ends the line.
		/// </summary>
		public virtual uint GetCharacterWidth(uint UniCode, eFont_Size FontSize, eFont_Face FontFace, eMode_Type ModeType, bool Bold, bool Italic, eTape_Size TapeSize, bool EndOfLine)
		{
			uint height = GetLineHeight(FontSize, TapeSize);
			string key = string.Join(",", UniCode, height, FontFace, Bold, Italic);
			uint width;
			lock (_widths)
				if (!_widths.TryGetValue(key, out width))
				{
					FontStyle style = (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0);
					string family = FontFace == eFont_Face.Face_ArialNarrow ? "Arial Narrow" : "Arial";
					using (Bitmap bitmap = new Bitmap(1, 1))
					using (Graphics g = Graphics.FromImage(bitmap))
					using (Font font = new Font(family, height * 0.8f, style, GraphicsUnit.Pixel))
					using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
					{
						format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
						float measured = g.MeasureString(((char)UniCode).ToString(), font, PointF.Empty, format).Width;
						width = (uint)Math.Max(1, Math.Round(measured));
					}
					_widths[key] = width;
				}
			return width + (EndOfLine ? 0u : Bold ? 2u : 1u);
		}

		public virtual uint GetBarcodeWidth(string Barcode, eBarcode_Type Type, bool HumanReadable)
		{
			if (string.IsNullOrEmpty(Barcode))
				throw DeviceErrors.Error("Error Barcode contains 0 characters.");
			BarcodeFormat format;
			switch (Type)
			{
				case eBarcode_Type.Code39: format = BarcodeFormat.CODE_39; break;
				case eBarcode_Type.Code128: format = BarcodeFormat.CODE_128; break;
				case eBarcode_Type.Ean13: format = BarcodeFormat.EAN_13; break;
				case eBarcode_Type.Ean8: format = BarcodeFormat.EAN_8; break;
				case eBarcode_Type.Upca: format = BarcodeFormat.UPC_A; break;
				case eBarcode_Type.Upce:
					// Six digits are the code of number system 0.
					format = BarcodeFormat.UPC_E;
					if (Barcode.Length == 6)
						Barcode = "0" + Barcode;
					break;
				default: format = BarcodeFormat.ITF; break;
			}
			try
			{
				return (uint)(new MultiFormatWriter().encode(Barcode, format, 0, 0).Width * DotsPerModule);
			}
			catch (ArgumentException)
			{
				throw DeviceErrors.Error("The barcode contains invalid characters.");
			}
		}
	}
}
