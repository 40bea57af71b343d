using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace DYMO.Common
{
	/// <summary>
	/// Unit conversions (lengths are kept in twips, 1440 per inch), enum names, text and image
	/// helpers.
	/// </summary>
	public static class Tools
	{
		private const float TwipsPerInch = 1440f;
		private const float MillimetersPerInch = 25.4f;

		#region Units

		public static float ToPixels(this float twips, float dpi)
		{
			return twips * dpi / TwipsPerInch;
		}

		/// <summary>
		/// A width across the tape: it runs along X on a vertical label, along Y otherwise.
		/// </summary>
		public static float ToPixels(this float twips, float dpiX, float dpiY, bool vertical)
		{
			return twips.ToPixels(vertical ? dpiX : dpiY);
		}

		public static SizeF ToPixels(this SizeF twips, float dpiX, float dpiY)
		{
			return new SizeF(twips.Width.ToPixels(dpiX), twips.Height.ToPixels(dpiY));
		}

		public static PointF ToPixels(this PointF twips, float dpiX, float dpiY)
		{
			return new PointF(twips.X.ToPixels(dpiX), twips.Y.ToPixels(dpiY));
		}

		public static RectangleF ToPixels(this RectangleF twips, float dpiX, float dpiY)
		{
			return new RectangleF(twips.Location.ToPixels(dpiX, dpiY), twips.Size.ToPixels(dpiX, dpiY));
		}

		public static float ToTwips(this float pixels, float dpi)
		{
			return pixels * TwipsPerInch / dpi;
		}

		public static float UnitsToTwips(this float value, MeasureUnits units)
		{
			return units == MeasureUnits.Inches ? value * TwipsPerInch : value * TwipsPerInch / MillimetersPerInch;
		}

		public static float TwipsToUnits(this float twips, MeasureUnits units)
		{
			return units == MeasureUnits.Inches ? twips / TwipsPerInch : twips * MillimetersPerInch / TwipsPerInch;
		}

		#endregion

		#region Text

		public static string EnumToString(Enum value)
		{
			return value.ToString();
		}

		public static T StringToEnum<T>(string text)
		{
			return (T)Enum.Parse(typeof(T), text);
		}

		/// <summary>
		/// Splits at any line break (CR LF, LF or CR); an empty text gives one empty line.
		/// </summary>
		public static List<string> SeparateStringToLines(string text)
		{
			return new List<string>(text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None));
		}

		/// <summary>
		/// The format all text is measured and drawn with: typographic, trailing spaces count.
		/// </summary>
		public static StringFormat GetStringFormat()
		{
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			return format;
		}

		public static FontStyle GetFirstAvailableFontStyle(this string family)
		{
			return GetFirstAvailableFontStyle(family, FontStyle.Regular);
		}

		/// <summary>
		/// The preferred style when the family has it, else the first style it supports.
		/// </summary>
		public static FontStyle GetFirstAvailableFontStyle(this string family, FontStyle preferred)
		{
			using (FontFamily fontFamily = new FontFamily(family))
			{
				if (fontFamily.IsStyleAvailable(preferred))
					return preferred;
				foreach (FontStyle style in new[] { FontStyle.Regular, FontStyle.Bold, FontStyle.Italic, FontStyle.Bold | FontStyle.Italic })
					if (fontFamily.IsStyleAvailable(style))
						return style;
			}
			return preferred;
		}

		/// <summary>
		/// Replaces the characters a file name cannot hold.
		/// </summary>
		public static string FixFileName(string name, char replacement)
		{
			StringBuilder result = new StringBuilder(name);
			foreach (char c in Path.GetInvalidFileNameChars())
				result.Replace(c, replacement);
			return result.ToString();
		}

		/// <summary>
		/// A culture's native name with its first letter in upper case.
		/// </summary>
		public static string PrettyName(string nativeName, CultureInfo culture)
		{
			if (string.IsNullOrEmpty(nativeName))
				return nativeName;
			return char.ToUpper(nativeName[0], culture) + nativeName.Substring(1);
		}

		public static void SaveXmlDocument(XmlDocument document, string path, Encoding encoding)
		{
			using (XmlTextWriter writer = new XmlTextWriter(path, encoding))
			{
				writer.Formatting = Formatting.Indented;
				document.Save(writer);
			}
		}

		#endregion

		#region Images

		public static Image GrayscaleImage(Image image)
		{
			Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			ColorMatrix gray = new ColorMatrix(new[]
			{
				new[] { 0.299f, 0.299f, 0.299f, 0, 0 },
				new[] { 0.587f, 0.587f, 0.587f, 0, 0 },
				new[] { 0.114f, 0.114f, 0.114f, 0, 0 },
				new float[] { 0, 0, 0, 1, 0 },
				new float[] { 0, 0, 0, 0, 1 },
			});
			using (ImageAttributes attributes = new ImageAttributes())
			using (Graphics g = Graphics.FromImage(result))
			{
				attributes.SetColorMatrix(gray);
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
			return result;
		}

		/// <summary>
		/// Scales the image down, keeping its aspect ratio, so its longer side is at most maxSide.
		/// </summary>
		public static Image ScaleImage(Image image, int maxSide)
		{
			float ratio = Math.Min(1f, (float)maxSide / Math.Max(image.Width, image.Height));
			return StretchImage(image, new Size(Math.Max(1, (int)(image.Width * ratio)), Math.Max(1, (int)(image.Height * ratio))));
		}

		/// <summary>
		/// The image fitted into the size with its aspect ratio kept, centred on a clear ground.
		/// </summary>
		public static Image ScaleImage(Image image, Size size)
		{
			Bitmap result = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(result))
				g.DrawImageWithAspectRatio(image, new RectangleF(0, 0, size.Width, size.Height));
			return result;
		}

		public static Image StretchImage(this Image image, Size size)
		{
			Bitmap result = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.DrawImage(image, new Rectangle(0, 0, result.Width, result.Height));
			}
			return result;
		}

		public static Image GetThumbnailImage(Image image, int width, int height)
		{
			return StretchImage(image, new Size(width, height));
		}

		/// <summary>
		/// Black and white only, as the thermal head prints: error diffusion (Floyd-Steinberg)
		/// over the grey levels; a transparent pixel counts as white.
		/// </summary>
		public static Image HalftoneImage(this Image image)
		{
			Bitmap source = image as Bitmap ?? new Bitmap(image);
			int w = source.Width, h = source.Height;
			float[,] level = new float[w, h];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Color c = source.GetPixel(x, y);
					float gray = (0.299f * c.R + 0.587f * c.G + 0.114f * c.B) / 255f;
					level[x, y] = 1f - (1f - gray) * c.A / 255f;
				}
			Bitmap result = new Bitmap(w, h, PixelFormat.Format24bppRgb);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					float old = level[x, y];
					float bw = old < 0.5f ? 0f : 1f;
					result.SetPixel(x, y, bw == 0f ? Color.Black : Color.White);
					float error = old - bw;
					if (x + 1 < w) level[x + 1, y] += error * 7 / 16;
					if (y + 1 < h)
					{
						if (x > 0) level[x - 1, y + 1] += error * 3 / 16;
						level[x, y + 1] += error * 5 / 16;
						if (x + 1 < w) level[x + 1, y + 1] += error / 16;
					}
				}
			if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
				result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			return result;
		}

		/// <summary>
		/// The largest size of the image's aspect ratio that fits into the bounds.
		/// </summary>
		public static SizeF GetImageSizeForDrawingWithAspectRatio(this Image image, SizeF bounds)
		{
			float ratio = Math.Min(bounds.Width / image.Width, bounds.Height / image.Height);
			return new SizeF(image.Width * ratio, image.Height * ratio);
		}

		/// <summary>
		/// Draws the image as large as fits into the rectangle, keeping its aspect ratio, centred.
		/// </summary>
		public static void DrawImageWithAspectRatio(this Graphics g, Image image, RectangleF rect)
		{
			SizeF size = image.GetImageSizeForDrawingWithAspectRatio(rect.Size);
			g.DrawImage(image, rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
		}

		/// <summary>
		/// The size scaled, keeping its aspect ratio, so that its width is the given one.
		/// </summary>
		public static SizeF ScaleSizeByWidth(this SizeF size, float width)
		{
			return size.Width == 0 ? new SizeF(width, 0) : new SizeF(width, size.Height * width / size.Width);
		}

		/// <summary>
		/// The size scaled, keeping its aspect ratio, so that its height is the given one.
		/// </summary>
		public static SizeF ScaleSizeByHeight(this SizeF size, float height)
		{
			return size.Height == 0 ? new SizeF(0, height) : new SizeF(size.Width * height / size.Height, height);
		}

		#endregion
	}
}
