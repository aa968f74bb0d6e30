namespace BRIROREN
{
    /// <summary>
    /// One entry of the operation log as the main control's log delegates hand it on (the PJLink
    /// log and the firmware-upgrade windows). No caller reads a member of it.
    /// </summary>
    public class ClsBRIRORENLog
    {
    }
}
