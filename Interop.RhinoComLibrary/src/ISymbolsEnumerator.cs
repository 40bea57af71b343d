/*
 * Declares a COM collection interface over symbol sets. It offers a count, lookup of a name or
 * CSymbols by uint index, and calls to create from a string, delete one, or clear. It has neither
 * Swap nor Move. Count is not cached, so read it again after any change.
 */
namespace RhinoComLibrary {
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("30FFA8CB-B456-4B80-BAAD-8E2560FA9F14")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ISymbolsEnumerator {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count { get; }
        
        /// <summary>
        /// DispIds jump from 1 to 3, and no member uses 2. Each number must stay as declared,
        /// because late-bound calls look members up by it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSymbolsName([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CSymbols GetSymbols([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void CreateSymbols([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// A backward deleting loop should use for (uint i = n; i-- &gt; 0;), since i &gt;= 0 on a
        /// uint never fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void DeleteSymbols([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        /// <summary>
        /// With no Swap or Move, create is at 5, delete at 6 and DeleteAll at 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void DeleteAll();
    }
}
