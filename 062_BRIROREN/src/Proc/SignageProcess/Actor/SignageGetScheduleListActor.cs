/*
 * Fetches the schedule entries between a start date and an end date, both given as strings, and
 * keeps the reply in Response. For a day-schedule load it hands the reply's schedule info list to
 * the shared actor data. Run returns true only on communication success with a true execute
 * result.
 */
using System.Collections.Generic;
using SignageXml.Response;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;
using BRIROREN.Proc.SignageProcess.Data;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageGetScheduleListActor : SignageExecuteActorBase
    {
        #region mbr - ä¯ÎÏ -
        private string _startDate = string.Empty;
        private string _endDate = string.Empty;
        #endregion

        public SignageGetScheduleListActor(string startDate, string endDate)
        {
            _startDate = startDate;
            _endDate = endDate;
        }

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            var res = exeActorData.Client.GetScheduleList(exeActorData.SessionId, _startDate, _endDate);
            _response = new Data.SignageResponseData(new GetScheduleListIFResponseXml(), res);

            // The old list is cleared first. If the reply has no XML, the data keeps that emptied
            // list; otherwise the property is assigned the reply's list.
            if (exeActorData is ExecuteLoadDaySchedulesActorData)
            {
                ((ExecuteLoadDaySchedulesActorData)exeActorData).XmlPathList.Clear();

                if (null != _response.Xml)
                {
                    ((ExecuteLoadDaySchedulesActorData)exeActorData).XmlPathList = ((GetScheduleListIFResponseXml)_response.Xml).ScheduleInfoList.List;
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
