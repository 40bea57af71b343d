/*
 * Declares the managed view of a native COM interface, so .NET code can call Open, Close, Upload
 * and Download and read back further objects. Each getter returns one of the C-prefixed types,
 * marshalled as a COM interface pointer. SetLCDMessage sends a string across as a BSTR. The two
 * counters return unsigned 32-bit values. No state is held on the managed side; every call goes
 * straight to the native server.
 */
namespace RhinoComLibrary {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport binds this interface to the native one with this GUID. No InterfaceType attribute
    /// is set, so the runtime treats the interface as dual: early-bound calls use vtable slots in
    /// declaration order, and late-bound calls use the DispIds. Reordering, inserting or removing
    /// members therefore sends calls to the wrong native method, even when the DispIds are kept.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A914EDB9-2A07-430F-82EC-FBD9590EA353")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IDevice {
        /// <summary>
        /// DispIds here start at 2, not 1. Each one must equal the number the native server assigns
        /// to that member; it is not derived from position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Open();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Close();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Upload();
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Download();
        
        /// <summary>
        /// The returned pointer is wrapped in a runtime callable wrapper, which keeps the native
        /// object alive until the wrapper is released.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CDeviceInfo GetDeviceInfo();
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CInstance GetEditInstance();
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CTemplateEnumerator GetTemplates();
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CSymbolsEnumerator GetSymbols();
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CInstanceEnumerator GetInstances();
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CLibraryEnumerator GetLibraries();
        
        /// <summary>
        /// The managed string is marshalled in only, as a BSTR; nothing is copied back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetLCDMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string LCDMessage);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CValidation GetValidation();
        
        /// <summary>
        /// Both counts are uint, ranging from 0 to 4294967295. Assigning one to an int needs an
        /// explicit cast, and in unchecked code any value above 2147483647 wraps to a negative
        /// number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        uint GetFreeDiskSpace();
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        uint GetRemainingFileCount();
    }
}
