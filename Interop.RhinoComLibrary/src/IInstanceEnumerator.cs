/*
 * Declares a COM collection interface over instances. It offers a count, lookup of a name or
 * object by uint index, and calls to create from a string, delete, swap, move and clear. Nothing
 * here caches Count, so after any call that changes the collection, read Count again instead of
 * reusing an earlier value.
 */
namespace RhinoComLibrary {
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("F23C7916-3DD0-49E0-B43E-B1D41EFFC73E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IInstanceEnumerator {
        /// <summary>
        /// Count is get-only and is fetched from the native side on every read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetInstanceName([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CInstance GetInstance([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void CreateInstance([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// A loop that deletes while walking backwards should be written as for (uint i = n; i--
        /// &gt; 0;). A condition of i &gt;= 0 on a uint is always true, so that loop would never
        /// end.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void DeleteInstance([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        /// <summary>
        /// Both indexes are uint. Passing an int needs a cast, and (uint)(-1) becomes 4294967295 in
        /// unchecked code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SwapInstances([System.Runtime.InteropServices.InAttribute()] uint FromIndex, [System.Runtime.InteropServices.InAttribute()] uint ToIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void MoveInstance([System.Runtime.InteropServices.InAttribute()] uint FromIndex, [System.Runtime.InteropServices.InAttribute()] uint ToIndex);
        
        /// <summary>
        /// DeleteAll is the last vtable slot. Adding any member before it would shift its slot and
        /// misroute early-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void DeleteAll();
    }
}
