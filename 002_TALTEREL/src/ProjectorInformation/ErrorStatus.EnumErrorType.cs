namespace TALTEREL.ProjectorInformation
{
    public partial class ErrorStatus
    {
        /// <summary>
        /// The error type bits under the names that other versions of the callers test ErrorStatus.Type with.
        /// </summary>
        public static class EnumErrorType
        {
            public const ErrorType InputVoltage = ErrorType.__InputVoltage;
            public const ErrorType FanStatus1Day = ErrorType.FanWarning;
            public const ErrorType FanStatus1Night = ErrorType.FanError;
        }
    }
}
