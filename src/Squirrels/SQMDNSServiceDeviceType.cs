/*
 * Receiver kinds, numbered as the record's int deviceType stores them.
 */
namespace Squirrels {
    
    
    public enum SQMDNSServiceDeviceType {
        
        Unknown = 0,
        
        AirPlay = 1,
        
        Chromecast = 2,
    }
}
