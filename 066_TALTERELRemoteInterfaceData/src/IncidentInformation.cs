using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// 事象情報
    /// </summary>
    [DataContract]
    public class IncidentInformation {
        /// <summary>
        /// 機器種別
        /// 0:参加PJなし
        /// 1:投影側
        /// 2:カメラ
        /// </summary>
        [DataMember]
        public int EquipmentType { get; set; }

        /// <summary>
        /// 機器
        /// </summary>
        [DataMember]
        public string Equipment { get; set; }

        /// <summary>
        /// エラーコード
        /// </summary>
        [DataMember]
        public List<string> ErrorCode { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IncidentInformation() {
            // EquipmentType 0 is the documented no-participating-projector value, so a fresh
            // object already reads as that case. ErrorCode starts as an empty list, not null.
            this.EquipmentType = 0;
            this.Equipment = string.Empty;
            this.ErrorCode = new List<string>();
        }
    }
}
