using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using TALTEREL.Activation;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// リモートアクティベーション情報クラス
    /// </summary>
    [DataContractAttribute]
    public class RemoteActivationInfo
    {
        /// <summary>
        /// グレード
        /// </summary>
        [DataMemberAttribute]
        public string Grade { get; set; }

        /// <summary>
        /// 期限日
        /// </summary>
        [DataMemberAttribute]
        public string LimitDate { get; set; }

        /// <summary>
        /// ライセンス認証情報
        /// </summary>
        [DataMemberAttribute]
        public ActivateStatus Status { get; set; }

        /// <summary>
        /// バージョン情報（ハードウェアキー情報）
        /// </summary>
        [DataMemberAttribute]
        public Version VersionInfo { get; set; }

        /// <summary>
        /// 期限日（ソート用）
        /// </summary>
        [DataMemberAttribute]
        public DateTime LimitDateValue { get; set; }

        /// <summary>
        /// グレード（ソート用）
        /// </summary>
        [DataMemberAttribute]
        public ActivationGrade GradeValue { get; set; }

        /// <summary>
        /// 登録可能装置数
        /// </summary>
        [DataMemberAttribute]
        public int RegisterableDeviceNum { get; set; }

        /// <summary>
        /// 登録済み装置数
        /// </summary>
        [DataMemberAttribute]
        public int RegisteredDeviceNum { get; set; }

        /// <summary>
        /// 号機番(分解情報「号機番」)
        /// </summary>
        [DataMemberAttribute]
        public string StockNumber { get; set; }

        /// <summary>
        /// 量産情報(分解情報「量産」)
        /// </summary>
        [DataMemberAttribute]
        public string SerialVolume { get; set; }
    }
}
