/*
 * Gives the remote-management side one object through which server queries and commands pass: each
 * public method either forwards straight to the shared IAwsRemoteClientAdapter or builds a
 * short-lived accessor or controller around that same adapter and returns its result. The adapter,
 * fixed at construction, is the only state, so calls do not depend on one another except through
 * the last-update check. GetProjectorTree and GetGeoCukProjectList first call GetLastUpdateDate
 * and refuse to go on until the first collection has produced a real date. Failures surface in
 * three ways: an empty string from GetLastUpdateDate, an ErrorId or bool from the pass-through and
 * command methods, and exceptions from the accessors, which reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using RennoTo.AwsClientForRm;
using RennoTo.Data;

namespace RennoTo
{
    /// <summary>
    /// ServerからのDataを通信処理するクラスへの接続を行うクラスです。
    /// </summary>
    public sealed class AwsRemoteClientForRm : IAwsRemoteClientForRm
    {
        /// <summary>
        /// Every accessor created below receives this adapter, so it is the single channel to the
        /// server. The initializer runs before both constructor bodies, so the injecting
        /// constructor also creates a default adapter before replacing it.
        /// </summary>
        private readonly IAwsRemoteClientAdapter _client = new AwsRemoteClientAdapter();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AwsRemoteClientForRm()
        {
        }

        /// <summary>
        /// Lets a different adapter be supplied. It is stored without a null check, so a null
        /// argument only fails later, when a method first uses it.
        /// </summary>
        public AwsRemoteClientForRm(IAwsRemoteClientAdapter client)
        {
            this._client = client;
        }


        #region 更新日時

        /// <summary>
        /// 更新日時を取得します
        /// </summary>
        /// <returns>更新日時情報</returns>
        public string GetLastUpdateDate()
        {
            try
            {
                TALTEREL.RemoteInterface.Data.LastUpdateDate lastUpdateData;

                // Any status other than NoError is turned into an empty string, the same result as
                // a missing first update, so callers cannot tell the two apart.
                if (_client.GetLastUpdateDate(out lastUpdateData) != ErrorId.NoError)
                {
                    return string.Empty;
                }

                // A date that cannot be parsed, or one equal to DateTime.MinValue, means the first
                // collection has not finished yet. In both cases no date is sent onward.
                if (!this.IsInitialUpdated(lastUpdateData.Date))
                {
                    return string.Empty;
                }

                // Only a date that passed the check above is formatted for sending. Any exception
                // thrown along the way is also turned into an empty string by the catch.
                return Helper.DateTimeHelper.ToForSendValue(lastUpdateData.Date);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 初回更新処理が終了しているかを判定する
        /// </summary>
        /// <param name="date">日付</param>
        /// <returns>true:初回更新処理済み</returns>
        private bool IsInitialUpdated(string date)
        {
            try
            {
                DateTime d;
                // TryParse uses the current culture, so the accepted date formats follow the
                // machine's regional settings.
                if (!(DateTime.TryParse(date, out d)))
                {
                    return false;
                }

                // For example, a stored date of 0001/01/01 00:00:00 parses to DateTime.MinValue
                // and is treated as "not yet updated", so the method returns false.
                if (d == DateTime.MinValue)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion


        #region ツリー情報(projector tree data)

        /// <summary>
        /// プロジェクタツリー情報を取得する
        /// </summary>
        /// <returns>プロジェクタツリー情報</returns>
        public List<TreeNodeForSend> GetProjectorTree()
        {
            try
            {
                // Lastupdateをチェック
                var lastUpdate = this.GetLastUpdateDate();
                // An empty string here covers every failure of GetLastUpdateDate. It is turned
                // into a plain Exception with no message, so the caller gets an exception rather
                // than an empty tree.
                if (string.IsNullOrEmpty(lastUpdate))
                {
                    throw new Exception();
                }

                // A new accessor is built for each call and holds no state beyond the shared
                // adapter. The checked date is passed along as the reference point for the tree.
                var service = new DeviceDataAccesor(this._client);
                return service.GetProjectorTree(lastUpdate);
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace. The same pattern is
                // used by the wrapper methods below.
                throw;
            }
        }
        #endregion



        #region EWS共通設定情報(EWS common data)

        /// <summary>
        /// EWS共通設定情報を取得する
        /// </summary>
        /// <returns>EWS共通設定情報</returns>
        public EWSConfigData GetEWSConfigData()
        {
            try
            {
                // Reading and writing EWS settings both go through EwsConfigDataAccesor, but each
                // call builds its own instance.
                EwsConfigDataAccesor service = new EwsConfigDataAccesor(this._client);
                return service.GetEWSConfigData();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// EWSに送信する時間（ギャザリング間隔, keep alive間隔, GW->AWS送信間隔）の各情報を更新する
        /// </summary>
        /// <param name="interval">更新対象：ギャザリング間隔</param>
        /// <returns>true:更新成功、false:更新失敗</returns>
        public bool SetGeneralSetting(uint interval)
        {
            try
            {
                var service = new EwsConfigDataAccesor(this._client);
                // The bool comes straight from the accessor. An exception from the accessor is not
                // turned into false and reaches the caller.
                return service.SetGeneralSetting(interval);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 予約制御用データ(reserved control scheduling data)

        /// <summary>
        ///予約制御用データを取得する
        /// </summary>
        /// <returns>予約制御用データ</returns>
        public IXRITECScheduleDataSection GetIxritecCommandScheduleInfo()
        {
            try
            {
                // Reading and updating the schedule use the same accessor type, each with its own
                // instance built on the shared adapter.
                var service = new IxritecCommandScheduleAccessor(this._client);
                return service.GetIxritecCommandScheduleInfo();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// MMCSの予約制御の情報を更新する処理を行う
        /// </summary>
        /// <param name="action">Setting登録：1、予約登録：2</param>
        /// <param name="scheduleList">予約情報のリスト</param>
        /// <returns>True:成功、　false：失敗</returns>
        public bool SetUpdateIXRITECCommandScheduleInfo(int action, ScheduleInfoList scheduleList)
        {
            try
            {
                var service = new IxritecCommandScheduleAccessor(this._client);
                // action and scheduleList are passed through unchanged, so the accessor applies
                // any check of their values.
                return service.SetUpdateIXRITECCommandScheduleInfo(action, scheduleList);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion



        #region GeoCUK再調整データ(GeoCUK Re-adjust data)

        /// <summary>
        /// GeoCUK再調整を開始する。
        /// </summary>
        /// <param name="projectName">プロジェクト名</param>
        /// <param name="adjustmentItems">調整項目</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool SetGeoCukRecalibration(string projectName, int adjustmentItems)
        {
            try
            {
                // Recalibration and the misalignment request below both go through
                // GeoCukController and differ only in which controller method they call.
                var service = new GeoCukController(this._client);
                return service.SetGeoCukRecalibration(projectName, adjustmentItems);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion




        #region GeoCUK実施履歴データ(GeoCUK Adjust History data)

        /// <summary>
        /// GeoCUK実施履歴データを取得する
        /// </summary>
        /// <returns>GeoCUK実施履歴データ情報</returns>
        public AdjustmentHistory GetGeoCukAdjustmentHistory()
        {
            try
            {
                var service = new GeoCukHistoryAccessor(this._client);
                // Unlike the project list, history and status are fetched without first checking
                // the last-update date.
                return service.GetData();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion




        #region GeoCUKミスアライメント再調整(GeoCUK Misalignment and readjust)

        /// <summary>
        /// GeoCUK再調整を開始する。
        /// </summary>
        /// <param name="projectName">プロジェクト名</param>
        /// <param name="adjustmentItems">調整項目</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool SetGeoCukMisalignmentRequest(string projectName, int adjustmentItems)
        {
            try
            {
                var service = new GeoCukController(this._client);
                // Same route as SetGeoCukRecalibration, but it calls the misalignment entry point
                // of the controller.
                return service.SetGeoCukMisalignmentRequest(projectName, adjustmentItems);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion


        #region プロジェクタ情報(Projector related data)

        /// <summary>
        /// プロジェクタ一覧情報を取得する
        /// </summary>
        /// <param name="list">プロジェクタ一覧情報</param>
        /// <returns>エラーID</returns>
        public ErrorId GetProjectorList(out List<ProjectorListInfo> list)
        {
            // A direct pass-through with no try block: the adapter's ErrorId is returned as is,
            // and list holds whatever the adapter assigned.
            return this._client.GetProjectorList(out list);
        }

        /// <summary>
        /// プロジェクタ情報を取得する
        /// </summary>
        /// <param name="id">取得対象プロジェクタのID</param>
        /// <param name="type">取得種別</param>
        /// <param name="info">プロジェクタ情報</param>
        /// <returns>エラーID</returns>
        public ErrorId GetProjector(Guid id, GetNodeType type, out RemoteProjectorInfo info)
        {
            // Also a direct pass-through. The caller must check the returned ErrorId before
            // trusting info.
            return this._client.GetProjector(id, type, out info);
        }

        /// <summary>
        /// プロジェクタ エラー情報を取得する
        /// </summary>
        /// <param name="id">取得対象のプロジェクタID</param>
        /// <param name="lastUpdateDate">取得指標の日付</param>
        /// <returns>プロジェクタ エラー情報</returns>
        public ErrorForSend GetProjectorError(Guid id, DateTime lastUpdateDate)
        {
            try
            {
                // The error, error-plus, maintenance, peripheral-device and unread-count queries
                // all go through CategoryDataAccesor, each with a fresh instance.
                var service = new CategoryDataAccesor(this._client);
                return service.GetProjectorError(id, lastUpdateDate);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// プロジェクタ エラー口グ情報(拡張)を取得する
        /// </summary>
        /// <param name="id">取得対象のプロジェクタID</param>
        /// <param name="lastUpdateDate">取得指標の日付</param>
        /// <returns>プロジェクタ エラー情報</returns>
        public ErrorForSend GetProjectorErrorPlus(Guid id, DateTime lastUpdateDate)
        {
            try
            {
                var service = new CategoryDataAccesor(this._client);
                return service.GetProjectorErrorPlus(id, lastUpdateDate);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// メンテナンス関連情報を取得する
        /// </summary>
        /// <param name="id">取得対象のプロジェクタID</param>
        /// <param name="lastupdateDate">取得指標の日付</param>
        /// <returns>MainteForSend</returns>
        public MainteForSend GetMaintenanceInfo(Guid id, DateTime lastupdateDate)
        {
            try
            {
                var service = new CategoryDataAccesor(this._client);
                return service.GetMaintenanceInfo(id, lastupdateDate);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 周辺機器情報を取得する
        /// </summary>
        /// <param name="lastUpdateDate">更新日付</param>
        /// <param name="deviceId">プロジェクタID</param>
        /// <returns>周辺機器情報</returns>
        public AroundDeviceForSend GetAroundDeviceInfo(DateTime lastUpdateDate, Guid deviceId)
        {
            try
            {
                var service = new CategoryDataAccesor(this._client);
                // Note the parameter order here: the date comes before the device ID, the reverse
                // of the other category queries.
                return service.GetAroundDeviceInfo(lastUpdateDate, deviceId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 未読エラーログ件数を取得する
        /// </summary>
        /// <returns>エラーログ取得日時と未読件数</returns>
        public ForGuiForSend GetNumberUnreadErrorLog()
        {
            try
            {
                var service = new CategoryDataAccesor(this._client);
                return service.GetNumberUnreadErrorLog();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion




        #region プロジェクタリスト(GeoCUK readjust)

        /// <summary>
        /// プロジェクト一覧情報を取得する
        /// </summary>
        /// <returns>プロジェクト一覧情報</returns>
        public ProjectList GetGeoCukProjectList()
        {
            try
            {
                // 更新日付け 取得
                var lastUpdate = this.GetLastUpdateDate();

                // lastUpdate が　nullの場合は初回収集処理が行われていないので、
                if (string.IsNullOrEmpty(lastUpdate))
                {
                    // As in GetProjectorTree, a missing or invalid last-update date becomes a
                    // message-less Exception, so the project list is never requested before the
                    // first collection.
                    throw new Exception();
                }

                var service = new GeoCukProjectListAccessor(this._client);
                // The checked last-update string is handed to the accessor as its reference date.
                return service.GetData(lastUpdate);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region GeoCUK実施ステータスデータ(GeoCUK Adjust status data)

        /// <summary>
        /// GeoCUK実施ステータスデータを取得する
        /// </summary>
        /// <returns>GeoCUK実施ステータスデータ情報</returns>
        public CukStatus GetGeoCukAdjustResult()
        {
            try
            {
                var service = new GeoCukStatusAccessor(this._client);
                return service.GetData();
            }
            catch (Exception)
            {
                throw; 
            }
        }
        #endregion



        #region プロジェクタ電源操作

        /// <summary>
        /// プロジェクタの電源ON及び電源OFFを行います。
        /// </summary>
        /// <param name="dict">操作対象情報</param>
        /// <param name="command">コマンド"0000"(ON):"0001"(OFF)</param>
        /// <returns>true:コマンド送信成功 false:コマンド送信失敗</returns>
        /// <exception cref="Exception">なんらかエラーが発生した</exception>
        public bool RequestDeviceControl(Dictionary<Guid, string> dict, string command)
        {
            try
            {
                var list = new List<ControlRequest>();

                // Each dictionary entry becomes one request with the same command string, keyed by
                // device ID and carrying the device name. An empty dictionary still sends an empty
                // list to the adapter.
                foreach (var item in dict)
                {
                    ControlRequest request = new ControlRequest();
                    request.TargetId = item.Key;
                    request.DeviceName = item.Value;
                    request.Control = command;

                    list.Add(request);
                }

                // All targets are sent in one adapter call, so the single ErrorId covers the whole
                // batch.
                var errorId = this._client.RequestDeviceControl(list);

                // True only for NoError. Any other ErrorId gives false, while exceptions are
                // rethrown as in the other methods.
                return errorId == TALTEREL.ErrorId.NoError;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region RMIAデータ(RMIA data)

        /// <summary>
        /// RMIAデータを取得する
        /// </summary>
        /// <returns>RMIAデータ</returns>
        public RMIADataSection GetRMIAData()
        {
            try
            {
                var service = new RMIADataAccessor(this._client);
                // Another thin wrapper: a fresh RMIADataAccessor on the shared adapter, with its
                // result returned unchanged.
                return service.GetRMIAData();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
