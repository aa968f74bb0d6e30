/*
 * Returns a result code and a list of GUIDs as a data contract; the constructor sets both through
 * the public properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class GetPushNotificationStatusResponse
    {
        private ErrorId _result;
        /// <summary>
        /// 結果コード
        /// </summary>
        [DataMember]
        public ErrorId Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// DIO情報
        /// </summary>
        [DataMember]
        public List<Guid> Info{ get; set; }

        private GetPushNotificationStatusResponse() { }
        /// <summary>
        /// Stores the caller's list reference, so later changes to that list show in the response;
        /// a null list is stored unchanged.
        /// </summary>
        public GetPushNotificationStatusResponse(ErrorId result, List<Guid> info)
        {
            Result = result;
            Info = info;
        }
    }
}
