using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// GiO-CUK調整結果
    /// </summary>
    [DataContract]
    public class GeoCukAdjustResult {
        /// <summary>
        /// Every reference member except Status2 and ProjectName starts non-null here. A received
        /// result skips this constructor, and members absent from the message are null. Status,
        /// Progress, Mode and EstimatedTime start at 0, which the tables below read as not run and
        /// optimization mode.
        /// </summary>
        public GeoCukAdjustResult() {
            this.ErrorCode = string.Empty;
            this.ResultMessages = new MessageResource();
            this.ErrorEquipmentMessages = new MessageResource();
            // LimitNotification also creates its own Messages and Details, so a new result holds a
            // full tree of empty message texts.
            this.Notification = new LimitNotification();
            // These two lists go on the wire as CameraMisalignment and ProjectorMisalignment, the
            // field names used by GeoCukAdjustmentResultResponse. Keep the Name values if the
            // properties are renamed.
            this.CameraMisalignmentInfo = new List<Misalignment>();
            this.ProjectorMisalignmentInfo = new List<Misalignment>();
            this.ColorShift = new MessageResource();
            this.BlackLevelShift = new MessageResource();
            this.WhiteBalanceShift = new MessageResource();
            this.DefocusPJ = new List<string>();
            this.PJList = new List<string>();
            // Each IncidentInformation made locally starts with EquipmentType 0 and an empty
            // ErrorCode list.
            this.IncidentInformation = new List<IncidentInformation>();
        }
        /// <summary>
        /// 現在の調整状況
        /// 0:未実行
        /// 1:調整作成中
        /// 2:カメラ調整作成中
        /// 3:放映調整作成中
        /// 4:調整失敗(主要因不明)
        /// 5:調整失敗(投影部機器失敗)
        /// 6:調整失敗(カメラ失敗)
        /// 7:調整失敗(センサー失敗)
        /// 8:調整失敗(制御中)
        /// 9:調整失敗(スクリーンサーチ)
        /// 10:調整失敗(モデリング生成異常)
        /// 11:成功（１台目の調整が問題なく成功、各２台目以降のPJはN/A)
        /// 12:成功（１台目の調整は不良、以降の調整状態は、完全一致、近似一致、不一致）
        /// 13:成功（１台目の調整が完全一致、以降の調整状態は、近似一致、不一致）
        /// 14:成功（１台目の調整が近似一致）
        /// 15:成功（１台目の調整が不一致）
        /// 16:時刻が取得できなかったため、スキップ
        /// </summary>
        [DataMember]
        public int Status { get; set; }

        /// <summary>
        /// 現在の調整状況
        /// 調整中は"-"。調整失敗(xxx)は”Error_xx”。
        /// </summary>
        [DataMember]
        public string Status2 { get; set; }

        /// <summary>
        /// プロジェクト名
        /// </summary>
        [DataMember]
        public string ProjectName { get; set; }

        /// <summary>
        /// 調整進捗
        /// </summary>
        [DataMember]
        public int Progress { get; set; }

        /// <summary>
        /// エラーコード
        /// </summary>
        [DataMember]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 推定残り時間
        /// </summary>
        [DataMember]
        public int EstimatedTime { get; set; }

        /// <summary>
        /// 実行の調整モード
        /// 0:最適化調整（デフォルト）
        /// 2:全域(パノラマ)調整
        /// 3:詳細調整
        /// </summary>
        [DataMember]
        public int Mode { get; set; }

        /// <summary>
        /// 調整項目
        /// </summary>
        [DataMember]
        public int AdjustmentItems { get; set; }

        /// <summary>
        /// 調整結果メージ
        /// </summary>
        [DataMember]
        public MessageResource ResultMessages { get; set; }

        /// <summary>
        /// エラー発生メッセージ
        /// </summary>
        [DataMember]
        public MessageResource ErrorEquipmentMessages { get; set; }

        /// <summary>
        /// アラーム情報
        /// </summary>
        [DataMember]
        public LimitNotification Notification { get; set; }

        /// <summary>
        /// カメラミスアライメント情報
        /// </summary>
        [DataMember(Name = "CameraMisalignment")]
        public List<Misalignment> CameraMisalignmentInfo { get; set; }

        /// <summary>
        /// プロジェクターミスアライメント情報
        /// </summary>
        [DataMember(Name = "ProjectorMisalignment")]
        public List<Misalignment> ProjectorMisalignmentInfo { get; set; }

        /// <summary>
        /// 色ムラ情報
        /// </summary>
        [DataMember]
        public MessageResource ColorShift { get; set; }

        /// <summary>
        /// 黒浮き情報
        /// </summary>
        [DataMember]
        public MessageResource BlackLevelShift { get; set; }

        /// <summary>
        /// 輝度情報
        /// </summary>
        [DataMember]
        public MessageResource WhiteBalanceShift { get; set; }

        /// <summary>
        /// ピンぼけ情報
        /// </summary>
        [DataMember(Name = "DefocusPJ")]
        public List<string> DefocusPJ { get; set; }

        /// <summary>
        /// プロジェクター一覧情報
        /// </summary>
        [DataMember(Name = "PJList")]
        public List<string> PJList { get; set; }

        /// <summary>
        /// 事象情報
        /// </summary>
        [DataMember(Name = "IncidentInformation")]
        public List<IncidentInformation> IncidentInformation { get; set; }
    }
}
