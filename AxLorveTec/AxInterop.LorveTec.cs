/*
 * Hosts an ActiveX control in Windows Forms and forwards one property and one method to its COM
 * interface. The host calls AttachInterfaces to fetch that interface, and calls CreateSink and
 * DetachSink to connect and disconnect a separate event sink object through a connection point.
 * Until the interface is set, each forwarding member throws the host's invalid-state exception
 * instead of calling through. The sink object keeps a reference back to its host.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using LorveTec;

namespace AxLorveTec {
    [ClsidAttribute("{2db7ab77-dff5-4050-bf8f-0143dfb9c207}")]
    [DesignTimeVisible(true)]
    public class AxKTSOSInfoControl : AxHost {
        /// <summary>
        /// Set only by AttachInterfaces. It stays null if the cast fails, because that exception is
        /// swallowed.
        /// </summary>
        private IKTSOSInfoControl       ocx;
        private AxKTSOSInfoControlEventMulticaster eventMulticaster ;

        public AxKTSOSInfoControl() :
            base("2db7ab77-dff5-4050-bf8f-0143dfb9c207") {
            return ;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(-500)]
        public virtual bool CtlAutoSize {
            get {
                if (ocx == null) {
                    // The exception records the member name and whether a get or a set was
                    // attempted.
                    throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoSize;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoSize = value;
            }
        }

        public virtual void GetOSInfo(ref string strOSInfo) {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("GetOSInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control writes its result into the caller's string through the ref parameter.
            ocx.GetOSInfo(ref strOSInfo);
        }

        protected override  void CreateSink() {
            // Create an instance of the Event Multicaster
            try {
                eventMulticaster = new AxKTSOSInfoControlEventMulticaster(this);

                // Hook up the multicaster as a sink for connections within the control
                cookie = new AxHost.ConnectionPointCookie( ocx , eventMulticaster, typeof(_IKTSOSInfoControlEvents) );
            }
            catch {
            }
        }

        protected override  void DetachSink() {
            try {
                // Any exception from disconnecting is caught and ignored.
                cookie.Disconnect();
            }
            catch {
            }
        }

        protected override  void AttachInterfaces() {
            try {
                ocx = (IKTSOSInfoControl) GetOcx();
            }
            catch {
            }
        }


        private AxHost.ConnectionPointCookie cookie;
    }
}

namespace AxLorveTec {

    [ClassInterface(ClassInterfaceType.None)]
    public class AxKTSOSInfoControlEventMulticaster : _IKTSOSInfoControlEvents {
        private AxKTSOSInfoControl parent ;

        public AxKTSOSInfoControlEventMulticaster(AxKTSOSInfoControl parent) {
            // The multicaster keeps this reference to the host control that created it.
            this.parent = parent ;
        }
    }
}
