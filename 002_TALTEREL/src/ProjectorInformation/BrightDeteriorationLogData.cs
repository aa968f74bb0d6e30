using System;
using System.Xml.Serialization;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 輝度劣化ログ（ランプログ送信要求で読み出すログのバイナリ）。
    /// </summary>
    [Serializable]
    public class BrightDeteriorationLogData : ProjectorInternalData
    {
        public BrightDeteriorationLogData()
            : base(InternalDataId.BrightDeteriorationLogData)
        {
        }

        /// <summary>最後にログをファイルに保存した日時（メモリ上のみ）</summary>
        [XmlIgnore]
        public DateTime LastSaveDateTime { get; set; } = DateTime.MinValue;
    }
}
