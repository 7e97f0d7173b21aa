/*
 * Wraps a native __APDevice pointer as a disposable managed object. One constructor retains a
 * device pointer supplied by the caller; the other creates a new device. Each getter queries the
 * native device and then calls GC.KeepAlive, so the wrapper cannot be collected while nativeDevice
 * is still being used. Dispose() passes true, which routes to DestroyManaged; a false disposing
 * flag routes to DestroyNative instead.
 */
namespace Squirrels {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;
    
    
    public sealed partial class SQMDNSService : IDisposable {
        
        /// <summary>
        /// Set by either constructor from the pointer returned by the native retain or create call.
        /// </summary>
        public unsafe __APDevice* nativeDevice;
        
        public unsafe SQMDNSService(__APDevice* device) {
            // Takes a reference of its own on the caller's device and stores the pointer that the
            // retain call returns.
            this.nativeDevice = Module1.APDeviceRetain(device);
            GC.KeepAlive(this);
        }
        
        public unsafe SQMDNSService() {
            this.nativeDevice = Module1.APDeviceCreate();
            GC.KeepAlive(this);
        }
        
        public unsafe String Identifier {
            get {
                // A null native string yields null. Otherwise its C string is copied into a new
                // managed String.
                _SQString* identifierString = Module1.APDeviceGetIdentifier(this.nativeDevice);
                if ((identifierString != null)) {
                    String managedString = new String(Module1.SQStringCString(identifierString));
                    GC.KeepAlive(this);
                    return managedString;
                }
                GC.KeepAlive(this);
                return null;
            }
        }
        
        public unsafe bool isConnected {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                // Only a native value of exactly 1 counts as connected; 0 or 2 both read as false.
                bool isConnected = (Module1.APDeviceIsConnected(this.nativeDevice) == 1);
                GC.KeepAlive(this);
                return isConnected;
            }
        }
        
        public unsafe bool isConnecting {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                // Uses the same exact-1 rule as isConnected.
                bool isConnecting = (Module1.APDeviceIsConnecting(this.nativeDevice) == 1);
                GC.KeepAlive(this);
                return isConnecting;
            }
        }

        /// <summary>
        /// Builds a single space-separated line: name, IP address, and device type name, then the
        /// Id only when it is non-null. After those come labelled audio, recent, active and
        /// connection flags, ending with the audio port.
        /// </summary>
        public sealed override String ToString() {
            String description = this.Name;
            description = String.Concat(description, (String.Concat(" ", this.IPAddress)));
            description = String.Concat(description, (String.Concat(" ", ((SQMDNSServiceDeviceType)(this.DeviceType)).ToString())));
            if ((this.Id != null)) {
                description = String.Concat(description, (String.Concat(" Id: ", this.Id)));
            }
            description = String.Concat(description, (String.Concat(" isAudioEnabled: ", this.isAudioEnabled.ToString())));
            description = String.Concat(description, (String.Concat(" isRecent: ", this.isRecentDevice.ToString())));
            description = String.Concat(description, (String.Concat(" isActive: ", this.isActive.ToString())));
            description = String.Concat(description, (String.Concat(" isAudioConnected: ", this.isAudioConnected.ToString())));
            description = String.Concat(description, (String.Concat(" isMirroringConnected: ", this.isMirroringConnected.ToString())));
            description = String.Concat(description, (String.Concat(" isMediaConnected: ", this.isMediaConnected.ToString())));
            return String.Concat(description, (String.Concat(" AudioPort: ", this.AudioPort.ToString())));
        }
        
        /// <summary>
        /// A true flag comes from the public Dispose() and runs DestroyManaged; false runs only
        /// DestroyNative.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                this.DestroyManaged();
            }
            else {
                this.DestroyNative();
            }
        }
        
        public void Dispose() {
            this.Dispose(true);
            // Asks the runtime not to call this object's finalizer after explicit disposal.
            System.GC.SuppressFinalize(this);
        }
    }
}
