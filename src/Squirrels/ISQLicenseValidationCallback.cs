namespace Squirrels {
    
    
    // Implemented by the library's caller and handed to SQLicenseValidation.
    public interface ISQLicenseValidationCallback {
    }
}
