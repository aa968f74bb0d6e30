/*
 * Watches one network camera tied to one device and keeps a verdict on disk saying whether its
 * picture has stopped, plus a separate popup verdict. Analyze skips devices that are powered off
 * or have no signal, and otherwise queues an image capture. The Finished handler runs the
 * DioLibraryWrapper on the saved image, may run popup detection on its own timer, and passes the
 * library result to dio. dio switches the state between Animation and Still only after the
 * opposite result has lasted the configured number of minutes. The verdicts live in XML result
 * files plus copied error images, which the two error-status getters turn into ErrorStatus objects
 * and history entries.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using DioLibrary;
using TALTEREL.DataAccesser;
using TALTEREL.Controller.Process.NetworkCameraCommunicate;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    //<summary>
    // **************************************
    // DioOperation
    // **************************************
    //<summary>
    //<remarks>
    // 処理内容：  出画判定ロジックのインスタンスを生成する。
    // 　　　　    ※インスタンス生成時は DioLibraryリソース確保のため分割しない。
    // 学習事項：  無し。
    // **************************************
    //</remarks>
    public class DioOperation
    {
        #region 定数
        /// <summary>
        /// Clock-number strings that begin with this prefix are treated as no signal in Analyze.
        /// Either the horizontal or the vertical value is enough.
        /// </summary>
        private const string NO_SIGNAL_PREFIX_STR = "0.00";
        #endregion

        #region フィールド
        /// <summary>
        /// Null after Delete, or after a Reset whose camera lookup failed. The Finished handler
        /// checks for null and skips analysis in that case.
        /// </summary>
        private DioLibraryWrapper _dioLibraryWrapper;                      // DioLibrary(警告系モジュール)
        /// <summary>
        /// Only Animation or Still is valid; dio throws on any other value. Still is set only after
        /// a result file was written, or in the constructor when one already exists.
        /// deleteDioResult moves it back to Animation.
        /// </summary>
        private DioStatus _nowDioState;                                    // 現在の出画判定状態
        /// <summary>
        /// True once a popup result file has been written. It goes false when detection returns no
        /// positive value, when popup detection is turned off, or when the popup result is deleted.
        /// While it is true, a further detection does not rewrite the file.
        /// </summary>
        private bool _nowDioPopupDetect;                                    // 現在の出画判定ポップアップ未検出状態
        /// <summary>
        /// Only written, in GetDioPopupErrorStatus and when popup detection is turned off. There it
        /// takes the current value of the popup flag.
        /// </summary>
        private bool _nowDioPopupDetectOld;                                 // 現在の出画判定ポップアップ未検出状態（前回結果を保持）
        /// <summary>
        /// DateTime.MaxValue means no run of Animation results has started yet. Otherwise it holds
        /// the time of the first Animation result seen while the state was Still.
        /// </summary>
        private DateTime _dioAnimationDateTime = DateTime.MaxValue;        // 現在の出画判定（開始時刻:動画）
        private DateTime _dioStillDateTime = DateTime.MaxValue;            // 現在の出画判定（開始時刻:静止画）
        /// <summary>
        /// Held while the wrapper is created, disposed or used. Reset runs under it, and so does
        /// dio when it is called from the handler's success path. That dio call may take the result
        /// lock inside it.
        /// </summary>
        private object _dioLibraryLockObj = new object();                  // ※ロックオブジェクト：ロック範囲は、DioLibraryの生成・破棄、DioLibraryの判定まで
        /// <summary>
        /// Monitor locks are re-entrant on the same thread. The getters and save/delete helpers can
        /// therefore take this lock again when called from code that already holds it.
        /// </summary>
        private object _dioResultLockObj = new object();                   // ※ロックオブジェクト：ロック範囲は、出画判定結果の取得・保存・削除
        /// <summary>
        /// DateTime.MaxValue means the popup timer has not started. The first capture with popup
        /// detection enabled only sets it, so detection first runs one interval later.
        /// </summary>
        private DateTime _dioPopupDateTime = DateTime.MaxValue;            // 現在の出画判定（ポップアップ開始時刻）
        #endregion

        #region プロパティ
        private Guid _deviceId;                                 // 機器ID
        private Guid _networkCameraId;                          // ネットワークカメラID

        /// <summary>出画判定機材ID</summary>
        public Guid DeviceId
        {
            get { return this._deviceId; }
        }

        /// <summary>出画判定ネットワークカメラID</summary>
        public Guid NetworkCameraId
        {
            get { return this._networkCameraId; }
        }
        #endregion

        #region パブリック関数
        //[Constructor] ***** PUBLIC *****
        // Module Name：DioOperation
        // 
        // <summary>
        // コンストラクタ
        // </summary>
        // 
        // <param name="deviceId">機器ID</param>
        // <param name="networkCameraId">ネットワークカメラID</param>
        // <param name="dioSetting">出画判定設定</param>
        // 
        // <returns>無し</returns>
        //
        // <remarks>
        // 処理説明：  出画判定クラスをインスタンス化する。
        // 学習事項：  無し
        // </remarks>
        public DioOperation(Guid deviceId, Guid networkCameraId, DioSetting dioSetting)
        {
            // EWSパス取得
            if (_ewsCurrentPath == string.Empty)
            {
                // The entry assembly's folder is stored in _ewsCurrentPath. It is later appended
                // to PATH for the native library and passed to every library call.
                string ewsPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                _ewsCurrentPath = ewsPath;
            }

            this._deviceId = deviceId;
            this._networkCameraId = networkCameraId;
            // Restores state from disk so a verdict saved before a restart is kept. An existing
            // stop-result file puts the object straight into Still.
            lock (this._dioResultLockObj)
            {
                // 判定結果を確認し、状態を初期化する。
                _nowDioState = DioStatus.Animation;
                _nowDioPopupDetect = false;
                _nowDioPopupDetectOld = false;
                // GetDioResult takes the same lock again, which is allowed because Monitor is
                // re-entrant.
                DioResult dioResult = GetDioResult();
                if (dioResult != null)
                {
                    _nowDioState = DioStatus.Still;
                    // A result file that carries no Id gets a new Guid and is written back.
                    // History entries later use this Id as their key.
                    if (dioResult.Id.Equals(Guid.Empty))
                    {
                        dioResult.Id = Guid.NewGuid();
                        using (XmlFileAccess<DioResult> cnt = new XmlFileAccess<DioResult>(NetworkCameraImageDefinition.GetDioResultFilePath(this._networkCameraId), false))
                        {
                            cnt.SetData(dioResult);
                        }
                    }
                }
                // ポップアップ結果を確認し、状態を初期化する
                DioResult popupdioResult = GetDioPopupResult();
                // Only the popup file's Id is repaired here. _nowDioPopupDetect stays false even
                // when a popup file exists, so GetDioPopupErrorStatus returns null until detection
                // fires again.
                if (popupdioResult != null)
                {
                    if (popupdioResult.Id.Equals(Guid.Empty))
                    {
                        popupdioResult.Id = Guid.NewGuid();
                        using (XmlFileAccess<DioResult> cnt = new XmlFileAccess<DioResult>(NetworkCameraImageDefinition.GetDioPopupResultFilePath(this._networkCameraId), false))
                        {
                            cnt.SetData(popupdioResult);
                        }
                    }
                }
            }

            // Both stop timers and the popup timer start cleared, so no run of results carries
            // over from before construction.
            this.resetDioInterval();
            this.resetDioPopupInterval();
            // The library is created last, after the state has been restored, and under its own
            // lock.
            lock (this._dioLibraryLockObj)
            {
                // ライブラリをインスタンス化する。
                this.createDioLibrary(dioSetting);
            }
        }

        //[FunctionName] ***** PUBLIC *****
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>機材情報操作のエラー情報</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        public ErrorId Analyze()
        {
            // 対象機材取得
            DeviceInfoBase device = ProjectorManager.Instance.GetNode(this._deviceId) as DeviceInfoBase;
            // Returns before touching any files when the device or camera is unknown.
            if (device == null)
            {
                return ErrorId.EntryNotExists;
            }

            // ネットワークカメラ取得
            ErrorId resultId = ProjectorManager.Instance.GetNetworkCameraInfo(this._deviceId, this._networkCameraId, out var networkCamera);
            // Also supplies networkCamera, which gives the capture path, the IP for logging and
            // the settings the handler later reads.
            if (resultId != ErrorId.Success)
            {
                return resultId;
            }

            // 画像ファイル削除
            string imagePath = NetworkCameraImageDefinition.GetDioImageFilePath(networkCamera);
            // Removes the previous capture so each cycle starts without it on disk. On a failed
            // fetch, saveDioResultCore then finds no image and only writes the XML.
            using (ImageFileAccess access = new ImageFileAccess(imagePath, false))
            {
                access.DeleteData();
            }

            // ログ出力
            DioLogger.Instance.Write(device, networkCamera);

            // 出画判定不要の判定
            if (!ConfigManager.Instance.AdvanceWarningConfig.Notification.DioSetting.DioDevicePowerOff)
            {
                // These checks apply only when the configuration flag is false. A device not On,
                // or not connected, clears any stop verdict and ends the cycle with Success and no
                // capture.
                if (device.PowerStatus != ProjectorPowerStatus.On || !device.Status.IsConnect)
                {
                    DioLogger.Instance.Write($"機材の電源OFFのため出画判定しない ネットIP:{networkCamera.IpAddress}");
                    this.deleteDioResult();
                    return ErrorId.Success;
                }
            }

            if (!ConfigManager.Instance.AdvanceWarningConfig.Notification.DioSetting.DioDeviceNoSignal)
            {
                // The no-signal test runs only when the device holds both data items. For example,
                // a horizontal clock of "0.00kHz" with any vertical value counts as no signal,
                // which clears the verdict and skips the capture.
                bool isVertical = device.IsExistsData(ModelInformation.InternalDataId.PjAwI053V1);
                bool isHorizontal = device.IsExistsData(ModelInformation.InternalDataId.PjAwI052V1);

                if (isHorizontal)
                {
                    if (isVertical)
                    {
                        if (device.HorizontalClockNumber.StartsWith(NO_SIGNAL_PREFIX_STR) || device.VerticalClockNumber.StartsWith(NO_SIGNAL_PREFIX_STR))
                        {
                            DioLogger.Instance.Write($"無信号のため出画判定しない ネットIP:{networkCamera.IpAddress}");
                            this.deleteDioResult();
                            return ErrorId.Success;
                        }
                    }
                }
            }

            DioLogger.Instance.Write($"ネットIP:{networkCamera.IpAddress}, 画像取得開始");

            // フォルダ作成
            Utility.CreateDirectory(NetworkCameraImageDefinition.GetFolderPath(networkCamera));

            // 画像保存リクエスト
            var process = new NetworkCameraSaveImageProcess(networkCamera, imagePath, false, false, NetworkCameraCommProcessType.Dio);
            process.Finished += NetworkCameraSaveImageProcess_Finished;
            NetworkCameraCommunicateManager.Instance.EnQueue(process);

            // Success here means only that the capture request was queued.
            return ErrorId.Success;
        }

        //[FunctionName] ***** PUBLIC *****
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定削除
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>機材情報操作のエラー情報</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        public ErrorId Delete()
        {
            DioLogger.Instance.Write($"出画判定削除 ネットID:{this._networkCameraId}");

            // Clears the stop verdict first, except in NormalTest mode where deleteDioResult does
            // nothing. Popup files are left untouched.
            this.deleteDioResult();

            lock (this._dioLibraryLockObj)
            {
                // After this the handler skips analysis for every later capture, because the
                // wrapper is null.
                this.disposeDioLibrary();
            }
            return ErrorId.Success;
        }

        //[FunctionName] ***** PUBLIC *****
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定リセット
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>機材情報操作のエラー情報</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        public ErrorId Reset()
        {
            DioLogger.Instance.Write($"出画判定リセット ネットID:{this._networkCameraId}");

            this.deleteDioResult();

            // Holding the library lock keeps the handler from using the wrapper between dispose
            // and re-create. dio can call Reset while the handler already holds this lock, which
            // re-entrancy allows.
            lock (this._dioLibraryLockObj)
            {
                // ライブラリを破棄する。
                this.disposeDioLibrary();
                ErrorId resultId = ProjectorManager.Instance.GetNetworkCameraInfo(this._deviceId, this._networkCameraId, out var networkCamera);
                // On failure the wrapper stays null, so no analysis happens until a later Reset
                // succeeds.
                if (resultId != ErrorId.Success)
                {
                    return resultId;
                }

                // ライブラリをインスタンス化する。
                this.createDioLibrary(networkCamera.DioSetting);
            }
            return ErrorId.Success;
        }

        //［関数名］ ＊＊＊＊＊利用先に公開＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定結果取得
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>出画判定結果</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        public DioResult GetDioResult()
        {
            DioLogger.Instance.Write($"映像停止検出結果取得 ネットID:{this._networkCameraId}");

            lock (this._dioResultLockObj)
            {
                DioResult dioResult = null;
                // Reads the stop-result XML. It returns null when GetData yields no object, for
                // example after deleteDioResult removed the file.
                using (XmlFileAccess<DioResult> access = new XmlFileAccess<DioResult>(NetworkCameraImageDefinition.GetDioResultFilePath(this._networkCameraId), false))
                {
                    access.GetData(out dioResult);
                }

                return dioResult;
            }
        }

        //［関数名］ ＊＊＊＊＊利用先に公開＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定エラー情報取得
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>出画判定エラー情報</returns>
        //
        // <remarks>
        // <処理説明>動画判定の場合はNULLを返却する。
        // </remarks>
        public ErrorStatus GetDioErrorStatus()
        {
            Guid errorHistoryId = Guid.Empty;
            lock (this._dioResultLockObj)
            {
                // 動画判定の場合
                if (DioStatus.Animation == this._nowDioState)
                {
                    // In the Animation state no error is reported, even if a result file exists.
                    return null;
                }

                DioResult dioResult = this.GetDioResult();
                if (dioResult != null)
                {
                    // Every call in the Still state adds a history entry with the result Id and
                    // the paths of the XML and the error image. If the file is missing or has no
                    // Id, the ErrorStatus is still returned, with the history id left at its
                    // initial value.
                    if (!dioResult.Id.Equals(Guid.Empty))
                    {
                        errorHistoryId = dioResult.Id;
                        DioResultHistoryManager.Instance.Add(dioResult.Id
                            , NetworkCameraImageDefinition.GetDioResultFilePath(this._networkCameraId)
                            , NetworkCameraImageDefinition.GetErrorImageFilePath(this._networkCameraId));
                    }
                }
            }

            // エラー情報取得
            var id = ErrorType.DioStop;
            var titleId = "DIO0001";
            var detail = ErrorStatus.DIO_PROC_MSG_ID.ToList();
            // The returned status carries only the history id. Title and detail ids are fixed for
            // the stop error.
            var errData = new ErrorStatusValue(errorHistoryId);

            return new ErrorStatus(id, titleId, detail, errData);
        }

        //[FunctionName] ***** PUBLIC *****
        // Module Name:DioOperation
        //
        // <summary>
        // ポップアップ結果取得
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>出画判定結果</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        public DioResult GetDioPopupResult()
        {
            DioLogger.Instance.Write($"映像停止検出結果取得 ネットID:{this._networkCameraId}");

            lock (this._dioResultLockObj)
            {
                DioResult dioResult = null;
                // Same as GetDioResult but for the popup result file. It also logs the same
                // message text.
                using (XmlFileAccess<DioResult> access = new XmlFileAccess<DioResult>(NetworkCameraImageDefinition.GetDioPopupResultFilePath(this._networkCameraId), false))
                {
                    access.GetData(out dioResult);
                }

                return dioResult;
            }
        }

        //［関数名］ ＊＊＊＊＊利用先に公開＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // ポップアップ結果エラー情報取得
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>出画判定エラー情報</returns>
        //
        // <remarks>
        // <処理説明>ポップアップ結果が未判定 又は、検出が未検出の場合はNULLを返却する。
        // </remarks>
        public ErrorStatus GetDioPopupErrorStatus()
        {
            Guid errorHistoryId = Guid.Empty;
            lock (this._dioResultLockObj)
            {
                //　未検出で無ければ、なし。
                if (this._nowDioPopupDetect == false)
                {
                    // No popup recorded: the flag is copied and null is returned.
                    _nowDioPopupDetectOld = _nowDioPopupDetect;
                    return null;
                }

                _nowDioPopupDetectOld = _nowDioPopupDetect;

                // The popup file is read again on every call. A history entry is added each time
                // the flag is true and the file holds an Id.
                DioResult dioResult = this.GetDioPopupResult();
                if (dioResult != null)
                {
                    if (!dioResult.Id.Equals(Guid.Empty))
                    {
                        errorHistoryId = dioResult.Id;
                        DioResultHistoryManager.Instance.AddPopup(dioResult.Id
                            , NetworkCameraImageDefinition.GetDioPopupResultFilePath(this._networkCameraId)
                            , NetworkCameraImageDefinition.GetErrorPopupImageFilePath(this._networkCameraId));
                    }
                }
            }

            // エラー情報取得
            var id = ErrorType.DioPopup;
            var titleId = "DIO0002";
            var detail = ErrorStatus.DIO_POPUP_PROC_MSG_ID.ToList();
            var errData = new ErrorStatusValue(errorHistoryId);

            return new ErrorStatus(id, titleId, detail, errData);
        }

        #endregion

        #region プライベート関数
        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定結果保存
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        private void saveDioResult()
        {
            DioLogger.Instance.Write($"出画判定結果を保存 ネットID:{this._networkCameraId}");

            // Runs inside dio's Still branch. The lock keeps the file rewrite and the state change
            // together.
            lock (this._dioResultLockObj)
            {
                // 保存に失敗したら、削除する。
                if (!this.saveDioResultCore())
                {
                    // Any failure in the core save wipes the partial output and returns the state
                    // to Animation. This also happens in the cases that return false before any
                    // file is written.
                    this.deleteDioResult();
                }
            }
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定結果保存
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>true:保存成功  false:保存失敗</returns>
        //
        // <remarks>
        // <処理説明>
        // 　静止画ファイルをエラー対象にします。
        // 　エラー対象情報を保存します。
        // 　DIO出画判定を入力画像パスにします。
        // 　出画判定結果XMLファイルを保存
        // </remarks>
        private bool saveDioResultCore()
        {
            // One timestamp is taken before any file work and stored in the new DioResult.
            DateTime now = DateTime.Now;

            // ファイルパス取得
            string errorImagePath = NetworkCameraImageDefinition.GetErrorImageFilePath(this._networkCameraId);

            // ファイル削除
            using (ImageFileAccess access = new ImageFileAccess(errorImagePath, false))
            {
                // The old error image and result XML are deleted before the checks below. A failed
                // check therefore leaves neither file behind.
                access.DeleteData();
            }
            string dioResultPath = NetworkCameraImageDefinition.GetDioResultFilePath(this._networkCameraId);
            using (XmlFileAccess<DioResult> cnt = new XmlFileAccess<DioResult>(dioResultPath, false))
            {
                cnt.DeleteData();
            }

            // 機器取得
            DeviceInfoBase device = ProjectorManager.Instance.GetNode(this._deviceId) as DeviceInfoBase;
            // A missing device or camera settings fail the save, and the caller then deletes the
            // result.
            if (device == null)
            {
                return false;
            }

            // ネットワークカメラ取得
            ErrorId resultId = ProjectorManager.Instance.GetNetworkCameraInfo(this._deviceId, this._networkCameraId, out var networkCamera);
            if (resultId != ErrorId.Success || networkCamera.DioSetting == null)
            {
                return false;
            }

            // ファイルコピー
            bool copyResult = false;
            // The capture is loaded and written to the error-image path. A capture file that is
            // absent is not an error: the copy is skipped and only the XML is written.
            System.Drawing.Image dioImage = null;
            try
            {
                string dioImagePath = NetworkCameraImageDefinition.GetDioImageFilePath(this._networkCameraId);
                if (File.Exists(dioImagePath))
                {
                    using (ImageFileAccess access = new ImageFileAccess(dioImagePath, false))
                    {
                        copyResult = access.GetData(out dioImage);
                    }
                    // Read failure or a null image aborts the save. The finally block still
                    // disposes whatever was loaded.
                    if (!copyResult || dioImage == null)
                    {
                        return false;
                    }

                    using (ImageFileAccess access = new ImageFileAccess(errorImagePath, false))
                    {
                        copyResult = access.SetData(dioImage);
                    }
                    if (!copyResult)
                    {
                        return false;
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so the loaded
                // Image never outlives this method.
                if (dioImage != null)
                {
                    dioImage.Dispose();
                    dioImage = null;
                }
            }

            // 出画判定ファイル保存
            DioResult dioResult = new DioResult(now, device, networkCamera);
            // copyResult is reused for the XML write; only this final write decides success for a
            // missing capture.
            using (XmlFileAccess<DioResult> access = new XmlFileAccess<DioResult>(dioResultPath, false))
            {
                copyResult = access.SetData(dioResult);
            }
            if (!copyResult)
            {
                return false;
            }

            // The state changes only after the XML write succeeded, so Still always has a result
            // file behind it when it is set.
            this._nowDioState = DioStatus.Still;
            DioLogger.Instance.Write($"★現在の出画判定状態を静止画に変更 ネットID:{this._networkCameraId}");

            return true;
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定結果削除
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // Dio変換画像ファイル、エラー変換画像ファイル、出画判定ファイルを削除
        // </remarks>
        private void deleteDioResult()
        {
            // NTモードなら非有効
            if (ApplicationMode.NormalTest == ApplicationInfo.Mode)
            {
                // In NormalTest mode neither the state nor the timers nor the files change.
                return;
            }

            DioLogger.Instance.Write($"出画判定結果を削除 ネットID:{this._networkCameraId}");

            lock (this._dioResultLockObj)
            {
                // 現在の出画判定を「アニメーション」に変更する。
                this._nowDioState = DioStatus.Animation;
                // Setting Animation and clearing both timers means a new run of Still results must
                // last a full interval before a new verdict is saved.
                DioLogger.Instance.Write($"★現在の出画判定状態を動画に変更 ネットID:{this._networkCameraId}");
                this.resetDioInterval();

                // Diov2553形式変換画像ファイル削除
                using (ImageFileAccess access = new ImageFileAccess(NetworkCameraImageDefinition.GetDioImageFilePath(this._networkCameraId), false))
                {
                    access.DeleteData();
                }

                // Diov2553形式エラー変換画像ファイル削除
                using (ImageFileAccess access = new ImageFileAccess(NetworkCameraImageDefinition.GetErrorImageFilePath(this._networkCameraId), false))
                {
                    access.DeleteData();
                }

                // 出画判定ファイル削除
                string dioResultPath = NetworkCameraImageDefinition.GetDioResultFilePath(this._networkCameraId);
                using (XmlFileAccess<DioResult> cnt = new XmlFileAccess<DioResult>(dioResultPath, false))
                {
                    cnt.DeleteData();
                }
            }
        }
        #endregion

        #region プライベート関数
        //<summary>
        // Module Name：dioPopup
        // 処理内容：    ポップアップ出画判定アルゴ開始。
        // 入力情報：    int iResultリターン値
        // 戻り値：      なし。
        // </summary>
        private void dioPopup(int iResult)
        {
            // The handler calls this only with res > 0, so a negative value never comes from
            // there.
            if (iResult < 0)
            {
                throw new Exception("dioPopup");
            }

            DateTime dtNow = DateTime.Now;

            // 対象機材取得
            DeviceInfoBase device = ProjectorManager.Instance.GetNode(this._deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return;
            }

            // ネットワークカメラ取得
            ErrorId resultId = ProjectorManager.Instance.GetNetworkCameraInfo(this._deviceId, this._networkCameraId, out var networkCamera);
            if (resultId != ErrorId.Success || networkCamera.DioSetting == null)
            {
                return;
            }

            // Only the value 1 changes anything. Other positive values fall through to the log
            // line.
            if (iResult == 1) // ポップアップ未検出(ポップアップ有り)
            {
                // With a popup already recorded, nothing is saved again and the popup timer is
                // cleared. The files from the first detection stay in place.
                if( _nowDioPopupDetect == true)
                {   // 既にポップアップ検出済みの場合は判定間隔をリセットする
                    this.resetDioPopupInterval();
                }
                else
                {
                    // The first detection writes the popup file and error image; on success it
                    // sets _nowDioPopupDetect to true.
                    saveDioPopupResult(iResult);
                }
            }

            TALTEREL.Controller.DioLogger.Instance.Write(string.Format("出画判定アルゴ終了 ネットIP:{0}, 現在の出画判定状態:{1}, 出画判定(ポップアップ):{2}", networkCamera.IpAddress, _nowDioPopupDetect.ToString(), _dioPopupDateTime));
        }

        /// <summary>
        /// DateTime.MaxValue marks the popup timer as not started.
        /// </summary>
        private void resetDioPopupInterval()
        {
            _dioPopupDateTime = DateTime.MaxValue;
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定結果保存
        // </summary>
        //
        // <param name="iState">ポップアップ検出結果</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        private void saveDioPopupResult(int iState)
        {
            DioLogger.Instance.Write($"出画判定結果を保存 ネットID:{this._networkCameraId}");

            lock (this._dioResultLockObj)
            {
                // 保存に失敗したら、削除する。
                if (!this.saveDioPopupResultCore(iState))
                {
                    // A failed popup save removes the partial popup files and clears the popup
                    // flag. The stop verdict is not affected.
                    this.deleteDioPopupResult();

                }
            }
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定結果保存
        // </summary>
        //
        // <param name="iState">ポップアップ検出結果</param>
        //
        // <returns>true:保存成功  false:保存失敗</returns>
        //
        // <remarks>
        // <処理説明>
        // 　静止画ファイルをエラー対象にします。
        // 　エラー対象情報を保存します。
        // 　DIO出画判定を入力画像パスにします。
        // 　出画判定結果XMLファイルを保存
        // </remarks>
        private bool saveDioPopupResultCore(int iState)
        {
            // Mirrors saveDioResultCore but writes the popup error image and popup XML. The copied
            // capture is the same image.
            DateTime now = DateTime.Now;

            // ファイルパス取得
            string errorImagePath = NetworkCameraImageDefinition.GetErrorPopupImageFilePath(this._networkCameraId);

            // ファイル削除
            using (ImageFileAccess access = new ImageFileAccess(errorImagePath, false))
            {
                access.DeleteData();
            }
            string dioResultPath = NetworkCameraImageDefinition.GetDioPopupResultFilePath(this._networkCameraId);
            using (XmlFileAccess<DioResult> cnt = new XmlFileAccess<DioResult>(dioResultPath, false))
            {
                // Old popup output is removed before the checks, so a failed save leaves no stale
                // popup file.
                cnt.DeleteData();
            }

            // 機器取得
            DeviceInfoBase device = ProjectorManager.Instance.GetNode(this._deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return false;
            }

            // ネットワークカメラ取得
            ErrorId resultId = ProjectorManager.Instance.GetNetworkCameraInfo(this._deviceId, this._networkCameraId, out var networkCamera);
            if (resultId != ErrorId.Success || networkCamera.DioSetting == null)
            {
                return false;
            }

            // ファイルコピー
            bool copyResult = false;
            System.Drawing.Image dioImage = null;
            try
            {
                string dioImagePath = NetworkCameraImageDefinition.GetDioImageFilePath(this._networkCameraId);
                // As with the stop result, a missing capture only skips the image copy.
                if (File.Exists(dioImagePath))
                {
                    using (ImageFileAccess access = new ImageFileAccess(dioImagePath, false))
                    {
                        copyResult = access.GetData(out dioImage);
                    }
                    if (!copyResult || dioImage == null)
                    {
                        return false;
                    }

                    using (ImageFileAccess access = new ImageFileAccess(errorImagePath, false))
                    {
                        copyResult = access.SetData(dioImage);
                    }
                    if (!copyResult)
                    {
                        return false;
                    }
                }
            }
            finally
            {
                if (dioImage != null)
                {
                    dioImage.Dispose();
                    dioImage = null;
                }
            }

            // 出画判定ファイル保存
            DioResult dioResult = new DioResult(now, device, networkCamera);
            // popupDetectResults追加
            dioResult.PopDetResult = iState;
            // The stored DioResult also records the detection value in PopDetResult.
            using (XmlFileAccess<DioResult> access = new XmlFileAccess<DioResult>(dioResultPath, false))
            {
                copyResult = access.SetData(dioResult);
            }
            if (!copyResult)
            {
                return false;
            }

            // The flag is set only after the XML write succeeded.
            this._nowDioPopupDetect = true;
            TALTEREL.Controller.DioLogger.Instance.Write($"★現在の出画判定状態をポップアップを未検出に変更 ネットID:{this._networkCameraId}");

            return true;
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定未検出結果削除
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // エラー変換画像ファイル、出画判定ファイルを削除
        // </remarks>
        private void deleteDioPopupResult()
        {
            // NTモードなら非有効
            if (ApplicationMode.NormalTest == ApplicationInfo.Mode)
            {
                // In NormalTest mode the popup flag and files are left as they are.
                return;
            }
            // The flag is cleared before the lock is taken. The file deletion follows under the
            // result lock.
            this._nowDioPopupDetect = false;
            DioLogger.Instance.Write($"出画判定結果を削除 ネットID:{this._networkCameraId}");

            lock (this._dioResultLockObj)
            {
                // Diov2553形式エラー変換画像ファイル削除
                using (ImageFileAccess access = new ImageFileAccess(NetworkCameraImageDefinition.GetErrorPopupImageFilePath(this._networkCameraId), false))
                {
                    access.DeleteData();
                }

                // 出画判定ファイル削除
                string dioResultPath = NetworkCameraImageDefinition.GetDioPopupResultFilePath(this._networkCameraId);
                using (XmlFileAccess<DioResult> cnt = new XmlFileAccess<DioResult>(dioResultPath, false))
                {
                    cnt.DeleteData();
                }
            }
        }    
        #endregion

        #region アニメーション判定リセット
        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // アニメーション判定リセット
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        private void resetAnimationDioInterval()
        {
            // Clears the run of Animation results, so the next one starts a new timer.
            this._dioAnimationDateTime = DateTime.MaxValue;
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 静止画判定リセット
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        private void resetStillDioInterval()
        {
            this._dioStillDateTime = DateTime.MaxValue;
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定リセット
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        private void resetDioInterval()
        {
            // Clears both timers. A verdict change always needs a fresh, uninterrupted run of the
            // opposite result.
            this.resetAnimationDioInterval();
            this.resetStillDioInterval();
        }
        #endregion

        #region ＤｉｏＬｉｂｒａｒｙ実行アルゴリズム
        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // 出画判定アルゴ開始
        // </summary>
        //
        // <param name="result">DioLibrary結果
        //    ※0:準備中
        //    ※1:動画
        //    ※2:静止画
        //    ※3:有効画像取り込みなし</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // 判定間隔は機材情報から取得する。
        // </remarks>
        private void dio(DioLibrary.DioLibraryResult result)
        {
            // Only the four handled library results are accepted; any other value throws. dio is
            // called only from the handler, whose exception is not caught here.
            if (result != DioLibraryResult.Preparing
               && result != DioLibraryResult.Animation
               && result != DioLibraryResult.Still
               && result != DioLibraryResult.DriverReCreate
               )
            {
                throw new System.Exception("dio");
            }
            // The state must already be Animation or Still. The constructor and the save/delete
            // helpers keep it that way.
            if (DioStatus.Animation != this._nowDioState && DioStatus.Still != this._nowDioState)
            {
                throw new System.Exception("dio");
            }

            DateTime now = DateTime.Now;

            // 対象機材取得
            DeviceInfoBase device = ProjectorManager.Instance.GetNode(this._deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return;
            }

            // ネットワークカメラ取得
            ErrorId resultId = ProjectorManager.Instance.GetNetworkCameraInfo(this._deviceId, this._networkCameraId, out var networkCamera);
            if (resultId != ErrorId.Success || networkCamera.DioSetting == null)
            {
                return;
            }

            // TimeSpan(0, Interval, 0) reads Interval as minutes, so Interval 5 gives a 5-minute
            // span. With Interval 0 the span is zero, and the first opposite result switches the
            // state at once.
            TimeSpan span = new TimeSpan(0, networkCamera.DioSetting.Interval, 0);

            DioLogger.Instance.Write($"出画判定アルゴ開始 ネットIP:{networkCamera.IpAddress}, ライブラリ結果:{result}, 現在の出画判定状態:{this._nowDioState}, 出画判定動画:{this._dioAnimationDateTime}, 出画判定静止画:{this._dioStillDateTime}");

            // 準備中
            if (result == DioLibrary.DioLibraryResult.Preparing)
            {
                DioLogger.Instance.Write($"---ライブラリ結果:準備中 ネットIP:{this._networkCameraId}");
                // Preparing clears both timers. A run of either result is broken whenever the
                // library is still warming up.
                this.resetDioInterval();
            }
            // 静止画
            else if (DioLibrary.DioLibraryResult.Still == result)
            {
                DioLogger.Instance.Write($"---ライブラリ結果:静止画 ネットIP:{this._networkCameraId}");
                // Any Still result breaks a run of Animation results.
                this.resetAnimationDioInterval();
                // 現在が静止画判定なら
                if (DioStatus.Still == this._nowDioState)
                {
                    // Already Still: nothing to confirm, so the Still timer stays cleared.
                    this.resetStillDioInterval();
                }
                else if (DioStatus.Animation == this._nowDioState)
                {
                    // Example with Interval 5: the first Still at 10:00 sets the timer. Still at
                    // 10:03 gives 3 minutes, under 5, so nothing is saved. Still at 10:05 gives 5
                    // minutes, which is at least the span, so the result is saved and the state
                    // becomes Still. An Animation result in between clears the timer and restarts
                    // the count.
                    if (DateTime.MaxValue == this._dioStillDateTime)
                    {
                        this._dioStillDateTime = now;
                    }

                    DioLogger.Instance.Write($"★出画判定間隔:{span}, now-出画判定間隔(静止画):{now - this._dioStillDateTime}");
                    if (span <= now - this._dioStillDateTime) // 間隔を超えた
                    {
                        DioLogger.Instance.Write($"★出画判定間隔を超えた場合(静止画判定)★");
                        this.saveDioResult();
                    }
                }
            }
            // 動画
            else if (DioLibrary.DioLibraryResult.Animation == result)
            {
                DioLogger.Instance.Write($"---ライブラリ結果:動画 ネットIP:{this._networkCameraId}");
                // Any Animation result breaks a run of Still results.
                this.resetStillDioInterval();

                // 現在が静止時判定なら
                if (DioStatus.Still == this._nowDioState)
                {
                    // The mirror case: in Still, Animation results must last a full interval
                    // before deleteDioResult returns the state to Animation and removes the files.
                    if (DateTime.MaxValue == this._dioAnimationDateTime)
                    {
                        this._dioAnimationDateTime = now;
                    }

                    DioLogger.Instance.Write($"★出画判定間隔:{span}, now-出画判定間隔(動画):{now - this._dioAnimationDateTime}");
                    if (span <= now - this._dioAnimationDateTime) // 間隔を超えた
                    {
                        DioLogger.Instance.Write($"★出画判定間隔を超えた場合(動画判定)★");
                        this.deleteDioResult();
                    }
                }
                else if (DioStatus.Animation == this._nowDioState)
                {
                    // Already Animation: the Animation timer stays cleared.
                    this.resetAnimationDioInterval();
                }
            }
            // 無効画像(ドライバ再作成中)
            else if (DioLibrary.DioLibraryResult.DriverReCreate == result)
            {
                // DriverReCreate clears the verdict and re-creates the library through Reset. This
                // runs while the handler still holds the library lock.
                DioLogger.Instance.Write($"---ライブラリ結果:リセット ネットIP:{this._networkCameraId}");

                // 出画判定をリセットする
                this.Reset();
            }
            DioLogger.Instance.Write($"出画判定アルゴ終了 ネットIP:{networkCamera.IpAddress}, 現在の出画判定状態:{this._nowDioState}, 出画判定動画:{this._dioAnimationDateTime}, 出画判定静止画:{this._dioStillDateTime}");
        }
        #endregion

        #region ＤｉｏＬｉｂｒａｒｙインスタンス操作
        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // ＤｉｏＬｉｂｒａｒｙ生成
        // </summary>
        //
        // <param name="dioSetting">出画判定設定</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        private void createDioLibrary(DioSetting dioSetting)
        {
            // ライブラリのパスを通す
            string dioLibraryPath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process) ?? string.Empty;
            // The folder is added only when both the machine PATH and the process PATH are
            // non-empty and neither contains "BsLib". In that case the process PATH is set to the
            // machine PATH, with a ";" added if missing, plus _ewsCurrentPath\BsLib\x64. Otherwise
            // PATH is left as it is.
            string originalLibraryPath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Machine) ?? string.Empty;

            // 未反映の場合
            if (!string.IsNullOrEmpty(originalLibraryPath)
                && (originalLibraryPath.IndexOf("BsLib") < 0 && !string.IsNullOrEmpty(dioLibraryPath) && dioLibraryPath.IndexOf("BsLib") < 0))
            {
                if (!string.IsNullOrEmpty(originalLibraryPath) && !originalLibraryPath.EndsWith(";"))
                {
                    originalLibraryPath += ";";
                }
                originalLibraryPath += _ewsCurrentPath + @"\BsLib\x64";
                // Only the process-level PATH is changed, before the wrapper is constructed.
                Environment.SetEnvironmentVariable("PATH", originalLibraryPath, EnvironmentVariableTarget.Process);
            }

            // 出画判定機能のライブラリをインスタンスを生成する。
            this._dioLibraryWrapper = new DioLibraryWrapper();
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
        // Module Name:DioOperation
        //
        // <summary>
        // ＤｉｏＬｉｂｒａｒｙ破棄
        // </summary>
        //
        // <param name="なし">なし</param>
        //
        // <returns>なし</returns>
        //
        // <remarks>
        // <処理説明>
        // </remarks>
        private void disposeDioLibrary()
        {
            // 出画判定機能のライブラリを削除する
            if (this._dioLibraryWrapper != null)
            {
                // Release is called once and the field is nulled. A second dispose, or a dispose
                // before create, does nothing.
                this._dioLibraryWrapper.Release();
                this._dioLibraryWrapper = null;
            }
        }

        //［関数名］ ＊＊＊＊＊プライベート、クラス内利用のみ＊＊＊＊＊
		// Module Name:DioOperation
		//
		// <summary>
        // ネットワークカメラ画像取得完了
		// </summary>
		//
		// <param name="なし">なし</param>
		//
		// <returns>なし</returns>
		//
		// <remarks>
		// <処理説明>
		// </remarks>
        private void NetworkCameraSaveImageProcess_Finished(object sender, EventArgs e)
        {
            // The handler is attached only to NetworkCameraSaveImageProcess instances in Analyze;
            // any other sender is ignored.
            NetworkCameraSaveImageProcess process = sender as NetworkCameraSaveImageProcess;
            if (process == null)
            {
                return;
            }
            DioLogger.Instance.Write($"ネットIP:{process.NetworkCamera.IpAddress}, 画像取得完了結果:{process.Result}");
            // On a successful capture the library runs on the saved image. On failure the cycle is
            // fed to dio as Still.
            if (process.Result == ErrorId.Success)
            {
                // ファイルパス取得
                string imagePath = NetworkCameraImageDefinition.GetDioImageFilePath(process.NetworkCamera);

                lock (this._dioLibraryLockObj)
                {
                    // DIOライブラリがなければ、判定しない。
                    if (this._dioLibraryWrapper == null)
                    {
                        // After Delete, or a failed Reset, a capture that arrives later is dropped
                        // without running dio.
                        return;
                    }

                    // ライブラリの判定
                    DioLogger.Instance.Write($"ネットIP:{process.NetworkCamera.IpAddress}, 出画判定ライブラリ（ポップアップ）判定開始");
                    // The stop analysis runs on every successful capture. Popup detection below
                    // runs only on its own interval.
                    DioLibrary.DioLibraryResult result = this._dioLibraryWrapper.ExecuteDio(imagePath, DioManager.IMAGE_SIZE, process.NetworkCamera.DioSetting, _ewsCurrentPath);

                    int res = 0;
                    // The settings come from the camera object the process carries, not from a
                    // fresh lookup.
                    if (process.NetworkCamera.DioSetting.PopupDet)
                    {
                        TimeSpan span = new TimeSpan(0, process.NetworkCamera.DioSetting.Interval, 0);
                        // Example with Interval 5: the first capture with popup detection on only
                        // starts the timer at, say, 10:00. A capture at 10:05 or later runs
                        // ExecutePopDet and restarts the timer. Captures in between skip popup
                        // detection.
                        if (DateTime.MaxValue == this._dioPopupDateTime)
                        {
                            this._dioPopupDateTime = DateTime.Now;
                        }
                        else
                        {
                            if (span <= DateTime.Now - this._dioPopupDateTime) // 間隔を超えた
                            {
                                // A positive return goes to dioPopup. Zero or a negative value
                                // clears the popup flag without deleting the popup files.
                                res = this._dioLibraryWrapper.ExecutePopDet(imagePath, DioManager.IMAGE_SIZE, process.NetworkCamera.DioSetting, _ewsCurrentPath);
                                if (res > 0)
                                {
                                    dioPopup(res);
                                    Controller.DioLogger.Instance.Write($"出画判定ライブラリ（ポップアップ）イベントハンドラ ネットID:{this._networkCameraId}, 最終結果:{res}");
                                }
                                else
                                {
                                    this._nowDioPopupDetect = false;
                                }
                                // The timer restarts after each detection run, whatever the result
                                // was.
                                this._dioPopupDateTime = DateTime.Now;
                            }
                        }
                    }
                    else
                    {
                        // Turning popup detection off clears its timer and both flags, so
                        // re-enabling it starts a fresh interval.
                        this.resetDioPopupInterval();
                        this._nowDioPopupDetect = false;
                        this._nowDioPopupDetectOld = false;
                    }
                    TALTEREL.Controller.DioLogger.Instance.Write($"出画判定ライブラリイベントハンドラ ネットID:{this._networkCameraId}, 最終結果:{result}");
                    // dio runs after the popup step, still under the library lock, so a
                    // DriverReCreate result can call Reset re-entrantly.
                    this.dio(result);
                }
            }
            else
            {
                // 静止画PNGファイル削除
                using (ImageFileAccess access = new ImageFileAccess(NetworkCameraImageDefinition.GetDioImageFilePath(this._networkCameraId), false))
                {
                    // The capture file is removed, so saveDioResultCore skips the image copy for
                    // this cycle.
                    access.DeleteData();
                }

                // ネットワークから取得失敗した場合、静止画とする。
                DioLibrary.DioLibraryResult result = DioLibrary.DioLibraryResult.Still;
                DioLogger.Instance.Write($"ネットIP:{process.NetworkCamera.IpAddress}, ネットワークから画像取得失敗したため、静止画とする");
                // Repeated failed captures count as a run of Still results. After a full interval
                // they produce a stop verdict without an error image.
                this.dio(result);
            }
            // A full garbage collection is forced at the end of each handled capture, whether it
            // succeeded or not.
            System.GC.Collect();
            
        }
        #endregion

        #region ライブラリ用一時ファイル
        /// <summary>EWSパス</summary>
        private string _ewsCurrentPath = string.Empty;
        #endregion
    }
}
