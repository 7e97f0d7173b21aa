/*
 * Converts a native _SQString to a managed String by copying it into a temporary malloc buffer of
 * wide characters, then freeing that buffer.
 */
namespace Squirrels {
    using System;
    
    
    public class CLRConverters {
        
        public static unsafe String SQStringToCLRString(_SQString* instring) {
            if ((instring == null)) {
                return null;
            }
            // A null input returns null. Otherwise the buffer is four bytes per unit of the
            // reported length, so a length of 10 gives 40 bytes.
            uint bufferSize = ((uint)((Module1.SQStringGetLength(instring) * 4UL)));
            char* buffer = ((char*)(Module1.malloc(bufferSize)));
            Module1.SQStringToWChar(instring, buffer, ((int)(bufferSize)));
            String ret = new String(buffer);
            Module1.free(buffer);
            return ret;
        }
    }
}
