/*
 * Prepares and checks barcode data: EAN and UPC data shorter than its fixed length is left-padded
 * with zeros, then the type is checked for support and the data validated, with every failure
 * thrown as BarcodeValidationException.
 */
using System;

using DYMO.Common;
using DYMOBarcodeLib;

namespace DYMO.RhinoPro.SDK
{
    public class RhinoBarcodeHelper
    {
		public static String NormalizeBarcodeData(string data, BarcodeType type)
		{
			switch (type)
			{
				case BarcodeType.EAN13:
					// Pads to 12 characters, so "12345" gets seven zeros and becomes
					// "000000012345"; empty data or data already long enough passes unchanged.
					if (data.Length > 0 && data.Length < 12)
						return (new String('0', 12 - data.Length)) + data;
					break;

				case BarcodeType.EAN8:
					if (data.Length > 0 && data.Length < 7)
						return (new String('0', 7 - data.Length)) + data;
					break;

				case BarcodeType.UPCA:
					if (data.Length > 0 && data.Length < 11)
						return (new String('0', 11 - data.Length)) + data;
					break;

				case BarcodeType.UPCE:
					if (data.Length > 0 && data.Length < 6)
						return (new String('0', 6 - data.Length)) + data;
					break;

			}
			return data;
		}

		public static void ValidateBarcode(string data, BarcodeType type, bool normalizeFirst)
		{
			if (normalizeFirst)
			{
				data = NormalizeBarcodeData(data, type);
			}

			if (!RhinoCommon.IsBarcodeTypeSupported(type))
				throw new BarcodeValidationException(String.Format(Resource.UnsupportedBarcodeType, type), type, "");

			// UPC-E data of seven or more characters is rejected as too long before the barcode
			// library is asked to validate it.
			if (type == BarcodeType.UPCE && data.Length >= 7)
				throw new BarcodeValidationException(BarcodeHelper.UserFriendlyError(DYMOBarcodeLib.BarcodeError.TooLong), type, data);

			BarcodeError barcodeValidationResult = BarcodeHelper.ValidateBarcode(data, type);
			if (barcodeValidationResult != DYMOBarcodeLib.BarcodeError.None)
				throw new BarcodeValidationException(BarcodeHelper.UserFriendlyError(barcodeValidationResult), type, data);
		}
	}
}
