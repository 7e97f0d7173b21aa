namespace extensions.core_api.cast_channel {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [StructLayout(LayoutKind.Sequential, Size=72), UnsafeValueType, NativeCppClass]
    internal struct CastMessage {
        
        private long storage;
        
        [SpecialName]
        public static unsafe void Destroy(CastMessage* A_0) {
            Module1.DestroyCastMessage(A_0);
        }
    }
}
