using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// プロジェクタ情報クラス
    /// </summary>
    [DataContractAttribute]
    public class ProjectorListInfo
    {

        /// <summary>
        /// グループ名
        /// </summary>
        [DataMemberAttribute]
        public string GroupName { get; set; }

        /// <summary>
        /// 親ID
        /// </summary>
        [DataMemberAttribute]
        public Guid ParentId { get; set; }

        /// <summary>
        /// プロジェクタ名
        /// </summary>
        [DataMemberAttribute]
        public string ProjectorName { get; set; }

        /// <summary>
        /// デバイスID
        /// </summary>
        [DataMemberAttribute]
        public Guid DeviceId { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        [DataMemberAttribute]
        public string IpAddress { get; set; }

        /// <summary>
        /// プロジェクタ型式
        /// </summary>
        [DataMemberAttribute]
        public string ModelName { get; set; }

        /// <summary>
        /// プロジェクタシリアルNo
        /// </summary>
        [DataMemberAttribute]
        public string SerialNumber { get; set; }

        /// <summary>
        /// プロジェクタ電源状態
        /// </summary>
        [DataMemberAttribute]
        public ProjectorPowerStatus PowerStatus { get; set; }

        /// <summary>
        /// プロジェクタエラー有無
        /// </summary>
        [DataMemberAttribute]
        public bool IsExistError { get; set; }

        /// <summary>
        /// プロジェクタ警告有無
        /// </summary>
        [DataMemberAttribute]
        public bool IsExistWarning { get; set; }

        /// <summary>
        /// プロジェクタ通知有無
        /// </summary>
        [DataMemberAttribute]
        public bool IsExistInformation { get; set; }

        /// <summary>
        /// 累積点灯時間
        /// </summary>
        [DataMemberAttribute]
        public string TotalUsedTime { get; set; }

        /// <summary>
        /// ファームウェアメインバージョン
        /// </summary>
        [DataMemberAttribute]
        public string MainVersion { get; set; }

        /// <summary>
        /// ファームウェアサブバージョン
        /// </summary>
        [DataMemberAttribute]
        public string SubVersion { get; set; }

        /// <summary>
        /// メモ1
        /// </summary>
        [DataMemberAttribute]
        public string Memo1 { get; set; }

        /// <summary>
        /// メモ2
        /// </summary>
        [DataMemberAttribute]
        public string Memo2 { get; set; }
    }
}
