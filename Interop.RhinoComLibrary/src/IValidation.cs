/*
 * Declares a COM interface of queries that return a uint size or a bool for text and barcodes. The
 * queries take the eFont_Size, eFont_Face, eMode_Type, eTape_Size and eBarcode_Type enums declared
 * alongside. Each enum crosses as its integer value, so eTape_Size.mm12 arrives as 2, not 12.
 */
namespace RhinoComLibrary {
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("479AEA66-43E0-4314-9195-30A676AB88D1")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IValidation {
        /// <summary>
        /// UniCode is a uint code point rather than a char, so values above 65535 can be passed.
        /// For example, char.ConvertToUtf32 on a surrogate pair yields such a value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint GetCharacterWidth([System.Runtime.InteropServices.InAttribute()] uint UniCode, [System.Runtime.InteropServices.InAttribute()] eFont_Size FontSize, [System.Runtime.InteropServices.InAttribute()] eFont_Face FontFace, [System.Runtime.InteropServices.InAttribute()] eMode_Type ModeType, [System.Runtime.InteropServices.InAttribute()] bool Bold, [System.Runtime.InteropServices.InAttribute()] bool Italic, [System.Runtime.InteropServices.InAttribute()] eTape_Size TapeSize, [System.Runtime.InteropServices.InAttribute()] bool EndOfLine);
        
        /// <summary>
        /// The barcode text is marshalled in as a BSTR. Type must be one of the seven eBarcode_Type
        /// values, 0 to 6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        uint GetBarcodeWidth([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Barcode, [System.Runtime.InteropServices.InAttribute()] eBarcode_Type Type, [System.Runtime.InteropServices.InAttribute()] bool HumanReadable);
        
        /// <summary>
        /// Only the font size is passed here. GetCharacterWidth, by contrast, also takes face,
        /// mode, bold, italic, tape and EndOfLine.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsCharacterSupported([System.Runtime.InteropServices.InAttribute()] uint UniCode, [System.Runtime.InteropServices.InAttribute()] eFont_Size FontSize);
        
        /// <summary>
        /// An unset eFont_Size is ComSizeAUTO (0) and an unset eTape_Size is mm24 (0). Either is
        /// sent as-is if the caller forgets to set it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        uint GetLineHeight([System.Runtime.InteropServices.InAttribute()] eFont_Size FontSize, [System.Runtime.InteropServices.InAttribute()] eTape_Size TapeSize);
    }
}
