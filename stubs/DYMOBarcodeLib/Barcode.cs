// Stand-in for the barcode library (DYMOBarcodeLib), which is not available here. It checks
// barcode data by the rules of each symbology the program offers (Code 39, Code 128, UPC-A/E,
// PDF417, Data Matrix), and measures and draws them with ZXing.Net. The symbology type is
// DYMO.Common's BarcodeType.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DYMO.Common;
using stdole;
using ZXing;
using ZXing.Common;

namespace DYMOBarcodeLib
{
	public enum BarcodeSize
	{
		Regular,
	}

	public enum HRPosition
	{
		None,
		Bottom,
	}

	public enum BarcodeError
	{
		None = 0, NoError = 0,
		NoText,
		InvalidChar,
		TooLong,
		Unsupported,
		NumericOnly,
		OddCount,
		HasControl,
		HasLowerCase,
		HasHighChars,
		InvalidStartStop,
		PostnetLength,
		LibLength,
		PlanetLength,
	}

	public class DYMOBarcodeClass
	{
		private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ -.$/+%";

		public BarcodeType BarcodeType { get; set; }
		public string BarcodeText { get; set; }
		public BarcodeSize BarcodeSize { get; set; } = BarcodeSize.Regular;
		/// <summary>OLE colour 0x00BBGGRR.</summary>
		public int BackColor { get; set; } = 0x00FFFFFF;
		public bool IsTransparent { get; set; }
		public HRPosition HumanReadablePosition { get; set; }
		public bool Vertical { get; set; }
		public IFontDisp BarcodeFont { get; set; }

		/// <summary>
		/// Checks the text against the rules of the symbology.
		/// </summary>
		public BarcodeError Validate()
		{
			string text = BarcodeText ?? "";
			if (text.Length == 0)
				return BarcodeError.NoText;
			switch (BarcodeType)
			{
				case BarcodeType.Code39:
					return Check(text, Code39Chars, 43);
				case BarcodeType.Code128Auto:
					if (text.Any(c => c > 127))
						return BarcodeError.HasHighChars;
					return text.Length > 80 ? BarcodeError.TooLong : BarcodeError.None;
				case BarcodeType.UPCA:
					BarcodeError error = Digits(text, 11, 12);
					return error == BarcodeError.None && text.Length == 12 && !CheckDigitFits(text) ? BarcodeError.InvalidChar : error;
				case BarcodeType.UPCE:
					return Digits(text, 6, 8);
				case BarcodeType.PDF417:
					return text.Length > 1800 ? BarcodeError.TooLong : BarcodeError.None;
				case BarcodeType.Datamatrix:
					return text.Length > 2300 ? BarcodeError.TooLong : BarcodeError.None;
				default:
					return BarcodeError.Unsupported;
			}
		}

		private static BarcodeError Check(string text, string allowed, int maxLength)
		{
			foreach (char c in text)
				if (allowed.IndexOf(c) < 0)
					return char.IsLower(c) && allowed.IndexOf(char.ToUpperInvariant(c)) >= 0 ? BarcodeError.HasLowerCase : BarcodeError.InvalidChar;
			return text.Length > maxLength ? BarcodeError.TooLong : BarcodeError.None;
		}

		private static BarcodeError Digits(string text, int minLength, int maxLength)
		{
			if (!text.All(char.IsDigit))
				return BarcodeError.NumericOnly;
			return text.Length < minLength || text.Length > maxLength ? BarcodeError.InvalidChar : BarcodeError.None;
		}

		/// <summary>
		/// Whether the last digit is the check digit of the others (weights 3 and 1 from the
		/// right).
		/// </summary>
		private static bool CheckDigitFits(string digits)
		{
			int sum = 0;
			for (int i = digits.Length - 2, weight = 3; i >= 0; i--, weight = 4 - weight)
				sum += (digits[i] - '0') * weight;
			return (10 - sum % 10) % 10 == digits[digits.Length - 1] - '0';
		}

