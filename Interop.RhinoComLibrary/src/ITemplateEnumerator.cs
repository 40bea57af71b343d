/*
 * Declares a COM collection interface over templates, with the same shape and DispIds 1 to 8 as
 * the instance enumerator. It offers a count, lookup of a name or CTemplate by uint index, and
 * calls to create, delete, swap, move and clear. Count is not cached, so read it again after any
 * call that changes the collection.
 */
namespace RhinoComLibrary {
    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("4626167F-24D8-4DC6-8FE2-BF54208503A1")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ITemplateEnumerator {
        /// <summary>
        /// Count and every index are uint, so a forward loop needs no casts. A countdown loop
        /// cannot end on i &gt;= 0, because a uint never goes negative.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetTemplateName([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CTemplate GetTemplate([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        /// <summary>
        /// The string is marshalled in only, as a BSTR; nothing comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void CreateTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void DeleteTemplate([System.Runtime.InteropServices.InAttribute()] uint Index);
        
        /// <summary>
        /// An int index must be cast to uint, and in unchecked code (uint)(-1) becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SwapTemplates([System.Runtime.InteropServices.InAttribute()] uint FromIndex, [System.Runtime.InteropServices.InAttribute()] uint ToIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void MoveTemplate([System.Runtime.InteropServices.InAttribute()] uint FromIndex, [System.Runtime.InteropServices.InAttribute()] uint ToIndex);
        
        /// <summary>
        /// DeleteAll is the last vtable slot. Adding any member before it would shift its slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void DeleteAll();
    }
}
