namespace ApplicationFramework {
    /// <summary>
    /// Summary description for ExceptionSeverity.
    /// </summary>
    public enum ExceptionSeverity {
        /// <summary>
        /// Listed in rising order of severity; only Kill stops the application.
        /// </summary>
        Info,
        Warning,
        Recoverable,
        Kill
    }
}
