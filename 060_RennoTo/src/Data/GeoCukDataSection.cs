/*
 * Models the Geo-CUK section of the data to send: a project list, the current processing status
 * and an optional adjustment history. GetDiffData asks each part's own GetDiffData for what
 * changed since the last send and builds a new section from only those parts. It returns null when
 * none changed. CukStatus carries the status fields and returns the whole status whenever it
 * differs. Its DefocusPJ property reports a null or empty list as null to the JSON serializer,
 * while other callers, such as EqualsCore, get the stored list.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;
using RennoTo.Data.DataForSending.GeoCukDataSection;

namespace RennoTo.Data
{
    /// <summary>
    /// PJAWGeo-CUKセクション送信用Jsonのデータ部
    /// </summary>
    [Serializable]
    public sealed class GeoCukDataSection : DataForSendBase<GeoCukDataSection>
    {
        /// <summary>
        /// Initialized to an empty status so the parameterless constructor never leaves it null;
        /// ProjectList and AdjustmentHistory stay null there.
        /// </summary>
        [JsonPropertyName("CukStatus")]
        public CukStatus CukStatus { get; } = new CukStatus();

        /// <summary>
        /// インスタンス生成
        /// </summary>
        public GeoCukDataSection()
        { }

        /// <summary>
        /// インスタンス生成
        /// </summary>
        public GeoCukDataSection(ProjectList projectList, CukStatus cukStatus, AdjustmentHistory? adjustmentHistory)
        {
            ProjectList = projectList;
            CukStatus = cukStatus;
            // An adjustment history with an empty list is stored as null, so it counts as nothing
            // to send; a null argument also stays null, because ?. yields null and null == 0 is
            // false.
            AdjustmentHistory = adjustmentHistory?.AdjustmentHistoryList.Count == 0 ? null : adjustmentHistory;
        }

        /// <summary>
        /// プロジェクトリスト
        /// </summary>
        [JsonPropertyName("ProjectList")]
        public ProjectList ProjectList { get; }

        /// <summary>
        /// 補正履歴
        /// </summary>
        [JsonPropertyName("AdjustmentHistory")]
        public AdjustmentHistory? AdjustmentHistory { get; }

        /// <summary>
        /// インスタンスが等値である場合に true を返す
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        public override bool EqualsCore(GeoCukDataSection data)
        {
            // Compares the three parts with ==, so the result depends on each part's own equality.
            return ProjectList == data.ProjectList &&
                CukStatus == data.CukStatus &&
                AdjustmentHistory == data.AdjustmentHistory;
        }

        public static GeoCukDataSection? GetDiffData(GeoCukDataSection latestData, GeoCukDataSection? lastSendData)
        {
            // lastSendData is dereferenced without a check, so callers must supply a previous
            // section; the latest parts may be null and are handed on to each part's GetDiffData.
            var diffPrjData = ProjectList.GetDiffData(latestData.ProjectList, lastSendData!.ProjectList);
            var diffPrjSt = CukStatus.GetDiffData(latestData.CukStatus, lastSendData.CukStatus);
            var diffAdjHis = AdjustmentHistory.GetDiffData(latestData.AdjustmentHistory, lastSendData.AdjustmentHistory);

            // If all three parts are unchanged, the whole section is skipped; otherwise the
            // unchanged parts stay null in the result.
            if (diffPrjData is null && diffPrjSt is null && diffAdjHis is null)
            {
                return null;
            }
            // Passing through the constructor again drops a diffed adjustment history whose list
            // is empty.
            return new GeoCukDataSection(diffPrjData, diffPrjSt, diffAdjHis);
        }
    }

    /// <summary>
    /// Geo-CUK処理状態
    /// </summary>
    [Serializable]
    public sealed class CukStatus : DataForSendBase<CukStatus>
    {
        /// <summary>
        /// Leaves every field at its default; only _defocusPJ starts as an empty list.
        /// </summary>
        public CukStatus()
        { }

        /// <summary>
        /// Only the first five values are required; the optional sections default to null.
        /// </summary>
        public CukStatus(
            string projectInProcess,
            int status,
            int progress,
            string errorCode,
            int estimatedTime,
            ResultMessages? resultMessages = null,
            ErrorEquipmentMessages? errorEquipmentMessages = null,
            Notification? notification = null,
            CameraMisalignmentList? cameraMisalignmentInfo = null,
            ProjectorMisalignmentList? projectorMisalignmentInfo = null,
            ColorShift? colorShift = null,
            BlackLevelShift? blackLevelShift = null,
            WhiteBalanceShift? whiteBalanceShift = null,
            DefocusPJList? defocusPJ = null)
        {
            ProjectInProcess = projectInProcess;
            Status = status;
            Progress = progress;
            ErrorCode = errorCode;
            EstimatedTime = estimatedTime;
            ResultMessages = resultMessages;
            ErrorEquipmentMessages = errorEquipmentMessages;
            Notification = notification;
            CameraMisalignmentList = cameraMisalignmentInfo;
            ProjectorMisalignmentList = projectorMisalignmentInfo;
            ColorShift = colorShift;
            BlackLevelShift = blackLevelShift;
            WhiteBalanceShift = whiteBalanceShift;
            // The argument replaces the empty-list initializer, so a caller that passes nothing
            // stores null here.
            _defocusPJ = defocusPJ;
        }

        /// <summary> 処理中のプロジェクトファイル名 </summary>
        [JsonPropertyName("ProjectInProcess")]
        public string ProjectInProcess { get; }

        /// <summary> ステータス </summary>
        [JsonPropertyName("Status")]
        public int Status { get; }

        /// <summary> 進捗率 </summary>
        [JsonPropertyName("Progress")]
        public int Progress { get; }

        /// <summary> エラーコード </summary>
        [JsonPropertyName("ErrorCode")]
        public string ErrorCode { get; }

        /// <summary> 処理の残り時間 </summary>
        [JsonPropertyName("EstimatedTime")]
        public int EstimatedTime { get; }

        /// <summary> 結果メッセージ </summary>
        [JsonPropertyName("ResultMessages")]
        public ResultMessages? ResultMessages { get; }

        /// <summary>
        /// エラー機器メッセージ
        /// </summary>
        [JsonPropertyName("ErrorEquipmentMessages")]
        public ErrorEquipmentMessages? ErrorEquipmentMessages { get; }

        /// <summary> 検出メッセージ </summary>
        [JsonPropertyName("Notification")]
        public Notification? Notification { get; }

        /// <summary> カメラ位置ずれ補正履歴情報 </summary>
        [JsonPropertyName("CameraMisalignmentInfo")]
        public CameraMisalignmentList? CameraMisalignmentList { get; }

        /// <summary> プロジェクタ位置ずれ補正履歴情報 </summary>
        [JsonPropertyName("ProjectorMisalignmentInfo")]
        public ProjectorMisalignmentList? ProjectorMisalignmentList { get; }

        /// <summary> 色補正履歴情報 </summary>
        [JsonPropertyName("ColorShift")]
        public ColorShift? ColorShift { get; }

        /// <summary> 黒補正履歴情報 </summary>
        [JsonPropertyName("BlackLevelShift")]
        public BlackLevelShift? BlackLevelShift { get; }

        /// <summary> 白補正履歴情報 </summary>
        [JsonPropertyName("WhiteBalanceShift")]
        public WhiteBalanceShift? WhiteBalanceShift { get; }

        /// <summary> デフォーカスプロジェクタ情報 </summary>
        public DefocusPJList? DefocusPJ
        {
            get
            {
                // While serializing, a null list and an empty list are both reported as null;
                // every other caller gets the stored value.
                if (AllDataForSend.CalledFromJsonSerializer())
                {
                    if (_defocusPJ is null)
                    {
                        return null;
                    }
                    else if (_defocusPJ.Count == 0)
                    {
                        return null;
                    }
                }
                return _defocusPJ;
            }
        }
        [JsonPropertyName("DefocusPJ")]
        private readonly DefocusPJList? _defocusPJ = new DefocusPJList();

        /// <summary>
        /// インスタンスが等値である場合に true を返す
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        public override bool EqualsCore(CukStatus data)
        {
            // Every field takes part: nested sections compare through their own == and DefocusPJ
            // through its getter.
            return ProjectInProcess == data.ProjectInProcess &&
                Status == data.Status &&
                Progress == data.Progress &&
                ErrorCode == data.ErrorCode &&
                EstimatedTime == data.EstimatedTime &&
                ResultMessages == data.ResultMessages &&
                ErrorEquipmentMessages == data.ErrorEquipmentMessages &&
                Notification == data.Notification &&
                CameraMisalignmentList == data.CameraMisalignmentList &&
                ProjectorMisalignmentList == data.ProjectorMisalignmentList &&
                ColorShift == data.ColorShift &&
                BlackLevelShift == data.BlackLevelShift &&
                WhiteBalanceShift == data.WhiteBalanceShift &&
                DefocusPJ == data.DefocusPJ;
        }

        /// <summary>
        /// Whole-object diff: the full latest status is returned when it differs from the last one,
        /// and null when it is null or unchanged.
        /// </summary>
        public static CukStatus? GetDiffData(CukStatus latestData, CukStatus? lastData)
        {
            if (latestData is null)
            {
                return null;
            }

            if (latestData == lastData)
            {
                return null;
            }
            return latestData;
        }
    }
}
