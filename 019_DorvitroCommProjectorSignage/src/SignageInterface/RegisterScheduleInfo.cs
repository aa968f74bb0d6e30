/*
 * Sends schedule data as the single schedule_info field to RegScheduleInfoIF.php, on top of the
 * session cookies from SessionCommBase.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    internal class RegisterScheduleInfo : SessionCommBase
    {
        private string _scheduleInfo;

        protected override string InterfaceName
        {
            get { return "RegScheduleInfoIF.php"; }
        }

        public RegisterScheduleInfo(SessionCommParam param, string scheduleInfo):
            base(param)
        {
            // Null is rejected here, so the post field never carries a null value; an empty string
            // is still accepted and sent.
            if(scheduleInfo == null)
            {
                throw new System.ArgumentNullException("scheduleInfo");
            }

            _scheduleInfo = scheduleInfo;
        }

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            PostParam[] postParams = new PostParam[]
            {
                new PostParam("schedule_info", _scheduleInfo),
            };

            // Replaces the empty PostParams array set by SignageCommBase rather than adding to it.
            param.PostParams = postParams;

            return param;
        }
    }
}
