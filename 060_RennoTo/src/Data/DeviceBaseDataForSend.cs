/*
 * Holds one device's base information as fixed string, bool and int properties, ready to be
 * serialised to JSON for web delivery. The constructor converts the device GUID and the
 * last-update time into their send forms through helper methods and copies every other argument
 * unchanged, so an instance does not change once built. EqualsCore compares the properties one by
 * one, so two snapshots of the same device can be checked for a change before sending.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// Web配信送信用の装置ベースデータ
    /// </summary>
    [Serializable]
    public sealed class DeviceBaseDataForSend : DataForSendBase<DeviceBaseDataForSend>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceBaseDataForSend(
            Guid deviceId,
            DateTime lastUpdateDate,
            string groupName,
            string projectorName,
            string modelName,
            string serialNumber,
            string ipAddress,
            string mainVersion,
            string subVersion,
            string networkVersion,
            string memo1,
            string memo2,
            string manufacturer,
            bool isOperatingMode,
            bool isPowerReductionSetting, 
            bool isLongLifeSetting,
            int supportPartsType)
        {
            // 送信用データに詰め替える
            DeviceId = Helper.GuidHelper.ToForSendValue(deviceId);
            // The timestamp goes through the same DateTimeHelper call used by the fan, signal and
            // maintenance send classes, so LastUpdateDate has one format across them.
            LastUpdateDate = Helper.DateTimeHelper.ToForSendValue(lastUpdateDate);
            GroupName = groupName;
            // The projectorName argument is stored under Name, which is the JSON key the receiver
            // gets; there is no separate projector-name property.
            Name = projectorName;
            ModelName = modelName;
            SerialNumber = serialNumber;
            IpAddress = ipAddress;
            MainVersion = mainVersion;
            SubVersion = subVersion;
            NetworkVersion = networkVersion;
            Memo1 = memo1;
            Memo2 = memo2;
            Manufacturer = manufacturer;
            IsOperatingMode = isOperatingMode;
            IsPowerReductionSetting = isPowerReductionSetting;
            IsLongLifeSetting = isLongLifeSetting;
            // SupportPartsType is stored as the int it arrives as, with no range check here.
            SupportPartsType = supportPartsType;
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
        /// グループ名
        /// </summary>
        [JsonPropertyName("GroupName")]
        public string GroupName { get; }

        /// <summary>
        /// 装置名
        /// </summary>
        [JsonPropertyName("Name")]
        public string Name { get; }

        /// <summary>
        /// 機種名
        /// </summary>
        [JsonPropertyName("ModelName")]
        public string ModelName { get; }

        /// <summary>
        /// 製造番号
        /// </summary>
        [JsonPropertyName("SerialNumber")]
        public string SerialNumber { get; }

        /// <summary>
        /// IP Address
        /// </summary>
        [JsonPropertyName("IpAddress")]
        public string IpAddress { get; }

        /// <summary>
        /// Main版数
        /// </summary>
        [JsonPropertyName("MainVersion")]
        public string MainVersion { get; }

        /// <summary>
        /// Sub版数
        /// </summary>
        [JsonPropertyName("SubVersion")]
        public string SubVersion { get; }

        /// <summary>
        /// Network版数
        /// </summary>
        [JsonPropertyName("NetworkVersion")]
        public string NetworkVersion { get; }

        /// <summary>
        /// 自由項目1
        /// </summary>
        [JsonPropertyName("Memo1")]
        public string Memo1 { get; }

        /// <summary>
        /// 自由項目2
        /// </summary>
        [JsonPropertyName("Memo2")]
        public string Memo2 { get; }

        /// <summary>
        /// メーカー
        /// </summary>
        [JsonPropertyName("Manufacturer")]
        public string Manufacturer { get; }

        /// <summary>
        /// Communicationの接続モード
        /// true: 動作モードと同一
        /// false:非動作モードで他表示アプリと通信中
        /// 注 動作モードの意味とは異なる
        /// Communicationでは、電源IDなど編集毎に動作モードにしていた
        /// Roommonitorは動作モードは編集時しか該当せず冷却ファンを見落としてしまう
        /// Roommonitorは動くのでtrueを送っても問題なし
        /// </summary>
        [JsonPropertyName("IsOperatingMode")]
        public bool IsOperatingMode { get; }

        /// <summary>
        /// 節電モード
        /// </summary>
        [JsonPropertyName("IsPowerReductionSetting")]
        public bool IsPowerReductionSetting { get; }

        /// <summary>
        /// 長寿命化モード 
        /// </summary>
        [JsonPropertyName("IsLongLifeSetting")]
        public bool IsLongLifeSetting { get; }

        /// <summary>
        /// 対応部品数
        /// </summary>
        [JsonPropertyName("SupportPartsType")]
        public int SupportPartsType { get; }

        /// <summary>
        /// 同型比較
        /// </summary>
        /// <param name="data"> 比較相手 </param>
        public override bool EqualsCore(DeviceBaseDataForSend data)
        {
            // A null argument counts as different, so comparing against a missing previous
            // snapshot gives false instead of throwing.
            if (data == null) { return false; }
            // LastUpdateDate is the only property not compared, so two snapshots that differ only
            // in their update time count as equal and a newer timestamp alone does not register as
            // a change.
            if (DeviceId != data.DeviceId) { return false; }
            // String properties use the string != operator, which is ordinal and case-sensitive:
            // two nulls compare equal, while null and an empty string compare different.
            if (GroupName != data.GroupName) { return false; }
            if (Name != data.Name) { return false; }
            if (ModelName != data.ModelName) { return false; }
            if (SerialNumber != data.SerialNumber) { return false; }
            if (IpAddress != data.IpAddress) { return false; }
            if (MainVersion != data.MainVersion) { return false; }
            if (SubVersion != data.SubVersion) { return false; }
            if (NetworkVersion != data.NetworkVersion) { return false; }
            if (Memo1 != data.Memo1) { return false; }
            if (Memo2 != data.Memo2) { return false; }
            if (Manufacturer != data.Manufacturer) { return false; }
            if (IsOperatingMode != data.IsOperatingMode) { return false; }
            if (IsPowerReductionSetting != data.IsPowerReductionSetting) { return false; }
            if (IsLongLifeSetting != data.IsLongLifeSetting) { return false; }
            if (SupportPartsType != data.SupportPartsType) { return false; }
            // Reached only when all sixteen compared properties match.
            return true;
        }
    }
}
