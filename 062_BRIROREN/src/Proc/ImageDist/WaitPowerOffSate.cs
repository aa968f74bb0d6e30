/*
 * Waits at progress 20 for a cooling projector to report off. It polls the power state once a
 * second for at most 75 seconds.
 */
using System.Threading;
using System.Diagnostics;
using BRIROREN.Data;

namespace BRIROREN.Proc.ImageDist
{
    internal class WaitPowerOffSate : ImageDistExecuteState
    {
        public WaitPowerOffSate(ImageDistExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 20;
        }

        private const int POWER_OFF_TIMEOUT = 75000;    // 75秒
        private const int POLLING_INTERVAL = 1000;      // 1秒ごとに refs #32236

        public override ImageDistExecuteState Execute()
        {
            Stopwatch sw = new Stopwatch();

            sw.Reset();
            sw.Start();
            while (sw.ElapsedMilliseconds < POWER_OFF_TIMEOUT)
            {
                if (_brirorenCommand.GetPowerInfo(_data.ProjInfo))
                {
                    if (_data.ProjInfo.PowerInfo == EnmPowerInfos.POWER_OFF)
                    {
                        break;
                    }
                }
                Thread.Sleep(POLLING_INTERVAL);
            }
             
            // The power-on attempt follows even if the timeout ran out before off was seen;
            // OperatePowerOnState then decides by whether SetPower succeeds.
            return new OperatePowerOnState(_data);
        }
    }
}
