/*
 * Declares a COM collection interface over libraries. It offers a count, lookup of a name or
 * CLibrary by uint index, and calls to create from a string, delete, move and clear. Count is not
 * cached, so read it again after any call that changes the collection.
 */
namespace RhinoComLibrary {
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("D719DE23-6976-4E17-BA15-06DF24D5F444")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ILibraryEnumerator {
        /// <summary>
        /// Because Count is uint, for (uint i = 0; i &lt; e.Count; i++) compiles without casts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLibraryName([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CLibrary GetLibrary([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void CreateLibrary([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Index is uint, so a negative int must be cast, and (uint)(-1) arrives as 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void DeleteLibrary([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        /// <summary>
        /// This enumerator has Move but, unlike the instance and template enumerators, no Swap.
        /// That is why DeleteAll sits at DispId 7 instead of 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void MoveLibrary([System.Runtime.InteropServices.InAttribute()] uint FromIndex, [System.Runtime.InteropServices.InAttribute()] uint ToIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void DeleteAll();
    }
}
