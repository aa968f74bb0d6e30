/*
 * Fetches the day entries matching a search string and keeps the parsed reply in Response. When
 * the shared actor data belongs to a day-schedule or weekday-schedule load, its path list is
 * emptied and refilled with the reply's day info paths. The refilled list lets the later steps of
 * that load know which day entries exist. Run returns true only when communication succeeded and
 * the execute result is true.
 */
using System.Collections.Generic;
using SignageXml.Response;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;
using BRIROREN.Proc.SignageProcess.Data;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageGetDayListActor : SignageExecuteActorBase
    {
        #region mbr - ä¯ÎÏ -
        /// <summary>
        /// Passed unchanged to GetDayList as the search condition.
        /// </summary>
        private string _searchStr = string.Empty;
        #endregion

        public SignageGetDayListActor(string searchStr)
        {
            _searchStr = searchStr;
        }

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            ProjectCommDataBase.SignageResponse res = exeActorData.Client.GetDayList(exeActorData.SessionId, _searchStr);
            _response = new SignageResponseData(new GetDayListIFResponseXml(), res);

            // The paths are copied before the result check, so the shared list is updated even
            // when Run then returns false.
            if (exeActorData is ExecuteLoadDaySchedulesActorData)
            {
                ((ExecuteLoadDaySchedulesActorData)exeActorData).XmlPathList.Clear();
                ((ExecuteLoadDaySchedulesActorData)exeActorData).XmlPathList.AddRange(((GetDayListIFResponseXml)_response.Xml).List.DayInfoPath);
            }
            else if (exeActorData is ExecuteLoadWeekdaySchedulesActorData)
            {
                ((ExecuteLoadWeekdaySchedulesActorData)exeActorData).XmlPathList.Clear();
                ((ExecuteLoadWeekdaySchedulesActorData)exeActorData).XmlPathList.AddRange(((GetDayListIFResponseXml)_response.Xml).List.DayInfoPath);
            }
            
            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;

        }
    }
}
