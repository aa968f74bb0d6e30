using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// ミスアライメント情報
    /// </summary>
    [DataContract]
    public class Misalignment {
        /// <summary>
        /// 機器ID
        /// </summary>
        [DataMember]
        public string Equipment { get; set; }

        /// <summary>
        /// 面単位の最大ずれ量
        /// </summary>
        [DataMember]
        public double x { get; set; }

        /// <summary>
        /// 画素単位の最大ずれ量
        /// </summary>
        [DataMember]
        public double y { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Misalignment() {
            // x and y are set to 0 explicitly, matching their default; Equipment starts empty
            // rather than null on new instances.
            this.Equipment = string.Empty;
            this.x = 0;
            this.y = 0;
        }
    }
}
