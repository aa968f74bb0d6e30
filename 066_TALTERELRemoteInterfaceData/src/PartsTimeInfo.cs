using System.Xml.Serialization;
using System.Runtime.Serialization;
using TALTEREL.ModelInformation;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// パーツ時間情報クラス
    /// </summary>
    [DataContractAttribute]
    public class PartsTimeInfo
    {
        /// <summary>
        /// パーツID
        /// </summary>
        [DataMemberAttribute]
        public string PartsID { get; set; }

        /// <summary>
        /// パーツタイプ
        /// </summary>
        [DataMemberAttribute]
        public PartsType PartsType { get; set; }

        /// <summary>
        /// パーツ名
        /// </summary>
        [DataMemberAttribute]
        public string PartsName { get; set; }

        /// <summary>
        /// 使用時間
        /// </summary>
        [DataMemberAttribute]
        public double UsedTime { get; set; }

        /// <summary>
        /// 通知時間
        /// </summary>
        [DataMemberAttribute]
        public double NotifyTime { get; set; }

        /// <summary>
        /// しきい値
        /// </summary>
        [DataMemberAttribute]
        public double Threshold { get; set; }

        /// <summary>
        /// 残時間
        /// </summary>
        [DataMemberAttribute]
        public double RemainTime { get; set; }

        /// <summary>
        /// リセット設定
        /// </summary>
        [DataMemberAttribute]
        public bool UseReset { get; set; }
    }
}
