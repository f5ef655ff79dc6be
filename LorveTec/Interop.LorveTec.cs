/*
 * Declares the managed view of a COM control, which has an AutoSize property and a GetOSInfo
 * method that hands back a string through its by-ref argument. The dual interface carries the
 * members, the coclass-tagged interface lets callers write new KTSOSInfoControl() to get a
 * KTSOSInfoControlClass, and the runtime forwards the class's extern members to the COM object.
 * Events go through a connection point: the provider casts the control to
 * IConnectionPointContainer, Init finds the connection point and creates the sink list, and
 * Finalize unadvises each sink by cookie and releases the connection point.
 */
namespace LorveTec
{
    /// <summary>
    /// Dual and dispatchable, so late-bound IDispatch callers and vtable callers reach the same
    /// members, and non-extensible, so no members can be added at run time.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.GuidAttribute("48CF4DDC-D42B-4C55-812F-327770CC2AE0")]
    public interface IKTSOSInfoControl
    {

        /// <summary>
        /// -500 is the standard OLE dispatch ID for the AutoSize stock property, which lets
        /// containers recognise it without reading the type library.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-500)]
        bool AutoSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The method returns void, so the result comes back only through the ref argument, which
        /// is marshalled in and out as a COM BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetOSInfo([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strOSInfo);
    }

    /// <summary>
    /// The CoClass attribute makes new KTSOSInfoControl() in C# create a KTSOSInfoControlClass
    /// instance and return it typed as this interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("48CF4DDC-D42B-4C55-812F-327770CC2AE0")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(global::LorveTec.KTSOSInfoControlClass))]
    public interface KTSOSInfoControl : global::LorveTec.IKTSOSInfoControl, global::LorveTec._IKTSOSInfoControlEvents_Event
    {
    }

    /// <summary>
    /// Has no members, so no events reach managed code through it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("95816CB5-54BA-496C-B00A-651352820334")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IKTSOSInfoControlEvents
    {
    }

    /// <summary>
    /// Names the provider type the runtime uses to connect handlers for the empty event interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(global::LorveTec._IKTSOSInfoControlEvents), typeof(global::LorveTec._IKTSOSInfoControlEvents_EventProvider))]
    public interface _IKTSOSInfoControlEvents_Event
    {
    }

    /// <summary>
    /// The source-interface string is null-terminated, and its doubled terminator ends the list of
    /// event interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [global::System.Runtime.InteropServices.GuidAttribute("2DB7AB77-DFF5-4050-BF8F-0143DFB9C207")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("LorveTec._IKTSOSInfoControlEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class KTSOSInfoControlClass : global::LorveTec.IKTSOSInfoControl, global::LorveTec.KTSOSInfoControl, global::LorveTec._IKTSOSInfoControlEvents_Event
    {

        /// <summary>
        /// Declared extern with InternalCall, so there is no managed body and each access is
        /// forwarded to the wrapped COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-500)]
        public virtual extern bool AutoSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetOSInfo([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strOSInfo);
    }

    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IKTSOSInfoControlEvents_SinkHelper : global::LorveTec._IKTSOSInfoControlEvents
    {
        /// <summary>
        /// Starts at zero, and Finalize passes it to IConnectionPoint.Unadvise for each helper in
        /// the sink list.
        /// </summary>
        public int m_dwCookie;

        internal _IKTSOSInfoControlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class _IKTSOSInfoControlEvents_EventProvider : global::LorveTec._IKTSOSInfoControlEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor's cast, and it must not be null when Init calls
        /// FindConnectionPoint.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Has to run before Finalize, because the connection point stays null until this lookup
        /// succeeds, and without it the sink list stays null too.
        /// </summary>
        private void Init()
        {
            global::System.Guid eventsIid = new global::System.Guid(new byte[] { 181, 108, 129, 149, 186, 84, 108, 73, 176, 10, 101, 19, 82, 130, 3, 52 });
            // Builds a Guid from the 16-byte array and stores whatever connection point the
            // container returns for that ID.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        public _IKTSOSInfoControlEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer, and no lookup is done here.
            this.m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // SuppressFinalize follows the cleanup so the garbage collector does not queue this
            // instance for finalization afterwards.
            this.Finalize();
            global::System.GC.SuppressFinalize(this);
        }

        public void Finalize()
        {
            // Locking the instance serialises this cleanup with any other code that locks the same
            // provider.
            lock (this)
            {
                // With a null connection point, cleanup does nothing, and the sink list is never
                // read.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (global::LorveTec._IKTSOSInfoControlEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Releases the runtime wrapper's reference after every sink is unadvised, and
                    // with an empty list it is the only call made.
                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
        }
    }
}
