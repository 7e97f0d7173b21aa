// Stand-in for the native Squirrels SDK (C++), which no registry serves: the native functions
// that the managed half calls. Receivers are not discovered here: callers fill __APDevice records.
using System;
using System.Runtime.InteropServices;
using System.Text;
using extensions.core_api.cast_channel;

public static unsafe class Module1 {
    
    private static _SQLogLevel logLevel = _SQLogLevel.kSQLogLevelVERBOSE;
    
    // Which licence endpoints the native licence client uses: QA when true, production when false.
    public static bool useQAEndpoints;
    
    /// <summary>
    /// When allocation fails, NativeMemory.Alloc throws OutOfMemoryException. The C malloc this
    /// mirrors returns null instead, so callers here never see a null result.
    /// </summary>
    public static void* malloc(uint size) {
        return NativeMemory.Alloc(size);
    }
    
    public static void free(void* pointer) {
        NativeMemory.Free(pointer);
    }
    
    public static ulong SQStringGetLength(_SQString* str) {
        return str->length;
    }
    
    public static sbyte* SQStringCString(_SQString* str) {
        return str->bytes;
    }
    
    public static void SQStringToWChar(_SQString* str, char* buffer, int bufferSize) {
        int written = Encoding.UTF8.GetChars(((byte*)(str->bytes)), ((int)(str->length)), buffer, ((bufferSize / 2) - 1));
        buffer[written] = '\0';
    }
    
    internal static void SQLogUpdateLevel(_SQLogLevel level) {
        Module1.logLevel = level;
    }
    
    internal static void SQLogMessage(_SQLogLevel level, sbyte* tag, sbyte* message) {
        if ((level >= Module1.logLevel)) {
            Console.Error.WriteLine("{0}/{1}: {2}", "VDIWE"[((int)(level))], new String(tag), new String(message));
        }
    }
    
    public static void APRFSetUseQAEndpoints(bool useQAEndpoints) {
        Module1.useQAEndpoints = useQAEndpoints;
    }
    
    public static __APDevice* APDeviceCreate() {
        __APDevice* device = ((__APDevice*)(NativeMemory.AllocZeroed(((nuint)(sizeof(__APDevice))))));
        device->retainCount = 1;
        return device;
    }
    
    public static __APDevice* APDeviceRetain(__APDevice* device) {
        device->retainCount = (device->retainCount + 1);
        return device;
    }
    
    public static void APDeviceRelease(__APDevice* device) {
        device->retainCount = (device->retainCount - 1);
        if ((device->retainCount == 0)) {
            NativeMemory.Free(device);
        }
    }
    
    public static _SQString* APDeviceGetIdentifier(__APDevice* device) { return device->identifier; }
    
    public static _SQString* APDeviceGetName(__APDevice* device) { return device->name; }
    
    public static _SQString* APDeviceGetIPAddress(__APDevice* device) { return device->ipAddress; }
    
    public static _SQString* APDeviceGetId(__APDevice* device) { return device->id; }
    
    public static int APDeviceGetDeviceType(__APDevice* device) { return device->deviceType; }
    
    public static int APDeviceIsConnected(__APDevice* device) { return device->connected; }
    
    public static int APDeviceIsConnecting(__APDevice* device) { return device->connecting; }
    
    public static int APDeviceIsAudioEnabled(__APDevice* device) { return device->audioEnabled; }
    
    public static int APDeviceIsRecentDevice(__APDevice* device) { return device->recentDevice; }
    
    public static int APDeviceIsActive(__APDevice* device) { return device->active; }
    
    public static int APDeviceIsAudioConnected(__APDevice* device) { return device->audioConnected; }
    
    public static int APDeviceIsMirroringConnected(__APDevice* device) { return device->mirroringConnected; }
    
    public static int APDeviceIsMediaConnected(__APDevice* device) { return device->mediaConnected; }
    
    public static int APDeviceGetAudioPort(__APDevice* device) { return device->audioPort; }
    
    internal static void DestroyCastMessage(CastMessage* message) {
        *message = default(CastMessage);
    }
}
