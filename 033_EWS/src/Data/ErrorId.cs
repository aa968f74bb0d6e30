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
        // The names the service side (065's GetProjectorListForPJMC) gives the same values.
        ErrorNone = Success,
        EError = Undefined,
        ELicense = ActivationExpired,
        EFailedMakeProxy = NotRemoteCommunication,
        EFailedCommunication = RemoteCommunicationError,
    };
}
