/*
 * Wraps the COM validation and device-enumeration objects behind ICommunicationLibraryAdapter.
 * Before each measurement query it converts the SDK's font, tape, barcode and label-type values
 * into the library's enums. Each private mapping method throws RhinoException for an unmapped
 * value, so an unsupported setting is reported before any COM call is made. Listing and creating
 * devices both go through the enumerator, and any COMException they raise is rethrown as a
 * RhinoComLibraryException with a translated message. Both COM objects are created once in the
 * constructor and shared by every later call.
 */
using System;
using System.Collections.Generic;
using RhinoComLibrary;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary
{
    public class CommunicationLibraryAdapter : ICommunicationLibraryAdapter
    {
        /// <summary>
        /// Answers the character-support, line-height, character-width and barcode-width queries.
        /// </summary>
        private readonly IValidation _validation;
        /// <summary>
        /// Supplies the device count and names by index, and opens a device by index; only Devices
        /// and CreateDevice use it.
        /// </summary>
        private readonly IDeviceEnumerator _de;

        public CommunicationLibraryAdapter()
        {
            _validation = new CValidationClass();
            _de = new CDeviceEnumeratorClass();
        }

        #region ICommunicationLibraryAdapter Members

        public bool IsCharacterSupported(char ch)
        {
            // Support is judged at the XXL size whatever font the text will actually use; BIG has
            // its own check below.
            return _validation.IsCharacterSupported(ch, eFont_Size.ComSizeXXL);
        }

        public bool IsCharacterSupportedForBigFont(char ch)
        {
            return _validation.IsCharacterSupported(ch, eFont_Size.ComSizeBIG);
        }

        public int GetLineHeight(DeviceFont.FontSize fontSize, TapeWidth tapeWidth)
        {
            // Only BIG text depends on tape width; every other size is measured as if on 24 mm
            // tape. So M on 12 mm tape is queried as M on 24 mm and gets the same height as M on
            // any tape.
            if (fontSize != DeviceFont.FontSize.BIG) tapeWidth = TapeWidth.mm_24;
            return (int)_validation.GetLineHeight(FontSizeToCommLibraryFontSize(fontSize), TapeWidthToCommLibraryTapeSize(tapeWidth));
        }

        public int GetLineHeight(DeviceFont.FontSizeAll fontSize)
        {
            // The combined value is split into a size and a tape width, then measured by the
            // overload above, which applies the same 24 mm rule.
            Pair<DeviceFont.FontSize, TapeWidth> info = DeviceFont.FontSizeAllToFontSize(fontSize);
            return 
                GetLineHeight(info.First, info.Second);
        }

        /// <summary>
        /// The mapping methods throw rather than pick a default, so an SDK enum value added later
        /// must also be mapped here or every query that uses it fails.
        /// </summary>
        private static eFont_Size FontSizeToCommLibraryFontSize(DeviceFont.FontSize fontSize)
        {
            switch (fontSize)
            {
                case DeviceFont.FontSize.XXL: return eFont_Size.ComSizeXXL;
                case DeviceFont.FontSize.XL: return eFont_Size.ComSizeXL;
                case DeviceFont.FontSize.L: return eFont_Size.ComSizeL;
                case DeviceFont.FontSize.M: return eFont_Size.ComSizeM;
                case DeviceFont.FontSize.S: return eFont_Size.ComSizeS;
                case DeviceFont.FontSize.XS: return eFont_Size.ComSizeXS;
                case DeviceFont.FontSize.XXS: return eFont_Size.ComSizeXXS;
                case DeviceFont.FontSize.BIG: return eFont_Size.ComSizeBIG;
                default:
                    throw new RhinoException(string.Format(Resource.UnexpectedFontSize, fontSize));
            }
        }

        private static eFont_Face FontTypeToCommLibraryFontFace(DeviceFont.FontType fontType)
        {
            switch (fontType)
            {
                case DeviceFont.FontType.Arial: return eFont_Face.Face_Arial;
                case DeviceFont.FontType.ArialNarrow: return eFont_Face.Face_ArialNarrow;
                default:
                    throw new RhinoException(string.Format(Resource.UnexpectedFontType, fontType));
            }
        }

        private static eBarcode_Type BarcodeTypeToCommLibraryBarcodeType(BarcodeType barcodeType)
        {
            switch (barcodeType)
            {
                case BarcodeType.Code39: return eBarcode_Type.Code39;
                case BarcodeType.Code128: return eBarcode_Type.Code128;
                case BarcodeType.EAN13: return eBarcode_Type.Ean13;
                case BarcodeType.EAN8: return eBarcode_Type.Ean8;
                case BarcodeType.UPCA: return eBarcode_Type.Upca;
                case BarcodeType.UPCE: return eBarcode_Type.Upce;
                case BarcodeType.ITF14: return eBarcode_Type.I2of5;
                default:
                    throw new RhinoException(string.Format(Resource.UnexpectedBarcodeType, barcodeType));
            }
        }

        private static eTape_Size TapeWidthToCommLibraryTapeSize(TapeWidth tapeWidth)
        {
            switch (tapeWidth)
            {
                case TapeWidth.mm_6: return eTape_Size.mm6;
		        case TapeWidth.mm_9: return eTape_Size.mm9;
		        case TapeWidth.mm_12: return eTape_Size.mm12;
		        case TapeWidth.mm_18: return eTape_Size.mm19;
		        case TapeWidth.mm_24: return eTape_Size.mm24;
                default: 
                    throw new RhinoException(string.Format(Resource.UnexpectedTapeWidth, tapeWidth));
            }
        }

        /// <summary>
        /// Matches on exact runtime type only, so a subclass of one of these label classes is not
        /// recognised and reaches the throw, as does a null type.
        /// </summary>
        private static eMode_Type LabelTypeToCommLibraryModeType(Type labelType)
        {
            if (labelType == typeof(GeneralLabel)) return eMode_Type.general;
            if (labelType == typeof(FixedLabel)) return eMode_Type.fixedLength;
            if (labelType == typeof(VerticalLabel)) return eMode_Type.vertical;
            if (labelType == typeof(PatchPanelLabel)) return eMode_Type.patchPanel;
            if (labelType == typeof(WrapVerticalLabel)) return eMode_Type.verticalWrap;
            if (labelType == typeof(WrapHorizontalLabel)) return eMode_Type.horizontalWrap;
            if (labelType == typeof(TerminalBlockLabel)) return eMode_Type.terminalBlock;
            if (labelType == typeof(SelfLaminatedLabel)) return eMode_Type.selfLam;
            if (labelType == typeof(ModuleLabel)) return eMode_Type.moduleMode;
            if (labelType == typeof(FlagLabel)) return eMode_Type.flag;	            
            throw new RhinoException(string.Format(Resource.UnexpectedLabelType, labelType));
        }

        public int GetCharWidth(char ch, DeviceFont font, TapeWidth tapeWidth, Type labelType, bool endOfLine)
        {
            // Same rule as GetLineHeight: any font other than BIG is measured at 24 mm.
            if (font.Size != DeviceFont.FontSize.BIG) tapeWidth = TapeWidth.mm_24;

            eFont_Size fontSize = FontSizeToCommLibraryFontSize(font.Size);
            eFont_Face fontFace = FontTypeToCommLibraryFontFace(font.Type);
            eMode_Type modeType = LabelTypeToCommLibraryModeType(labelType);
            eTape_Size tapeSize = TapeWidthToCommLibraryTapeSize(tapeWidth);
            // Style is a flags value and each test checks only its own bit, so Bold | Italic sets
            // both booleans.
            bool bold = (font.Style & DeviceFont.FontStyle.Bold) == DeviceFont.FontStyle.Bold;
            bool italic = (font.Style & DeviceFont.FontStyle.Italic) == DeviceFont.FontStyle.Italic;

            return (int)_validation.GetCharacterWidth(ch, fontSize, fontFace, modeType, bold, italic, tapeSize, endOfLine);
        }

        public int GetBarcodeWidth(string barcodeText, BarcodeType barcodeType, bool HasHumanReadable)
        {
            return (int)_validation.GetBarcodeWidth(barcodeText, BarcodeTypeToCommLibraryBarcodeType(barcodeType), HasHumanReadable);
        }

        public IEnumerable<string> Devices
        {
            get
            {
                try
                {
                    // The names are collected into a new list at call time, so later changes in
                    // the enumerator are not reflected in the returned sequence.
                    List<string> l = new List<string>();
                    uint nDevices = _de.Count;
                    for (uint i = 0; i < nDevices; ++i) l.Add(_de.GetDeviceName(i));
                    return l;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    // The original COMException becomes the inner exception, and the message is
                    // chosen by TranslateComLibraryError.
                    throw RhinoComLibraryException.CreateFromComException(e);
                }
            }
        }

        public IDeviceAdapter CreateDevice(string deviceName, RhinoComLibrary._IDeviceEvents_ProgressEventHandler progressHandler)
        {
            try
            {
                // Linear search by exact, case-sensitive name. The first matching device is
                // opened, and Count is re-read on each pass.
                for (uint i = 0; i < _de.Count; ++i)
                {
                    if (_de.GetDeviceName(i) == deviceName)
                    {
                        IDevice device = _de.CreateDevice(i);
                        return new DeviceAdapter(device, progressHandler);
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
            // Reached when no name matched, including when no devices are present.
            throw new RhinoComLibraryException(string.Format(Resource.NoSuchDevice, deviceName));
        }

        #endregion
    }
}
