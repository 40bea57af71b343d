/*
 * Declares a COM callback interface with a single Progress method, plus a delegate with the same
 * parameters for writing managed handlers.
 */
namespace RhinoComLibrary {
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("7D91721C-F5D7-4DFE-BC3B-5210A448A30C")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface _IDeviceEvents {
        /// <summary>
        /// Cancel is an out parameter, so every implementation must assign it before returning. Its
        /// value is passed back to whoever called Progress.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Progress([System.Runtime.InteropServices.InAttribute()] uint Min, [System.Runtime.InteropServices.InAttribute()] uint Max, [System.Runtime.InteropServices.InAttribute()] uint Position, [System.Runtime.InteropServices.OutAttribute()] out bool Cancel);
    }
    
    /// <summary>
    /// ComVisible(false) keeps this delegate out of COM exports. Its parameters mirror Progress one
    /// for one, including the out bool.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IDeviceEvents_ProgressEventHandler([System.Runtime.InteropServices.InAttribute()] uint Min, [System.Runtime.InteropServices.InAttribute()] uint Max, [System.Runtime.InteropServices.InAttribute()] uint Position, [System.Runtime.InteropServices.OutAttribute()] out bool Cancel);
}
