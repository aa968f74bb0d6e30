/*
 * Reports the state of a GeoCuk adjustment: project name, status and progress codes, remaining
 * time and an error code. It also holds localized result, error-device and limit messages, camera
 * and projector misalignment offsets, camera color, black-level and white-balance shift messages,
 * and the projectors needing focus adjustment.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    /// <summary>
    /// Only DefocusPJ is created empty; every GeoCukMessage property and both misalignment lists
    /// start null, so a status with nothing to report may leave them unset.
    /// </summary>
    [Serializable]
    public class GeoCukStatus
    {
        /// <summary>調整プロジェクト名</summary>
        public string AdjustProjectName { get; set; }

        /// <summary>調整状態</summary>
        public Int32 AdjustStatus { get; set; }

        /// <summary>調整進捗状態</summary>
        public Int32 AdjustProgress { get; set; }

        /// <summary>異常発生時のエラーコード</summary>
        public string AdjustErrorCode { get; set; }

        /// <summary>残り時間</summary>
        public Int32 AdjustEstimatedTime { get; set; }

        /// <summary>ERRORメッセージ</summary>
        public GeoCukMessage ResultMessage { get; set; }

        /// <summary>異常情報のある機器</summary>
        public GeoCukMessage ErrorEquipmentMessage { get; set; }

        /// <summary>LimitNotificationメッセージ</summary>
        public GeoCukMessage LimitNotificationMessage { get; set; }

        /// <summary>LimitNotificationメッセージの詳細情報</summary>
        public GeoCukMessage LimitNotificationDetailMessage { get; set; }

        /// <summary>ミスアライメント量のリスト(カメラ)</summary>
        public List<GeoCukMisalignment> CameraMisalignmentList { get; set; }

        /// <summary>ミスアライメント量のリスト(プロジェクタ)</summary>
        public List<GeoCukMisalignment> ProjectorMisalignmentList { get; set; }

        /// <summary>カメラの色ずれ量</summary>
        public GeoCukMessage ColorShift { get; set; }

        /// <summary>カメラの黒レベルのずれ量</summary>
        public GeoCukMessage BlackLevelShift { get; set; }

        /// <summary>カメラのホワイトバランスのずれ量</summary>
        public GeoCukMessage WhiteBalanceShift { get; set; }

        /// <summary>ピント調整が必要なプロジェクタのリスト</summary>
        public List<string> DefocusPJ { get; set; } = new List<string>();
    }

    /// <summary>
    /// One message in three languages, one property each, every one null until set.
    /// </summary>
    [Serializable]
    public class GeoCukMessage
    {
        /// <summary>Message内容(日本語)</summary>
        public string jaJP { get; set; }

        /// <summary>Message内容(英語)</summary>
        public string enUS { get; set; }

        /// <summary>Message内容(中国語)</summary>
        public string zhCHS { get; set; }
    }

    /// <summary>
    /// X and Y give the named Equipment's offset along each axis as doubles, with no unit fixed by
    /// this class.
    /// </summary>
    [Serializable]
    public class GeoCukMisalignment
    {
        /// <summary>機器名</summary>
        public string Equipment { get; set; }

        /// <summary>X軸方向のずれ量</summary>
        public double X { get; set; }

        /// <summary>Y軸方向のずれ量</summary>
        public double Y { get; set; }
    }
}
