/*
 * Holds one message in Japanese, English and Simplified Chinese, serialized under the culture-tag
 * names ja-JP, en-US and zh-CHS.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 多言語メッセージ情報
    /// </summary>
    [DataContract]
    public class MessageResource
    {
        /// <summary>
        /// 日本語
        /// </summary>
        [DataMember(Name = "ja-JP")]
        public string jaJP { get; set; }

        /// <summary>
        /// 英語
        /// </summary>
        [DataMember(Name = "en-US")]
        public string enUS { get; set; }

        /// <summary>
        /// 中国語(簡体字)
        /// </summary>
        [DataMember(Name = "zh-CHS")]
        public string zhCHS { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MessageResource()
        {
            // Every language starts as an empty string, so a constructed object serializes "" for
            // any language never set instead of null.
            this.jaJP = string.Empty;
            this.enUS = string.Empty;
            this.zhCHS = string.Empty;
        }
    }
}
