namespace TelopDataManager
{
    /// <summary>
    /// The numeric values are set explicitly, so keep them fixed if they are stored or compared as
    /// numbers.
    /// </summary>
    public enum TelopOperationType
    {
        Manual = 0,
        Schedule = 1,

        // Names the PJMC callers use. The telop data and send process only tell manual
        // (Telop\Manual\<ip>) from scheduled (Telop\Schedule\<no>\<ip>) lists: a new manual
        // distribution and its delivery work on the manual list, the schedule editor, command
        // lists and the removal of a schedule's devices on the scheduled one.
        MANUAL = Manual,
        NewFile = Manual,
        Delivery = Manual,
        Delivering_FP_Caption = Manual,
        SCHEDULE = Schedule,
        EDITOR = Schedule,
        CommandList = Schedule,
        Delete = Schedule,
        DELETE = Schedule,
    }
}
