namespace Squirrels.Example {
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using Squirrels;
    
    
    public unsafe class Program {
        
        private class LicenseCallback : ISQLicenseValidationCallback {
        }
        
        private static _SQString* NativeString(String text) {
            _SQString* str = ((_SQString*)(Module1.malloc(((uint)(sizeof(_SQString))))));
            // The length counts UTF-8 bytes, not characters: "Kitchen" gives 7, but "Café" would
            // give 5.
            str->bytes = ((sbyte*)(Marshal.StringToCoTaskMemUTF8(text)));
            str->length = ((ulong)(Encoding.UTF8.GetByteCount(text)));
            return str;
        }
        
        // Fills a receiver's native record as the network would, wraps it, prints it and releases both.
        private static void ShowReceiver(String identifier, String name, String ipAddress, SQMDNSServiceDeviceType deviceType, int audioPort) {
            // The record starts with a retain count of 1 and every other field zeroed, so id and
            // the recent, active and connected flags stay null or 0 here.
            __APDevice* record = Module1.APDeviceCreate();
            record->identifier = NativeString(identifier);
            record->name = NativeString(name);
            record->ipAddress = NativeString(ipAddress);
            record->deviceType = ((int)(deviceType));
            record->audioEnabled = 1;
            record->audioPort = audioPort;
            using (SQMDNSService service = new SQMDNSService(record)) {
                Console.WriteLine(service.ToString());
                Console.WriteLine(("Identifier: " + service.Identifier));
            }
            // Disposing the service in the using block drops only the reference the wrapper took
            // (count 2 back to 1). This call drops the count from APDeviceCreate to 0, which frees
            // the record.
            Module1.APDeviceRelease(record);
        }
        
        public static void Main() {
            ShowReceiver("living-room", "Living Room", "127.0.0.1", SQMDNSServiceDeviceType.AirPlay, 7000);
            ShowReceiver("kitchen", "Kitchen", "127.0.0.2", SQMDNSServiceDeviceType.Chromecast, 8009);
            Logger.SetLoggingLevel(LogLevel.I);
            Logger.D("Example", "dropped: below the logging level");
            Logger.I("Example", "written: at the logging level");
            SQLicenseValidation validation = new SQLicenseValidation(new LicenseCallback());
            validation.SetUseQAEndpoints(true);
        }
    }
}
