/*
 * Session request asking that projector information updates be delayed by a number of minutes. Its
 * parameterless constructor is private, so outside code cannot create it with new.
 */
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// プロジェクタ情報更新遅延要求
    /// </summary>
    [DataContract]
    public class DelayUpdateProjectorInfoRequest : SessionRequest {
        /// <summary>
        /// Plain int with no range check, so zero or negative minutes pass through unchanged.
        /// </summary>
        private int _delayMinute;

        /// <summary>
        /// 遅延時間(分)
        /// </summary>
        [DataMember]
        public int DelayMinute {
            get { return _delayMinute; }
            set { _delayMinute = value; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        private DelayUpdateProjectorInfoRequest() { }
    }
}
