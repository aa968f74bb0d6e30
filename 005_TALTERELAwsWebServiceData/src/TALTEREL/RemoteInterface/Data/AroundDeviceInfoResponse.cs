/*
 * Carries a result code and the surrounding-device information back as one data contract; the
 * constructor with arguments fills both backing fields, and the public setters let the serializer
 * or a caller replace them later.
 */
using System.Runtime.Serialization;
// 周辺デバイス情報取得結果

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class AroundDeviceInfoResponse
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
        private RemoteAroundDeviceInfo _aroundDeviceInfo;
        /// <summary>
        /// 周辺デバイス情報
        /// </summary>
        [DataMember]
        public RemoteAroundDeviceInfo AroundDeviceInfo
        {
            get { return _aroundDeviceInfo; }
            set { _aroundDeviceInfo = value; }
        }

        /// <summary>
        /// Private, so code outside the class must pass both values through the constructor below.
        /// </summary>
        AroundDeviceInfoResponse() { }

        public AroundDeviceInfoResponse(ErrorId result,RemoteAroundDeviceInfo aroundDeviceInfo)
        {
            _result = result;
            _aroundDeviceInfo = aroundDeviceInfo;
        }


    }
}
