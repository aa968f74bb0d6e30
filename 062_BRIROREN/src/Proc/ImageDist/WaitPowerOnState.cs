/*
 * Waits at progress 60 for the projector to report on. It polls every 2.5 seconds for up to 60
 * seconds, about 24 queries.
 */
using System.Diagnostics;
using System.Threading;
using BRIROREN.Data;

namespace BRIROREN.Proc.ImageDist
{
    internal class WaitPowerOnState : ImageDistExecuteState
    {
        public WaitPowerOnState (ImageDistExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 60;
        }

        private const int POWER_ON_TIMEOUT = 60000; // 60秒
        private const int POLLING_INTERVAL = 2500; // 2.5秒
        /// <summary>
        /// Extra pause after on is seen, before PowerOnState sends the images.
        /// </summary>
        private const int POWER_ON_AFTER_WAIT = 15000; // 15秒

        public override ImageDistExecuteState Execute()
        {
            ImageDistExecuteState retState;
            Stopwatch sw = new Stopwatch();

            sw.Reset();
            sw.Start();
            while (sw.ElapsedMilliseconds < POWER_ON_TIMEOUT)
            {
                if (_brirorenCommand.GetPowerInfo(_data.ProjInfo))
                {
                    if (_data.ProjInfo.PowerInfo == EnmPowerInfos.POWER_ON)
                    {
                        break;
                    }
                }
                Thread.Sleep(POLLING_INTERVAL);
            }

            // Checked again after the loop because the loop also ends on timeout, so a timeout
            // without an on reading ends in ErrorState.
            if (_data.ProjInfo.PowerInfo == EnmPowerInfos.POWER_ON)
            {
                // 4Kの起動完了になっていない環境があるため。
                System.Threading.Thread.Sleep(POWER_ON_AFTER_WAIT);
                retState = new PowerOnState(_data);
            }
            else
            {
                retState = new ErrorState(_data);
            }

            return retState;
        }
    }
}
