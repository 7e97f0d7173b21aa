/*
 * Copies the tag and message into UTF-8 co-task memory and passes them to the native logger with
 * the level cast to _SQLogLevel. It then frees both copies.
 */
namespace Squirrels {
    using System;
    using System.Runtime.InteropServices;
    
    
    public partial class Logger {
        
        private static unsafe void LogMessage(LogLevel level, String tag, String message) {
            IntPtr tagNative = Marshal.StringToCoTaskMemUTF8(tag);
            IntPtr messageNative = Marshal.StringToCoTaskMemUTF8(message);
            Module1.SQLogMessage(((_SQLogLevel)(level)), ((sbyte*)(tagNative)), ((sbyte*)(messageNative)));
            Marshal.FreeCoTaskMem(tagNative);
            Marshal.FreeCoTaskMem(messageNative);
        }
    }
}
