/*
 * Sends the power-on command at progress 40. A successful command leads to waiting for power on; a
 * failed one ends in ErrorState.
 */
namespace BRIROREN.Proc.ImageDist
{
    internal class OperatePowerOnState : ImageDistExecuteState
    {
        public OperatePowerOnState(ImageDistExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 40;
        }

        public override ImageDistExecuteState Execute()
        {
            ImageDistExecuteState retState;
            
            if (_brirorenCommand.SetPower(_data.ProjInfo, true))
            {
                retState = new WaitPowerOnState(_data);
            }
            else
            {
                retState = new ErrorState(_data);
            }

            return retState;
        }
    }
}
