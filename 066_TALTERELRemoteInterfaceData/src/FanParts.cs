using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// ファン情報
    /// </summary>
    [DataContract]
    public class FanParts
    {
        /// <summary>
        /// ファン種別
        /// </summary>
        public enum FanPartsDataType
        {
            /// <summary>
            /// 通常型
            /// </summary>
            Normal = 0,

            /// <summary>
            /// シンプル型
            /// </summary>
            Simple = 1,

            /// <summary>
            /// セルフビット型
            /// </summary>
            SelfBit = 2,

            // The names the remote server (067) uses: the class of the fan data.
            FanPartsData = Normal,
            SimpleFanPartsData = Simple,
            SelfBitFanPartsData = SelfBit,
            // The names the controller's upload data (001) uses.
            DefinedFan = Normal,
            TypeDA = Simple,
            SelfBitFan = SelfBit,
        }
        /// <summary>
        /// ファン状態(SimpleTypePartsのみで利用)
        /// </summary>
        public enum FanStatus
        {
            /// <summary>
            /// 正常
            /// </summary>
            Normal = 0,

            /// <summary>
            /// 異常
            /// </summary>
            Abnormal = 1,

            /// <summary>
            /// 注意
            /// </summary>
            Caution = 2,

            // The names the remote server (067) uses (ProjectorInternalData.ErrorStatus).
            None = Normal,
            Faulty = Abnormal,
            Warning = Caution,
            AllRight = Normal,
            Error = Abnormal,
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FanParts()
            : base()
        {
            // Threshold is non-null only on instances made here; deserialized ones carry null when
            // the message omits it. Nothing in this type ties Status or TargetRpm to FanPartsType,
            // so readers must check FanPartsType first. DataContractSerializer writes enum members
            // by name, so renaming a FanStatus or FanPartsDataType member changes the wire value.
            this.Threshold = new ThresholdValue();
        }
        /// <summary>
        /// 機器番号
        /// </summary>
        [DataMember]
        public string PartsId { get; set; }

        /// <summary>
        /// ファン名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 供給電圧
        /// </summary>
        [DataMember]
        public string Voltage { get; set; }

        /// <summary>
        /// 基準値、危険値
        /// </summary>
        [DataMember]
        public ThresholdValue Threshold { get; set; }

        /// <summary>
        /// ファン状態
        /// </summary>
        [DataMember]
        public FanParts.FanStatus Status { get; set; }

        /// <summary>
        /// ファン回転数
        /// </summary>
        [DataMember]
        public double Rpm { get; set; }

        /// <summary>
        /// ファンデータ種別
        /// </summary>
        [DataMember]
        public FanParts.FanPartsDataType FanPartsType { get; set; }

        /// <summary>
        /// セルフビット型の場合の目標回転数
        /// </summary>
        [DataMember]
        public double TargetRpm { get; set; }
    }
}
