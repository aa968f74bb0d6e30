/*
 * Posts login data as login_info to UpdLoginDataIF.php over the session request built by
 * SessionCommBase.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    internal class UpdateLoginData : SessionCommBase
    {
        private string _loginInfo;
        
        protected override string InterfaceName
        {
            get { return "UpdLoginDataIF.php"; }
        }

        public UpdateLoginData(SessionCommParam param, string loginInfo):
            base(param)
        {
            // Null is refused here, so the single field is always present; an empty string is
            // still sent as is.
            if (loginInfo == null)
            {
                throw new System.ArgumentNullException("loginInfo");
            }

            _loginInfo = loginInfo;
        }

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            PostParam[] postParams = new PostParam[]
            {
                new PostParam("login_info", _loginInfo),
            };

            // Replaces the empty post array from SignageCommBase with this one field.
            param.PostParams = postParams;

            return param;
        }
    }
}
