namespace BRIROREN
{
    /// <summary>
    /// Replies of the PJLink power query (POWR ?): 0 standby, 1 on, 2 cooling, 3 warming up.
    /// </summary>
    public static class ClsPJLinkInformationCode
    {
        public const string POWERINFO_OFF = "0";
        public const string POWERINFO_ON = "1";
        public const string POWERINFO_COOLING = "2";
        public const string POWERINFO_WARMUP = "3";
    }

    /// <summary>
    /// Result of the initial-password query to a projector (the same numbers as
    /// FrmPropertyProj.CheckInitialPassword: 1 not set, 2 set, 0 another reply).
    /// </summary>
    public enum BRIRORENCheckSetInitialPasswordCode
    {
        EXECUTE_ERROR = -1,
        OTHER_COMMAND_RESPONCE = 0,
        NOT_SET_INITIAL_PASSWORD = 1,
        SET_INITIAL_PASSWORD = 2,
    }

    /// <summary>
    /// Command names of the operation log for commands that have no PJLink name.
    /// </summary>
    public static class BRIRORENIniFileController
    {
        public const string CMDKEY_TELOP_CLEAR = "TELOP_CLEAR";
        public const string CMDKEY_LAMP_ID = "LIGHT_ID";
    }
}
