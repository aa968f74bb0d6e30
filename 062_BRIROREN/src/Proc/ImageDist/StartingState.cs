/*
 * First image-distribution state, at progress 10: it reads the projector's power state and picks
 * the path to PowerOnState. On goes straight there, and warming up waits for power on. Off or
 * cooling go on only when IsPowerOnOperation is set: off powers on directly, while cooling first
 * waits for off. A failed query, any other power state or a disallowed power-on ends in
 * ErrorState.
 */
using BRIROREN.Data;

namespace BRIROREN.Proc.ImageDist
{
    internal class StartingState : ImageDistExecuteState
    {
        public StartingState(ImageDistExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 10;
        }

        public override ImageDistExecuteState Execute()
        {
            ImageDistExecuteState retState;

            // The switch below reads ProjInfo.PowerInfo only when this query returns true.
            if (_brirorenCommand.GetPowerInfo(_data.ProjInfo))
            {
                switch (_data.ProjInfo.PowerInfo)
                {
                    case EnmPowerInfos.POWER_ON:
                        retState = new PowerOnState(_data);
                        break;

                    case EnmPowerInfos.POWER_WARMUP:
                        retState = new WaitPowerOnState(_data);
                        break;

                    case EnmPowerInfos.POWER_OFF:
                        if (_data.ExecuteData.IsPowerOnOperation)
                        {
                            retState = new OperatePowerOnState(_data);
                        }
                        else
                        {
                            retState = new ErrorState(_data);
                        }
                        break;

                    // Cooling goes through WaitPowerOffSate, which polls until off or timeout and
                    // then always hands over to OperatePowerOnState.
                    case EnmPowerInfos.POWER_COOLING:
                        if (_data.ExecuteData.IsPowerOnOperation)
                        {
                            retState = new WaitPowerOffSate(_data);
                        }
                        else
                        {
                            retState = new ErrorState(_data);
                        }
                        break;

                    default:
                        retState = new ErrorState(_data);
                        break;
                }
            }
            else
            {
                retState = new ErrorState(_data);
            }

            return retState;
        }
    }
}
