/*
 * Fetches the weekday entries for the session and keeps the reply in Response. For a
 * weekday-schedule load it gives the reply's weekday info list to the shared actor data. Run
 * returns true only when both communication and execution succeeded.
 */
using System.Collections.Generic;
using SignageXml.Response;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;
using BRIROREN.Proc.SignageProcess.Data;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageGetWeekdayListActor : SignageExecuteActorBase
    {
        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            var res = exeActorData.Client.GetWeekdayList(exeActorData.SessionId);
            _response = new Data.SignageResponseData(new GetWeekdayListIFResponseXml(), res);

            if (exeActorData is ExecuteLoadWeekdaySchedulesActorData)
            {
                ((ExecuteLoadWeekdaySchedulesActorData)exeActorData).XmlPathList.Clear();

                // Without parsed XML the path list stays empty after the clear above, so the data
                // never keeps entries from an earlier call.
                if (null != _response.Xml)
                {
                    ((ExecuteLoadWeekdaySchedulesActorData)exeActorData).XmlPathList = ((GetWeekdayListIFResponseXml)_response.Xml).WeekdayInfoList.List;
                }
            }

            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;

        }
    }
}
