namespace RhinoComLibrary
{
    // The part of the event provider that lets it stand for _IDeviceEvents_Event: the interface
    // event goes through add_Progress/remove_Progress, and Dispose's Finalize call binds here.
    internal sealed partial class _IDeviceEvents_EventProvider
    {
        event _IDeviceEvents_ProgressEventHandler _IDeviceEvents_Event.Progress
        {
            add { add_Progress(value); }
            remove { remove_Progress(value); }
        }

#pragma warning disable 465
        private void Finalize()
        {
        }
#pragma warning restore 465
    }
}
