/*
 * Static logging helpers. Each one-letter method passes its tag and message to LogMessage with the
 * matching LogLevel. SetLoggingLevel sets the native threshold by turning a managed LogLevel into
 * a _SQLogLevel and handing it to SQLogUpdateLevel.
 */
namespace Squirrels {
    public partial class Logger {
        
        public static void D(string tag, string message) {
            Logger.LogMessage(LogLevel.D, tag, message);
        }
        
        public static void E(string tag, string message) {
            Logger.LogMessage(LogLevel.E, tag, message);
        }
        
        public static void I(string tag, string message) {
            Logger.LogMessage(LogLevel.I, tag, message);
        }
        
        public static void V(string tag, string message) {
            Logger.LogMessage(LogLevel.V, tag, message);
        }
        
        public static void W(string tag, string message) {
            Logger.LogMessage(LogLevel.W, tag, message);
        }
        
        /// <summary>
        /// W, I, D, V and E map to the native WARN, INFO, DEBUG, VERBOSE and ERROR levels. Any
        /// other value leaves default(_SQLogLevel) in place, and that value is still sent to the
        /// native side.
        /// </summary>
        public static void SetLoggingLevel(LogLevel level) {
            _SQLogLevel levelNative = default(_SQLogLevel);
            switch (level) {
                case LogLevel.W:
                    levelNative = _SQLogLevel.kSQLogLevelWARN;
                    break;
                case LogLevel.I:
                    levelNative = _SQLogLevel.kSQLogLevelINFO;
                    break;
                case LogLevel.D:
                    levelNative = _SQLogLevel.kSQLogLevelDEBUG;
                    break;
                case LogLevel.V:
                    levelNative = _SQLogLevel.kSQLogLevelVERBOSE;
                    break;
                case LogLevel.E:
                    levelNative = _SQLogLevel.kSQLogLevelERROR;
                    break;
            }
            Module1.SQLogUpdateLevel(levelNative);
        }
    }
}
