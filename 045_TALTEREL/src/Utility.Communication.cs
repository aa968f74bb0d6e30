namespace TALTEREL
{
    public partial class Utility
    {
        /// <summary>
        /// Results of the communication with a device, as 002's ControlOperationResult sorts them
        /// into device-control errors. Each stands for the ErrorId that tells the same fault; the
        /// faults that no ErrorId tells have values of their own, above __OtherPartsError.
        /// </summary>
        public static class Communication
        {
            public const int ResultString_Internal_Error = (int)ErrorId.__ApplicationInternalError;

            public const ErrorId Result_Projector_Disconnected = ErrorId.NotCommunication;
            public const ErrorId Result_Projector_Request_Failed = ErrorId.CommunicationError;
            public const ErrorId Result_Projector_ResponseData_Error = ErrorId.NoRespone;
            public const ErrorId Result_Projector_Authentication_Error = ErrorId.PasswordNotEqual;
            public const ErrorId Result_Projector_Connect_Failed = ErrorId.FailedConnection;
            public const ErrorId Result_NotSupported_Function = ErrorId.ModelNotSupport;
            public const ErrorId Result_Projector_Response_WrongPacket = (ErrorId)30501;
            public const ErrorId Result_CertificateError_WithProjector = (ErrorId)30502;
            public const ErrorId Result_Projector_Connect_ClientError = (ErrorId)30503;
            public const ErrorId Result_Projector_Connect_CommandError = (ErrorId)30504;
            public const ErrorId Result_Protocol_Invalid = (ErrorId)30505;
        }
    }
}
