/*
 * Keeps one DioOperation for each pair of registered projector device and network camera that has
 * a DIO setting, and routes start, delete, reset and result queries to it through one shared
 * instance. Initialize reconciles the list with ProjectorManager's registered projectors, Start
 * reconciles and then runs Analyze on each entry, and the other public methods look an entry up by
 * device Id, some also by camera Id. Every read and change of _dioOperationList happens under a
 * lock on the list itself. The getters hold that lock only for the lookup and call the operation
 * after releasing it, while IsMaxSupport counts from the projector registry, not from this list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;
using System.Drawing;

namespace TALTEREL.Controller
{
    /// <summary>
    /// DIOの監視制御をするクラス
    /// </summary>
    public class DioManager
    {
        private static DioManager _instance = new DioManager();

        /// <summary>
        /// DIO対象カメラの標準台数
        /// </summary>
        public const int DEFAULT_MAX_SUPPORT_COUNT = 32;

        /// <summary>
        /// 分析イメージサイズ
        /// </summary>
        public static readonly Size IMAGE_SIZE = new Size(800, 600);

        /// <summary>
        /// DIOオブジェクト管理オブジェクトを取得します
        /// </summary>
        public static DioManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Also serves as the lock object for its own reads and changes. An entry is identified by
        /// the pair DeviceId and NetworkCameraId, and Initialize adds at most one entry per pair.
        /// </summary>
        private List<DioOperation> _dioOperationList = new List<DioOperation>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DioManager()
        {
        }

        /// <summary>
        /// DIO管理オブジェクト体を初期化します
        /// </summary>
        public void Initialize()
        {
            //投影機リストでループする
            foreach (DeviceInfoBase device in ProjectorManager.Instance.RegisteredProjectors)
            {
                //周辺機器リストでループする
                foreach (AroundDeviceInfoBase around in device.AroundDeviceInfos.GetDeviceList(AroundDeviceType.NetworkCamera))
                {
                    // Entries from GetDeviceList that are not NetworkCameraInfo give null here and
                    // are skipped.
                    NetworkCameraInfo networkCamera = around as NetworkCameraInfo;

                    //カメラの機器からネットカメラのみ検索して次へ
                    if (networkCamera != null)
                    {
                        // Only pairs found in the registry are reconciled: a camera with a setting
                        // and no entry gets a new one, and a camera without a setting loses its
                        // entry after Delete is called on it. Entries whose device or camera is no
                        // longer listed are left in the list.
                        lock (_dioOperationList)
                        {
                            //既存リストに機材IPとネットカメラIPが一致する要素を取得
                            DioOperation operation = _dioOperationList.Find(item => device.Id == item.DeviceId && networkCamera.Id == item.NetworkCameraId);

                            //ネットカメラにDIO設定があって、対象のカメラが存在しない場合はDIOデータを生成する
                            if (networkCamera.DioSetting != null && operation == null)
                            {
                                // The operation receives the camera's DioSetting at creation. A
                                // later change of that setting on a pair that already has an entry
                                // does not replace it here, since both branches need a mismatch
                                // between setting and entry.
                                DioOperation dioOperation = new DioOperation(device.Id, networkCamera.Id, networkCamera.DioSetting);
                                _dioOperationList.Add(dioOperation);
                            }
                            else if (networkCamera.DioSetting == null && operation != null)
                            {
                                //ネットカメラがDIO無し、対象カメラがあった場合は削除
                                operation.Delete();
                                _dioOperationList.Remove(operation);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DIO処理を開始します
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorId Start()
        {
            // Logged before Initialize, so the count is the number of entries from the previous
            // reconciliation, not the number about to be analyzed.
            DioLogger.Instance.Write(string.Format("★★★★★出画判定開始:対象{0}台★★★★★", _dioOperationList.Count));

            //一連動作の管理リストを初期化
            Initialize();

            // Analyze runs for every entry while the lock is held, so other calls on this manager
            // wait until the loop ends.
            lock (_dioOperationList)
            {
                //登録しているオブジェクトのスタートコマンドを実行
                foreach (DioOperation dioOperation in _dioOperationList)
                {
                    dioOperation.Analyze();
                }
            }

            // The outcome of Analyze is not inspected, so Start returns OK whenever no exception
            // is thrown.
            return ErrorId.OK;
        }

        /// <summary>
        /// DIO処理オブジェクトを削除します
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="networkCameraId">NWカメラID</param>
        /// <returns>実行結果</returns>
        public ErrorId Delete(Guid deviceId, Guid networkCameraId)
        {
            ErrorId ret = ErrorId.OK;

            lock (_dioOperationList)
            {
                //対象のDIO処理を取得
                DioOperation operation = _dioOperationList.Find(item => deviceId == item.DeviceId && networkCameraId == item.NetworkCameraId);

                // The entry is removed even when its Delete reports an error, and that error is
                // passed to the caller. A missing pair counts as OK.
                if (operation != null)
                {
                    //処理を削除してマネージャから削除する
                    ret = operation.Delete();
                    _dioOperationList.Remove(operation);
                }
                else
                {
                    //対象が存在しない
                    ret = ErrorId.OK;
                }
            }

            return ret;
        }

        /// <summary>
        /// DIO処理データをリセットします
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="networkCameraId">NWカメラID</param>
        /// <returns>実行結果</returns>
        public ErrorId Reset(Guid deviceId, Guid networkCameraId)
        {
            ErrorId ret = ErrorId.OK;

            lock (_dioOperationList)
            {
                //対象のDIO処理を取得
                DioOperation operation = _dioOperationList.Find(item => deviceId == item.DeviceId && networkCameraId == item.NetworkCameraId);

                if (operation != null)
                {
                    //処理をリセットして結果がOKでなければマネージャから削除する
                    ret = operation.Reset();
                    // Unlike Delete, the entry stays after a successful Reset and is dropped only
                    // when Reset fails, with the failure code returned.
                    if (ret != ErrorId.OK)
                    {
                        _dioOperationList.Remove(operation);
                    }
                }
                else
                {
                    //対象が存在しない
                    ret = ErrorId.OK;
                }
            }

            return ret;
        }


        /// <summary>
        /// DIO判定結果を取得
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="networkCameraId">ネットワークカメラID</param>
        /// <returns>Diov判定結果</returns>
        public DioResult GetDioResult(Guid deviceId, Guid networkCameraId)
        {
            DioResult result;
            DioOperation operation;

            lock (_dioOperationList)
            {
                //対象カメラがなければＯＫ無しエラーを返却
                operation = _dioOperationList.Find(item => deviceId == item.DeviceId && networkCameraId == item.NetworkCameraId);
            }

            // null tells the caller that the pair has no entry. The operation's GetDioResult is
            // called after the lock has been released.
            if (operation != null)
            {
                //対象のカメラのに対して内部で保持している判定結果を取得
                result = operation.GetDioResult();
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// DIOのエラー情報を取得
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <returns>エラー情報</returns>
        public ErrorStatus GetDioErrorStatus(Guid deviceId)
        {
            DioOperation operation;

            lock (_dioOperationList)
            {
                //対象カメラがなければＯＫ無しエラーを返却
                operation = _dioOperationList.Find(item => deviceId == item.DeviceId);
            }

            if (operation != null)
            {
                //対象のカメラのに対して内部で保持しているエラー結果を取得
                return operation.GetDioErrorStatus();
            }

            return null;
        }

        /// <summary>
        /// DIOポップアップ判定結果を取得
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="networkCameraId">ネットワークカメラID</param>
        /// <returns>Dioポップアップ判定結果</returns>
        public DioResult GetDioPopupResult(Guid deviceId, Guid networkCameraId)
        {
            DioResult result;
            DioOperation operation;

            lock (_dioOperationList)
            {
                //対象カメラがなければＯＫ無しエラーを返却
                operation = _dioOperationList.Find(item => deviceId == item.DeviceId && networkCameraId == item.NetworkCameraId);
            }

            if (operation != null)
            {
                //対象のカメラのに対して内部で保持している判定結果を取得
                result = operation.GetDioPopupResult();
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// DIOポップアップのエラー情報を取得
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <returns>エラー情報</returns>
        public ErrorStatus GetDioPopupErrorStatus(Guid deviceId)
        {
            DioOperation operation;

            lock (_dioOperationList)
            {
                //対象カメラがなければＯＫ無しエラーを返却
                operation = _dioOperationList.Find(item => deviceId == item.DeviceId);
            }

            if (operation != null)
            {
                //対象のカメラのに対して内部で保持しているエラー結果を取得
                return operation.GetDioPopupErrorStatus();
            }

            return null;
        }

        /// <summary>
        /// DIOの上限に達していないかを判定
        /// </summary>
        /// <returns>上限かどうかを返却</returns>
        public bool IsMaxSupport(Guid networkCameraId)
        {
            int count = 0;

            //投影機リストでループする
            foreach (DeviceInfoBase device in ProjectorManager.Instance.RegisteredProjectors)
            {
                //周辺機器リストでループする
                foreach (AroundDeviceInfoBase around in device.AroundDeviceInfos.GetDeviceList(AroundDeviceType.NetworkCamera))
                {
                    NetworkCameraInfo networkCamera = around as NetworkCameraInfo;

                    //カメラの機器からネットカメラのみ検索して次へ
                    if (networkCamera != null)
                    {
                        //IDが同じではないネットカメラの対象を抽出して対象のカメラ数を算出する
                        if (networkCameraId != networkCamera.Id && networkCamera.DioSetting != null)
                        {
                            count++;
                        }
                    }
                }
            }

            if (count >= DEFAULT_MAX_SUPPORT_COUNT)
            {
                return true;
            }

            return false;
        }
    }
}
