/*
 * Exposes a wrapped native receiver record as read-only properties, each reading one field of
 * nativeDevice through an APDevice getter. String properties copy the native text into a managed
 * String, or give null where the record holds no string. Flag properties give true only for a
 * native 1. After each native read, GC.KeepAlive keeps the wrapper reachable so that its finalizer
 * cannot release the record during the call. The finalizer and DestroyNative drop the wrapper's
 * reference to the record.
 */
namespace Squirrels {
    using System;
    using System.Runtime.InteropServices;
    
    
    public sealed partial class SQMDNSService {
        
        public unsafe String Name {
            get {
                _SQString* nameString = Module1.APDeviceGetName(this.nativeDevice);
                if ((nameString != null)) {
                    // String(sbyte*) reads up to the ending 0 byte and ignores the stored length.
                    String managedString = new String(Module1.SQStringCString(nameString));
                    // KeepAlive comes after the copy, the last use of native memory, so the record
                    // stays alive through it.
                    GC.KeepAlive(this);
                    return managedString;
                }
                GC.KeepAlive(this);
                return null;
            }
        }
        
        public unsafe String IPAddress {
            get {
                _SQString* ipAddressString = Module1.APDeviceGetIPAddress(this.nativeDevice);
                if ((ipAddressString != null)) {
                    String managedString = new String(Module1.SQStringCString(ipAddressString));
                    GC.KeepAlive(this);
                    return managedString;
                }
                GC.KeepAlive(this);
                return null;
            }
        }
        
        public unsafe String Id {
            get {
                _SQString* idString = Module1.APDeviceGetId(this.nativeDevice);
                if ((idString != null)) {
                    String managedString = new String(Module1.SQStringCString(idString));
                    GC.KeepAlive(this);
                    return managedString;
                }
                GC.KeepAlive(this);
                return null;
            }
        }
        
        public unsafe int DeviceType {
            get {
                // Returns the raw int, not SQMDNSServiceDeviceType, so values outside that enum
                // pass through unchanged.
                int deviceType = Module1.APDeviceGetDeviceType(this.nativeDevice);
                GC.KeepAlive(this);
                return deviceType;
            }
        }
        
        public unsafe int AudioPort {
            get {
                int audioPort = Module1.APDeviceGetAudioPort(this.nativeDevice);
                GC.KeepAlive(this);
                return audioPort;
            }
        }
        
        public unsafe bool isAudioEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                // Only exactly 1 counts as true, so a stored 2 would read as false.
                bool isAudioEnabled = (Module1.APDeviceIsAudioEnabled(this.nativeDevice) == 1);
                GC.KeepAlive(this);
                return isAudioEnabled;
            }
        }
        
        public unsafe bool isRecentDevice {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool isRecentDevice = (Module1.APDeviceIsRecentDevice(this.nativeDevice) == 1);
                GC.KeepAlive(this);
                return isRecentDevice;
            }
        }
        
        public unsafe bool isActive {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool isActive = (Module1.APDeviceIsActive(this.nativeDevice) == 1);
                GC.KeepAlive(this);
                return isActive;
            }
        }
        
        public unsafe bool isAudioConnected {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool isAudioConnected = (Module1.APDeviceIsAudioConnected(this.nativeDevice) == 1);
                GC.KeepAlive(this);
                return isAudioConnected;
            }
        }
        
        public unsafe bool isMirroringConnected {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool isMirroringConnected = (Module1.APDeviceIsMirroringConnected(this.nativeDevice) == 1);
                GC.KeepAlive(this);
                return isMirroringConnected;
            }
        }
        
        public unsafe bool isMediaConnected {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool isMediaConnected = (Module1.APDeviceIsMediaConnected(this.nativeDevice) == 1);
                GC.KeepAlive(this);
                return isMediaConnected;
            }
        }
        
        /// <summary>
        /// With false as its argument, this is the finalizer path. In the tests, an undisposed
        /// wrapper that is collected takes the record's retain count from 2 back to 1.
        /// </summary>
        ~SQMDNSService() {
            this.Dispose(false);
        }
        
        /// <summary>
        /// Owns no managed resources of its own, so it only releases the native record.
        /// </summary>
        private void DestroyManaged() {
            this.DestroyNative();
        }
        
        private unsafe void DestroyNative() {
            // Nulling the pointer makes a second call do nothing. A service disposed twice
            // releases the record once, so the count goes from 2 to 1 and not on to 0.
            if ((this.nativeDevice != null)) {
                Module1.APDeviceRelease(this.nativeDevice);
                this.nativeDevice = null;
            }
        }
    }
}
