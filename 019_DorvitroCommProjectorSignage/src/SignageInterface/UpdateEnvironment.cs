/*
 * Posts environment settings as environment_info to UpdEnvironmentIF.php, using the session
 * request built by SessionCommBase and sent by Execute.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    internal class UpdateEnvironment : SessionCommBase
    {
        private string _environmentInfo;

        protected override string InterfaceName
        {
            get { return "UpdEnvironmentIF.php"; }
        }

        public UpdateEnvironment(SessionCommParam param, string environmentInfo)
            : base(param)
        {
            // Checked in the constructor, so any instance always has a non-null value to send.
            if (environmentInfo == null)
            {
                throw new System.ArgumentNullException("environmentInfo");
            }

            _environmentInfo = environmentInfo;
        }

        /// <summary>
        /// Keeps the base request's credentials and cookies and replaces only its empty post list
        /// with this one field.
        /// </summary>
        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            PostParam[] postParams = new PostParam[]
            {
                new PostParam("environment_info", _environmentInfo),
            };

            param.PostParams = postParams;

            return param;
        }
    }
}
