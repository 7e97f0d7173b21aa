namespace Squirrels {
    using System;
    
    
    public class CLRConverters {
        
        public static unsafe String SQStringToCLRString(_SQString* instring) {
            if ((instring == null)) {
                return null;
            }
            char* buffer;
            uint bufferSize = ((uint)((Module1.SQStringGetLength(instring) * 4UL)));
            buffer = ((char*)(Module1.malloc(bufferSize)));
            Module1.SQStringToWChar(instring, buffer, ((int)(bufferSize)));
            String ret = new String(buffer);
            Module1.free(((void*)(buffer)));
            return ret;
        }
    }
}
