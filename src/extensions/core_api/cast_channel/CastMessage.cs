/*
 * Opaque 72-byte value type matching a native message layout. Destroy passes the message at a
 * given address to native cleanup.
 */
namespace extensions.core_api.cast_channel {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [StructLayout(LayoutKind.Sequential, Size=72), UnsafeValueType, NativeCppClass]
    internal struct CastMessage {
        
        private long storage;
        
        [SpecialName]
        public static unsafe void Destroy(CastMessage* message) {
            Module1.DestroyCastMessage(message);
        }
    }
}
