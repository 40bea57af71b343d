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
        /// <summary>
        /// Unadvises every sink still subscribed and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IDeviceEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
#pragma warning restore 465
    }
}
