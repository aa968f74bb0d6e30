using System;
using System.Runtime.Serialization;

using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.UserList;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 保存データ編集Webサービス要求
    /// プロジェクタ情報登録要求クラス
    /// </summary>
    [DataContract]
    public class ChangeDeviceSettingRequest : SessionRequest
    {
	    /// <summary>
        ///  変更対象ID
        /// </summary>
        [DataMember]
	    public Guid targetId;
        /// <summary>
        ///  無信号時自動電源OFF切替モード
        /// </summary>
        [DataMember]
	    public SignalControlMode NoSignalControl;
    }
}
