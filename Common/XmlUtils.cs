/*
 * Converts images, fonts, points and sizes to and from TDictionary entries under fixed string
 * keys. Each To method pairs with a From method that reads the same keys back. Images are stored
 * as PNG bytes, and fonts as family name, point size and style.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DYMO.Common
{
	/// <summary>
	/// Images, fonts, points and sizes as property-list dictionaries.
	/// </summary>
	public static class XmlUtils
	{
		private const string DataKey = "Data";
		private const string NameKey = "Name";
		private const string SizeKey = "Size";
		private const string StyleKey = "Style";
		private const string XKey = "X";
		private const string YKey = "Y";
		private const string WidthKey = "Width";
		private const string HeightKey = "Height";

		/// <summary>
		/// The image as PNG bytes.
		/// </summary>
		public static TDictionary ImageToDict(Image image)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				// The image is stored as PNG whatever format it was loaded from, so the bytes
				// always decode through Image.FromStream in DictToImage.
				image.Save(stream, ImageFormat.Png);
				TDictionary dict = new TDictionary();
				dict.Add(DataKey, stream.ToArray());
				return dict;
			}
		}

		public static Image DictToImage(TDictionary dict)
		{
			// The bitmap is copied so that it does not depend on the stream it was read from.
			using (MemoryStream stream = new MemoryStream((byte[])dict[DataKey]))
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}

		public static TDictionary FontToDictionary(Font font)
		{
			TDictionary dict = new TDictionary();
			dict.Add(NameKey, font.FontFamily.Name);
			// The size is stored in points, so a font given in another unit comes back as the
			// equivalent point font.
			dict.Add(SizeKey, font.SizeInPoints);
			// Style flags are stored combined as one integer; Bold with Italic is 1 | 2 = 3.
			dict.Add(StyleKey, (int)font.Style);
			return dict;
		}

		public static Font DictionaryToFont(TDictionary dict)
		{
			return new Font(dict.AsString(NameKey), dict.AsFloat(SizeKey), (FontStyle)dict.AsInteger(StyleKey), GraphicsUnit.Point);
		}

		public static TDictionary PointToDictionary(Point point)
		{
			TDictionary dict = new TDictionary();
			dict.Add(XKey, point.X);
			dict.Add(YKey, point.Y);
			return dict;
		}

		public static Point DictionaryToPoint(TDictionary dict)
		{
			return new Point(dict.AsInteger(XKey), dict.AsInteger(YKey));
		}

		public static TDictionary SizeToDictionary(Size size)
		{
			TDictionary dict = new TDictionary();
			dict.Add(WidthKey, size.Width);
			dict.Add(HeightKey, size.Height);
			return dict;
		}

		public static Size DictionaryToSize(TDictionary dict)
		{
			return new Size(dict.AsInteger(WidthKey), dict.AsInteger(HeightKey));
		}
	}
}
