using TALTEREL.ProjectorInformation;

namespace BRIROREN
{
    /// <summary>
    /// Status bits of the service's error log entries (SystemErrorLog.Status, an ErrorType) under the
    /// names the error-history code tests: Notice is the information bit, Power the input-voltage
    /// (power supply) kind. The service's ErrorType has no kind for Unmatch: its bit (0x10, between
    /// Normal and Disconnected) is one the service never sets, so that test never matches.
    /// </summary>
    public static class PJAWManagerErrorLog
    {
        public static class Status
        {
            public const ErrorType Error = ErrorType.Error;
            public const ErrorType Warning = ErrorType.Warning;
            public const ErrorType Notice = ErrorType.Info;
            public const ErrorType Power = ErrorType.__InputVoltage;
            public const ErrorType Unmatch = (ErrorType)0x10;
        }
    }
}
