namespace Squirrels {
    
    
    // In the order of the native _SQLogLevel, so that a cast converts one to the other.
    public enum LogLevel {
        
        /// <summary>
        /// V is 0 and the lowest; each later name is more severe.
        /// </summary>
        V,
        
        D,
        
        I,
        
        W,
        
        E,
    }
}
