/*
 * Describes a device's current input: selected port, signal name and frequency info.
 */
using System;
using TALTEREL.RemoteInterface.Data.Data_API;

namespace PJAWDataList
{
    [Serializable]
    public class InSignal
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>上下限警告</summary>
        public SignalInput SignalInput { get; set; }
    }

    /// <summary>
    /// SignalFreq starts null, so the defaults in SignalFreqInfo apply only once an instance is
    /// created.
    /// </summary>
    [Serializable]
    public class SignalInput
    {
        /// <summary>入力ポート</summary>
        public string InputSelect { get; set; }
        /// <summary>入力信号情報</summary>
        public string InputSignal { get; set; }
        /// <summary>入力信号周波数情報</summary>
        public SignalFreqInfo SignalFreq { get; set; }
    }

    /// <summary>
    /// Defaults cover an unknown frequency: SignalFreq shows "---" and Status holds the Int32 value
    /// of DeviceSignalFreqParts.SignalFreqStatus.None_err.
    /// </summary>
    [Serializable]
    public class SignalFreqInfo
    {
        /// <summary>入力信号周波数情報</summary>
        public string SignalFreq { get; set; } = "---";
        /// <summary>入力信号周波数状態</summary>
        public Int32 Status { get; set; } = Convert.ToInt32(DeviceSignalFreqParts.SignalFreqStatus.None_err);
    }
}
