/*
 * Sends interrupt data and an accompanying path to UpdInterruptIF.php as two post fields, on top
 * of the session request from SessionCommBase.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    internal class UpdateInterrupt : SessionCommBase
    {
        private string _interruptInfoPath;
        private string _interruptInfo;

        protected override string InterfaceName
        {
            get { return "UpdInterruptIF.php"; }
        }

        public UpdateInterrupt(SessionCommParam param, string interruptInfoPath, string interruptInfo)
            : base(param)
        {
            if (interruptInfoPath == null)
            {
                throw new System.ArgumentNullException("interruptInfoPath");
            }

            // Each argument is checked separately, so the exception names the one that was null;
            // both must be set, though empty strings are allowed.
            if (interruptInfo == null)
            {
                throw new System.ArgumentNullException("interruptInfo");
            }

            _interruptInfoPath = interruptInfoPath;
            _interruptInfo = interruptInfo;
        }

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            // Fields go out in this order, the path first and then the data itself.
            PostParam[] postParams = new PostParam[]
            {
                new PostParam("interrupt_info_path", _interruptInfoPath),
                new PostParam("interrupt_info", _interruptInfo),
            };

            param.PostParams = postParams;

            return param;
        }
    }
}
