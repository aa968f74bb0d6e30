/*
 * Posts weekday data together with a week identifier to RegWeekdayInfoIF.php. It reuses the base
 * request and session cookies built by SignageCommBase and SessionCommBase.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    internal class RegisterWeekdayInfo : SessionCommBase
    {
        private string _weekdayInfo;
        private string _weekId;

        protected override string InterfaceName
        {
            get { return "RegWeekdayInfoIF.php"; }
        }

        public RegisterWeekdayInfo(SessionCommParam param, string weekdayInfo, string weekId)
            : base(param)
        {
            if (weekdayInfo == null)
            {
                throw new System.ArgumentNullException("weekdayInfo");
            }

            // Both values are required, so the request always carries exactly two fields,
            // weekday_info and week_id, in that order.
            if (weekId == null)
            {
                throw new System.ArgumentNullException("weekId");
            }

            _weekdayInfo = weekdayInfo;
            _weekId = weekId;
        }

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            PostParam[] postParams = new PostParam[]
            {
                new PostParam("weekday_info", _weekdayInfo),
                new PostParam("week_id", _weekId),
            };

            // Assigning a new array discards the empty PostParams list prepared by the base
            // request.
            param.PostParams = postParams;

            return param;
        }
    }
}
