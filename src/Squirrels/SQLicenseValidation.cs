/*
 * Holds a license-validation callback and allocates a GCHandle to itself. The handle's pointer is
 * kept as an opaque context that native code can be given.
 */
namespace Squirrels {
    using System;
    using System.Runtime.InteropServices;
    
    
    public class SQLicenseValidation {
        
        private ISQLicenseValidationCallback callback;
        
        private GCHandle voidContextHandle;
        
        private unsafe void* selfContext;
        
        public unsafe SQLicenseValidation(ISQLicenseValidationCallback callback) {
            this.callback = callback;
            // While this handle is allocated it keeps the object reachable. selfContext is the
            // handle's IntPtr cast to void*, which GCHandle.FromIntPtr can turn back into this
            // instance.
            GCHandle gch = GCHandle.Alloc(this);
            this.voidContextHandle = gch;
            IntPtr gchPtr = GCHandle.ToIntPtr(this.voidContextHandle);
            this.selfContext = ((void*)(gchPtr));
        }
        
        public void SetUseQAEndpoints([MarshalAs(UnmanagedType.U1)] bool useQAEndpoints) {
            Module1.APRFSetUseQAEndpoints(useQAEndpoints);
            // Keeps this instance reachable until the native call has returned.
            GC.KeepAlive(this);
        }
        
        public ISQLicenseValidationCallback GetNativeCallback() {
            return this.callback;
        }
    }
}
