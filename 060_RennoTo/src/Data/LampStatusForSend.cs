/*
 * Holds one lamp's state for sending: its name, on and present flags, a running time, and optional
 * warning and error thresholds taken from a LampStatus. DeviceStatusForSend keeps a list of these
 * and drops unchanged ones when it builds a diff.
 */
using System;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class LampStatusForSend : DataForSendBase<LampStatusForSend>
    {
        /// <summary>
        /// ランプステータス情報クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="name">ランプ名</param>
        /// <param name="lampStatus">ランプ状態</param>
        public LampStatusForSend(string name, LampStatus lampStatus)
        {
            Name = name;
            IsOn = lampStatus.IsOn;
            IsExist = lampStatus.IsExist;
            Time = lampStatus.Time;
            // A missing Threshold object gives null for both values, which the nullable threshold
            // properties keep and send as null.
            if (lampStatus.Threshold == null)
            {
                WarningThreshold = null;
                ErrorThreshold = null;
            }
            else
            {
                WarningThreshold = lampStatus.Threshold.Warning;
                ErrorThreshold = lampStatus.Threshold.Error;
            }
        }

        [JsonPropertyName("Name")]
        public string Name { get; }

        [JsonPropertyName("IsOn")]
        public bool IsOn { get; }

        [JsonPropertyName("IsExist")]
        public bool IsExist { get; }

        [JsonPropertyName("Time")]
        public double Time { get; }

        [JsonPropertyName("WarningThreshold")]
        public double? WarningThreshold { get; }

        [JsonPropertyName("ErrorThreshold")]
        public double? ErrorThreshold { get; }

        /// <summary>
        /// 2つのオブジェクトが等しいかどうかを判定します。
        /// </summary>
        /// <param name="data">比較元データ</param>
        /// <returns>結果</returns>
        public override bool EqualsCore(LampStatusForSend data)
        {
            if (data == null)
            {
                return false;
            }
            // Every field counts, Time included, so a lamp whose running time moved is a change.
            // Two null thresholds compare equal under nullable ==.
            return Name == data.Name
                && IsOn == data.IsOn
                && IsExist == data.IsExist
                && Time == data.Time
                && WarningThreshold == data.WarningThreshold
                && ErrorThreshold == data.ErrorThreshold;
        }
    }
}
