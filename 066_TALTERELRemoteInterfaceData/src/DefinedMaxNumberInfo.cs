using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 各登録可能数情報
    /// </summary>
    [DataContract]
    public class DefinedMaxNumberInfo
    {
        /// <summary>
        /// 登録可能デバイス数の上限
        /// </summary>
        [DataMember]
        public int MaxRegisterableDevices { get; set; }

        /// <summary>
        /// 登録可能グループ数の上限
        /// </summary>
        [DataMember]
        public int MaxRegisterableGroups { get; set; }

        /// <summary>
        /// グループ名の文字列長の上限
        /// </summary>
        [DataMember]
        public int MaxLengthGroupName { get; set; }

        /// <summary>
        /// グループ名の文字列長の下限
        /// </summary>
        [DataMember]
        public int MinLengthGroupName { get; set; }

        /// <summary>
        /// 備考の文字列長の上限
        /// </summary>
        [DataMember]
        public int MaxLengthMemo { get; set; }

        /// <summary>
        /// ユーザ名の文字列長の上限
        /// </summary>
        [DataMember]
        public int MaxLengthUserName { get; set; }

        /// <summary>
        /// パスワードの文字列長の上限
        /// </summary>
        [DataMember]
        public int MaxLengthPassword { get; set; }

        /// <summary>
        /// 登録可能ユーザ数の上限
        /// </summary>
        [DataMember]
        public int MaxRegisterableUsers { get; set; }
    }
}
