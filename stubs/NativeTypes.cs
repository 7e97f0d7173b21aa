// Stand-in for the native Squirrels SDK (C++), which no registry serves: its native types.
public unsafe struct _SQString {
    
    // The text's UTF-8 bytes, 0-ended.
    public sbyte* bytes;
    
    // The number of bytes, without the ending 0.
    public ulong length;
}

internal enum _SQLogLevel {
    
    kSQLogLevelVERBOSE,
    
    kSQLogLevelDEBUG,
    
    kSQLogLevelINFO,
    
    kSQLogLevelWARN,
    
    kSQLogLevelERROR,
}

// A receiver found on the network, filled by the caller as the network would.
// Strings are null where the receiver gave none; flags are 1 for yes.
public unsafe struct __APDevice {
    
    public _SQString* identifier;
    
    public _SQString* name;
    
    public _SQString* ipAddress;
    
    public _SQString* id;
    
    public int deviceType;
    
    public int connected;
    
    public int connecting;
    
    public int audioEnabled;
    
    public int recentDevice;
    
    public int active;
    
    public int audioConnected;
    
    public int mirroringConnected;
    
    public int mediaConnected;
    
    public int audioPort;
    
    public int retainCount;
}