		private static BarcodeFormat FormatOf(BarcodeType type)
		{
			switch (type)
			{
				case BarcodeType.Code39: return BarcodeFormat.CODE_39;
				case BarcodeType.Code128Auto: return BarcodeFormat.CODE_128;
				case BarcodeType.UPCA: return BarcodeFormat.UPC_A;
				case BarcodeType.UPCE: return BarcodeFormat.UPC_E;
				case BarcodeType.PDF417: return BarcodeFormat.PDF_417;
				case BarcodeType.Datamatrix: return BarcodeFormat.DATA_MATRIX;
				default:
					throw new NotSupportedException("The barcode type " + type + " cannot be drawn.");
			}
		}

		/// <summary>
		/// The modules: one matrix cell per module, quiet zones included for linear codes.
		/// </summary>
		private BitMatrix Encode()
		{
			// Six UPC-E digits are the code of number system 0.
			string text = BarcodeType == BarcodeType.UPCE && BarcodeText.Length == 6 ? "0" + BarcodeText : BarcodeText;
			return new MultiFormatWriter().encode(text, FormatOf(BarcodeType), 0, 0);
		}

		/// <summary>
		/// A module in pixels: 10 thousandths of an inch.
		/// </summary>
		private static int ModulePixels(int dpi)
		{
			return Math.Max(1, (int)Math.Round(dpi * 10 / 1000.0));
		}

		private Font CreateFont(int dpi)
		{
			string name = BarcodeFont != null && !string.IsNullOrEmpty(BarcodeFont.Name) ? BarcodeFont.Name : "Arial";
			float points = BarcodeFont != null && BarcodeFont.Size > 0 ? (float)BarcodeFont.Size : 8f;
			return new Font(name, points * dpi / 72f, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// The natural size in pixels: width is the length along the code (also for a vertical
		/// code), height a quarter inch plus the text, or the rows of a 2D code.
		/// </summary>
		public void GetDrawSize(int dpiX, int dpiY, out int width, out int height)
		{
			BitMatrix matrix = Encode();
			int along = Vertical ? dpiY : dpiX, across = Vertical ? dpiX : dpiY;
			width = matrix.Width * ModulePixels(along);
			if (matrix.Height > 1)
				height = matrix.Height * ModulePixels(across);
			else
			{
				height = across / 4;
				if (HumanReadablePosition == HRPosition.Bottom)
					using (Font font = CreateFont(across))
						height += font.Height;
			}
		}

		/// <summary>
		/// Draws the code at (x, y) into the device context; length is its extent across the
		/// modules (the bar height; a vertical code runs down and its bars lie across).
		/// </summary>
		public void Draw(IntPtr hDC, int dpiX, int dpiY, int x, int y, int length, bool humanReadable)
		{
			BitMatrix matrix = Encode();
			using (Graphics g = Graphics.FromHdc(hDC))
			{
				g.PageUnit = GraphicsUnit.Pixel;
				g.TranslateTransform(x, y);
				if (Vertical)
				{
					g.TranslateTransform(length, 0);
					g.RotateTransform(90);
				}
				int along = Vertical ? dpiY : dpiX, across = Vertical ? dpiX : dpiY;
				int module = ModulePixels(along);
				int width = matrix.Width * module;
				if (!IsTransparent)
					using (Brush back = new SolidBrush(Color.FromArgb(BackColor & 0xFF, (BackColor >> 8) & 0xFF, (BackColor >> 16) & 0xFF)))
						g.FillRectangle(back, 0, 0, width, length);

				using (Font font = CreateFont(across))
				{
					bool text = humanReadable && HumanReadablePosition == HRPosition.Bottom && matrix.Height == 1;
					int barHeight = text ? Math.Max(1, length - font.Height) : length;
					int rowHeight = matrix.Height > 1 ? Math.Max(1, Math.Min(module, length / matrix.Height)) : barHeight;
					for (int row = 0; row < matrix.Height; row++)
						for (int col = 0; col < matrix.Width; col++)
							if (matrix[col, row])
								g.FillRectangle(Brushes.Black, col * module, row * rowHeight, module, rowHeight);
					if (text)
						using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
							g.DrawString(BarcodeText, font, Brushes.Black, new RectangleF(0, barHeight, width, font.Height), format);
				}
			}
		}
	}
}
