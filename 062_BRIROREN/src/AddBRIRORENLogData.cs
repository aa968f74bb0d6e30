namespace BRIROREN
{
    /// <summary>
    /// One schedule log entry that IXRITECScheduler sends to PJMC ("RequestLogDisplay").
    /// </summary>
    public class AddBRIRORENLogData
    {
        public bool IsExecute { get; set; }
        public string ProjName { get; set; }
        public string CommandName { get; set; }
        public bool Success { get; set; }
        public bool IsSupport { get; set; }
        public string Message { get; set; }
    }
}
