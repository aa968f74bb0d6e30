namespace Privatra.Define
{
    /// <summary>
    /// Projector command names.
    /// </summary>
    public static class ProjCmd
    {
        /// <summary>
        /// The early-warning display commands (message, date, dual view) whose schedules the
        /// schedule timeline hides while early warning is not active; a schedule's command is
        /// compared with their names.
        /// </summary>
        public enum Map
        {
            MESSAGE,
            DATE,
            DUAL,
        }
    }
}
