namespace RhinoComLibrary
{
    using System.Runtime.InteropServices;

    // The coclass interfaces: each carries the GUID of its default interface and names the class
    // that `new` creates; the body is inherited.
    [ComImport, Guid("A914EDB9-2A07-430F-82EC-FBD9590EA353"), CoClass(typeof(CDeviceClass))]
    public interface CDevice : IDevice, _IDeviceEvents_Event { }

    [ComImport, Guid("C8B02787-D09C-46EB-AA4B-C6817F988E39"), CoClass(typeof(CDeviceEnumeratorClass))]
    public interface CDeviceEnumerator : IDeviceEnumerator { }

    [ComImport, Guid("6C6F6B54-5634-4D29-9BAB-F6C6A7B8ADF0"), CoClass(typeof(CDeviceInfoClass))]
    public interface CDeviceInfo : IDeviceInfo { }

    [ComImport, Guid("395DABD9-1A5C-415F-B9AC-F9456AD83647"), CoClass(typeof(CInstanceClass))]
    public interface CInstance : IInstance { }

    [ComImport, Guid("F23C7916-3DD0-49E0-B43E-B1D41EFFC73E"), CoClass(typeof(CInstanceEnumeratorClass))]
    public interface CInstanceEnumerator : IInstanceEnumerator { }

    [ComImport, Guid("48341BA4-4DEF-4307-AA3C-B6BCB787D1C7"), CoClass(typeof(CLibraryClass))]
    public interface CLibrary : ILibrary { }

    [ComImport, Guid("D719DE23-6976-4E17-BA15-06DF24D5F444"), CoClass(typeof(CLibraryEnumeratorClass))]
    public interface CLibraryEnumerator : ILibraryEnumerator { }

    [ComImport, Guid("9CE4FEFD-DFD0-4E8C-A8D9-DB32AA598539"), CoClass(typeof(CSymbolsClass))]
    public interface CSymbols : ISymbols { }

    [ComImport, Guid("30FFA8CB-B456-4B80-BAAD-8E2560FA9F14"), CoClass(typeof(CSymbolsEnumeratorClass))]
    public interface CSymbolsEnumerator : ISymbolsEnumerator { }

    [ComImport, Guid("37B4FC4D-D6CA-4548-B12F-49F8BE95CB25"), CoClass(typeof(CTemplateClass))]
    public interface CTemplate : ITemplate { }

    [ComImport, Guid("4626167F-24D8-4DC6-8FE2-BF54208503A1"), CoClass(typeof(CTemplateEnumeratorClass))]
    public interface CTemplateEnumerator : ITemplateEnumerator { }

    [ComImport, Guid("479AEA66-43E0-4314-9195-30A676AB88D1"), CoClass(typeof(CValidationClass))]
    public interface CValidation : IValidation { }

    // The event interface of the device; the managed stand-in raises the event itself.
#if !RHINO_MANAGED_STUB
    [ComEventInterface(typeof(_IDeviceEvents), typeof(_IDeviceEvents_EventProvider))]
#endif
    [ComVisible(false), TypeLibType(16)]
    public interface _IDeviceEvents_Event
    {
        event _IDeviceEvents_ProgressEventHandler Progress;
    }
}
