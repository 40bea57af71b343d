/*
 * Declares a COM interface with PutXml and GetXml, each taking one in-only string marshalled as a
 * BSTR.
 */
namespace RhinoComLibrary {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("9CE4FEFD-DFD0-4E8C-A8D9-DB32AA598539")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ISymbols {
        /// <summary>
        /// Put comes before Get in vtable order. Swapping the declarations would make each
        /// early-bound call reach the other native method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void PutXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
    }
}
