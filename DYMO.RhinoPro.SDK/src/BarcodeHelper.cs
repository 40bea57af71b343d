/*
 * Translates between barcode types, their localized display names and the barcode library's
 * validation results. UserFriendlyName and UserFriendlyNameToBarcodeType are inverse lookups over
 * the same set of resource strings, so a type added to one needs adding to the other. Validation
 * builds a fresh library barcode object on each call, and the error code it returns is turned into
 * a localized message, where an empty string means the data passed. BarcodeValidationException
 * keeps the rejected type and text, both as properties and in its Data dictionary.
 */
using System;
using System.Collections.Generic;

using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public class BarcodeHelper
    {
        /// <summary>
        /// Get user friendly name from barcode type
        /// </summary>
        public static String UserFriendlyName(BarcodeType Type)
        {
            // Each listed type maps to its own resource string. None and any value not listed fall
            // to the default and return an empty string, so a caller gets no display name rather
            // than an exception.
            switch (Type)
            {
                case BarcodeType.Code39: return Resource.BarcodeType_Code39;
                case BarcodeType.Code39CS: return Resource.BarcodeType_Code39CS;
                case BarcodeType.Code128Auto: return Resource.BarcodeType_Code128Auto; 
                case BarcodeType.Code128A: return Resource.BarcodeType_Code128A;
                case BarcodeType.Code128B: return Resource.BarcodeType_Code128B;
                case BarcodeType.Code128C: return Resource.BarcodeType_Code128C;
                case BarcodeType.Code2of5: return Resource.BarcodeType_Code2of5;
                case BarcodeType.UPCA: return Resource.BarcodeType_UPCA;
                case BarcodeType.UPCE: return Resource.BarcodeType_UPCE;
                case BarcodeType.EAN8: return Resource.BarcodeType_EAN8;
                case BarcodeType.EAN13: return Resource.BarcodeType_EAN13;
                case BarcodeType.Codabar: return Resource.BarcodeType_Codabar;
                case BarcodeType.POSTNET: return Resource.BarcodeType_POSTNET;
                case BarcodeType.Code39LibR: return Resource.BarcodeType_Code39LibR;
                case BarcodeType.Code39LibL: return Resource.BarcodeType_Code39LibL;
                case BarcodeType.CodabarLibR: return Resource.BarcodeType_CodabarLibR;
                case BarcodeType.CodabarLibL: return Resource.BarcodeType_CodabarLibL;
                case BarcodeType.Code128EAN: return Resource.BarcodeType_Code128EAN;
                case BarcodeType.ITF14: return Resource.BarcodeType_ITF14;
                case BarcodeType.PLANET: return Resource.BarcodeType_PLANET;
                default: return String.Empty;
            }
        }

        /// <summary>
        /// Compares the text against each resource name in turn and returns the first match, so if
        /// two resources ever held the same text the earlier type would win. The == comparison is
        /// ordinal and case-sensitive, and null or unmatched text returns BarcodeType.None.
        /// </summary>
        public static BarcodeType UserFriendlyNameToBarcodeType(string value)
        {
            if (value == Resource.BarcodeType_Code39)
                return BarcodeType.Code39;
            if (value == Resource.BarcodeType_Code39CS)
                return BarcodeType.Code39CS;
            if (value == Resource.BarcodeType_Code128Auto)
                return BarcodeType.Code128Auto;
            if (value == Resource.BarcodeType_Code128A)
                return BarcodeType.Code128A;
            if (value == Resource.BarcodeType_Code128B)
                return BarcodeType.Code128B;
            if (value == Resource.BarcodeType_Code128C)
                return BarcodeType.Code128C;
            if (value == Resource.BarcodeType_Code2of5)
                return BarcodeType.Code2of5;
            if (value == Resource.BarcodeType_UPCA)
                return BarcodeType.UPCA;
            if (value == Resource.BarcodeType_UPCE)
                return BarcodeType.UPCE;
            if (value == Resource.BarcodeType_EAN8)
                return BarcodeType.EAN8;
            if (value == Resource.BarcodeType_EAN13)
                return BarcodeType.EAN13;
            if (value == Resource.BarcodeType_Codabar)
                return BarcodeType.Codabar;
            if (value == Resource.BarcodeType_POSTNET)
                return BarcodeType.POSTNET;
            if (value == Resource.BarcodeType_Code39LibR)
                return BarcodeType.Code39LibR;
            if (value == Resource.BarcodeType_Code39LibL)
                return BarcodeType.Code39LibL;
            if (value == Resource.BarcodeType_CodabarLibR)
                return BarcodeType.CodabarLibR;
            if (value == Resource.BarcodeType_CodabarLibL)
                return BarcodeType.CodabarLibL;
            if (value == Resource.BarcodeType_Code128EAN)
                return BarcodeType.Code128EAN;
            if (value == Resource.BarcodeType_ITF14)
                return BarcodeType.ITF14;
            if (value == Resource.BarcodeType_PLANET)
                return BarcodeType.PLANET;

            return BarcodeType.None;
        }

        /// <summary>
        /// Gets user friendly validation message for barcode data and barcode type
        /// </summary>
        public static string GetBarcodeValidationMessage(BarcodeType Type, String Data)
        {
            // An empty result means ValidateBarcode returned BarcodeError.None, because
            // UserFriendlyError maps None to String.Empty; any other error yields its localized
            // message.
            return BarcodeHelper.UserFriendlyError(ValidateBarcode(Data, Type));
        }

        /// <summary>
        /// A new library barcode object is created on every call, so no state carries over between
        /// validations. The type is assigned before the text, and the library's Validate result is
        /// returned unchanged.
        /// </summary>
        public static DYMOBarcodeLib.BarcodeError ValidateBarcode(string Data, BarcodeType Type)
        {
            DYMOBarcodeLib.DYMOBarcodeClass barcode = new DYMOBarcodeLib.DYMOBarcodeClass();

            barcode.BarcodeType = Type;
            barcode.BarcodeText = Data;

            return barcode.Validate();
        }


        public static String UserFriendlyError(DYMOBarcodeLib.BarcodeError Error)
        {
            // None maps to an empty string rather than a message, which is what lets
            // GetBarcodeValidationMessage signal valid data. Any error code not listed here gets
            // the generic unknown-error message.
            switch (Error)
            {
                case DYMOBarcodeLib.BarcodeError.None:
                    return String.Empty;
                case DYMOBarcodeLib.BarcodeError.InvalidChar:
                    return Resource.BarcodeError_InvalidChar;
                case DYMOBarcodeLib.BarcodeError.TooLong:
                    return Resource.BarcodeError_TooLong;
                case DYMOBarcodeLib.BarcodeError.NoText:
                    return Resource.BarcodeError_NoText;
                case DYMOBarcodeLib.BarcodeError.Unsupported:
                    return Resource.BarcodeError_Unsupported;
                case DYMOBarcodeLib.BarcodeError.NumericOnly:
                    return Resource.BarcodeError_NumericOnly;
                case DYMOBarcodeLib.BarcodeError.OddCount:
                    return Resource.BarcodeError_OddCount;
                case DYMOBarcodeLib.BarcodeError.HasControl:
                    return Resource.BarcodeError_HasControl;
                case DYMOBarcodeLib.BarcodeError.HasLowerCase:
                    return Resource.BarcodeError_HasLowerCase;
                case DYMOBarcodeLib.BarcodeError.HasHighChars:
                    return Resource.BarcodeError_HasHighChars;
                case DYMOBarcodeLib.BarcodeError.InvalidStartStop:
                    return Resource.BarcodeError_InvalidStartStop;
                case DYMOBarcodeLib.BarcodeError.PostnetLength:
                    return Resource.BarcodeError_PostnetLength;
                case DYMOBarcodeLib.BarcodeError.LibLength:
                    return Resource.BarcodeError_LibLength;
                case DYMOBarcodeLib.BarcodeError.PlanetLength:
                    return Resource.BarcodeError_PlanetLength;
                default:
                    return Resource.BarcodeError_Unknown;
            }
        }
    }

	/// <summary>
	/// Thrown when barcode data fails validation; it keeps the barcode type and text so a handler
	/// can report which value was rejected.
	/// </summary>
	public class BarcodeValidationException : RhinoException
	{
		private readonly BarcodeType _barcodeType;
		private readonly string _barcodeText;
		/// <summary>
		/// Backs the overridden Data property in place of the base exception's own dictionary.
		/// </summary>
		private readonly Dictionary<string, object> _data;

		public BarcodeType BarcodeType { get { return _barcodeType; } }
		public string BarcodeText { get { return _barcodeText; } }

		public BarcodeValidationException(string message, BarcodeType barcodeType, string barcodeText)
			: base(message)
		{
			_barcodeType = barcodeType;
			_barcodeText = barcodeText;

			// Filled once in the constructor. BarcodeType is stored as the boxed enum value, not
			// its display name, and BarcodeText as given.
			_data = new Dictionary<string, object>();
			_data.Add("BarcodeType", _barcodeType);
			_data.Add("BarcodeText", _barcodeText);
		}

		/// <summary>
		/// Returns the private dictionary, so anything a caller adds through Data lands there.
		/// Through the non-generic IDictionary interface a Dictionary&lt;string, object&gt; accepts
		/// only string keys and throws ArgumentException for others.
		/// </summary>
		public override System.Collections.IDictionary Data
		{
			get { return _data; }
		}
	}
}
