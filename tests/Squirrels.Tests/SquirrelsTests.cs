/*
 * xUnit tests of the managed layer: string conversion, logger level filtering, receiver
 * description and retain counting, finalizer release, and licence endpoint setup. Each test fills
 * native records by hand with APDeviceCreate and NativeString. It then checks what the wrappers
 * did by reading Module1 state or the record itself.
 */
namespace Squirrels.Tests {
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using Xunit;
    
    
    public unsafe class SquirrelsTests {
        
        private class Callback : ISQLicenseValidationCallback {
        }
        
        private static _SQString* NativeString(String text) {
            _SQString* str = ((_SQString*)(Module1.malloc(((uint)(sizeof(_SQString))))));
            str->bytes = ((sbyte*)(Marshal.StringToCoTaskMemUTF8(text)));
            str->length = ((ulong)(Encoding.UTF8.GetByteCount(text)));
            return str;
        }
        
        [Fact]
        public void ConvertsNativeStrings() {
            Assert.Equal("Living Room", CLRConverters.SQStringToCLRString(NativeString("Living Room")));
            // "Café" is 4 characters but 5 UTF-8 bytes, so this checks that multi-byte text is
            // decoded and not cut short.
            Assert.Equal("Café", CLRConverters.SQStringToCLRString(NativeString("Café")));
            Assert.Null(CLRConverters.SQStringToCLRString(null));
        }
        
        [Fact]
        public void LogsAtOrAboveTheLoggingLevel() {
            StringWriter error = new StringWriter();
            TextWriter previous = Console.Error;
            // SQLogMessage writes to Console.Error, so the test swaps in a StringWriter to capture
            // the output. The finally block restores the previous writer even when a call throws.
            Console.SetError(error);
            try {
                Logger.SetLoggingLevel(LogLevel.W);
                Logger.D("Tag", "debug");
                Logger.I("Tag", "info");
                Logger.W("Tag", "warn");
                Logger.E("Tag", "error");
                Logger.SetLoggingLevel(LogLevel.V);
                Logger.V("Tag", "verbose");
            }
            finally {
                Console.SetError(previous);
            }
            String nl = Environment.NewLine;
            Assert.Equal(("W/Tag: warn" + nl + "E/Tag: error" + nl + "V/Tag: verbose" + nl), error.ToString());
        }
        
        [Fact]
        public void DescribesAndReleasesAReceiver() {
            __APDevice* record = Module1.APDeviceCreate();
            record->identifier = NativeString("living-room");
            record->name = NativeString("Living Room");
            record->ipAddress = NativeString("127.0.0.1");
            record->id = NativeString("abc");
            record->deviceType = ((int)(SQMDNSServiceDeviceType.Chromecast));
            record->connected = 1;
            record->audioEnabled = 1;
            record->mirroringConnected = 1;
            record->audioPort = 7000;
            SQMDNSService service = new SQMDNSService(record);
            // Identifier is not part of the description, and the recent, active and connected
            // flags read False because APDeviceCreate zeroed them.
            Assert.Equal("Living Room 127.0.0.1 Chromecast Id: abc isAudioEnabled: True isRecent: False isActive: False isAudioConnected: False isMirroringConnected: True isMediaConnected: False AudioPort: 7000", service.ToString());
            Assert.Equal("living-room", service.Identifier);
            Assert.True(service.isConnected);
            Assert.False(service.isConnecting);
            service.Dispose();
            // The second Dispose must not release again. The count goes from 2 to 1 only once, so
            // the record is still allocated and can be read below.
            service.Dispose();
            Assert.Equal(1, record->retainCount);
            Assert.Equal(7000, Module1.APDeviceGetAudioPort(record));
            
            __APDevice* other = Module1.APDeviceCreate();
            other->name = NativeString("Kitchen");
            other->ipAddress = NativeString("127.0.0.2");
            other->deviceType = ((int)(SQMDNSServiceDeviceType.AirPlay));
            // This record has no id string, so the description goes straight from the device type
            // to isAudioEnabled, with no "Id:" part.
            Assert.StartsWith("Kitchen 127.0.0.2 AirPlay isAudioEnabled: False", new SQMDNSService(other).ToString());
        }
        
        /// <summary>
        /// Keeping this out of line leaves the wrapper's only reference in a frame that has already
        /// returned, so GC.Collect in the caller can reclaim it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WrapAndDrop(__APDevice* record) {
            new SQMDNSService(record);
        }
        
        [Fact]
        public void FinalizerReleasesAnUndisposedReceiver() {
            __APDevice* record = Module1.APDeviceCreate();
            WrapAndDrop(record);
            // The constructor retained the record, raising the count from 1 to 2.
            Assert.Equal(2, record->retainCount);
            GC.Collect();
            // Collect queues the finalizer, and this call blocks until it has run and released the
            // record.
            GC.WaitForPendingFinalizers();
            Assert.Equal(1, record->retainCount);
        }
        
        [Fact]
        public void SetsUpLicenseValidation() {
            Callback callback = new Callback();
            SQLicenseValidation validation = new SQLicenseValidation(callback);
            // The callback is handed back as the very same object, not a copy.
            Assert.Same(callback, validation.GetNativeCallback());
            validation.SetUseQAEndpoints(true);
            // The setting is checked through the flag the stub stores.
            Assert.True(Module1.useQAEndpoints);
            validation.SetUseQAEndpoints(false);
            Assert.False(Module1.useQAEndpoints);
        }
    }
}
