/*
 * Declares a COM interface with a read-only TemplateName and a PutXml/GetXml pair. Each of the
 * pair takes one in-only BSTR string and returns nothing.
 */
namespace RhinoComLibrary {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("395DABD9-1A5C-415F-B9AC-F9456AD83647")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IInstance {
        /// <summary>
        /// Only a getter is declared, so TemplateName cannot be set through this interface. The
        /// BSTR attribute sits on the accessor's return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string TemplateName { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// PutXml comes before GetXml in vtable order. Swapping the two declarations would make
        /// each call run the other native method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void PutXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
    }
}
