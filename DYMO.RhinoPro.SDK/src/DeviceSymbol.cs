using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DYMO.Common;
using DYMO.RhinoPro.SDK.CommLibrary;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// A user symbol as the device stores it: one image per font size, for horizontal and for
	/// vertical labels, and one for the device's display.
	/// </summary>
	public class DeviceSymbol
	{
		/// <summary>
		/// The images of one font size.
		/// </summary>
		public class ImagePair
		{
			public readonly Image HorzImage;
			public readonly Image VertImage;

			public ImagePair(Image horzImage, Image vertImage)
			{
				HorzImage = horzImage;
				VertImage = vertImage;
			}
		}

		private readonly int _tableIndex;
		private readonly Dictionary<DeviceFont.FontSizeAll, ImagePair> _fontImages;
		private readonly Image _lcdImage;

		public DeviceSymbol(int tableIndex, Dictionary<DeviceFont.FontSizeAll, ImagePair> fontImages, Image lcdImage)
		{
			_tableIndex = tableIndex;
			_fontImages = fontImages;
			_lcdImage = lcdImage;
		}

		/// <summary>
		/// Renders the symbol at the line height of every font size but BIG (for vertical labels
		/// turned as their text is), and for the display at the height of its XS line.
		/// </summary>
		public DeviceSymbol(Symbol symbol, ICommunicationLibraryAdapter comm)
		{
			_tableIndex = symbol.TableIndex;
			_fontImages = new Dictionary<DeviceFont.FontSizeAll, ImagePair>();
			foreach (DeviceFont.FontSizeAll size in Enum.GetValues(typeof(DeviceFont.FontSizeAll)))
			{
				if (size >= DeviceFont.FontSizeAll.BIG1)
					continue;
				Image horz = Render(symbol, comm.GetLineHeight(size), RhinoConstants.MaxDeviceSymbolWidth);
				Image vert = (Image)horz.Clone();
				vert.RotateFlip(RotateFlipType.Rotate270FlipNone);
				_fontImages.Add(size, new ImagePair(horz, vert));
			}
			_lcdImage = Render(symbol, comm.GetLineHeight(DeviceFont.FontSizeAll.XS), RhinoConstants.MaxDeviceLCDSymbolWidth);
		}

		public int TableIndex
		{
			get { return _tableIndex; }
		}

		public Dictionary<DeviceFont.FontSizeAll, ImagePair> FontImages
		{
			get { return _fontImages; }
		}

		public Image LcdImage
		{
			get { return _lcdImage; }
		}

		/// <summary>
		/// The symbol on the PC: its largest horizontal image.
		/// </summary>
		public Symbol ToSymbol()
		{
			Image image = _lcdImage;
			for (DeviceFont.FontSizeAll size = DeviceFont.FontSizeAll.XXS; size <= DeviceFont.FontSizeAll.XXL; size++)
				if (_fontImages.ContainsKey(size) && _fontImages[size].HorzImage != null)
					image = _fontImages[size].HorzImage;
			return new Symbol(_tableIndex, image);
		}

		/// <summary>
		/// The symbol in black on white, as high as the line and as wide as its aspect ratio
		/// makes it, at most maxWidth.
		/// </summary>
		private static Image Render(Symbol symbol, int height, int maxWidth)
		{
			height = Math.Max(1, height);
			int width;
			Font font = null;
			if (symbol.Image != null)
				width = symbol.Image.Width * height / Math.Max(1, symbol.Image.Height);
			else
			{
				font = new Font(symbol.FontFamily, height, Tools.GetFirstAvailableFontStyle(symbol.FontFamily), GraphicsUnit.Pixel);
				using (Bitmap probe = new Bitmap(1, 1))
				using (Graphics g = Graphics.FromImage(probe))
					width = (int)Math.Ceiling(g.MeasureString(symbol.Char.ToString(), font, PointF.Empty, Tools.GetStringFormat()).Width);
			}
			Bitmap bitmap = new Bitmap(Math.Max(1, Math.Min(maxWidth, width)), height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				if (font == null)
				{
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.DrawImage(symbol.Image, 0, 0, bitmap.Width, bitmap.Height);
				}
				else
					using (font)
						g.DrawString(symbol.Char.ToString(), font, Brushes.Black, 0, 0, Tools.GetStringFormat());
			}
			return bitmap;
		}
	}
}
