namespace EWS.Data {
    /// <summary>
    /// Members take implicit values from zero, so reordering changes how service results are read.
    /// </summary>
    public enum ErrorId
    {
        Success,
        Undefined,
        InvalidParameter,
        ActivationExpired,
        NotRemoteCommunication,
        RemoteCommunicationError,
    };
}
