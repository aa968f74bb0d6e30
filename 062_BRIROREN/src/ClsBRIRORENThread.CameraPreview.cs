/*
 * Fetches remote preview images for projectors and network-camera images for projector groups on
 * worker threads, and starts device-information refreshes. Public starters check busy flags and
 * spawn a background thread, so a request made while another operation runs is dropped rather than
 * queued. Batch fetches use a pool of at most ProjectorControlThreadCount worker threads: the
 * dispatcher polls for a free slot, sleeps LOOP_WAIT between polls, and joins every slot at the
 * end. Each worker asks the remote service for an image file, copies it into a Bitmap, and writes
 * the result into the matching entry of _BRIRORENDataControl.ProjectorInfo. Refresh threads wrap
 * their work in the maintenance lock, status label, progress bar and start/end events, and undo
 * all of these in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;

using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;

namespace BRIROREN
{
    //==========================================================
    /// <summary>
    /// スレッドクラス
    /// </summary>
    //==========================================================
    public partial class ClsBRIRORENThread
	{
		//------------------------------------------------------
		#region メソッド

        /// <summary>
        /// LAN経由プレビュー情報取得スレッド処理
        /// </summary>
        private void LANPreviewImageInfoControlThread(object obj)
        {
            // The argument picks the mode. Null means a batch refresh of every previewed
            // projector, run on this thread. A projector means one fetch, handed to its own
            // thread.
            ClsProjectorInfo projInfo = (ClsProjectorInfo)obj;
            try
            {
                //多重起動できない ※スレッドの整合性に確実にする
                if (_isLANPreviewImageInfo)
                {
                    return;
                }
                // Set before either branch, so GetLANPreviewImage, which checks the same flag,
                // does not start a second control thread meanwhile.
                _isLANPreviewImageInfo = true;
                //条件分岐
                if (projInfo == null)
                {
                    // Runs the whole batch synchronously. The flag stays set, and the completion
                    // event in finally fires only after every per-projector thread has been
                    // joined.
                    lanPreviewImageInfoControlThreadCore();
                }
                else
                {
                    //プロジェクター単体画像取得スレッド起動
                    _lanPreviewImageThread = new Thread(new ParameterizedThreadStart(lanPreviewImageThread));
                    // Background, so the fetch thread does not keep the process alive at exit.
                    _lanPreviewImageThread.IsBackground = true;
                    // Start returns at once, so for a single projector the finally block clears
                    // the flag while the fetch still runs. That thread raises
                    // LANPreviewImageCompleted itself.
                    _lanPreviewImageThread.Start(projInfo);
                }
            }
            catch
            {
                // Any exception from the batch, or from starting the thread, is swallowed here;
                // the finally block still runs.
                return;
            }
            finally
            {
                //スレッド処理中フラグ落とす
                _isLANPreviewImageInfo = false;
                //個別要求以外は完了イベント実行
                if (projInfo == null)
                {
                    // Raised only for batch requests. Single requests report through
                    // LANPreviewImageCompleted in lanPreviewImageThread.
                    LANPreviewImageInfomationCompleted(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// カメラ映像画像情報更新スレッド処理
        /// </summary>
        private void cameraImageInfoControlThreadCore()
        {
            // Fetches camera images for every group with an address, using a fixed pool of worker
            // slots. Clearing first drops the slot entries from an earlier run.
            _cameraImageThreadList.Clear();

            int _iTargetProjectCount;
            try
            {
                // The pool size is parsed from a configuration string. Values outside 1..128 and
                // unparsable text both fall back to 1. For example, "0", "200" or "abc" each give
                // one worker and fully serial fetching.
                _iTargetProjectCount = int.Parse(ClsAppConfig.ProjectorControlThreadCount);

                // スレッド数が0以下または128を超えている場合は、スレッド数を1にする
                if (_iTargetProjectCount <= 0 ||
                    _iTargetProjectCount > 128)
                {
                    _iTargetProjectCount = 1;
                }
            }
            catch
            {
                _iTargetProjectCount = 1;
            }

            int _iTreadMaxCount;                                    // プロジェクター情報取得用スレッドカウント（スレッドの最大数）
            List<ClsGroupInfo> _lstTargetProjInfo = new List<ClsGroupInfo>();
            // Only groups whose IPAddress is set and renders to a non-empty string are queued, in
            // GroupList order.
            for (int i = 0; i < _BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
            {
                if (_BRIRORENDataControl.ProjectorInfo.GroupList[i].IPAddress != null &&
                    _BRIRORENDataControl.ProjectorInfo.GroupList[i].IPAddress.ToString() != string.Empty)
                {
                    _lstTargetProjInfo.Add(_BRIRORENDataControl.ProjectorInfo.GroupList[i]);
                }
            }

            if (_lstTargetProjInfo.Count == 0)
            {
                // Nothing to fetch: returns before any slot is created, so the join loop never
                // runs.
                return;
            }
            
            // The pool size is the smaller of the target count and the configured count. For
            // example, 3 groups with a setting of 8 give 3 slots, and 20 groups with 8 give 8.
            _iTreadMaxCount = _lstTargetProjInfo.Count < _iTargetProjectCount ? _lstTargetProjInfo.Count : _iTargetProjectCount;

            for (int i = 0; i < _iTreadMaxCount; i++)
            {
                // Each slot holds at most one running thread plus the group it was started for.
                ClsCameraImageThreadInfo _CameraImageThreadInfo = new ClsCameraImageThreadInfo();
                _cameraImageThreadList.Add(_CameraImageThreadInfo);
            }

            // プロジェクター情報を取得する
            for (int i = 0; i < _lstTargetProjInfo.Count; i++)
            {
                // -1 means no free slot has been found yet. The while loop below polls until a
                // slot is empty or its thread has finished.
                int _iThreadIndex = -1;
                while (true)
                {
                    // Checked on every poll, so a cancel request ends the wait even when all slots
                    // stay busy.
                    if (Canceled)
                    {
                        break;
                    }

                    // プロジェクター情報取得スレッドの最大数だけ作られているか判断する
                    for (int j = 0; j < _iTreadMaxCount; j++)
                    {
                        // A slot that never had a thread is free at once; the next check reuses a
                        // slot whose thread has ended.
                        if (_cameraImageThreadList[j].CameraImageInfoThread == null)
                        {
                            // インデックスを保持
                            _iThreadIndex = j;
                            break;
                        }

                        // プロジェクター情報更新スレッドが生存しているか確認する
                        if (!_cameraImageThreadList[j].CameraImageInfoThread.IsAlive)
                        {
                            // スレッドを解放
                            _cameraImageThreadList[j].CameraImageInfoThread = null;
                            // インデックスを保持
                            _iThreadIndex = j;
                            break;
                        }
                    }
                    // プロジェクター情報取得スレッドを作成する
                    if (_iThreadIndex != -1)
                    {
                        break;
                    }
                    // プロジェクター情報取得スレッドを作成していないなら、
                    // 現在実行中のプロジェクター情報更新スレッドが処理を完了するまで待つ
                    else
                    {
                        // All slots are busy, so wait LOOP_WAIT and rescan. With 8 slots, the 9th
                        // group starts only once one of the first 8 threads has ended.
                        Thread.Sleep(LOOP_WAIT);
                    }
                }
                // On cancel the dispatch loop ends and groups not yet started are skipped. Threads
                // already running are still joined below.
                if (Canceled)
                {
                    break;
                }
                // The group is stored in the slot and also passed as the thread argument, so the
                // worker writes into that same object.
                _cameraImageThreadList[_iThreadIndex].CameraInfo = _lstTargetProjInfo[i];
                // cameraImageInformationThread does the fetch and writes into both the group and
                // the matching GroupList entry.
                _cameraImageThreadList[_iThreadIndex].CameraImageInfoThread = new System.Threading.Thread(cameraImageInformationThread);
                _cameraImageThreadList[_iThreadIndex].CameraImageInfoThread.IsBackground = true;
                _cameraImageThreadList[_iThreadIndex].CameraImageInfoThread.Start(_cameraImageThreadList[_iThreadIndex].CameraInfo);
            }

            // 全てのスレッドが終了するまで待つ
            for (int i = 0; i < _iTreadMaxCount; i++)
            {
                if (_cameraImageThreadList[i].CameraImageInfoThread != null)
                {
                    // Join blocks until each slot's last worker ends, so every result has been
                    // written when this method returns. The slot is then emptied.
                    _cameraImageThreadList[i].CameraImageInfoThread.Join();
                    _cameraImageThreadList[i].CameraImageInfoThread = null;
                }
            }
        }

        /// <summary>
        /// LAN経由プレビュー映像画像情報更新スレッド処理
        /// </summary>
        private void lanPreviewImageInfoControlThreadCore()
        {
            // Same slot-pool scheme as cameraImageInfoControlThreadCore, applied to projectors
            // whose address appears in _lanPreviewTargetList. Clearing drops the slots from an
            // earlier run.
            _lanPreviewImageThreadList.Clear();

            int _iTargetProjectCount;
            try
            {
                // Parsed and clamped the same way: a value outside 1..128, or unparsable text,
                // gives one worker.
                _iTargetProjectCount = int.Parse(ClsAppConfig.ProjectorControlThreadCount);

                // スレッド数が0以下または128を超えている場合は、スレッド数を1にする
                if (_iTargetProjectCount <= 0 ||
                    _iTargetProjectCount > 128)
                {
                    _iTargetProjectCount = 1;
                }
            }
            catch
            {
                _iTargetProjectCount = 1;
            }

            int _iTreadMaxCount;                                    // プロジェクター情報取得用スレッドカウント（スレッドの最大数）
            List<ClsProjectorInfo> _lstTargetProjInfo = new List<ClsProjectorInfo>();
            for (int i = 0; i < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; i++)
            {
                if (_BRIRORENDataControl.ProjectorInfo.ProjectorList[i].IPAddress != null &&
                    _BRIRORENDataControl.ProjectorInfo.ProjectorList[i].IPAddress.ToString() != string.Empty)
                {
                    // There is no break after a match. A projector is queued once per entry of
                    // _lanPreviewTargetList with an equal IPAddress, and a projector absent from
                    // that list is never fetched.
                    for (int k = 0; k < _lanPreviewTargetList.Count; k++)
                    {
                        if (_lanPreviewTargetList[k].IPAddress == _BRIRORENDataControl.ProjectorInfo.ProjectorList[i].IPAddress)
                        {
                            // Entries are the ProjectorList objects themselves, so the worker
                            // updates them in place.
                            _lstTargetProjInfo.Add(_BRIRORENDataControl.ProjectorInfo.ProjectorList[i]);
                        }

                    }
                }
            }

            if (_lstTargetProjInfo.Count == 0)
            {
                // An empty target list returns with no thread started.
                return;
            }

            // The pool size is min(targets, configured). For example, 5 previewed projectors with
            // a setting of 2 give 2 slots.
            _iTreadMaxCount = _lstTargetProjInfo.Count < _iTargetProjectCount ? _lstTargetProjInfo.Count : _iTargetProjectCount;

            for (int i = 0; i < _iTreadMaxCount; i++)
            {
                ClsLANPreviewImageThreadInfo _ImageThreadInfo = new ClsLANPreviewImageThreadInfo();
                _lanPreviewImageThreadList.Add(_ImageThreadInfo);
            }

            // プロジェクター情報を取得する
            for (int i = 0; i < _lstTargetProjInfo.Count; i++)
            {
                // The slot search works as in the camera version: the first slot that is null, or
                // whose thread is no longer alive.
                int _iThreadIndex = -1;
                while (true)
                {
                    // Cancel is checked on every poll, so a cancel request ends the wait even when
                    // all slots stay busy.
                    if (Canceled)
                    {
                        break;
                    }

                    // プロジェクター情報取得スレッドの最大数だけ作られているか判断する
                    for (int j = 0; j < _iTreadMaxCount; j++)
                    {
                        if (_lanPreviewImageThreadList[j].LANPreviewImageInfoThread == null)
                        {
                            // インデックスを保持
                            _iThreadIndex = j;
                            break;
                        }

                        // プロジェクター情報更新スレッドが生存しているか確認する
                        if (!_lanPreviewImageThreadList[j].LANPreviewImageInfoThread.IsAlive)
                        {
                            // スレッドを解放
                            _lanPreviewImageThreadList[j].LANPreviewImageInfoThread = null;
                            // インデックスを保持
                            _iThreadIndex = j;
                            break;
                        }
                    }
                    // プロジェクター情報取得スレッドを作成する
                    if (_iThreadIndex != -1)
                    {
                        break;
                    }
                    // プロジェクター情報取得スレッドを作成していないなら、
                    // 現在実行中のプロジェクター情報更新スレッドが処理を完了するまで待つ
                    else
                    {
                        // All slots are busy: sleep LOOP_WAIT, then rescan.
                        Thread.Sleep(LOOP_WAIT);
                    }
                }
                // On cancel the remaining projectors are not started; running ones are still
                // joined below.
                if (Canceled)
                {
                    break;
                }
                // The slot keeps the projector it is working on, and the thread receives the same
                // object.
                _lanPreviewImageThreadList[_iThreadIndex].ProjInfo = _lstTargetProjInfo[i];
                _lanPreviewImageThreadList[_iThreadIndex].LANPreviewImageInfoThread = new System.Threading.Thread(lanPreviewImageInformationThread);
                _lanPreviewImageThreadList[_iThreadIndex].LANPreviewImageInfoThread.IsBackground = true;
                _lanPreviewImageThreadList[_iThreadIndex].LANPreviewImageInfoThread.Start(_lanPreviewImageThreadList[_iThreadIndex].ProjInfo);
            }

            // 全てのスレッドが終了するまで待つ
            for (int i = 0; i < _iTreadMaxCount; i++)
            {
                if (_lanPreviewImageThreadList[i].LANPreviewImageInfoThread != null)
                {
                    // Blocks until every slot's worker finishes, which keeps the batch flag of
                    // LANPreviewImageInfoControlThread set for the whole batch.
                    _lanPreviewImageThreadList[i].LANPreviewImageInfoThread.Join();
                    _lanPreviewImageThreadList[i].LANPreviewImageInfoThread = null;
                }
            }
        }

        /// <summary>
        /// カメラ映像情報更新スレッド処理
        /// </summary>
        private void cameraImageInformationThread(object objParam)
        {
            // Worker for one group. It picks a device by matching member IP addresses against the
            // database list, or else finds the group node in the device tree. It then asks the
            // service for that device's network-camera image and records the image and a status
            // string. A null argument ends the thread without touching GroupList.
            ClsGroupInfo info = (ClsGroupInfo)objParam;
            if (info == null)
            {
                return;
            }

            try
            {
                //関連機器台数分ループ
                TALTEREL.RemoteInterface.Data.ProjectorListInfo targetProjectorInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
                List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> lstProjector;
                // Fetches the full device list from the database once per call; it is searched
                // below by IP string.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out lstProjector);
                //一致するデータがあれば対象機器集約へ
                List<ClsProjectorInfo> lstProjInfo = _BRIRORENDataControl.ProjectorInfo.GetProjListByGroup(info.Index);
                // Becomes true when any group member's IPAddressStr equals a database entry's
                // IpAddress.
                bool bMatch = false;
                
                // The outer loop does not stop on a match, so a later member with a match replaces
                // targetProjectorInfo. The last matching member in lstProjInfo wins.
                foreach (ClsProjectorInfo projInfo in lstProjInfo)
                {
                    foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo lstProjectorInfo in lstProjector)
                    {
                        if (lstProjectorInfo.IpAddress == projInfo.IPAddressStr)
                        {
                            bMatch = true;
                            targetProjectorInfo = lstProjectorInfo;
                            break;
                        }
                    }
                }
                
                if (bMatch)
                {
                    //ネットワークカメライメージ取得
                    TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                    // The device details supply the camera TargetId passed to
                    // NetworkCameraGetImage.
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(targetProjectorInfo.DeviceId, out remoteProjectorInfo);
                    string imageFile;
                    // The service writes an image file and returns its path. A non-Success result
                    // or an empty path takes the Error branch.
                    if (TALTEREL.AppCommunicator.PJAWServiceSender.NetworkCameraGetImage(targetProjectorInfo.DeviceId, remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId, out imageFile) == ErrorId.Success && imageFile != string.Empty)
                    {
                        //ファイルストリーム
                        using (System.IO.Stream fs = new System.IO.FileStream(imageFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            //イメージ読み込む
                            System.Drawing.Image img = null;
                            // The Image is a copy of the one decoded from the stream, so it does
                            // not need the stream that is closed when the using block ends.
                            using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
                            {
                                img = new System.Drawing.Bitmap(src);
                            }
                            //判定
                            info.ImageData = img;
                            // ErrorInfo is set by this method to one of the literal strings
                            // Success, Warning or Error.
                            if (img != null)
                            {
                                info.ErrorInfo = "Success";
                            }
                            else
                            {
                                info.ErrorInfo = "Warning";
                            }
                        }
                    }
                    else
                    {
                        // On failure the previous image is dropped, so no old picture stays
                        // attached to the group.
                        info.ImageData = null;
                        info.ErrorInfo = "Error";
                    }
                }
                else
                {
                    //上位グループとして検索かける
                    //ツリー全体取得
                    TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode;
                    // No member matched, so the group is looked up in the device tree by its
                    // EwsGroupId instead.
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out treeNode);
                    //再帰で対象グループのidを作成

                    TALTEREL.RemoteInterface.Data.RemoteTreeNode targetNode = GetRemoteCurrentIDChildNode(info.EwsGroupId, treeNode);

                    // If the group is not found below the root, info keeps the ImageData and
                    // ErrorInfo it already had, and those are copied back below.
                    if (targetNode != null)
                    {
                        //ツリー取得結果からネットワークカメラ情報を上位側に探しにいく
                    
                        //ネットワークカメライメージ取得
                        TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                        // The tree node's Id serves as the device id for both service calls.
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(targetNode.Id, out remoteProjectorInfo);
                        string imageFile;
                        if (TALTEREL.AppCommunicator.PJAWServiceSender.NetworkCameraGetImage(targetNode.Id, remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId, out imageFile) == ErrorId.Success && imageFile != string.Empty)
                        {
                            //ファイルストリーム
                            using (System.IO.Stream fs = new System.IO.FileStream(imageFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                //イメージ読み込む
                                System.Drawing.Image img = null;
                                // Same copy-then-close pattern as in the member branch above.
                                using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
                                {
                                    img = new System.Drawing.Bitmap(src);
                                }
                                //判定
                                info.ImageData = img;
                                if (img != null)
                                {
                                    info.ErrorInfo = "Success";
                                }
                                else
                                {
                                    info.ErrorInfo = "Warning";
                                }
                            }
                        }
                        else
                        {
                            // Failure clears the image and marks Error.
                            info.ImageData = null;
                            info.ErrorInfo = "Error";
                        }
                    }
                }
            }
            catch
            {
                // Any exception, for example a FileStream that cannot open the returned path,
                // clears the image and marks Error.
                info.ImageData = null;
                info.ErrorInfo = "Error";
            }

            //本体のグループ検索
            for (int i = 0; i < _BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
            {
                // The first GroupList entry with the same Index receives the result. When the
                // dispatcher passed that entry itself, this assigns its own values.
                if (_BRIRORENDataControl.ProjectorInfo.GroupList[i].Index == info.Index)
                {
                    //該当有り
                    _BRIRORENDataControl.ProjectorInfo.GroupList[i].ImageData = info.ImageData;
                    _BRIRORENDataControl.ProjectorInfo.GroupList[i].ErrorInfo = info.ErrorInfo;
                    //一件見つかった時点で終了
                    return;
                }
            }
        }

        /// <summary>
        /// LAN経由・リモートプレビュー映像一括取得更新スレッド処理
        /// </summary>
        private void lanPreviewImageInformationThread(object objParam)
        {
            // Batch worker for one projector. It finds the projector in the database list by
            // device id and requests a remote preview image. Consecutive failures are counted in
            // LANPreviewErrCount, which keeps the last good image until a set failure count. A
            // null argument ends the thread at once.
            ClsProjectorInfo info = (ClsProjectorInfo)objParam;
            if (info == null)
            {
                return;
            }

            try
            {
                //関連機器台数分ループ
                TALTEREL.RemoteInterface.Data.ProjectorListInfo targetProjectorInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
                List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> lstProjector;
                // The database list is searched by comparing info.EWSDeviceID with each entry's
                // DeviceId rendered as a string.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out lstProjector);
                //フラグ
                bool bIsPowerOff = false;
                // The first entry with a matching id decides. A NoConnection power status, or the
                // serial number "---", marks the device as not reachable.
                for (int i = 0; i < lstProjector.Count; i++)
                {
                    if (info.EWSDeviceID == lstProjector[i].DeviceId.ToString())
                    {
                        targetProjectorInfo = lstProjector[i];
                        if (targetProjectorInfo.PowerStatus != TALTEREL.ProjectorInformation.ProjectorPowerStatus.NoConnection && targetProjectorInfo.SerialNumber != "---")
                        {
                            break;
                        }
                        //通信未稼働チェック用フラグ
                        else
                        {
                            // An unreachable device skips the service request and is treated as
                            // three failures at once.
                            bIsPowerOff = true;
                            break;
                        }
                    }
                }
                //再取得がないかのチェック
                TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                // This query runs before the reachability check, so it also happens for
                // unreachable devices. If no id matched, targetProjectorInfo is still the freshly
                // constructed instance, and its DeviceId is used.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(targetProjectorInfo.DeviceId, out remoteProjectorInfo);

                //再取得が無い場合は再取得処理
                if (!bIsPowerOff)
                {
                    // A null device record counts as one failure.
                    if (remoteProjectorInfo != null)
                    {

                        //LAN経由プレビュー情報取得
                        int iLANPreviewStatus = -1;
                        string imageFile;
                        // Returns the path of the saved image file and a status code. The status
                        // is stored on info whatever the result.
                        ErrorId result = TALTEREL.AppCommunicator.PJAWServiceSender.RemotePreviewGetImage(targetProjectorInfo.DeviceId, out imageFile, out iLANPreviewStatus);
                        //ステータス確保
                        info.LANPreviewStatus = iLANPreviewStatus;
                        if (result == ErrorId.Success)
                        {
                            //取得に成功したらファイル確認
                            if (imageFile != string.Empty)
                            {
                                //ファイルストリーム
                                using (System.IO.Stream fs = new System.IO.FileStream(imageFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                {
                                    //イメージ読み込む
                                    System.Drawing.Image img = null;
                                    using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
                                    {
                                        img = new System.Drawing.Bitmap(src);
                                    }
                                    //判定
                                    info.LANPreviewImage = img;
                                    // A successful read resets the failure streak to 0.
                                    info.LANPreviewErrCount = 0;
                                }
                            }
                            else
                            {
                                // Here an empty path clears the image at once. The other failure
                                // paths keep the last image until the streak reaches 3.
                                info.LANPreviewImage = null;
                                info.LANPreviewErrCount++;
                                // Failure streak: counts 1 and 2 keep the old image. The third
                                // consecutive failure clears it, and the count stays pinned at 3,
                                // so each further failure goes 3 to 4 and back to 3.
                                if (info.LANPreviewErrCount > 2)
                                {
                                    info.LANPreviewImage = null;
                                    info.LANPreviewErrCount = 3;
                                }
                            }
                        }
                        else
                        {
                           
                            // A non-Success result counts as one more failure; the image is
                            // cleared from the third failure on.
                            info.LANPreviewErrCount++;
                            if (info.LANPreviewErrCount > 2)
                            {
                                info.LANPreviewImage = null;
                                info.LANPreviewErrCount = 3;
                            }
                        }
                    }
                    else
                    {
                        // A missing device record follows the same one-failure rule.
                        info.LANPreviewErrCount++;
                        if (info.LANPreviewErrCount > 2)
                        {
                            info.LANPreviewImage = null;
                            info.LANPreviewErrCount = 3;
                        }
                    }
                }
                else
                {
                   
                    // Unreachable device: the image is cleared and the streak set straight to 3.
                    info.LANPreviewImage = null;
                    info.LANPreviewErrCount = 3;
                }
            }
            catch
            {
                // An exception, for example a FileStream that cannot open the path, counts as one
                // failure.
                info.LANPreviewErrCount++;
                if (info.LANPreviewErrCount > 2)
                {
                    info.LANPreviewImage = null;
                    info.LANPreviewErrCount = 3;
                }
            }

            // Only LANPreviewImage is copied to the ProjectorList entry with the same Index.
            // Status and failure count stay on info.
            for (int i = 0; i < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; i++)
            {
                if (_BRIRORENDataControl.ProjectorInfo.ProjectorList[i].Index == info.Index)
                {
                    _BRIRORENDataControl.ProjectorInfo.ProjectorList[i].LANPreviewImage = info.LANPreviewImage;
                    // Returns after the first match. This worker raises no event; the batch
                    // reports as a whole through LANPreviewImageInfoControlThread.
                    return;
                }
            }
        }

        /// <summary>
        /// LAN経由プレビュー映像単独取得更新スレッド処理
        /// </summary>
        private void lanPreviewImageThread(object objParam)
        {
            // Single-projector worker started by LANPreviewImageInfoControlThread. It uses the
            // same lookup and failure counting as lanPreviewImageInformationThread, with three
            // differences. The device record is fetched only for reachable devices. An empty image
            // path keeps the old image until the third failure. LANPreviewImageCompleted is raised
            // at the end.
            ClsProjectorInfo info = (ClsProjectorInfo)objParam;
            try
            {
                //関連機器台数分ループ
                TALTEREL.RemoteInterface.Data.ProjectorListInfo targetProjectorInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
                List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> lstProjector;
                // Full device list from the database, searched by device id as a string.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out lstProjector);
                //フラグ
                bool bIsPowerOff = false;
                for (int i = 0; i < lstProjector.Count; i++)
                {
                    if (info.EWSDeviceID == lstProjector[i].DeviceId.ToString())
                    {
                        targetProjectorInfo = lstProjector[i];
                        // A NoConnection power status, or the serial number "---", marks the
                        // device unreachable.
                        if (targetProjectorInfo.PowerStatus != TALTEREL.ProjectorInformation.ProjectorPowerStatus.NoConnection && targetProjectorInfo.SerialNumber != "---")
                        {
                            break;
                        }
                        //通信未稼働チェック用フラグ
                        else
                        {
                            bIsPowerOff = true;
                            break;
                        }
                    }
                }

                //再取得が無い場合は再取得処理
                if (!bIsPowerOff)
                {
                    //再取得がないかのチェック
                    TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                    // Queried only for reachable devices here, unlike in the batch worker.
                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(targetProjectorInfo.DeviceId, out remoteProjectorInfo);
                    if (remoteProjectorInfo != null)
                    {
                        //ステータス確保
                        int iLANPreviewStatus = -1;
                        string imageFile;
                        // Path and status come back through out parameters, and the status is
                        // stored whatever the result.
                        ErrorId result = TALTEREL.AppCommunicator.PJAWServiceSender.RemotePreviewGetImage(targetProjectorInfo.DeviceId, out imageFile, out iLANPreviewStatus);
                        info.LANPreviewStatus = iLANPreviewStatus;
                        if (result == ErrorId.Success)
                        {
                            //取得に成功したらファイル確認
                            if (imageFile != string.Empty)
                            {
                                //ファイルストリーム
                                using (System.IO.Stream fs = new System.IO.FileStream(imageFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                {
                                    //イメージ読み込む
                                    System.Drawing.Image img = null;
                                    using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
                                    {
                                        img = new System.Drawing.Bitmap(src);
                                    }
                                    //判定
                                    info.LANPreviewImage = img;
                                    // Success resets the failure streak.
                                    info.LANPreviewErrCount = 0;
                                }
                            }
                            else
                            {
                                // An empty path counts as one failure. The image is kept while the
                                // count is 1 or 2 and cleared once it passes 2.
                                info.LANPreviewErrCount++;
                                if (info.LANPreviewErrCount > 2)
                                {
                                    info.LANPreviewImage = null;
                                    info.LANPreviewErrCount = 3;
                                }
                            }
                        }
                        else
                        {
                          
                            // A non-Success result counts as one failure.
                            info.LANPreviewErrCount++;
                            if (info.LANPreviewErrCount > 2)
                            {
                                info.LANPreviewImage = null;
                                info.LANPreviewErrCount = 3;
                            }
                        }
                    }
                    else
                    {
                        // A null device record counts as one failure.
                        info.LANPreviewErrCount++;
                        if (info.LANPreviewErrCount > 2)
                        {
                            info.LANPreviewImage = null;
                            info.LANPreviewErrCount = 3;
                        }
                    }
                }
                else
                {
                    
                    // Unreachable device: the image is cleared and the streak set to 3.
                    info.LANPreviewImage = null;
                    info.LANPreviewErrCount = 3;
                }
            }
            catch
            {
                // An exception counts as one failure.
                info.LANPreviewErrCount++;
                if (info.LANPreviewErrCount > 2)
                {
                    info.LANPreviewImage = null;
                    info.LANPreviewErrCount = 3;
                }
            }

            // Copies the image to the first ProjectorList entry with the same Index.
            for (int i = 0; i < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; i++)
            {
                if (_BRIRORENDataControl.ProjectorInfo.ProjectorList[i].Index == info.Index)
                {
                    _BRIRORENDataControl.ProjectorInfo.ProjectorList[i].LANPreviewImage = info.LANPreviewImage;
                    break;
                }
            }
            // Raised with the projector as sender, on this worker thread, after the image has been
            // written.
            LANPreviewImageCompleted(info, EventArgs.Empty);
        }

        /// <summary>
        /// Depth-first search below treeNode for a node whose Id, as a string, equals currentId.
        /// treeNode itself is never compared, so the root is never returned. Each child's subtree
        /// is searched before the next sibling, the first match in that order wins, and null means
        /// no match. Example: root, child A (Id 1), grandchild B (Id 2); searching "2", A fails,
        /// and the recursion into A returns B.
        /// </summary>
        public TALTEREL.RemoteInterface.Data.RemoteTreeNode GetRemoteCurrentIDChildNode(string currentId, TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode)
        {
            //子ノードのIdがEWSのものと一致すれば返す。
            //ただし、最上位は返さない。

            
            //再帰検索
            TALTEREL.RemoteInterface.Data.RemoteTreeNode returnNode = null;

            
            //対象ノードの子ノードをループ
            foreach (TALTEREL.RemoteInterface.Data.RemoteTreeNode node in treeNode.Sub_node)
            {
                //該当したら検索終了
                if (currentId == node.Id.ToString())
                {
                    // A direct child match ends the loop without searching deeper.
                    returnNode = node;
                    break;
                }
                //無ければさらに探しにゆく
                else
                {
                    //該当ノードを取得
                    returnNode = GetRemoteCurrentIDChildNode(currentId, node);
                    //null以外なら終了
                    if (returnNode != null)
                    {
                        //終わる
                        break;
                    }
                    //nullなら次の行けるまで作業
                    else
                    {
                        continue;
                    }
                }
            }
            

            //戻す                
            return returnNode;      
        }
        /// <summary>
        /// カメラ映像情報更新スレッド処理
        /// </summary>
        private void cameraImageThread(object objParam)
        {
            // Single-group worker that ends with CameraImageCompleted. The fetch decision sits
            // inside the member loop, so a fetch runs once per group member. Members before the
            // first IP match each use the tree fallback, and once bMatch is set every later member
            // fetches again for the most recently matched device. The last fetch's outcome stays
            // on info, and an empty member list fetches nothing.
            ClsGroupInfo info = (ClsGroupInfo)objParam;
            try
            {
                //関連機器台数分ループ
                TALTEREL.RemoteInterface.Data.ProjectorListInfo targetProjectorInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
                List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> lstProjector;
                // The device list is fetched once and reused for every member.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out lstProjector);
                //一致するデータがあれば対象機器集約へ
                List<ClsProjectorInfo> lstProjInfo = _BRIRORENDataControl.ProjectorInfo.GetProjListByGroup(info.Index);
                bool bMatch = false;
                foreach (ClsProjectorInfo projInfo in lstProjInfo)
                {
                    foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo lstProjectorInfo in lstProjector)
                    {
                        if (lstProjectorInfo.IpAddress == projInfo.IPAddressStr)
                        {
                            bMatch = true;
                            targetProjectorInfo = lstProjectorInfo;
                            break;
                        }
                    }

                    // bMatch is never reset, so it stays true for all remaining members once set.
                    if (bMatch)
                    {
                        //ネットワークカメライメージ取得
                        TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(targetProjectorInfo.DeviceId, out remoteProjectorInfo);
                        string imageFile;
                        // The camera's TargetId comes from the GetProjector result.
                        if (TALTEREL.AppCommunicator.PJAWServiceSender.NetworkCameraGetImage(targetProjectorInfo.DeviceId, remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId, out imageFile) == ErrorId.Success && imageFile != string.Empty)
                        {
                            //ファイルストリーム
                            using (System.IO.Stream fs = new System.IO.FileStream(imageFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                //イメージ読み込む
                                System.Drawing.Image img = null;
                                using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
                                {
                                    img = new System.Drawing.Bitmap(src);
                                }
                                //判定
                                info.ImageData = img;
                                if (img != null)
                                {
                                    info.ErrorInfo = "Success";
                                }
                                else
                                {
                                    info.ErrorInfo = "Warning";
                                }
                            }
                        }
                        else
                        {
                            // Failure clears the image and marks Error; a later member's fetch can
                            // overwrite this.
                            info.ImageData = null;
                            info.ErrorInfo = "Error";
                        }
                    }
                    else
                    {
                        //上位グループとして検索かける
                        //ツリー全体取得
                        TALTEREL.RemoteInterface.Data.RemoteTreeNode treeNode;
                        // The tree is fetched again for each member that reaches this branch.
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorTree(out treeNode);
                        //再帰で対象グループのidを作成

                        TALTEREL.RemoteInterface.Data.RemoteTreeNode targetNode = GetRemoteCurrentIDChildNode(info.EwsGroupId, treeNode);

                        // Group not found: info is left unchanged for this member.
                        if (targetNode != null)
                        {
                            //ツリー取得結果からネットワークカメラ情報を上位側に探しにいく
                            //ネットワークカメライメージ取得
                            TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(targetNode.Id, out remoteProjectorInfo);
                            string imageFile;
                            if (TALTEREL.AppCommunicator.PJAWServiceSender.NetworkCameraGetImage(targetNode.Id, remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId, out imageFile) == ErrorId.Success && imageFile != string.Empty)
                            {
                                //ファイルストリーム
                                using (System.IO.Stream fs = new System.IO.FileStream(imageFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                {
                                    //イメージ読み込む
                                    System.Drawing.Image img = null;
                                    using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
                                    {
                                        img = new System.Drawing.Bitmap(src);
                                    }
                                    //判定
                                    info.ImageData = img;
                                    if (img != null)
                                    {
                                        info.ErrorInfo = "Success";
                                    }
                                    else
                                    {
                                        info.ErrorInfo = "Warning";
                                    }
                                }
                            }
                            else
                            {
                                info.ImageData = null;
                                info.ErrorInfo = "Error";
                            }
                        }
                    }
                }
            }
            catch
            {
                // An exception ends processing of all remaining members and marks Error.
                info.ImageData = null;
                info.ErrorInfo = "Error";
            }

            // The result goes to the first GroupList entry with the same Index.
            for (int i = 0; i < _BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
            {
                if (_BRIRORENDataControl.ProjectorInfo.GroupList[i].Index == info.Index)
                {
                    _BRIRORENDataControl.ProjectorInfo.GroupList[i].ImageData = info.ImageData;
                    _BRIRORENDataControl.ProjectorInfo.GroupList[i].ErrorInfo = info.ErrorInfo;
                    break;
                }
            }

            // Raised with the group as sender, on this worker thread, after GroupList has been
            // updated.
            CameraImageCompleted(info, EventArgs.Empty);
        }

        /// <summary>
        /// プロジェクター情報更新スレッド関数
        /// </summary>
        public void UpdateInformation()
        {
            // 本体のプロパティが0件の場合は処理を中断
            if (_BRIRORENDataControl.ProjectorInfo.ProjectorList.Count == 0)
            {
                // With no projectors there is nothing to refresh. This guard and each guard below
                // return silently, so a skipped request has no effect.
                return;
            }

			//スケジュール実行中の場合は、UdateInformationしないようにする。
			if (_isScheduleExecute)
			{
				return;
			}

            //明るさ制御中の場合は、UdateInformationしないようにする。
            if (_isBrightnessControl)
            {
                return;
            }

            //コンテンツ配信中の場合は、UdateInformationしないようにする。
            if (_isImageDist)
            {
                return;
            }

			//瞬時電力値モニタ中の場合は、UdateInformationしないようにする。
			if (_isElectricPowerMonitor)
			{
				return;
			}

			//Signage配信中の場合は、UdateInformationしないようにする。
			if (_isSignageProcess)
			{
				return;
			}

			//FlatContent配信中の場合は、UdateInformationしないようにする。
			if (_isFlatContentProcess)
			{
				return;
			}

			//ファームウエア配信中の場合は、UdateInformationしないようにする。
			if (_isFirmwareUpdateProcess)
			{
				return;
			}

			//クローニング配信中の場合は、UdateInformationしないようにする。
			if (_isCloningProcess)
			{
				return;
			}

            // _isProjInfoUpdate is set during UpdateEWSDeviceInfoControlThread. While it is true,
            // a new request is dropped rather than queued.
            if (!_isProjInfoUpdate)
            {
                // Shares the _UpdateInfoControlThread field with UpdateEWSDeviceInformation, so
                // the field holds whichever of the two was started last.
                _UpdateInfoControlThread = new Thread(UpdateInfoControlThread);
                _UpdateInfoControlThread.IsBackground = true;
                _UpdateInfoControlThread.Start();
            }
        }
		/// <summary>
		/// カメラ映像情報スレッド起動関数
		/// </summary>
		/// <param name="group">ClsGroupInfo</param>
		public void GetCameraImage(ClsGroupInfo group)
		{
			// 本体のプロパティが1件(1件の場合:すべてグループを表しているため１件とカウントされる)の場合は処理を中断
			if (_BRIRORENDataControl.ProjectorInfo.GroupList.Count == 1)
			{
				return;
			}

			//プロジェクター情報更新スレッド起動
			if (!_isCameraImageInfo)
			{
				// group is passed to CameraImageInfoControlThread as its argument and may be null.
				_cameraImageInfoThread = new Thread(CameraImageInfoControlThread);
				_cameraImageInfoThread.IsBackground = true;
				_cameraImageInfoThread.Start(group);
			}
		}

        /// <summary>
        /// LAN経由プレビュー情報スレッド起動関数
        /// </summary>
        /// <param name="projInfo">ClsProjectorInfo</param>
        public void GetLANPreviewImage(ClsProjectorInfo projInfo)
        {
            // 本体のプロパティが0件の場合は処理を中断
            if (_BRIRORENDataControl.ProjectorInfo.ProjectorList.Count == 0)
            {
                // No projectors means no preview to fetch.
                return;
            }

            //LAN経由プレビュー情報更新スレッド起動
            if (!_isLANPreviewImageInfo)
            {
                // A null projInfo starts a batch over the preview targets; a projector starts a
                // single fetch, as handled in LANPreviewImageInfoControlThread.
                _lanPreviewImageInfoThread = new Thread(LANPreviewImageInfoControlThread);
                _lanPreviewImageInfoThread.IsBackground = true;
                _lanPreviewImageInfoThread.Start(projInfo);
            }
        }

        /// <summary>
        /// プロジェクター情報更新スレッド関数（Push通知用）
        /// </summary>
        /// <param name="lstNotifyList">プロジェクターID文字列リスト</param>
        public void UpdateEWSPushNotifyDeviceInformation(List<string> lstNotifyList)
        {

            //スケジュール実行中の場合は、UdateInformationしないようにする。
            if (_isScheduleExecute)
            {
                // Guards the same busy flags as UpdateEWSDeviceInformation except firmware update
                // and cloning. Unlike UpdateInformation, it does not check for an empty
                // ProjectorList.
                return;
            }

            //明るさ制御中の場合は、UdateInformationしないようにする。
            if (_isBrightnessControl)
            {
                return;
            }

            //コンテンツ配信中の場合は、UdateInformationしないようにする。
            if (_isImageDist)
            {
                return;
            }

            //瞬時電力値モニタ中の場合は、UdateInformationしないようにする。
            if (_isElectricPowerMonitor)
            {
                return;
            }

            //Signage配信中の場合は、UdateInformationしないようにする。
            if (_isSignageProcess)
            {
                return;
            }

            //FlatContent配信中の場合は、UdateInformationしないようにする。
            if (_isFlatContentProcess)
            {
                return;
            }

            if (!_isPushNotifyProjInfoUpdate && !_isProjInfoUpdate)
            {
                // Not started while a push refresh or a full refresh is running.
                _UpdatePushNotifyInfoControlThread = new Thread(UpdateEWSPushNotifyDeviceInfoControlThread);
                _UpdatePushNotifyInfoControlThread.IsBackground = true;
                // The id list object itself is handed to the thread, which reads it after this
                // call returns.
                _UpdatePushNotifyInfoControlThread.Start(lstNotifyList);
            }
        }
		/// <summary>
		/// Refreshes only the devices named in a push notification. It resolves the ids to
		/// ProjectorList entries and publishes them in _lstTargetProjInfo. It then runs the shared
		/// refresh core with SelectDeviceUpdate, inside the same start/end steps as the full
		/// refresh.
		/// </summary>
		private void UpdateEWSPushNotifyDeviceInfoControlThread(object objParam)
		{

			// Push通知から呼ばれたら単独取得に変える。
			List<string> _lstParam = (List<string>)objParam;

			List<ClsProjectorInfo> _lstTargetList = new List<ClsProjectorInfo>();

			// Each id takes the first ProjectorList entry with an equal EWSDeviceID. Unknown ids
			// are dropped, and a repeated id adds its entry twice.
			for (int i = 0; i < _lstParam.Count; i++)
			{
				for (int j = 0; j < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; j++)
				{
					if (_lstParam[i] == _BRIRORENDataControl.ProjectorInfo.ProjectorList[j].EWSDeviceID)
					{
						_lstTargetList.Add(_BRIRORENDataControl.ProjectorInfo.ProjectorList[j]);
						break;
					}
				}
			}

			// Stored in the shared field before the core runs, replacing any earlier target list.
			_lstTargetProjInfo = _lstTargetList;
			if (_lstTargetProjInfo.Count == 0)
			{
				// No known device: returns before the lock, flag, status label or events are
				// touched.
				return;
			}

			// Push通知でプロジェクタ情報を更新する場合の引数にSelectDeviceUpdateを渡す
			EnuDeviceUpdateType _eUpDataType = EnuDeviceUpdateType.SelectDeviceUpdate;

			// There is no catch. An exception from the core still runs the finally cleanup before
			// leaving the thread.
			try
			{
				// 保守処理ロック
				_maintenanceProcessLock.Reset();

				// Keeps further push requests from starting while this one runs.
				_isPushNotifyProjInfoUpdate = true;

				// タイトルバー文言を機器情報更新中に変更
				SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");

				//ここでイベント投げちゃう。
				ProcessStarted(this, EventArgs.Empty);

				// The per-device thread list from a previous run is cleared before the core fills
				// it.
				_UpdateThreadList.Clear();

				// ProgressBarを表示する
				SetStatusProgressEnable(true, _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count);

				// The progress bar above is sized to the whole ProjectorList, not to the number of
				// notified devices.
				updateEWSDeviceInfoControlThreadCore(_eUpDataType);
			}
			finally
			{
				// Cleanup order: flags, status label, progress bar, ProcessEnded, lock release,
				// then the completion and reload notifications. Listeners therefore run after the
				// lock is released.
				_isPushNotifyProjInfoUpdate = false;

				// Cleared after every refresh, whether push or full.
				_bInitialFlag = false;

				// タイトルバー文言を【準備完了】に変更
				if (_IsDispError)
				{
					// The ready message is replaced by a not-connected notice while _IsDispError
					// is set.
					SetStatusLabel("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist");
				}
				else
				{
					SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
				}

				// ProgressBarを非表示にする
				SetStatusProgressEnable(false, 0);

				// ProcessEnded fires before the maintenance lock is set again.
				ProcessEnded(this, EventArgs.Empty);

				// 保守処理ロック解除
				_maintenanceProcessLock.Set();

				// 情報更新完了イベント
				UpdateInfomationCompleted(this, EventArgs.Empty);

				// プロジェクター情報再取得イベントを通知
				ReloadProjectorInfomation();
			}
		}
		/// <summary>
		/// プロジェクター情報更新スレッド関数 
		/// </summary>
		public void UpdateEWSDeviceInformation(EnuDeviceUpdateType type)
		{

			//スケジュール実行中の場合は、UdateInformationしないようにする。
			if (_isScheduleExecute)
			{
				// Returns silently if any of these operations is running. Unlike
				// UpdateInformation, it does not check for an empty ProjectorList.
				return;
			}

			//明るさ制御中の場合は、UdateInformationしないようにする。
			if (_isBrightnessControl)
			{
				return;
			}

			//コンテンツ配信中の場合は、UdateInformationしないようにする。
			if (_isImageDist)
			{
				return;
			}

			//瞬時電力値モニタ中の場合は、UdateInformationしないようにする。
			if (_isElectricPowerMonitor)
			{
				return;
			}

			//Signage配信中の場合は、UdateInformationしないようにする。
			if (_isSignageProcess)
			{
				return;
			}

			//FlatContent配信中の場合は、UdateInformationしないようにする。
			if (_isFlatContentProcess)
			{
				return;
			}

			//ファームウエア配信中の場合は、UdateInformationしないようにする。
			if (_isFirmwareUpdateProcess)
			{
				return;
			}

			//クローニング配信中の場合は、UdateInformationしないようにする。
			if (_isCloningProcess)
			{
				return;
			}

			// Dropped, not queued, while a full refresh is running.
			if (!_isProjInfoUpdate)
			{
				_UpdateInfoControlThread = new Thread(UpdateEWSDeviceInfoControlThread);
				_UpdateInfoControlThread.IsBackground = true;
				// type reaches UpdateEWSDeviceInfoControlThread as an object and is cast back
				// there.
				_UpdateInfoControlThread.Start(type);
			}
		}

		/// <summary>
		/// Full refresh worker. It resets the maintenance lock, shows progress, and runs the
		/// refresh core for the given type. In finally it checks system history, saves changed
		/// model data, and restores the status label, progress bar and lock before raising the end
		/// events.
		/// </summary>
		private void UpdateEWSDeviceInfoControlThread(object objParam)
		{
			EnuDeviceUpdateType _eUpDataType;
			// The argument must be an EnuDeviceUpdateType. Any other object makes this cast throw
			// before the try block, so none of the cleanup below runs.
			_eUpDataType = ((EnuDeviceUpdateType)(objParam));

			try
			{
				// 保守処理ロック
				_maintenanceProcessLock.Reset();

				// Set after the lock reset. It blocks new full and push refresh requests until the
				// finally block clears it.
				_isProjInfoUpdate = true;

				// タイトルバー文言を機器情報更新中に変更
				SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");

				//ここでイベント投げちゃう。
				ProcessStarted(this, EventArgs.Empty);

				_UpdateThreadList.Clear();

				// ProgressBarを表示する
				SetStatusProgressEnable(true, _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count);

				// AllDeviceUpdateOtherDetail skips the core. The whole start/end sequence still
				// runs, including the history check, events and reload.
				if (_eUpDataType != EnuDeviceUpdateType.AllDeviceUpdateOtherDetail)
				{
					updateEWSDeviceInfoControlThreadCore(_eUpDataType);
				}
			}
			finally
			{
				// Runs on every exit from the try block, even when the core throws.
				CheckSystemHistory();

				if (_BRIRORENDataControl.ModelInfo.IsDirty)
				{
					// Model data is written back only when it has changed.
					_BRIRORENDataControl.ModelInfo.SaveXml();
				}

				// Cleared before the completion events, so a handler may start a new refresh.
				_isProjInfoUpdate = false;
				_bInitialFlag = false;

				// タイトルバー文言を【準備完了】に変更
				if (_IsDispError)
				{
					SetStatusLabel("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist");
				}
				else
				{
					SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
				}

				// ProgressBarを非表示にする
				SetStatusProgressEnable(false, 0);

				// ProcessEnded fires before the lock is released; UpdateInfomationCompleted and
				// ReloadProjectorInfomation run after it.
				ProcessEnded(this, EventArgs.Empty);

				// 保守処理ロック解除
				_maintenanceProcessLock.Set();

				// 情報更新完了イベント
				UpdateInfomationCompleted(this, EventArgs.Empty);

				// プロジェクター情報再取得イベントを通知
				ReloadProjectorInfomation();
			}
		}
		#endregion
    }
}
