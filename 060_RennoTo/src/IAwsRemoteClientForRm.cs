using System;
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;

namespace RennoTo
{
    /// <summary>
    /// Eco Web Serviceが外部から利用している関数群のラッパー
    /// </summary>
    public interface IAwsRemoteClientForRm
    {
        /// <summary>
        /// 最終更新日時を取得する
        /// </summary>
        string GetLastUpdateDate();

        /// <summary>
        /// プロジェクタツリーを取得する
        /// </summary>
        /// <returns>取得結果</returns>
        List<TreeNodeForSend> GetProjectorTree();

        /// <summary>
        /// Eco Web Serviceの情報を取得する
        /// </summary>
        /// <returns>Eco Web Serviceの情報</returns>
        EWSConfigData GetEWSConfigData();

        /// <summary>
        ///  プロジェクタリスト情報を取得する
        /// </summary>
        /// <param name="list">プロジェクタリスト文字列の格納先、引数に渡したものが戻り値</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetProjectorList(out List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> list);

        /// <summary>
        /// プロジェクタ情報を取得する
        /// </summary>
        ErrorId GetProjector(Guid id, GetNodeType type, out TALTEREL.RemoteInterface.Data.RemoteProjectorInfo info);

        /// <summary>
        /// エラーログを取得する
        /// </summary>
        /// <param name="deviceId">プロジェクタのデバイスID</param>
        /// <param name="lastUpdateDate">エラーログの最終更新日</param>
        /// <returns>エラーログ情報</returns>
        ErrorForSend GetProjectorError(Guid deviceId, DateTime lastUpdateDate);

        /// <summary>
        /// 詳細なエラーログを取得する
        /// </summary>
        /// <param name="deviceId">プロジェクタのデバイスID</param>
        /// <param name="lastUpdateDate">エラーログの最終更新日</param>
        /// <returns>エラーログ情報</returns>
        ErrorForSend GetProjectorErrorPlus(Guid deviceId, DateTime lastUpdateDate);

        /// <summary>
        /// MMCSスケジュールを取得する
        /// </summary>
        /// <returns>MMCSスケジュール情報、取得失敗時は-1/nullを返却</returns>
        IXRITECScheduleDataSection GetIxritecCommandScheduleInfo();

        /// <summary>
        /// GEO:CUKリキャリブ履歴を取得する
        /// </summary>
        /// <returns>GEO:CUKリキャリブ履歴、取得失敗時は-1/nullを返却</returns>
        AdjustmentHistory GetGeoCukAdjustmentHistory();

        /// <summary>
        /// スケジュールを更新する
        /// </summary>
        /// <param name="action">アクション</param>
        /// <param name="schedule">スケジュール情報</param>
        /// <returns>結果（成功:true）</returns>
        bool SetUpdateIXRITECCommandScheduleInfo(int action, ScheduleInfoList schedule);

        /// <summary>
        /// 全体設定を更新する
        /// </summary>
        /// <param name="interval">インターバル</param>
        /// <returns>結果</returns>
        bool SetGeneralSetting(uint interval);

        /// <summary>
        /// GEO:CUKリキャリブ設定を行う
        /// </summary>
        /// <param name="projectName">projectName</param>
        /// <param name="adjustmentItems">申し訳程度の撮影回数</param>
        /// <returns>処理結果（true:成功、false:失敗）</returns>
        bool SetGeoCukRecalibration(string projectName, int adjustmentItems);

        /// <summary>
        /// ミスマッチ確認設定
        /// </summary>
        /// <param name="projectName">プロジェクト名</param>
        /// <param name="adjustmentItems">リキャリブの撮影枚数（多い程、安定する）</param>
        /// <returns>設定結果（true:成功,false:失敗）</returns>
        bool SetGeoCukMisalignmentRequest(string projectName, int adjustmentItems);
        /// <summary>
        /// メンテナンス情報を取得する
        /// </summary>
        /// <param name="id">デバイスID</param>
        /// <param name="lastupdateDate">最終更新時間</param>
        /// <returns>プロジェクタ情報</returns>
        MainteForSend GetMaintenanceInfo(Guid id, DateTime lastupdateDate);
        /// <summary>
        /// 周辺機器デバイスを取得する
        /// </summary>
        /// <param name="lastUpdateDate">最終更新時間</param>
        /// <param name="deviceId">周辺機器デバイスID</param>
        AroundDeviceForSend GetAroundDeviceInfo(DateTime lastUpdateDate, Guid deviceId);
        /// <summary>
        /// 未読エラーログの有無を取得する
        /// </summary>
        ForGuiForSend GetNumberUnreadErrorLog();
        /// <summary>
        /// GEO:CUKプロジェクトリスト取得
        /// </summary>
        /// <returns>プロジェクトリスト</returns>
        ProjectList GetGeoCukProjectList();
        /// <summary>
        /// GEO:CUK状態取得
        /// </summary>
        /// <returns>CUK状態</returns>
        CukStatus GetGeoCukAdjustResult();
        /// <summary>
        /// RMIAデータクラス
        /// </summary>
        RMIADataSection GetRMIAData();
        /// <summary>
        /// デバイス制御
        /// </summary>
        /// <param name="dict">デバイスIDとIPアドレスの辞書</param>
        /// <param name="command">RS(リセット), ST(スタンバイ), LC(リセット&スタンバイ)</param>
        bool RequestDeviceControl(Dictionary<Guid, string> dict, string command);
    }

}
