/*
 * Declares a one-method COM interface: GetXml takes a single in-only string, marshalled as a BSTR,
 * and returns nothing to managed code.
 */
namespace RhinoComLibrary {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("6C6F6B54-5634-4D29-9BAB-F6C6A7B8ADF0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IDeviceInfo {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void GetXml([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
    }
}
