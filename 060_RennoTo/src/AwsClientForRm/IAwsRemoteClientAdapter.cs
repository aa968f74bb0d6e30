using System;
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.RemoteInterface.Data;

namespace RennoTo.AwsClientForRm
{
    /// <summary>
    /// RennoToとPJAW.RemoteInterfaceとの間をとるクラスのためのインターフェースクラス
    /// </summary>
    public interface IAwsRemoteClientAdapter
    {
        /// <summary>
        /// 表示言語を取得する
        /// </summary>
        /// <param name="info">表示言語</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetLanguage(out LanguageInfo info);

        /// <summary>
        /// Web ServiceのRemote Applicationの情報を取得する
        /// </summary>
        /// <param name="info">Web ServiceのRemote Applicationの情報の格納先</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetApplicationInfo(out RemoteApplicationInfo info);

        /// <summary>
        /// 最終更新日の文字列を取得する
        /// </summary>
        /// <param name="date">最終更新日を格納する先</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetLastUpdateDate(out LastUpdateDate date);

        /// <summary>
        /// プロジェクタツリーの情報を取得する
        /// </summary>
        /// <param name="tree">プロジェクタツリー</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetProjectorTree(out RemoteTreeNode tree);

        /// <summary>
        /// プロジェクタリスト情報を取得する
        /// プロジェクタリストはツリーの探索で得られる連想配列を
        /// Web Service通信用に配列化したもの
        /// </summary>
        /// <param name="list">プロジェクタリスト文字列の格納先、引数に渡したものが戻り値</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetProjectorList(out List<ProjectorListInfo> list);

        /// <summary>
        /// プロジェクタ情報を取得する
        /// </summary>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetProjector(Guid id, GetNodeType type, out RemoteProjectorInfo info);

        /// <summary>
        /// エラーログを取得する
        /// </summary>
        /// <param name="id">プロジェクタのデバイスID</param>
        /// <param name="info">エラーログ情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetProjectorError(Guid id, out ProjectorErrorInfo info);

        /// <summary>
        /// 詳細エラーログを取得する
        /// </summary>
        /// <param name="id">プロジェクタのデバイスID</param>
        /// <param name="info">エラーログ情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetProjectorErrorPlus(Guid id, out ProjectorErrorInfo info);

        /// <summary>
        /// メンテナンス情報を取得する
        /// </summary>
        /// <param name="id">プロジェクタのデバイスID</param>
        /// <param name="info">メンテナンス情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetMaintenanceInfo(Guid id, out MaintenanceInfo info);

        /// <summary>
        /// 周辺機器の情報を取得する
        /// </summary>
        /// <param name="deviceId">周辺機器のデバイスID</param>
        /// <param name="aroundDeviceInfo">周辺機器の情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetAroundDeviceInfo(Guid deviceId,out RemoteAroundDeviceInfo aroundDeviceInfo);

        /// <summary>
        /// 未読のエラーログの有無を取得する
        /// </summary>
        /// <param name="info">未読のエラーログ情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetNumberUnreadErrorLog(out NumberUnreadErrorLogInfo info);
        /// <summary>
        /// デバイスの制御を要求をする
        /// </summary>
        /// <param name="list">デバイスIDリストとアドレスリストと要求コマンド</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId RequestDeviceControl(List<ControlRequest> list);

        /// <summary>
        /// GeoCUKのプロジェクトリストの情報を取得する
        /// </summary>
        /// <param name="infos">プロジェクトリスト</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetGeoCukProjectList(out List<CukProjectList> infos);

        /// <summary>
        /// GeoCukの実行結果を取得する
        /// </summary>
        /// <param name="geoAdjustResult">GeoCUK実行結果</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetGeoCukAdjustResult(out GeoCukAdjustResult geoAdjustResult);

        /// <summary>
        /// GeoCukのリキャリブ履歴を取得する
        /// </summary>
        /// <param name="histories">リキャリブ履歴</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetGeoCukAdjustmentHistory(out List<GeoCukAdjustmentHistory> histories);

        /// <summary>
        /// GeoCUKリキャリブ設定
        /// </summary>
        /// <param name="cukProjectName">プロジェクト名</param>
        /// <param name="applicationID">アプリケーションID（GEO=3)</param>
        /// <param name="adjustmentItems">申し訳程度の撮影回数</param>
        /// <param name="target">ターゲット枚数</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId SetGeoCukRecalibration(string cukProjectName, int applicationID, int adjustmentItems = 0, int target = 0);

        /// <summary>
        /// GEO:CUKミスマッチ確認設定
        /// </summary>
        /// <param name="cukProjectName">プロジェクト名</param>
        /// <param name="applicationID">アプリケーションID（GEO=3)</param>
        /// <param name="adjustmentItems">申し訳程度の撮影回数</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId SetGeoCukMisalignmentRequest(string cukProjectName, int applicationID, int adjustmentItems = 0);

        /// <summary>
        /// MMCSスケジュールを取得する
        /// </summary>
        /// <param name="schedule_info">スケジュール情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetIxritecCommandScheduleInfo(out List<CommandListScheduleInfo> schedule_info);

        /// <summary>
        /// MMCSスケジュール情報を変更する
        /// </summary>
        /// <param name="action">アクション(追加/削除)</param>
        /// <param name="infos">スケジュール情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId SetUpdateIxritecCommandScheduleInfo(int action, List<CommandListScheduleInfo> infos);

        /// <summary>
        /// 全体設定を取得する
        /// </summary>
        /// <param name="setting">取得した設定情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetGeneralSetting(out GeneralSetting setting);

        /// <summary>
        /// 全体設定を変更する
        /// </summary>
        /// <param name="before">変更前の設定情報</param>
        /// <param name="changed">変更後の設定情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId SetGeneralSetting(GeneralSetting before, GeneralSetting changed);

        /// <summary>
        /// RMIAバージョン情報を取得する
        /// </summary>
        /// <param name="information">RIMAバージョン情報</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetGeoCukRMIAInformation(out CukRMIAInformation information);

        /// <summary>
        /// 状態の問い合わせを行う
        /// </summary>
        /// <param name="type">問い合わせの種別</param>
        /// <param name="info">問い合わせ結果</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId QueryState(QueryStateRequestType type, out QueryStateInfo info);

        /// <summary>
        /// デバイス制御結果の一覧を取得する
        /// </summary>
        /// <param name="ctrlResponse">デバイス制御結果格納先、戻り値にするため引数に渡したものを戻してる</param>
        /// <returns>処理状態（エラーコードデータ）</returns>
        ErrorId GetDeviceControlResult(out List<ControlResponse> ctrlResponse);
    }
}
