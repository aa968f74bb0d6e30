/*
 * Registers the schedule for one weekday by sending the serialised weekday info XML together with
 * the weekday code. Run returns true only when communication succeeded and the execute result is
 * true.
 */
using SignageXml.Response;
using SignageXml.Info;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;
using FlatContentXml;
using SignageXml;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageRegisterWeekdayInfoActor : SignageExecuteActorBase
    {
        #region mbr - ä¯ÎÏ -

        /// <summary>ÍÞ²½Æï¼Þ®ÙXMLä¯ÎÏ</summary>
        private WeekdayInfoXml _weekdayInfoXml;

        private WeekdayCode _weekdayCode;

        #endregion

        public SignageRegisterWeekdayInfoActor(WeekdayInfoXml xml, WeekdayCode code)
        {
            _weekdayInfoXml = xml;
            _weekdayCode = code;
        }

        public override bool Run(ref Data.ExecuteActorDataBase exeActorData)
        {
            // The "D" format sends the enum's underlying integer in decimal, so a member whose
            // value is 3 goes out as "3" and not as its name.
            ProjectCommDataBase.SignageResponse res = exeActorData.Client.RegisterWeekdayInfo(exeActorData.SessionId, getXmlString<WeekdayInfoXml>(_weekdayInfoXml),
                                                                        _weekdayCode.ToString("D"));
            _response = new Data.SignageResponseData(new RegisterWeekdayInfoIFResponseXml(), res);

            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;
        }
    }
}
