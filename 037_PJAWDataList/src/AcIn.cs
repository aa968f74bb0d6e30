using System;

namespace PJAWDataList
{
    /// <summary>
    /// 入力電圧
    /// </summary>
    [Serializable]
    public class AcIn
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>入力信号(ACIN)</summary>
        public AcInput AcInput { get; set; }
    }

    /// <summary>
    /// Acin情報
    /// </summary>
    [Serializable]
    public class AcInput
    {
        /// <summary>入力電圧</summary>
        public string InputVoltage { get; set; }
        /// <summary>配置エリア状態</summary>
        public Int32 Status { get; set; }
    }
}
