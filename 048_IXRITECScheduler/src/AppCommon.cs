namespace IXRITECScheduler
{
    /// <summary>
    /// IXRITEC_EXE_NAME is compared with Process.ProcessName, so it has no ".exe", unlike
    /// SCHEDULER_EXE_NAME.
    /// </summary>
    public static class AppCommon
    {
        //IXRITEC EXE name
        public const string IXRITEC_EXE_NAME = "PJMC";
        // IXRITEC scheduling task file
        public const string SCHEDULER_XML_FILE_NAME = "IXRITECScheduler.xml";
        //own EXE name
        public const string SCHEDULER_EXE_NAME = "IXRITECScheduler.exe";
    }
}
