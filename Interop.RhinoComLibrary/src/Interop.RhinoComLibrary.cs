/*
 * Connects managed Progress handlers to a COM object's connection-point events. The constructor
 * stores the container, and the first add_Progress looks up the connection point through Init.
 * Each handler gets its own sink helper, which is advised on the connection point, and the cookie
 * it returns is kept for later. remove_Progress unadvises the matching helper, and when the last
 * one goes it releases the connection point so the next subscription starts over. Add and remove
 * both lock on the provider instance.
 */
namespace RhinoComLibrary
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    internal sealed partial class _IDeviceEvents_EventProvider : _IDeviceEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed handler, in the order they were added. Init creates
        /// it, and it is set back to null when the last handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first subscription and again after the last one is removed. add_Progress
        /// checks for null here to decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint index = null;
            // Interface id of the event interface whose connection point is requested from the
            // container.
            System.Guid riid = new System.Guid(new byte[] { 
                0x1c, 0x72, 0x91, 0x7d, 0xd7, 0xf5, 0xfe, 0x4d, 0xbc, 0x3b, 0x52, 0x10, 0xa4, 0x48, 0xa3, 12
             });
            // Relies on the constructor having already stored the container.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out index);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) index;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Progress(_IDeviceEvents_ProgressEventHandler handler)
        {
            // Locks on the provider itself, so concurrent add and remove calls cannot interleave
            // their changes to the connection point and the helper list.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IDeviceEvents_SinkHelper helper = new _IDeviceEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise registers the helper with the COM source and returns a cookie. The cookie
                // is stored so remove_Progress can later pass it to Unadvise.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ProgressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public _IDeviceEvents_EventProvider(object theContainer)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) theContainer;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }

        public void remove_Progress(_IDeviceEvents_ProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is read before RemoveAt, so the check below sees the list size
                    // before removal. For example, with one helper the count is 1, and removing it
                    // releases the connection point.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IDeviceEvents_SinkHelper helper = (_IDeviceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Only the first helper whose delegate equals the handler is removed,
                            // because the break stops after one match. A handler added twice must
                            // therefore be removed twice.
                            if ((helper.m_ProgressDelegate != null) && helper.m_ProgressDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (1 >= count)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
