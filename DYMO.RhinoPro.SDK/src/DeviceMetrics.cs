using System;
using DYMO.Common;
using DYMO.RhinoPro.SDK.CommLibrary;
using DYMOPrintingSupportLib;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// Text and barcode measures as the device lays them out: the communication library's
	/// dots, converted to twips (or given as pixels) at the printer's resolution.
	/// </summary>
	public class DeviceMetrics
	{
		private readonly ICommunicationLibraryAdapter _comm;
		private readonly LabelTemplate _label;
		private readonly float _resX;

		/// <param name="comm">May be null when only the resolution is needed.</param>
		public DeviceMetrics(ITapePrinter printer, ICommunicationLibraryAdapter comm, LabelTemplate label)
		{
			_comm = comm;
			_label = label;
			_resX = printer.Resolutions[0].ResX;
		}

		/// <summary>
		/// Dots per inch of the device.
		/// </summary>
		public float ResX
		{
			get { return _resX; }
		}

		public float GetCharPixelWidth(char c, DeviceFont font)
		{
			return _comm.GetCharWidth(c, font, _label.TapeWidth, _label.GetType(), false);
		}

		public float GetCharTwipsWidth(char c, DeviceFont font)
		{
			return Tools.ToTwips(GetCharPixelWidth(c, font), _resX);
		}

		public float GetLinePixelHeight(DeviceFont font)
		{
			return _comm.GetLineHeight(font.Size, _label.TapeWidth);
		}

		public float GetLineTwipsHeight(DeviceFont font)
		{
			return Tools.ToTwips(GetLinePixelHeight(font), _resX);
		}

		public float GetBarcodeTwipsWidth(BarcodeType type, string text, bool hasHumanReadable)
		{
			return Tools.ToTwips(_comm.GetBarcodeWidth(text, type, hasHumanReadable), _resX);
		}

		/// <summary>
		/// What the font's style adds to a character, in pixels: its width less that of the same
		/// character in the regular style.
		/// </summary>
		public float GetPerCharStyleDifferencePixels(DeviceFont font)
		{
			DeviceFont regular = new DeviceFont(font.Type, font.Size, DeviceFont.FontStyle.Regular);
			return GetCharPixelWidth('X', font) - GetCharPixelWidth('X', regular);
		}

		/// <summary>
		/// What ending a line changes in its width, in twips: a character at the end of the line
		/// less the same one inside it.
		/// </summary>
		public float GetPerLineStyleDifferenceTwips(DeviceFont font)
		{
			float endOfLine = _comm.GetCharWidth('X', font, _label.TapeWidth, _label.GetType(), true);
			return Tools.ToTwips(endOfLine, _resX) - GetCharTwipsWidth('X', font);
		}
	}
}
