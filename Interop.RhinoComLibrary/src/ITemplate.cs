/*
 * Declares a COM interface with PutXml and GetXml, each taking one in-only string marshalled as a
 * BSTR.
 */
namespace RhinoComLibrary {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("37B4FC4D-D6CA-4548-B12F-49F8BE95CB25")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ITemplate {
        /// <summary>
        /// Put comes before Get in vtable order. Reordering them would swap which native method
        /// each early-bound call reaches.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void PutXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
    }
}
