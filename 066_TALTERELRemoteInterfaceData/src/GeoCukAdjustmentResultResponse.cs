using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// GiO-CUK調整結果取得
    /// </summary>
    [DataContract]
    public class GeoCukAdjustmentResultResponse
    {
        /// <summary>
        /// 現在の調整状況(より詳細な状況)
        /// 
        /// 0:未実行
        /// 
        /// 1:調整作成中
        /// 
        /// 2:カメラ調整作成中
        /// 
        /// 3:放映調整作成中
        /// 
        /// 4:調整失敗(主要因不明)
        /// 
        /// 5:調整失敗(投影部機器失敗)
        /// 
        /// 6:調整失敗(カメラ失敗)
        /// 
        /// 7:調整失敗(センサー失敗)
        /// 
        /// 8:調整失敗(制御中)
        /// 
        /// 9:調整失敗(スクリーンサーチ)
        /// 
        /// 10:調整失敗(パターン作成中)
        /// 
        /// 11:調整失敗(スクリーン検知・補間中)
        /// 
        /// 12:調整失敗(詳細調整中)※詳細調整時のみ
        /// 
        /// 13:調整失敗(補間・抽出データ作成中)
        /// 
        /// 14:調整失敗(スクリーンカバー検知中)
        /// 
        /// 15:調整失敗(スクリーンカバー検知・補間中)
        /// 
        /// 16:調整失敗(再調整中)
        /// 
        /// 17:調整失敗(モデリング生成異常)
        /// 
        /// 18:成功（１台目の調整が問題なく成功、各２台目以降のPJはN/A)
        /// 
        /// 19:成功（１台目の調整は不良、以降の調整状態は、完全一致、近似一致、不一致）
        /// 
        /// 20:成功（１台目の調整が完全一致、以降の調整状態は、近似一致、不一致）
        /// 
        /// 21:成功（１台目の調整が近似一致）
        /// 
        /// 22:成功（１台目の調整が不一致）
        /// 
        /// 23:時刻が取得できない機器があるため、パノラマ・詳細調整に失敗
        /// </summary>
        [DataMember]
        public int Result { get; set; }

        /// <summary>
        /// 現在の調整状況
        /// 調整中は"-"。調整失敗(xxx)は”Error_xx”。
        /// </summary>
        [DataMember]
        public string Result2 { get; set; }

        /// <summary>
        /// 実行の調整モード
        /// 
        /// 0:最適化
        /// 
        /// 2:全域(パノラマ)
        /// 
        /// 3:詳細(※この機能はUnner1.3では使えません)
        /// </summary>
        [DataMember]
        public int Mode { get; set; }

        /// <summary>
        /// 調整進捗
        /// </summary>
        [DataMember]
        public int Progress { get; set; }

        /// <summary>
        /// 調整項目
        /// </summary>
        [DataMember]
        public int AdjustmentItems { get; set; }

        /// <summary>
        /// エラーコード
        /// </summary>
        [DataMember]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 調整結果メージ
        /// </summary>
        [DataMember]
        public MessageResource ResultMessages;

        /// <summary>
        /// エラー発生メッセージ
        /// </summary>
        [DataMember]
        public MessageResource ErrorEquipmentMessages;

        /// <summary>
        /// プロジェクター一覧情報
        /// </summary>
        [DataMember]
        public List<string> PJList;

        /// <summary>
        /// 事象情報
        /// </summary>
        [DataMember]
        public List<IncidentInformation> IncidentInformation;

        /// <summary>
        /// アラーム情報
        /// </summary>
        [DataMember]
        public LimitNotification Notification;

        /// <summary>
        /// カメラミスアライメント情報
        /// </summary>
        [DataMember]
        public List<Misalignment> CameraMisalignment;

        /// <summary>
        /// プロジェクターミスアライメント情報
        /// </summary>
        [DataMember]
        public List<Misalignment> ProjectorMisalignment;

        /// <summary>
        /// 色ムラ情報
        /// </summary>
        [DataMember]
        public MessageResource ColorShift;

        /// <summary>
        /// 黒浮き情報
        /// </summary>
        [DataMember]
        public MessageResource BlackLevelShift;

        /// <summary>
        /// 輝度情報
        /// </summary>
        [DataMember]
        public MessageResource WhiteBalanceShift;

        /// <summary>
        /// ピンぼけ情報
        /// </summary>
        [DataMember]
        public List<string> DefocusPJ;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GeoCukAdjustmentResultResponse()
        {
            // This type mixes properties and public fields; all are data members written under
            // their own names. No Order is given, so DataContractSerializer writes them
            // alphabetically rather than in declaration order. A received object skips this
            // constructor, and omitted members stay null.
            this.ErrorCode = string.Empty;
            this.ResultMessages = new MessageResource();
            this.ErrorEquipmentMessages = new MessageResource();
            // LimitNotification builds its own nested Messages and Details, so
            // Notification.Details.Messages is usable at once.
            this.Notification = new LimitNotification();
            // These field names match the Name values on GeoCukAdjustResult, so both types write
            // the same element names for misalignment lists.
            this.CameraMisalignment = new List<Misalignment>();
            this.ProjectorMisalignment = new List<Misalignment>();
            // Mode and AdjustmentItems are set to 0 explicitly, their default anyway; Result and
            // Progress are left at 0, which the table above reads as not run.
            this.Mode = 0;
            this.AdjustmentItems = 0;
            this.ColorShift = new MessageResource();
            this.BlackLevelShift = new MessageResource();
            this.WhiteBalanceShift = new MessageResource();
            this.DefocusPJ = new List<string>();
            this.PJList = new List<string>();
            this.IncidentInformation = new List<IncidentInformation>();
            // Result2 starts empty rather than null, but Status2 in GeoCukAdjustResult has no such
            // default, so copying from there can still bring null.
            this.Result2 = string.Empty;
        }
    }
}
