/*
 * Sends default settings as the single default_info field to UpdDefaultIF.php, inside the session
 * cookies added by SessionCommBase.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    internal class UpdateDefault : SessionCommBase
    {
        private string _defaultInfo;

        protected override string InterfaceName
        {
            get { return "UpdDefaultIF.php"; }
        }

        public UpdateDefault(SessionCommParam param, string defaultInfo)
            : base(param)
        {
            // A null value is refused at construction, so Execute never posts a missing field; an
            // empty string passes.
            if (defaultInfo == null)
            {
                throw new System.ArgumentNullException("defaultInfo");
            }

            _defaultInfo = defaultInfo;
        }

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            PostParam[] postParams = new PostParam[]
            {
                new PostParam("default_info", _defaultInfo),
            };

            param.PostParams = postParams;

            return param;
        }
    }
}
