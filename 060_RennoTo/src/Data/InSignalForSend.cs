/*
 * Wraps a device's current video input state, meaning the selected input, the input signal, and
 * the signal frequency with its status, as nested JSON-ready objects built from either the remote
 * projector model or the stored data model. Both InSignalForSend constructors pass a
 * SignalFreqParts to SignalInputForSend, which builds a SignalFreqForSend from it, so the nesting
 * is the same whichever source is used. GetDiffData picks the device entries to send and takes a
 * flag that forces a send even when nothing changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// Web配信送信用の信号入力情報
    /// </summary>
    [Serializable]
    public sealed class InSignalForSend : DataForSendBase<InSignalForSend>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InSignalForSend(TALTEREL.RemoteInterface.Data.RemoteProjectorInfo projectorInfo)
        {
            // 送信用データに詰め替える
            DeviceId = Helper.GuidHelper.ToForSendValue(projectorInfo.Id);
            LastUpdateDate = Helper.DateTimeHelper.ToForSendValue(projectorInfo.LastUpdateDate);
            SignalInput = new(projectorInfo.SignalFreq, projectorInfo.InputSelect, projectorInfo.InputSignal);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InSignalForSend(Guid id, PJAWDataList.InSignal info)
        {
            // 送信用データに詰め替える
            DeviceId = Helper.GuidHelper.ToForSendValue(id);
            LastUpdateDate = Helper.DateTimeHelper.ToForSendValue(info.LastUpdateDate);
            // The stored model is first turned into the remote model's SignalFreqParts, with its
            // status cast to that enum, so the nested send objects are built exactly as in the
            // remote-model constructor.
            TALTEREL.RemoteInterface.Data.SignalFreqParts _signalFreqParts = new();
            _signalFreqParts.SignalFreq = info.SignalInput.SignalFreq.SignalFreq;
            _signalFreqParts.Status = (TALTEREL.RemoteInterface.Data.SignalFreqParts.SignalFreqStatus)info.SignalInput.SignalFreq.Status;
            SignalInput = new(_signalFreqParts, info.SignalInput.InputSelect, info.SignalInput.InputSignal);
        }

        /// <summary>
        /// 装置ID（GUID）
        /// </summary>
        [JsonPropertyName("DeviceId")]
        public string DeviceId { get; }

        /// <summary>
        /// 最終更新日（世界標準時）
        /// </summary>
        [JsonPropertyName("LastUpdateDate")]
        public string LastUpdateDate { get; }

        /// <summary>
        /// 映像入力状態
        /// </summary>
        [JsonPropertyName("SignalInput")]
        public SignalInputForSend SignalInput { get; }

        /// <summary>
        /// 同型比較
        /// </summary>
        /// <param name="data"> 比較相手 </param>
        public override bool EqualsCore(InSignalForSend data)
        {
            // LastUpdateDate is not compared; the nested SignalInput is compared through
            // SignalInputForSend's != operator, so a change in input selection, signal or
            // frequency is what counts.
            if (data == null) { return false; }
            if (DeviceId != data.DeviceId) { return false; }
            if (SignalInput != data.SignalInput) { return false; }
            return true;
        }
        /// <summary>
        /// 差分データ取得処理
        /// </summary>
        /// <param name="latestData"> 最新データ </param>
        /// <param name="lastData"> 送信済みデータ </param>
        public static List<InSignalForSend> GetDiffData(IReadOnlyList<InSignalForSend> latestData, IReadOnlyList<InSignalForSend> lastData, bool timerRequest)
        {
            // With timerRequest true the no-change check is skipped and the whole latest list goes
            // out; with it false, a non-empty latest list identical to the sent one gives null.
            if (!timerRequest)
            {
                // 最新データが存在し、最新データと送信済みデータが全く同じ場合は差分なし
                if (latestData.Count > 0 && latestData.SequenceEqual(lastData)) { return (null); }
            }
            // 送信対象の差分リストを作成し、戻り値で返却する準備
            List<InSignalForSend> diff = new List<InSignalForSend>();
            // Every latest entry is added whatever its content: once for each sent entry with the
            // same DeviceId, or once when its DeviceId was never sent. Example: one device sent
            // before and one new give a diff of two entries. So null comes back only when
            // latestData is empty.
            foreach (var latest in latestData)
            {
                foreach (var last in lastData)
                {
                    // DeviceIdが同じ前回送信データがある場合は最新データを差分リストに追加する
                    if (latest.DeviceId == last.DeviceId) { diff.Add(latest); }
                }
                // 前回送信データに、DeviceIdが存在していない場合は差分リストに追加する
                if (!lastData.Any(d => d.DeviceId == latest.DeviceId)) { diff.Add(latest); }
            }
            // 前回送信データは追加せずに差分データだけ返す
            if (diff.Count == 0) { return (null); }
            return (diff);
        }
    }

    /// <summary>
    /// Web配信送信用の信号入力
    /// </summary>
    [Serializable]
    public sealed class SignalInputForSend : DataForSendBase<SignalInputForSend>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignalInputForSend(TALTEREL.RemoteInterface.Data.SignalFreqParts signalFreqParts, string inputSelect, string inputSignal)
        {
            // The frequency part is converted here, so SignalFreqForSend holds a string and an int
            // status instead of the remote model's type.
            SignalFreq = new(signalFreqParts);
            InputSelect = inputSelect;
            InputSignal = inputSignal;
        }

        /// <summary>
        /// 入力選択
        /// </summary>
        [JsonPropertyName("InputSelect")]
        public string InputSelect { get; }
        /// <summary>
        /// 入力信号
        /// </summary>
        [JsonPropertyName("InputSignal")]
        public string InputSignal { get; }
        /// <summary>
        /// 周波数
        /// </summary>
        [JsonPropertyName("SignalFreq")]
        public SignalFreqForSend SignalFreq { get; }

        /// <summary>
        /// 同型比較
        /// </summary>
        /// <param name="data"> 比較相手 </param>
        public override bool EqualsCore(SignalInputForSend data)
        {
            // The frequency object is compared first through its != operator, then both input
            // strings ordinally.
            if (data == null) { return false; }
            if (SignalFreq != data.SignalFreq) { return false; }
            if (InputSelect != data.InputSelect) { return false; }
            if (InputSignal != data.InputSignal) { return false; }
            return true;
        }
    }

    /// <summary>
    /// Web配信送信用の信号周波数
    /// </summary>
    [Serializable]
    public sealed class SignalFreqForSend : DataForSendBase<SignalFreqForSend>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignalFreqForSend(TALTEREL.RemoteInterface.Data.SignalFreqParts signalFreq)
        {
            SignalFreq = signalFreq.SignalFreq;
            // The status enum is sent as its integer value.
            Status = Convert.ToInt32(signalFreq.Status);
        }

        /// <summary>
        /// 周波数
        /// </summary>
        [JsonPropertyName("SignalFreq")]
        public string SignalFreq { get; }

        /// <summary>
        /// ステータス
        /// </summary>
        [JsonPropertyName("Status")]
        public int Status { get; }

        /// <summary>
        /// 同型比較
        /// </summary>
        /// <param name="data"> 比較相手 </param>
        public override bool EqualsCore(SignalFreqForSend data)
        {
            // Null counts as different; otherwise both the frequency text and the status must
            // match.
            if (data == null) { return false; }
            if (SignalFreq != data.SignalFreq) { return false; }
            if (Status != data.Status) { return false; }
            return true;
        }
    }
}
