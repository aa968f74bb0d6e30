/*
 * Reads a projector's electric power log one date at a time. After checking the PJLink connection,
 * it asks the data control for the dates to fetch and requests each date's current and total power
 * through the command singleton. It then stores each answer as a valid or invalid log. Progress
 * and the latest result code are kept in the ElectricPowerLogGetterData exposed as Data, and
 * UpdateProgress fires after every date so a listener can read them.
 */
using System;
using System.Collections.Generic;

namespace BRIROREN.Proc.ElectricPowerLog
{
    public class ElectricPowerLogGetter
    {
        private ClsBRIRORENCommand _brirorenCommand;
        private ClsBRIRORENDataControl _brirorenDataCtrl;
        private ElectricPowerLogGetterData _data;

        public ElectricPowerLogGetterData Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check even when nobody
        /// has subscribed.
        /// </summary>
        public event EventHandler UpdateProgress = (sender, e) => { };

        public ElectricPowerLogGetter(ClsProjectorInfo pjInfo,ClsBRIRORENModelInfo modelInfo)
        {
            _brirorenCommand = ClsBRIRORENCommand.GetInstance();
            _brirorenDataCtrl = ClsBRIRORENDataControl.GetInstance();
            _data = new ElectricPowerLogGetterData(pjInfo,modelInfo);
        }

        public void Execute()
        {
            // Any non-zero return from the connection check stops here with ERR_CANNOT_CONNECT_PJ
            // and skips the final SetProgress(100).
            if (_brirorenCommand.CheckConnectPJLink(_data.PjInfo,true) != 0)
            {
                _data.Result = ElectricPowerLogGetterData.Results.ERR_CANNOT_CONNECT_PJ;
                return;
            }
            else
            {
                _data.List = _brirorenDataCtrl.ElectricPowerLog.Prepare(_data.PjInfo);

                // With an empty list no date is fetched, no event fires and Result keeps its
                // previous value.
                if (0 < _data.List.Count)
                {
                    int iCurPower = 0;
                    int iTatalPower = 0;
                    int iTryCnt = 0;
                    int iCommResult = 0;

                    foreach (DateTime itr in _data.List)
                    {
                        iCommResult = _brirorenCommand.GetElectricPowerLog(_data.PjInfo, _data.ModelInfo, itr, ref iCurPower, ref iTatalPower);

                        if (iCommResult == 0)
                        {
                            _brirorenDataCtrl.ElectricPowerLog.SetValidLog(_data.PjInfo, itr, iCurPower, iTatalPower);
                            // Result is overwritten for every date, so after the loop it reflects
                            // only the last date's outcome.
                            _data.Result = ElectricPowerLogGetterData.Results.NO_ERROR;
                        }
                        else if (iCommResult == -13 || iCommResult == -12)
                        {
                            // Codes -13 and -12 store the date as an invalid log; any other
                            // non-zero code stores nothing for that date.
                            _brirorenDataCtrl.ElectricPowerLog.SetInvalidLog(_data.PjInfo, itr);
                            _data.Result = ElectricPowerLogGetterData.Results.ERR_ILLEGAL_RESPONSE;
                        }
                        else
                        {
                            _data.Result = ElectricPowerLogGetterData.Results.ERR_COMMUNICATION_FAULT;
                        }

                        // The post-increment reports the count before this date: with 4 dates the
                        // values are 0, 25, 50 and 75, and the 100 comes from the call after the
                        // loop.
                        _data.SetProgress((iTryCnt++ * 100)/ _data.List.Count);

                        //イベント発行
                        UpdateProgress(this, EventArgs.Empty);
                    }
                }
            }

            _data.SetProgress(100);          
        }
    }
}
