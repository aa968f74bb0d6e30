/*
 * Shared POST setup for form-body request types: Method returns "POST", and both request builders
 * take the base request, set its Content-Type from the subclass's ContentType, and turn off
 * Expect100Continue so the body is sent without first waiting for a 100 Continue reply. That flag
 * is set on the ServicePoint, which is shared by requests to the same host.
 */
namespace Dorvitro.Net.Http.Client {
    using System.Net;

        #region PostMethodBase Class
        /// <summary>PostMethodBase Class</summary>
        internal abstract class PostMethodBase : MethodBase {

            #region Properties
            protected abstract string ContentType { get; }

            protected override string Method {
                get {
                    return "POST";
                }
            }
            #endregion Properties

            #region Method
            protected override HttpWebRequest CreateRequest(HttpRequestParam param) {
                var request = base.CreateRequest(param);

                request.ContentType = this.ContentType;
                request.ServicePoint.Expect100Continue = false;

                return request;
            }

            protected override HttpWebRequest CreateRequest_FlatContent(HttpRequestParam param) {
                var request = base.CreateRequest_FlatContent(param);

                request.ContentType = this.ContentType;
                request.ServicePoint.Expect100Continue = false;

                return request;
            }
            #endregion Method
        }
        #endregion PostMethodBase Class
}
