using TALTEREL.ProjectorInformation;

namespace BRIROREN
{
    /// <summary>
    /// Status bits of the service's error log entries (SystemErrorLog.Status, an ErrorType) under
    /// the names the error-projector code tests: Clean is the recovered (normal) state, Unknown the
    /// undefined one.
    /// </summary>
    public static class SystemErrorStatus
    {
        public const ErrorType Error = ErrorType.Error;
        public const ErrorType Warning = ErrorType.Warning;
        public const ErrorType Info = ErrorType.Info;
        public const ErrorType Clean = ErrorType.Normal;
        public const ErrorType Unknown = ErrorType.Undefined;
    }
}
