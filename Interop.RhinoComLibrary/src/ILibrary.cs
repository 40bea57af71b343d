/*
 * Declares a COM interface with PutXml and GetXml, each taking one in-only string marshalled as a
 * BSTR.
 */
namespace RhinoComLibrary {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("48341BA4-4DEF-4307-AA3C-B6BCB787D1C7")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ILibrary {
        /// <summary>
        /// DispIds begin at 2. Closing the gap to 1 would break late-bound calls, which look
        /// members up by these numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void PutXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
    }
}
