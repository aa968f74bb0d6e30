
/*
 * Chooses sending current-day logs or previous working day plus unsent days.
 */
namespace RennoTo.Data.ProgramDataForSending.Gateway
{
    public enum SendLogType
    {
        CurrentDay,
        PreviousWorkingDayPlusUnsentDay,
    }
}
