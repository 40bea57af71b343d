/*
 * Declares the managed side of a COM type library for a device component: wrapper classes whose
 * extern members the runtime forwards to the COM objects named by their GUIDs, plus a sink that
 * receives the component's Progress callbacks. Work starts at CDeviceEnumeratorClass, which
 * reports a device Count and names, and creates a CDevice by index. A device hands out its info,
 * an edit instance, a validation object and enumerators for templates, symbols, instances and
 * libraries. Each enumerator offers Count, a name and an object by index, plus create and delete
 * calls. Items pass their content only through file names sent as BSTRs, and Progress calls
 * arriving at the sink go to its delegate.
 */
namespace RhinoComLibrary
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.Versioning;
    
    
    /// <summary>
    /// FHidden keeps this sink out of type-library browsing, and ClassInterfaceType.None stops the
    /// runtime generating a class interface, so COM sees the object only through _IDeviceEvents.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _IDeviceEvents_SinkHelper : _IDeviceEvents
    {
        
        /// <summary>
        /// Public and replaceable at any time; if it holds a multicast delegate, each handler runs
        /// in turn on the same out variable, so the flag the component reads is the one the last
        /// handler wrote.
        /// </summary>
        public _IDeviceEvents_ProgressEventHandler m_ProgressDelegate;
        
        /// <summary>
        /// Set to zero by the constructor; nothing in this class reads or changes it afterwards.
        /// </summary>
        public int m_dwCookie;
        
        public void Progress(uint a, uint b, uint c, out bool d)
        {
            // With no handler attached, d stays false (go on) and the event is dropped.
            d = false;
            if ((this.m_ProgressDelegate != null))
            {
                // The handler takes the flag as out, so it must always assign it; whatever value
                // it leaves is what the component reads back after the call returns.
                this.m_ProgressDelegate(a, b, c, out d);
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly can create a sink; a new sink forwards nothing until
        /// m_ProgressDelegate is assigned.
        /// </summary>
        internal _IDeviceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ProgressDelegate = null;
        }
    }
    
    /// <summary>
    /// ComSourceInterfaces takes a null-separated list of event interfaces ending in a double null;
    /// here it names only _IDeviceEvents, which is the interface whose Progress event the class
    /// exposes.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfaces("RhinoComLibrary._IDeviceEvents\0\0")]
    [GuidAttribute("CF1FDC13-5CB9-4AE3-A438-9E4170F56EDD")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CDeviceClass : IDevice, CDevice, _IDeviceEvents_Event
    {
        /// <summary>
        /// The add and remove accessors are supplied by the runtime rather than by C# code;
        /// handlers must match _IDeviceEvents_ProgressEventHandler, the same shape as the sink's
        /// Progress method.
        /// </summary>
        public virtual extern event _IDeviceEvents_ProgressEventHandler Progress;
        
        
        /// <summary>
        /// Each DispId must match the number the component uses, because late-bound calls through
        /// IDispatch find a member by that number, not by its name; renumbering breaks those calls
        /// without any compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void Open();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void Close();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void Upload();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void Download();
        
        /// <summary>
        /// The result comes back as a COM interface pointer typed as CDeviceInfo, not as a
        /// CDeviceInfoClass instance, so callers use the interface members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CDeviceInfo GetDeviceInfo();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CInstance GetEditInstance();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CTemplateEnumerator GetTemplates();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CSymbolsEnumerator GetSymbols();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CInstanceEnumerator GetInstances();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CLibraryEnumerator GetLibraries();
        
        /// <summary>
        /// The string crosses as a BSTR marked in-only, so changes the component might make to it
        /// are never copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern void SetLCDMessage([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string LCDMessage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CValidation GetValidation();
        
        /// <summary>
        /// Returned as a 32-bit unsigned value, so whatever unit it counts in, it cannot report
        /// more than 4,294,967,295 of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        public virtual extern uint GetFreeDiskSpace();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        public virtual extern uint GetRemainingFileCount();
    }
    
    /// <summary>
    /// Together with CValidationClass, this is one of only two classes here marked FCanCreate;
    /// devices come from CreateDevice rather than from being created directly.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("65DBC9DE-2BCA-4F89-90CB-915BD43BED1D")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CDeviceEnumeratorClass : IDeviceEnumerator, CDeviceEnumerator
    {
        /// <summary>
        /// The getter itself is the extern InternalCall member; reading Count makes a call into the
        /// component each time rather than reading a cached field.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        
        /// <summary>
        /// Index is a uint, so an int index from the caller must be cast; a negative value wraps,
        /// for example -1 becomes 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDeviceName([InAttribute()] uint Index);
        
        /// <summary>
        /// Each call returns an interface pointer to a device for the given index; the caller works
        /// with it through CDevice.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CDevice CreateDevice([InAttribute()] uint Index);
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("FBBE48F6-92C0-4760-81A9-6F4076744500")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CDeviceInfoClass : IDeviceInfo, CDeviceInfo
    {
        
        /// <summary>
        /// Only a file name goes in and nothing comes back, so any XML this produces is not
        /// returned to the caller as a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern void GetXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("04D32D87-A25E-4F3D-89D7-2FFBCF5B95BD")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CInstanceClass : IInstance, CInstance
    {
        /// <summary>
        /// Read-only: there is a getter and no setter, and the value is returned as a BSTR
        /// converted to a managed string.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern string TemplateName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        
        /// <summary>
        /// PutXml and GetXml both take just a file name as an in-only BSTR; they differ only by
        /// DispId, 2 against 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void PutXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void GetXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("BC8AF089-520A-40AF-AD0C-19E1FE0851DC")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CInstanceEnumeratorClass : IInstanceEnumerator, CInstanceEnumerator
    {
        /// <summary>
        /// Counts the entries that GetInstanceName, GetInstance, DeleteInstance and the reorder
        /// calls address by uint index.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetInstanceName([InAttribute()] uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CInstance GetInstance([InAttribute()] uint Index);
        
        /// <summary>
        /// Unlike the other members of this enumerator, creation takes a file name rather than an
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void CreateInstance([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void DeleteInstance([InAttribute()] uint Index);
        
        /// <summary>
        /// SwapInstances and MoveInstance take the same two uint arguments, so calling the wrong
        /// one still compiles; the component tells them apart only by DispId 6 against 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern void SwapInstances([InAttribute()] uint FromIndex, [InAttribute()] uint ToIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void MoveInstance([InAttribute()] uint FromIndex, [InAttribute()] uint ToIndex);
        
        /// <summary>
        /// Takes no arguments, unlike DeleteInstance, which removes a single entry by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        public virtual extern void DeleteAll();
    }
    
    /// <summary>
    /// No member here uses DispId 1; the two XML calls keep the numbers 2 and 3 used by the other
    /// item classes.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("9DED886E-FE92-4DC5-A1BD-82932F1FA0D7")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CLibraryClass : ILibrary, CLibrary
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void PutXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void GetXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
    }
    
    /// <summary>
    /// Follows the instance enumerator's shape but has no swap call; MoveLibrary is the only
    /// reorder operation.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("51B49E4D-A97F-4E2B-A2B8-3D8C952C9425")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CLibraryEnumeratorClass : ILibraryEnumerator, CLibraryEnumerator
    {
        [DispIdAttribute(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLibraryName([InAttribute()] uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CLibrary GetLibrary([InAttribute()] uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void CreateLibrary([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void DeleteLibrary([InAttribute()] uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern void MoveLibrary([InAttribute()] uint FromIndex, [InAttribute()] uint ToIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void DeleteAll();
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("AB77E5EA-985D-416F-99E4-D73A29E49D20")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CSymbolsClass : ISymbols, CSymbols
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void PutXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void GetXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("A5FD0D86-7933-4107-8DEE-69715DDDD680")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CSymbolsEnumeratorClass : ISymbolsEnumerator, CSymbolsEnumerator
    {
        /// <summary>
        /// Count is DispId 1 but GetSymbolsName is 3, so no member here uses 2; the gap must be
        /// kept so the remaining numbers still line up with the component.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSymbolsName([InAttribute()] uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CSymbols GetSymbols([InAttribute()] uint Index);
        
        /// <summary>
        /// Offers no swap or move call, so symbols can be created and deleted but not reordered
        /// through this enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void CreateSymbols([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern void DeleteSymbols([InAttribute()] uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void DeleteAll();
    }
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("73697CCD-C82A-43D3-AACF-B321883F59E3")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CTemplateClass : ITemplate, CTemplate
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void PutXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void GetXml([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
    }
    
    /// <summary>
    /// Same member set and DispId numbering as CInstanceEnumeratorClass, with templates in place of
    /// instances.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("EDB8E6D5-EA1D-4702-B1E7-93B079DC86E1")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CTemplateEnumeratorClass : ITemplateEnumerator, CTemplateEnumerator
    {
        [DispIdAttribute(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTemplateName([InAttribute()] uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CTemplate GetTemplate([InAttribute()] uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void CreateTemplate([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void DeleteTemplate([InAttribute()] uint Index);
        
        /// <summary>
        /// Like the instance enumerator, swap and move share a signature and differ only by DispId,
        /// 6 against 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern void SwapTemplates([InAttribute()] uint FromIndex, [InAttribute()] uint ToIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void MoveTemplate([InAttribute()] uint FromIndex, [InAttribute()] uint ToIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        public virtual extern void DeleteAll();
    }
    
    /// <summary>
    /// Marked FCanCreate, so it can be created directly as well as obtained from a device's
    /// GetValidation.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("0FDCB94A-BEC6-4151-87C7-F30E756FA2EF")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    [ComImportAttribute()]
    
    public class CValidationClass : IValidation, CValidation
    {
        
        /// <summary>
        /// UniCode is a uint, so code points above U+FFFF fit, for example U+1F600 is 128512, which
        /// a char could not hold; the bool flags follow the default COM marshalling for bool, a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern uint GetCharacterWidth([InAttribute()] uint UniCode, [InAttribute()] eFont_Size FontSize, [InAttribute()] eFont_Face FontFace, [InAttribute()] eMode_Type ModeType, [InAttribute()] bool Bold, [InAttribute()] bool Italic, [InAttribute()] eTape_Size TapeSize, [InAttribute()] bool EndOfLine);
        
        /// <summary>
        /// Takes the barcode content itself as a BSTR along with its type and the HumanReadable
        /// flag, and returns a single unsigned width.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern uint GetBarcodeWidth([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string Barcode, [InAttribute()] eBarcode_Type Type, [InAttribute()] bool HumanReadable);
        
        /// <summary>
        /// Depends only on the code point and font size, not on the face, mode or tape size that
        /// GetCharacterWidth also takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern bool IsCharacterSupported([InAttribute()] uint UniCode, [InAttribute()] eFont_Size FontSize);
        
        /// <summary>
        /// Takes font size and tape size but no character, so its result is the same for every
        /// character at those settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern uint GetLineHeight([InAttribute()] eFont_Size FontSize, [InAttribute()] eTape_Size TapeSize);
    }
}
