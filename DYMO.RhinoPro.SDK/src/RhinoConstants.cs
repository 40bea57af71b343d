using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// Shared layout limits, device limits and file naming; lengths and offsets are in the same
	/// units Tools.ToPixels converts from.
	/// </summary>
	public class RhinoConstants
	{
		public const float MinAutoSizeCellLength = 300;
		public const float MinLabelLength = 1440;
        public const float ImagePadding = 16f;
        public const float MinFontSize = 4;
        public const float BarcodeClearance = 160;
		public const float BoxStyleClearence = 200;
		public const float BoxStyleBorderWidth = 24;
        public const float MinLeftTopTextOffsetForMultiCellLabels = 8;
        public const float MinRightBottomTextOffsetForMultiCellLabels = 8;
        public const float CellLengthCompansationForMultiCellLabels = 8;
        public const int ImagesScaleSize = 128;
		
		public const string LabelFileExtension = ".rhino";
        public const string LabelFileExtensionWithoutDot = "rhino";
        public const string LabelFileExtensionMask = "*.rhino";
		/// <summary>
		/// Replaces characters that cannot be printed.
		/// </summary>
		public const char SurrogateUnsupportedChar = '_';
        public const int MaxDeviceFileNameLength = 20;
		public const int MaxDeviceLibraryLength = 20;//characters
		public const int MaxDeviceLabelLineCount = 5;// for text/barcode label, not for image label
		public const int MaxDeviceSymbolWidth = 255;// for text/barcode label, not for image label
        public const int MaxDeviceLCDSymbolWidth = 75;//in dots
        /// <summary>
        /// Upper bound for the length of one driver page.
        /// </summary>
        public const int MaxDriverPageLength = 31000;//printer letter bytes capacity(wide tape = 31K = 254 x 127mm)
		
        public const float DeviceBarcodeHeight = 560;
		/// <summary>
		/// Blank length added before the first page and after an auto-cut page of a label without
		/// fixed length.
		/// </summary>
		public const float DefaultLeaderTrailer = 567f;
		// is not used for Dymo 350, there label printed until pull box end edge
        public const float DevicePhysicalLeader = 440;

        public const int VersionMajor = 1;
        public const int VersionMinor = 2;
    }
}
