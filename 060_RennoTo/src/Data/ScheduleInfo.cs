/*
 * Models schedules for sending. ScheduleInfo is one scheduled entry with its commands,
 * ScheduleInfoList collects entries, and ScheduleList pairs that list with an update time and a
 * flag telling whether schedule info is present. Each type compares by value through EqualsCore,
 * and the list types enumerate through a filter that drops invalid entries, so comparisons between
 * a latest and a last-sent schedule see only entries that would be sent.
 */
using RennoTo.Helper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// One schedule entry: index, device, repeat setting, date, weekday setting, time and the
    /// commands to run.
    /// </summary>
    [Serializable]
    public sealed class ScheduleInfo
        : DataForSendBase<ScheduleInfo>
    {
        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        /// <param name="scheduleIndex">スケジュールインデックス</param>
        /// <param name="deviceId">端末ID</param>
        /// <param name="repeatIndex">繰り返し設定</param>
        /// <param name="actionDate">日付け</param>
        /// <param name="actionWeek">曜日設定</param>
        /// <param name="actionTime">時間</param>
        /// <param name="commandList">指示された処理</param>
        public ScheduleInfo(
            int scheduleIndex,
            Guid deviceId,
            int repeatIndex,
            string actionDate,
            string actionWeek,
            string actionTime,
            CommandList commandList)
        {
            ScheduleIndex = scheduleIndex;
            // The Guid is turned into its send form with ToForSendValue.
            DeviceID = deviceId.ToForSendValue();
            RepeatSetting = repeatIndex;
            ActionDate = actionDate;
            ActionWeek = actionWeek;
            ActionTime = actionTime;
            // Count includes invalid commands, so an empty list becomes null while a list holding
            // only empty commands is kept.
            CommandList =
                commandList.Count == 0 ? null : commandList;
        }

        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        public ScheduleInfo()
        {
        }

        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        /// <param name="scheduleIndex">スケジュールインデックス</param>
        /// <param name="deviceID">端末ID</param>
        /// <param name="repeatIndex">繰り返し設定</param>
        /// <param name="actionDate">日付け</param>
        /// <param name="actionWeek">曜日設定</param>
        /// <param name="actionTime">時間</param>
        /// <param name="commandList">指示された処理</param>
        public ScheduleInfo(
            int scheduleIndex,
            string deviceID,
            int repeatIndex,
            string actionDate,
            string actionWeek,
            string actionTime,
            CommandList commandList)
        {
            ScheduleIndex = scheduleIndex;
            DeviceID = deviceID;
            RepeatSetting = repeatIndex;
            ActionDate = actionDate;
            ActionWeek = actionWeek;
            ActionTime = actionTime;
            // Unlike the Guid constructor, this one keeps an empty CommandList as given instead of
            // replacing it with null.
            CommandList = commandList;
        }



        // ------------------------------------------
        // Json属性定義
        // ------------------------------------------

        /// <summary>
        /// スケジュールインデックスを取得します。
        /// </summary>
        [JsonPropertyName(nameof(ScheduleIndex))]
        public int ScheduleIndex { get; }

        /// <summary>
        /// 端末IDを取得します。
        /// </summary>
        [JsonPropertyName(nameof(DeviceID))]
        public string DeviceID { get; }

        /// <summary>
        /// 繰り返し設定を取得します。
        /// </summary>
        [JsonPropertyName(nameof(RepeatSetting))]
        public int RepeatSetting { get; }

        /// <summary>
        /// 日付けを取得します。
        /// </summary>
        [JsonPropertyName(nameof(ActionDate))]
        public string ActionDate { get; }

        /// <summary>
        /// 曜日設定を取得します。
        /// </summary>
        [JsonPropertyName(nameof(ActionWeek))]
        public string ActionWeek { get; }

        /// <summary>
        /// 時間を取得します。
        /// </summary>
        [JsonPropertyName(nameof(ActionTime))]
        public string ActionTime { get; }

        /// <summary>
        /// 指示された処理を取得します。
        /// </summary>
        [JsonPropertyName(nameof(CommandList))]
        public CommandList CommandList { get; }



        // ------------------------------------------
        // DataBase
        // ------------------------------------------

        /// <summary>
        /// データの内容が一致するかを比較します。
        /// </summary>
        /// <param name="data">比較対象のインスタンス</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(ScheduleInfo data)
        {
            // Every property must match, CommandList included.
            return
                
                ScheduleIndex == data.ScheduleIndex &&
                DeviceID == data.DeviceID &&
                RepeatSetting == data.RepeatSetting &&
                ActionDate == data.ActionDate &&
                ActionWeek == data.ActionWeek &&
                ActionTime == data.ActionTime &&
                CommandList == data.CommandList;
        }

        /// <summary>
        /// Hashes the same seven fields that EqualsCore compares.
        /// </summary>
        public override int GetHashCode()
        {
            return (
                
                ScheduleIndex,
                DeviceID,
                RepeatSetting,
                ActionDate,
                ActionWeek,
                ActionTime,
                CommandList).GetHashCode();
        }

        /// <summary>
        /// Always false, so ScheduleInfoList's filtered enumerator yields every entry.
        /// </summary>
        public bool IsInvalidObject()
        {
            return false;
        }
    }

    /// <summary>
    /// A list of schedule entries that enumerates only entries whose IsInvalidObject is false.
    /// </summary>
    [Serializable]
    public class ScheduleInfoList :
        DataForSendBase<ScheduleInfoList>,
        IEnumerable<ScheduleInfo>
    {
        /// <summary>
        /// Holds every added entry, valid or not; only the enumerator filters.
        /// </summary>
        private List<ScheduleInfo> _list
            = new List<ScheduleInfo>();
        /// <summary>
        /// Counts the raw list, invalid entries included.
        /// </summary>
        public int Count => _list.Count;
        public ScheduleInfoList()
        {
        }

        /// <summary>
        /// Copies the references into a new internal list, so later adds or removes on the caller's
        /// list do not change this one.
        /// </summary>
        public ScheduleInfoList(List<ScheduleInfo> scheduleInfos)
        {
            foreach(var scheduleInfo in scheduleInfos)
            {
                _list.Add(scheduleInfo);
            }
        }

        /// <summary>
        /// スケジュール情報をリストに追加します。
        /// </summary>
        public void Add(ScheduleInfo scheduleInfo)
        {
            _list.Add(scheduleInfo);
        }

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(ScheduleInfoList data)
        {
            // The raw list on this side is compared, in order, with the filtered enumeration of
            // data; since IsInvalidObject returns false for every entry, both views hold the same
            // items.
            return _list.SequenceEqual(data);
        }
        public IEnumerator<ScheduleInfo> GetEnumerator()
        {
            foreach (var scheduleInfo in _list)
            {
                if (!scheduleInfo.IsInvalidObject())
                {
                    yield return scheduleInfo;
                }
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The top-level schedule payload held by IXRITECScheduleDataSection.
    /// </summary>
    [Serializable]
    public sealed class ScheduleList
        : DataForSendBase<ScheduleList>
    {
        /// <summary>
        /// ScheduleUpdateFlag is true whenever a schedule list is given, even an empty one, and
        /// false only for null.
        /// </summary>
        public ScheduleList(DateTime lastUpdateDate, ScheduleInfoList scheduleInfo)
        {
            // The date is converted to its send form with ToForSendValue.
            LastUpdateDate = lastUpdateDate.ToForSendValue();
            ScheduleInfo = scheduleInfo;
            ScheduleUpdateFlag = scheduleInfo != null;
        }

        /// <summary>
        /// スケジュール変更日時を取得します。
        /// </summary>
        [JsonPropertyName(nameof(LastUpdateDate))]
        public string LastUpdateDate { get; }

        /// <summary>
        /// スケジュール情報を取得します。
        /// </summary>
        [JsonPropertyName(nameof(ScheduleInfo))]
        public ScheduleInfoList ScheduleInfo { get; }

        /// <summary>
        /// スケジュール変更フラグを取得します。
        /// </summary>
        [JsonPropertyName(nameof(ScheduleUpdateFlag))]
        public bool ScheduleUpdateFlag { get; }

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(ScheduleList data)
        {
            // LastUpdateDate is left out, so a new update time with the same schedules and flag
            // counts as unchanged.
            return
                ScheduleInfo == data.ScheduleInfo &&
                ScheduleUpdateFlag == data.ScheduleUpdateFlag;
        }
    }
}
