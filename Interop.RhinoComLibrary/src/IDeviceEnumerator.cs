/*
 * Exposes a COM enumerator with a device count and, for each uint index, a device name as a BSTR
 * or a CDevice returned as an interface pointer.
 */
namespace RhinoComLibrary {
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("C8B02787-D09C-46EB-AA4B-C6817F988E39")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IDeviceEnumerator {
        /// <summary>
        /// Count and Index share the uint type, so for (uint i = 0; i &lt; e.Count; i++) needs no
        /// casts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDeviceName([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CDevice CreateDevice([System.Runtime.InteropServices.InAttribute()] uint Index);
    }
}
