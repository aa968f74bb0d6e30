/*
 * Runs the long operations of this partial class on background threads: copying flat-panel content
 * files to an output folder, checking each projector's PJLink reachability through a small pool of
 * worker threads, and downloading or sending cloning data. Each public entry method only checks
 * busy flags and starts a background thread. Each thread method then sets its busy flag, updates
 * the status label, the progress bar and the ProcessStarted event inside a try, and undoes these
 * in a finally, so the UI is restored even after an exception; the content-copy and update threads
 * also reset _maintenanceProcessLock at the start and set it again at the end. The update entry
 * methods refuse to start while any of several busy flags is set, and the cloning methods refuse
 * while _isCloningProcess is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Linq;
using System.Net;
using TALTEREL.UserManager;
using TALTEREL.AppCommunicator;
using System.Text.RegularExpressions;
using System.Text;
using BRIROREN.Resource;
using BRIROREN.Proc;
using SyvaLin;

namespace BRIROREN
{
  ////////////////////////////////////////////////////////////////
  /// <summary>
  /// 処理スレッド、リクエスト受信スレッド後の子スレッドの管理クラス
  /// </summary>
  public partial class ClsBRIRORENThread
  {
    /// <summary>
    /// フラットコンテンツファイルコピー
    /// </summary>
    /// <param name="obj"></param>
    private void flatDeviceContentFileCopyThreadMethod(object obj)
    {
      // Thread body for one device's content copy; obj must be an FPDeviceInfo. returnValue stays
      // false unless the copy call returns, so an exception thrown before or inside it leads to
      // the failure message in the finally block.
      bool returnValue = false;

      FPDeviceInfo fpDeviceList = (FPDeviceInfo)obj;

      try
      {

        // While this flag is set, UpdateInformationGeometory and UpdateInformationGeometoryCUK
        // return without starting. The delivering state is set to 1 here and to 2 in the finally,
        // and the maintenance lock is reset here and set there, so each pair must stay matched.
        _isFlatContentProcess = true;
        // フラットコンテンツ配信中
        ClsBRIRORENMisc.SetFPContentsDelivering(1);

        // maintenanceProcessを待機させる
        _maintenanceProcessLock.Reset();

        // タイトルプログレスの説明を変更　(FORM_MAINC).
        SetStatusLabel("StatusLabel_DuringFileCopy");
        // 処理開始.
        ProcessStarted(this, EventArgs.Empty);

        // Starts empty so that, when _BRIRORENDataControl is null, the loop below matches nothing
        // and the copy runs with only the three list files.
        FPContentManagementList contentsList = new FPContentManagementList();

        // コンテンツ一覧を取得
        if (_BRIRORENDataControl != null)
        {
          contentsList = _BRIRORENDataControl.FPContentsInfo.GetContentsListInfo();
        }

        FPContentManagementList copyContentsList = new FPContentManagementList();
        // フラットコンテンツファイル設定
        foreach (FPContentListInfo dlInfo in contentsList)
        {
          // The device's ContentListName is compared with a one-based, two-digit name built from
          // ContentNo: ContentNo 0 gives "Content_01" and ContentNo 11 gives "Content_12". Every
          // content whose name matches is added, keeping the order of the source list.
          string deviceName = string.Format("Content_{0}", (dlInfo.ContentNo + 1).ToString("D2"));
          if (fpDeviceList.ContentListName == deviceName)
          {
            // 取得したコンテンツを積み上げて選んだもののリストを作る
            copyContentsList.Add(dlInfo);
          }
        }

        // _outputName is used as a plain string prefix by the copy, so it has to end with a path
        // separator for the files to land inside that folder.
        returnValue = executeCopyFlatDeviceContent(fpDeviceList, copyContentsList, _outputName);
      }
      finally
      {
        if (returnValue)
        {
          // A true result is still reported with the failure message when _flatContentErrExist is
          // set.
          if (!_flatContentErrExist)
          {
            // ファイルコピー完了.
            SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
            ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Success_CopyContents"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            // ファイルコピーに失敗しました
            SetStatusLabel("StatusLabel_FailedFileCopy");
            ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_CopyContents"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
        else
        {
          // ファイルコピーに失敗しました
          SetStatusLabel("StatusLabel_FailedFileCopy");
          ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_CopyContents"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // 処理終了.
        _isFlatContentProcess = false;

        // フラットコンテンツ配信中終了
        ClsBRIRORENMisc.SetFPContentsDelivering(2);

        _flatDeviceContentFileCopyThread = null;
        //  コールバックの更新
        ProcessEnded(this, EventArgs.Empty);
        // maintenanceProcessの待機を解除
        _maintenanceProcessLock.Set();

      }
    }

    /// <summary>
    /// フラットコンテンツをトランスファーサーバーにコピー
    /// </summary>
    /// <param name="fpContentsList">コンテンツ一覧</param>
    /// <param name="outputname">コピー先</param>
    /// <returns>処理が成功した場合True、失敗した場合false</returns>
    private bool executeCopyFlatContent(FPContentsList fpContentsList, string outputname)
    {
      // 処理成功
      bool isSucceeded = false;

      // プログレスバーの初期設定
      SetStatusProgressEnable(true, fpContentsList.Count + 3);

      // Copies the three list files and then every content file from the local store to
      // outputname, returning true only if all of them were copied. The progress maximum is the
      // content count plus 3, one step per copied file. fpContentsList must hold at least one
      // entry: its first entry alone picks the source subfolder, and that lookup runs outside the
      // try.
      string subDir = string.Empty;
      // All source paths hang off the common application data folder, and the three list files sit
      // in FPContents below it, in the subfolder chosen next.
      string systemPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin");

      // A "Single" entry uses Manual\Single whatever its MasterSlave value; otherwise "Master"
      // uses Manual\Master and every other value falls to Manual\Slave\1.
      if (fpContentsList[0].SingleMulti == "Single")
      {
        subDir = @"Manual\Single";
      }
      else if (fpContentsList[0].MasterSlave == "Master")
      {
        subDir = @"Manual\Master";
      }
      else
      {
        subDir = @"Manual\Slave\1";
      }


      // フラットコンテンツリストファイルパスを作成
      string distDirectry = string.Format(@"{0}\{1}\{2}\{3}\{4}", systemPath, @"Advance Warning\PJMC", "FPContents", subDir, "filelist.dat");
      string distDirectrysenario = string.Format(@"{0}\{1}\{2}\{3}\{4}", systemPath, @"Advance Warning\PJMC", "FPContents", subDir, "scenario.dat");
      string distDirectrylight = string.Format(@"{0}\{1}\{2}\{3}\{4}", systemPath, @"Advance Warning\PJMC", "FPContents", subDir, "lightid.dat");

      // Holds each destination built from the outputname prefix; with a prefix ending in out\ the
      // first copy goes to out\filelist.dat.
      string outputName = string.Empty;

      try
      {
        // フラットリストを転送する
        if (File.Exists(distDirectry) == true)
        {
          outputName = string.Format(@"{0}filelist.dat", outputname);
          // Overwrite is true, so an existing destination file of the same name is replaced
          // instead of raising an exception.
          File.Copy(distDirectry, outputName, true);
          // プログレスバーの更新
          UpdateProgress();
          isSucceeded = true;
        }
        else
        {
          // A missing list file stops the whole copy at once with false; files already copied stay
          // at the destination.
          SetStatusProgressEnable(false, 0);
          return false;
        }
        // フラットリスト(scenario)を転送する
        if (File.Exists(distDirectrysenario) == true)
        {
          outputName = string.Format(@"{0}scenario.dat", outputname);
          File.Copy(distDirectrysenario, outputName, true);
          // プログレスバーの更新
          UpdateProgress();
          isSucceeded = true;
        }
        else
        {
          SetStatusProgressEnable(false, 0);
          return false;
        }
        // フラットリスト(lightid)を転送する
        if (File.Exists(distDirectrylight) == true)
        {
          outputName = string.Format(@"{0}lightid.dat", outputname);
          File.Copy(distDirectrylight, outputName, true);
          // プログレスバーの更新
          UpdateProgress();
          isSucceeded = true;
        }
        else
        {
          SetStatusProgressEnable(false, 0);
          return false;
        }

        // フラットコンテンツリストを読み込む
        foreach (FPContentsFileInfo item in fpContentsList)
        {

          // Content files keep their source file name and only the directory part is replaced by
          // the outputname prefix, so a later item with the same file name as an earlier one
          // overwrites it.
          if (File.Exists(item.FilePath) == true)
          {
            outputName = string.Format(@"{0}{1}", outputname, Path.GetFileName(item.FilePath));
            File.Copy(item.FilePath, outputName, true);
            // プログレスバーの更新
            UpdateProgress();
            isSucceeded = true;
          }
          else
          {
            SetStatusProgressEnable(false, 0);
            return false;
          }
        }
      }
      catch (Exception)
      {
        // Any I/O error, such as a locked destination or a denied path, turns the result false;
        // the finally still stops the progress bar.
        isSucceeded = false;
      }
      finally
      {
        //プログレスバーの停止
        SetStatusProgressEnable(false, 0);
      }
      // Reaching this return without an exception means every file existed and was copied, so
      // isSucceeded is true here.
      return isSucceeded;
    }

    /// <summary>
    /// フラットコンテンツをトランスファーサーバーにコピー
    /// </summary>
    /// <param name="fpDeviceList">フラットパネル機器</param>
    /// <param name="fpContentsList">コンテンツ一覧</param>
    /// <param name="outputname">コピー先</param>
    /// <returns>処理が成功した場合True、失敗した場合false</returns>
    private bool executeCopyFlatDeviceContent(FPDeviceInfo fpDeviceList, FPContentManagementList fpContentsList, string outputname)
    {
      // 処理成功
      bool isSucceeded = false;

      // プログレスバーの初期設定
      // 同期はfilelist.dat, scenario.dat, lightid.datの3ファイル
      SetStatusProgressEnable(true, fpContentsList.Count + 3);

      // Per-device variant: the source folder is Manual\ followed by the device's DeviceIP text,
      // old list files at the destination are deleted first, filelist.dat is the only list file
      // that must exist, and content files are written with lower-case names. The progress maximum
      // is the content count plus 3. Returns true when filelist.dat and every content file are
      // copied without an exception.
      string subDir = string.Empty;
      string systemPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin");

      // 手動
      subDir = string.Format(@"Manual\{0}", fpDeviceList.DeviceIP);

      // フラットコンテンツリストファイルパスを作成
      string distDirectry = string.Format(@"{0}\{1}\{2}\{3}\{4}", systemPath, @"Advance Warning\PJMC", "FPContents", subDir, "filelist.dat");
      string distDirectrysenario = string.Format(@"{0}\{1}\{2}\{3}\{4}", systemPath, @"Advance Warning\PJMC", "FPContents", subDir, "scenario.dat");
      string distDirectrylight = string.Format(@"{0}\{1}\{2}\{3}\{4}", systemPath, @"Advance Warning\PJMC", "FPContents", subDir, "lightid.dat");

      string outputName = string.Empty;

      try
      {

        // 古いファイルを削除する
        string deleteFile = string.Empty;
        // Deleting the three list files before copying means a skipped scenario.dat or lightid.dat
        // leaves no copy from an earlier run at the destination.
        deleteFile = string.Format(@"{0}filelist.dat", outputname);
        if (File.Exists(deleteFile) == true)
        {
          File.Delete(deleteFile);
        }
        deleteFile = string.Format(@"{0}scenario.dat", outputname);
        if (File.Exists(deleteFile) == true)
        {
          File.Delete(deleteFile);
        }
        deleteFile = string.Format(@"{0}lightid.dat", outputname);
        if (File.Exists(deleteFile) == true)
        {
          File.Delete(deleteFile);
        }

        // フラットリストを転送する
        if (File.Exists(distDirectry) == true)
        {
          outputName = string.Format(@"{0}filelist.dat", outputname);
          File.Copy(distDirectry, outputName, true);
          // プログレスバーの更新
          UpdateProgress();
          isSucceeded = true;
        }
        else
        {
          // filelist.dat is required; when it is missing nothing is copied, and the old list files
          // have already been deleted.
          SetStatusProgressEnable(false, 0);
          return false;
        }
        // フラットリスト(scenario)を転送する
        if (File.Exists(distDirectrysenario) == true)
        {
          // Unlike executeCopyFlatContent, a missing scenario.dat or lightid.dat is skipped here
          // without failing the copy.
          outputName = string.Format(@"{0}scenario.dat", outputname);
          File.Copy(distDirectrysenario, outputName, true);
          // プログレスバーの更新
          UpdateProgress();
          isSucceeded = true;
        }
        // フラットリスト(lightid)を転送する
        if (File.Exists(distDirectrylight) == true)
        {
          outputName = string.Format(@"{0}lightid.dat", outputname);
          File.Copy(distDirectrylight, outputName, true);
          // プログレスバーの更新
          UpdateProgress();
          isSucceeded = true;
        }

        // フラットコンテンツリストを読み込む
        foreach (FPContentListInfo item in fpContentsList)
        {

          // A missing content file ends the copy with false, after the list files have already
          // been written.
          if (File.Exists(item.FilePath) == true)
          {
            // ToLower makes the destination name lower case, so a source file Movie01.MP4 is
            // written as movie01.mp4; content files left at the destination from earlier runs are
            // not deleted.
            outputName = string.Format(@"{0}{1}", outputname, Path.GetFileName(item.FilePath).ToLower());
            File.Copy(item.FilePath, outputName, true);
            // プログレスバーの更新
            UpdateProgress();
            isSucceeded = true;
          }
          else
          {
            SetStatusProgressEnable(false, 0);
            return false;
          }
        }
      }
      catch (Exception)
      {
        // Exceptions from deleting or copying make the result false, and the finally still stops
        // the progress bar.
        isSucceeded = false;
      }
      finally
      {
        //プログレスバーの停止
        SetStatusProgressEnable(false, 0);
      }
      // With an empty content list the result is true as soon as filelist.dat has been copied.
      return isSucceeded;
    }

    /// <summary>
    /// 機器情報更新 (Geometory Controlの機器から情報を取得する)
    /// </summary>
    /// <param name="targetList">プロジェクター情報(表示順に含まれる)</param>
    public void UpdateInformationGeometory(List<ClsProjectorInfo> targetList)
    {
      // 機器情報更新処理スレッドの実行
      // 対象なし
      if (targetList.Count == 0)
      {
        // Starts the reachability check of targetList on a background thread unless there is
        // nothing to check or another operation is running. Each guard returns silently, so the
        // caller gets no signal that the request was dropped.
        return;
      }

      // スケジュール実行中の場合は処理をキャンセル
      if (_isScheduleExecute)
      {
        return;
      }

      //明るさモード自動切替処理中の場合は処理をキャンセル
      if (_isBrightnessControl)
      {
        return;
      }

      //映像配信処理中の場合は処理をキャンセル
      if (_isImageDist)
      {
        return;
      }

      // 消費電力モニタ処理中の場合は処理をキャンセル
      if (_isElectricPowerMonitor)
      {
        return;
      }

      // Signage処理中の場合は処理をキャンセル
      if (_isSignageProcess)
      {
        return;
      }

      // Flatcontent処理中の場合は処理をキャンセル
      if (_isFlatContentProcess)
      {
        return;
      }

      // 機器情報更新実行中でなければ実行
      if (!_isGEODeviceInfoUpdate)
      {
        // _isGEODeviceInfoUpdate is set by the started thread itself, not here.
        _UpdateDeviceInfoGEOControlThread = new Thread(new ParameterizedThreadStart(UpdateDeviceInfoGEOControlThread));
        // As a background thread it does not keep the process alive when the application exits.
        _UpdateDeviceInfoGEOControlThread.IsBackground = true;
        _UpdateDeviceInfoGEOControlThread.Start(targetList);
      }

    }

    /// <summary>
    /// 機器情報更新処理 (Geometory Controlの機器から情報を取得する)
    /// </summary>
    /// <param name="objParam"></param>
    private void UpdateDeviceInfoGEOControlThread(Object objParam)
    {
      // プロジェクター情報リスト
      List<ClsProjectorInfo> _lstProjInfo = (List<ClsProjectorInfo>)objParam;

      // Wraps the pooled check with the shared start and end steps; the finally runs even if the
      // core throws or is canceled. _UpdateThreadList is cleared before the core refills it, and
      // the progress bar gets one step per projector, matching the single UpdateProgress call each
      // worker makes.
      try
      {
        // maintenanceProcessを待機させる
        _maintenanceProcessLock.Reset();

        _isGEODeviceInfoUpdate = true;

        // タイトルプログレスの説明を変更　(FORM_MAINC).
        SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");
        // 処理開始
        ProcessStarted(this, EventArgs.Empty);

        // スレッドリストをクリアする
        _UpdateThreadList.Clear();

        // プログレスバーの初期設定
        SetStatusProgressEnable(true, _lstProjInfo.Count);

        // 機器情報更新
        updateInfoGEOControlThreadCore(_lstProjInfo);
      }
      finally
      {
        // ModelInfo is saved only when it reports changes. The rest of the finally then picks the
        // status text from _IsDispError, stops the progress bar, raises ProcessEnded, sets
        // _maintenanceProcessLock, and only after that raises UpdateGEODeviceInfomationCompleted
        // and reloads projector information.
        if (_BRIRORENDataControl.ModelInfo.IsDirty)
        {
          _BRIRORENDataControl.ModelInfo.SaveXml();
        }
        // 機器情報更新終了
        _isGEODeviceInfoUpdate = false;

        // 機器情報更新エラー表示がされていたら
        if (_IsDispError)
        {
          // "到達不可のプロジェクターあり"表示
          SetStatusLabel("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist");
        }
        else
        {
          // "準備完了"
          SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
        }

        //プログレスバーの停止
        SetStatusProgressEnable(false, 0);
        // 処理終了
        ProcessEnded(this, EventArgs.Empty);

        // maintenanceProcessの待機を解除
        _maintenanceProcessLock.Set();

        // 機器情報更新完了
        UpdateGEODeviceInfomationCompleted(this, EventArgs.Empty);

        // 機器情報の再設定
        ReloadProjectorInfomation();
      }
    }

    /// <summary>
    /// 同時接続対応
    /// </summary>
    /// <add>PJ-Link対応</add>
    ///  
    /// <param name="targetlist"></param>
    private void updateInfoGEOControlThreadCore(List<ClsProjectorInfo> targetlist)
    {
      // Checks each target on its own worker thread, with at most threadCount running at once, and
      // returns only after every started worker has ended. _UpdateThreadList holds one
      // ClsUpdateThreadInfo slot per concurrent worker; a slot is free when its thread is null or
      // no longer alive.
      int threadCount;

      try
      {
        //同時実行スレッド数取得
        threadCount = int.Parse(ClsAppConfig.ProjectorControlThreadCount);

        // The configured count must parse as an int from 1 to 128; "0", "200" or a non-number all
        // fall back to one worker, so the checks then run one after another.
        if ((threadCount <= 0) || (threadCount > 128))
        {
          //同時に実行可能台数[1]
          threadCount = 1;
        }
      }
      catch
      {
        //同時に実行可能台数[1]
        threadCount = 1;
      }

      //プロジェクタ数の方が少ない場合は、プロジェクタ数分のリストを作成する
      int maxThreadCount = (targetlist.Count < threadCount) ? targetlist.Count : threadCount;

      //プロジェクタ数分のリストを作成
      for (int nIdx = 0; nIdx < maxThreadCount; nIdx++)
      {
        // maxThreadCount is the smaller of the target count and threadCount: 3 targets with a
        // setting of 8 give 3 slots, and 20 targets with 8 give 8.
        ClsUpdateThreadInfo updateThreadInfo = new ClsUpdateThreadInfo();
        _UpdateThreadList.Add(updateThreadInfo);
      }

      //　ターゲットリストをカウントして
      for (int nIdx = 0; nIdx < targetlist.Count; nIdx++)
      {
        // For each target, the slots are scanned from index 0 and the first free one is taken; if
        // none is free the loop sleeps LOOP_WAIT and scans again. With 2 slots and 5 targets,
        // targets 1 and 2 start at once and target 3 waits until either worker ends.
        int threadIdx = -1;

        // 空きスレッドが見つかるまで待機
        while (true)
        {
          // Canceled is checked before every scan, so a cancel ends the wait without a slot, and
          // the check below then stops the outer loop from starting new workers.
          if (Canceled) break;

          //スレッド毎にスレッドの参照可否を確認する
          for (int nThreadIdx = 0; nThreadIdx < maxThreadCount; nThreadIdx++)
          {

            // スレッドの用意がされていない
            if (_UpdateThreadList[nThreadIdx].UpdateInfoThread == null)
            {
              threadIdx = nThreadIdx;
              break;
            }

            // スレッドが停止している (NULLをセット)
            // ※ 別スレッドが停止している場合でもNULLをセットするのでBothに注意すること
            if (_UpdateThreadList[nThreadIdx].UpdateInfoThread.IsAlive == false)
            {
              // The finished thread is dropped from its slot so the slot can take the next target.
              _UpdateThreadList[nThreadIdx].UpdateInfoThread = null;
              threadIdx = nThreadIdx;
              break;
            }
          }

          // スレッド割り当てできている場合はBREAK
          if (threadIdx != -1) break;
          Thread.Sleep(LOOP_WAIT);
        }

        // キャンセル中
        if (Canceled)
        {
          // Workers already running are not stopped; the join loop below still waits for them.
          break;
        }

        // プロジェクター情報を設定
        _UpdateThreadList[threadIdx].ProjInfo = targetlist[nIdx];

        // スレッドを起動する
        _UpdateThreadList[threadIdx].UpdateInfoThread = new Thread(new ParameterizedThreadStart(updateGEODeviceInformationThread));
        // The worker receives the whole slot object and reads ProjInfo from it, so ProjInfo has to
        // be set before Start.
        _UpdateThreadList[threadIdx].UpdateInfoThread.IsBackground = true;
        _UpdateThreadList[threadIdx].UpdateInfoThread.Start(_UpdateThreadList[threadIdx]);
      }

      //　リストに格納されているスレッドを参照し、スレッドが終了するまで待機する
      try
      {
        // Joins each slot's thread in index order and skips slots whose thread was never started
        // or already cleared. Exceptions while joining are swallowed and do not reach the caller's
        // finally.
        for (int nThreadIdx = 0; nThreadIdx < maxThreadCount; nThreadIdx++)
        {
          if (_UpdateThreadList[nThreadIdx].UpdateInfoThread != null)
          {
            _UpdateThreadList[nThreadIdx].UpdateInfoThread.Join();
            _UpdateThreadList[nThreadIdx].UpdateInfoThread = null;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Worker body for one slot: asks _BRIRORENCommand.CheckConnectPJLink about the slot's
    /// projector, maps 0 to OK and any other value to NETWORK_ERROR, and copies that status to each
    /// entry in the data control's projector list whose IPAddressStr matches, so entries sharing an
    /// address all get the same status. UpdateProgress then advances the bar by one step for this
    /// projector.
    /// </summary>
    private void updateGEODeviceInformationThread(Object objParam)
    {
      // スレッド情報の取得
      ClsProjectorInfo _ProjInfo = ((ClsUpdateThreadInfo)objParam).ProjInfo;
      // プロジェクター名
      String projName = _ProjInfo.Name;
      // 通信エラー情報
      string errorInfo = _ProjInfo.ErrorInfo;
      // プロジェクターの情報ステータス
      EnuInfoStatus infoStatus = _ProjInfo.InfoStatus;
      // 変更対象のプロジェクタリスト
      List<ClsProjectorInfo> _ChangeProInfoList = new List<ClsProjectorInfo>();

      // PING接続確認の後PJLink接続で本登録プロジェクタの情報を取る
      if (_BRIRORENCommand.CheckConnectPJLink(_ProjInfo, true) == 0)
      {
        _ProjInfo.InfoStatus = EnuInfoStatus.OK;
      }
      else
      {
        _ProjInfo.InfoStatus = EnuInfoStatus.NETWORK_ERROR;
      }

      // プロジェクター一覧に戻す
      foreach (ClsProjectorInfo projInfo in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
      {
        if (_ProjInfo.IPAddressStr == projInfo.IPAddressStr)
        {
          projInfo.InfoStatus = _ProjInfo.InfoStatus;
        }
      }
      // プロジェクター情報機器確認のEVENT
      UpdateProgress();

    }

    // CUK用処理を追加 Start 20250107

    /// <summary>
    /// 機器情報更新（CUK用） (Geometory Controlの機器から情報を取得する)
    /// </summary>
    /// <param name="targetList">プロジェクター情報(表示順に含まれる)</param>
    public void UpdateInformationGeometoryCUK(List<ClsProjectorInfo> targetList)
    {
      // 機器情報更新処理スレッドの実行
      // 対象なし
      if (targetList.Count == 0)
      {
        // Same guards and launch as UpdateInformationGeometory, but the thread runs the CUK
        // variant. It shares the _UpdateDeviceInfoGEOControlThread field and the
        // _isGEODeviceInfoUpdate flag with the non-CUK path, so a CUK request is dropped while a
        // non-CUK update is marked running, and the reverse.
        return;
      }

      // スケジュール実行中の場合は処理をキャンセル
      if (_isScheduleExecute)
      {
        return;
      }

      //明るさモード自動切替処理中の場合は処理をキャンセル
      if (_isBrightnessControl)
      {
        return;
      }

      //映像配信処理中の場合は処理をキャンセル
      if (_isImageDist)
      {
        return;
      }

      // 消費電力モニタ処理中の場合は処理をキャンセル
      if (_isElectricPowerMonitor)
      {
        return;
      }

      // Signage処理中の場合は処理をキャンセル
      if (_isSignageProcess)
      {
        return;
      }

      // Flatcontent処理中の場合は処理をキャンセル
      if (_isFlatContentProcess)
      {
        return;
      }

      // 機器情報更新実行中でなければ実行
      if (!_isGEODeviceInfoUpdate)
      {
        _UpdateDeviceInfoGEOControlThread = new Thread(new ParameterizedThreadStart(UpdateDeviceInfoGEOCUKControlThread));
        _UpdateDeviceInfoGEOControlThread.IsBackground = true;
        _UpdateDeviceInfoGEOControlThread.Start(targetList);
      }

    }

    /// <summary>
    /// 機器情報更新（CUK用）処理 (Geometory Controlの機器から情報を取得する)
    /// </summary>
    /// <param name="objParam"></param>
    private void UpdateDeviceInfoGEOCUKControlThread(Object objParam)
    {
      // プロジェクター情報リスト
      List<ClsProjectorInfo> _lstProjInfo = (List<ClsProjectorInfo>)objParam;

      // Same start and end steps as UpdateDeviceInfoGEOControlThread; the only difference is that
      // the end raises UpdateGEOCUKDeviceInfomationCompleted.
      try
      {
        // maintenanceProcessを待機させる
        _maintenanceProcessLock.Reset();

        _isGEODeviceInfoUpdate = true;

        // タイトルプログレスの説明を変更　(FORM_MAINC).
        SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");
        // 処理開始
        ProcessStarted(this, EventArgs.Empty);

        // スレッドリストをクリアする
        _UpdateThreadList.Clear();

        // プログレスバーの初期設定
        SetStatusProgressEnable(true, _lstProjInfo.Count);

        // 機器情報更新
        updateInfoGEOCUKControlThreadCore(_lstProjInfo);
      }
      finally
      {
        if (_BRIRORENDataControl.ModelInfo.IsDirty)
        {
          _BRIRORENDataControl.ModelInfo.SaveXml();
        }
        // 機器情報更新終了
        _isGEODeviceInfoUpdate = false;

        // 機器情報更新エラー表示がされていたら
        if (_IsDispError)
        {
          // "到達不可のプロジェクターあり"表示
          SetStatusLabel("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist");
        }
        else
        {
          // "準備完了"
          SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
        }

        //プログレスバーの停止
        SetStatusProgressEnable(false, 0);
        // 処理終了
        ProcessEnded(this, EventArgs.Empty);

        // maintenanceProcessの待機を解除
        _maintenanceProcessLock.Set();

        // 機器情報更新完了
        UpdateGEOCUKDeviceInfomationCompleted(this, EventArgs.Empty);

        // 機器情報の再設定
        ReloadProjectorInfomation();
      }
    }


    /// <summary>
    /// 機器情報更新（CUK用）同時接続対応
    /// </summary>
    /// <add>PJ-Link対応</add>
    ///  
    /// <param name="targetlist"></param>
    private void updateInfoGEOCUKControlThreadCore(List<ClsProjectorInfo> targetlist)
    {
      // Same pooled scheme as updateInfoGEOControlThreadCore, including the 1 to 128 limit and the
      // fallback to one worker, but each worker runs updateGEOCUKDeviceInformationThread.
      int threadCount;

      try
      {
        //同時実行スレッド数取得
        threadCount = int.Parse(ClsAppConfig.ProjectorControlThreadCount);

        if ((threadCount <= 0) || (threadCount > 128))
        {
          //同時に実行可能台数[1]
          threadCount = 1;
        }
      }
      catch
      {
        //同時に実行可能台数[1]
        threadCount = 1;
      }

      //プロジェクタ数の方が少ない場合は、プロジェクタ数分のリストを作成する
      int maxThreadCount = (targetlist.Count < threadCount) ? targetlist.Count : threadCount;

      //プロジェクタ数分のリストを作成
      for (int nIdx = 0; nIdx < maxThreadCount; nIdx++)
      {
        ClsUpdateThreadInfo updateThreadInfo = new ClsUpdateThreadInfo();
        _UpdateThreadList.Add(updateThreadInfo);
      }

      //　ターゲットリストをカウントして
      for (int nIdx = 0; nIdx < targetlist.Count; nIdx++)
      {
        int threadIdx = -1;

        // 空きスレッドが見つかるまで待機
        while (true)
        {
          if (Canceled) break;

          //スレッド毎にスレッドの参照可否を確認する
          for (int nThreadIdx = 0; nThreadIdx < maxThreadCount; nThreadIdx++)
          {

            // スレッドの用意がされていない
            if (_UpdateThreadList[nThreadIdx].UpdateInfoThread == null)
            {
              threadIdx = nThreadIdx;
              break;
            }

            // スレッドが停止している (NULLをセット)
            // ※ 別スレッドが停止している場合でもNULLをセットするのでBothに注意すること
            if (_UpdateThreadList[nThreadIdx].UpdateInfoThread.IsAlive == false)
            {
              _UpdateThreadList[nThreadIdx].UpdateInfoThread = null;
              threadIdx = nThreadIdx;
              break;
            }
          }

          // スレッド割り当てできている場合はBREAK
          if (threadIdx != -1) break;
          Thread.Sleep(LOOP_WAIT);
        }

        // キャンセル中
        if (Canceled)
        {
          break;
        }

        // プロジェクター情報を設定
        _UpdateThreadList[threadIdx].ProjInfo = targetlist[nIdx];

        // スレッドを起動する
        _UpdateThreadList[threadIdx].UpdateInfoThread = new Thread(new ParameterizedThreadStart(updateGEOCUKDeviceInformationThread));
        _UpdateThreadList[threadIdx].UpdateInfoThread.IsBackground = true;
        _UpdateThreadList[threadIdx].UpdateInfoThread.Start(_UpdateThreadList[threadIdx]);
      }

      //　リストに格納されているスレッドを参照し、スレッドが終了するまで待機する
      try
      {
        for (int nThreadIdx = 0; nThreadIdx < maxThreadCount; nThreadIdx++)
        {
          if (_UpdateThreadList[nThreadIdx].UpdateInfoThread != null)
          {
            _UpdateThreadList[nThreadIdx].UpdateInfoThread.Join();
            _UpdateThreadList[nThreadIdx].UpdateInfoThread = null;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Same check as updateGEODeviceInformationThread: 0 from CheckConnectPJLink means OK and
    /// anything else NETWORK_ERROR; the status is copied to every projector-list entry with the
    /// same IPAddressStr, followed by one progress step.
    /// </summary>
    private void updateGEOCUKDeviceInformationThread(Object objParam)
    {
      // スレッド情報の取得
      ClsProjectorInfo _ProjInfo = ((ClsUpdateThreadInfo)objParam).ProjInfo;
      // プロジェクター名
      String projName = _ProjInfo.Name;
      // 通信エラー情報
      string errorInfo = _ProjInfo.ErrorInfo;
      // プロジェクターの情報ステータス
      EnuInfoStatus infoStatus = _ProjInfo.InfoStatus;
      // 変更対象のプロジェクタリスト
      List<ClsProjectorInfo> _ChangeProInfoList = new List<ClsProjectorInfo>();

      // PING接続確認の後PJLink接続で本登録プロジェクタの情報を取る
      if (_BRIRORENCommand.CheckConnectPJLink(_ProjInfo, true) == 0)
      {
        _ProjInfo.InfoStatus = EnuInfoStatus.OK;
      }
      else
      {
        _ProjInfo.InfoStatus = EnuInfoStatus.NETWORK_ERROR;
      }

      // プロジェクター一覧に戻す
      foreach (ClsProjectorInfo projInfo in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
      {
        if (_ProjInfo.IPAddressStr == projInfo.IPAddressStr)
        {
          projInfo.InfoStatus = _ProjInfo.InfoStatus;
        }
      }
      // プロジェクター情報機器確認のEVENT
      UpdateProgress();

    }

    // CUK用処理を追加 End 20250107

    // クローニングデータ取得ST
    #region クローニングデータ取得

    // クローニングデータ取得設定情報
    public void GetCloningDataInfo(string saveFilePath)
    {
      // 対象なし
      if (_lstCloningTargetProjInfo.Count == 0)
      {
        // Starts the cloning-data download into saveFilePath for the current
        // _lstCloningTargetProjInfo, unless the list is empty or a cloning operation is marked
        // running. The thread contacts only the first projector of the list.
        return;
      }

      // クローニングデータ処理中場合は処理をキャンセル
      if (!_isCloningProcess)
      {
        // クローニング情報
        CloningData _CloningData = new CloningData();
        _CloningData.LstPJInfo = _lstCloningTargetProjInfo;
        _CloningData.FilePath = saveFilePath;

        _getCloningDataInfoThread = new Thread(new ParameterizedThreadStart(GetCloningDataInfoThread));
        _getCloningDataInfoThread.IsBackground = true;
        _getCloningDataInfoThread.Start(_CloningData);
      }
    }

    // クローニング設定情報
    public void SetCloningDataInfo(string[] cloningFilePath)
    {
      // 対象なし
      if (_lstCloningTargetProjInfo.Count == 0)
      {
        // Starts sending cloning data from cloningFilePath to the target projectors on a
        // background thread, under the same empty-list and busy checks as GetCloningDataInfo.
        return;
      }

      // クローニングデータ処理中場合は処理をキャンセル
      if (!_isCloningProcess)
      {
        // ProjInfos is taken with ToArray, so later changes to _lstCloningTargetProjInfo do not
        // change which projectors this run targets.
        CloningExecuteData _CExecuteData = new CloningExecuteData();

        // プロジェクタデータ.
        _CExecuteData.ProjInfos = _lstCloningTargetProjInfo.ToArray();

        // ファイルパス
        _CExecuteData.DataFilePath = cloningFilePath;

        // クローニング
        _setCloningDataInfoThread = new Thread(new ParameterizedThreadStart(SetCloningDataInfoThread));
        _setCloningDataInfoThread.IsBackground = true;
        _setCloningDataInfoThread.Start(_CExecuteData);

      }
    }

    /// <summary>
    /// クローニング情報取得
    /// </summary>
    /// <param name="obj"></param>
    private void GetCloningDataInfoThread(Object obj)
    {
      // スレッド情報の取得
      CloningData cloningData = (CloningData)obj;

      // 処理結果
      bool _result = false;

      // クローニングデータ処理中場合は処理をキャンセル
      if (_isCloningProcess)
      {
        // Downloads the file list page from the first target projector, then each listed file.
        // Returning here, before the try, skips the finally, so no message is shown and the
        // running state is left unchanged.
        return;
      }

      // サービスのプロジェクター情報更新を停止 事前処理
      PJAWServiceSender.StopUpdateProjectorInfo();
      bool pjInfoStuats = false;
      string delayTime = string.Empty;
      // The service's projector-info updating is stopped first, then DelayUpdateProjectorInfo is
      // called with 0 to read back a delay time. A non-empty result marks a delay as active; the
      // call is then repeated with 5, and the finally uses the saved time to set it again.
      PJAWServiceSender.DelayUpdateProjectorInfo(0, out delayTime);
      if ( delayTime != string.Empty )
      {
        pjInfoStuats = true;
        DateTime _delayTime = DateTime.Parse(delayTime);
        string dummy = string.Empty;
        PJAWServiceSender.DelayUpdateProjectorInfo(5, out dummy);
      }

      try
      {
        // クローニングデータ処理中
        _isCloningProcess = true;

        // ["クローニング情報取得開始しています"表示(FORM_MAINC)]
        SetStatusLabel("FrmBRIRORENMain.StatusLabel_GetCloningProjInfo");

        //プロジェクターに接続し、ファイルリストを取得
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.Format(CLONINGDATA_GETLIST_FORMAT, cloningData.LstPJInfo[0].IPAddress.ToString()));
        // Every request uses the first projector's address, user and password, with
        // CLONINGDATA_DEFAULT_TIME_OUT as its timeout.
        request.Credentials = new NetworkCredential(cloningData.LstPJInfo[0].User, cloningData.LstPJInfo[0].Password);
        request.Timeout = CLONINGDATA_DEFAULT_TIME_OUT;

        // The whole list page is read as UTF-8 text and only the first title and body elements are
        // used. Without RegexOptions.Singleline the dot does not cross line breaks, so each
        // element must open and close on one line to be found.
        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        using (Stream stream = response.GetResponseStream())
        using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
        {
          // titleタグ取得用正規表現オブジェクト
          Regex tit = new Regex("<title.*?>(?<text>.*?)</title>", RegexOptions.IgnoreCase);
          // bodyタグ取得用正規表現オブジェクト
          Regex body = new Regex("<body.*?>(?<text>.*?)</body>", RegexOptions.IgnoreCase);

          //1行全部読込み
          string s = sr.ReadToEnd();

          // 1行のすべてのtitleタグを取得
          string str_tit = tit.Match(s).Value;

          // 1行のすべてのbodyタグを取得
          string str_body = body.Match(s).Value;

          // title内の<title></title>タグを削除してtitle内の文字を取得
          string tag = "<title>";
          string endtag = "</title>";
          // The tag text is cut off by the fixed lengths of "<title>" and "</title>", so
          // "<title>List</title>" gives "List". If no title is found, Value is empty and Substring
          // throws, which the catch reports as a failure.
          string param_tit = str_tit.Substring(tag.Length, str_tit.Length - (tag.Length + endtag.Length));

          // body内の<body></body>タグを削除してbody内の文字を取得
          tag = "<body>";
          endtag = "</body>";
          // The body uses the same fixed-length cut, so "<body>a<br>b</body>" gives "a<br>b".
          string param_body = str_body.Substring(tag.Length, str_body.Length - (tag.Length + endtag.Length));

          // 指定文字列<br> or <BR>で切り出した配列にいれる ※<br>,<BR>の指定はHTML内に含まれるものを 著名前提で動作確認している
          var delimiter = "<br>";
          // The separator is "<br>" if that exact text appears in the body, otherwise "<BR>"; a
          // body mixing both is split only on the lower-case form.
          if (str_body.IndexOf(delimiter) < 0)
          {
            delimiter = "<BR>";
          }
          // StringSplitOptions.None keeps empty parts, and the loop below stops at the first empty
          // one: "a<br>b<br>" splits to "a", "b" and "", which yields the two names a and b.
          var result = param_body.Split(new string[] { delimiter }, StringSplitOptions.None);

          if (result.Length > 0)
          {
            // 切り出した文字列数により処理

            // ファイル数を確認
            List<string> dl_filelist = new List<string>();
            for (int i = 0; i < result.Length; i++)
            {
              if (result[i] == string.Empty)
                break;
              dl_filelist.Add(result[i]);
            }

            for (int i = 0; i < dl_filelist.Count; i++)
            {
              // Every file is written to the same FilePath, so each download replaces the previous
              // one there; only the per-entry copies made below are kept separately.
              string fileName = cloningData.FilePath;

              //ファイルを取得
              request = (HttpWebRequest)WebRequest.Create(string.Format(CLONINGDATA_GETFILE_FORMAT, cloningData.LstPJInfo[0].IPAddress.ToString(), dl_filelist[i].Substring(7, dl_filelist[i].Length - 7)));
              // The file request passes each entry without its first seven characters as the
              // second format argument; an entry shorter than seven characters makes Substring
              // throw, and the whole download is reported as failed.
              request.Credentials = new NetworkCredential(cloningData.LstPJInfo[0].User, cloningData.LstPJInfo[0].Password);
              request.Timeout = CLONINGDATA_DEFAULT_TIME_OUT;

              // Each file is fetched with a fresh request carrying the same credentials and
              // timeout, one at a time, while the list response is still open.
              using (HttpWebResponse response_saveData = (HttpWebResponse)request.GetResponse())
              using (Stream responseStream = response_saveData.GetResponseStream())
              using (BinaryReader sr_saveData = new BinaryReader(responseStream))
              {
                // At most CLONING_DATA_MAXSIZE bytes are read from the response; anything beyond
                // that is not written.
                byte[] b = sr_saveData.ReadBytes(CLONING_DATA_MAXSIZE);

                // This local time, taken after the download rather than read from the projector,
                // becomes the creation time of both files below.
                DateTime _dtRemoteFileDateTime = DateTime.Now;

                // クローンファイル生成
                using (BinaryWriter bw = new BinaryWriter(File.Open(fileName, FileMode.Create)))
                {
                  // FileMode.Create truncates an existing file first, and the bytes are then
                  // written one at a time.
                  for (int ii = 0; ii < b.Length; ii++)
                  {
                    bw.Write(b[ii]);
                  }

                  // ファイルクローズ
                  if (bw != null)
                  {
                    // The writer is closed before the file is copied, so the copy below sees the
                    // complete written content.
                    bw.Close();
                  }

                  // ファイル名から 再生 保存 分割
                  string[] _DataFileName = dl_filelist[i].Split(':');

                  // UTF8 Deco等 全データ保存 「Name」が含まれる
                  if ((_DataFileName.Length == 2))
                  {
                    // _save/ ディレクトリ生成
                    string tmpPath = Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName);

                    // An entry reaches here only when splitting it on ':' gives exactly two parts.
                    // tmpPath is the save file's path without its extension, so a save file
                    // data\clone.bin gives the folder data\clone, which is created when missing.
                    if (!Directory.Exists(tmpPath))
                    {
                      Directory.CreateDirectory(tmpPath);
                    }


                    // 再生/無信号をローカル保存データに再現
                    string execData = Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName) + "\\" + _DataFileName[1];
                    string execBaseDir = Path.GetFullPath(tmpPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    // The full path of the copy must start with that folder plus a separator,
                    // compared without case. A second part such as ..\x resolves outside the
                    // folder, throws InvalidDataException, and the catch reports the whole
                    // download as failed.
                    if (!Path.GetFullPath(execData).StartsWith(execBaseDir, StringComparison.OrdinalIgnoreCase))
                    {
                      throw new InvalidDataException();
                    }
                    // The copy is named after the part after the colon and overwrites any earlier
                    // file of that name.
                    File.Copy(fileName, execData, true);

                    // ファイル作成日時を設定
                    File.SetCreationTime(fileName, _dtRemoteFileDateTime);
                    File.SetCreationTime(execData, _dtRemoteFileDateTime);
                  }

                  // _result becomes true once any one file has been written and stays true for the
                  // rest of the loop; an empty list page leaves it false.
                  _result = true;
                }
              }
            }
          }
          else
          {
            _result = false;
          }
        }
        // The return inside the try still runs the finally, which shows the result message.
        return;
      }
      catch (Exception)
      {
        // Any network, parse or file error ends the download here with a failure message; files
        // already written stay on disk.
        _result = false;
        return;
      }
      finally
      {
        // The delay is set again only when one was active before the download. A remaining time
        // under one minute, or a time already past, gives 1; otherwise the remaining minutes are
        // used, so 1 h 20 min remaining gives 20 + 60 = 80 and 45 min gives 45.
        if (pjInfoStuats)
        {
          DateTime _delayTime = DateTime.Parse(delayTime);

          // 経過時間確認
          if (_delayTime.CompareTo(DateTime.Now) > 0)
          {
            TimeSpan spDelayTime = _delayTime.Subtract(DateTime.Now);
            if (spDelayTime.TotalMinutes < 1)
            {
              PJAWServiceSender.DelayUpdateProjectorInfo(1, out delayTime);
            }
            else
            {
              PJAWServiceSender.DelayUpdateProjectorInfo((spDelayTime.Hours > 0 ? spDelayTime.Minutes + 60 : spDelayTime.Minutes), out delayTime);
            }
          }
          else
          {
            PJAWServiceSender.DelayUpdateProjectorInfo(1, out delayTime);
          }
        }

        // The status returns to ready whatever the outcome, and _isCloningProcess is cleared
        // before the message is shown.
        SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
        _isCloningProcess = false;

        if (_result)
        {
          ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Success_SaveCloningData"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_SaveCloningData"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
    #endregion

    // クローニングデータ取得ED

    // クローニングデータ設定ST
    #region クローニングデータ設定

    private void SetCloningDataInfoThread(Object obj)
    {
      // スレッド情報の取得
      CloningExecuteData cloningExecuteData = (CloningExecuteData)obj;

      // [処理結果]
      bool _result = false;

      // クローニングデータ処理中場合は処理をキャンセル
      if (_isCloningProcess)
      {
        // Sends cloning data to the selected projectors through _cloningExecutor. Returning here
        // happens before ProcessStarted, so no end event or message follows.
        return;
      }

      // ProcessEnded in the finally below is paired with this call.
      ProcessStarted(this, EventArgs.Empty);

      // "クローニング情報設定中"表示(FORM_MAINC).
      SetStatusLabel("StatusLabel_DuringSendCloningData");

        // サービスのプロジェクター情報更新を停止 事前処理
      PJAWServiceSender.StopUpdateProjectorInfo();
      // The service's projector-info updating is paused the same way as in
      // GetCloningDataInfoThread, before _isCloningProcess is set.
      bool pjInfoStuats = false;
      string delayTime = string.Empty;
      PJAWServiceSender.DelayUpdateProjectorInfo(0, out delayTime);
      if ( delayTime != string.Empty )
      {
        pjInfoStuats = true;
        DateTime _delayTime = DateTime.Parse(delayTime);
        string dummy = string.Empty;
        PJAWServiceSender.DelayUpdateProjectorInfo(5, out dummy);
      }

      // _isCloningProcess is set first, so busy checks see it for the rest of the run. The
      // progress bar is sized to the projector count and advanced once before Execute. Exceptions
      // from the executor are swallowed and leave _result false, which shows the failure message.
      try
      {
        // クローニングデータ処理中
        _isCloningProcess = true;

        // プログレスバーの初期設定
        SetStatusProgressEnable(true, cloningExecuteData.ProjInfos.Length);

        // フォームハンドル設定
        _cloningExecutor.SetFormHandle(_mainForm);

        // プログレスバー 更新
        UpdateProgress();

        // クローン設定実行
        _result = _cloningExecutor.Execute(cloningExecuteData);
      }
      catch
      {
      }
      finally
      {
        // The service's delay is set again the same way as in GetCloningDataInfoThread; for
        // example, 30 seconds remaining gives 1.
        if (pjInfoStuats)
        {
          DateTime _delayTime = DateTime.Parse(delayTime);

          // 経過時間確認
          if (_delayTime.CompareTo(DateTime.Now) > 0)
          {
            TimeSpan spDelayTime = _delayTime.Subtract(DateTime.Now);
            if (spDelayTime.TotalMinutes < 1)
            {
              PJAWServiceSender.DelayUpdateProjectorInfo(1, out delayTime);
            }
            else
            {
              PJAWServiceSender.DelayUpdateProjectorInfo((spDelayTime.Hours > 0 ? spDelayTime.Minutes + 60 : spDelayTime.Minutes), out delayTime);
            }

          }
          else
          {
            PJAWServiceSender.DelayUpdateProjectorInfo(1, out delayTime);
          }
        }

        // ProcessEnded and the progress stop come before _isCloningProcess is cleared and before
        // the result message.
        ProcessEnded(this, EventArgs.Empty);

        // プログレスバーの停止
        SetStatusProgressEnable(false, 0);

        _isCloningProcess = false;

        // 結果が true時
        if (_result)
        {
          // ["クローニング成功"表示(FORM_MAINC)]
          SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");

          // クローニング設定成功[41020]
          ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Success_SendCloningData"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          // ["クローニング失敗"表示(FORM_MAINC)]
          SetStatusLabel("StatusLabel_FailedSendCloningData");

          // クローニング設定失敗[42025]
          ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_SendCloningData"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    #endregion

    // クローニングデータ設定ED

    #region クローニングイベント

    /// <summary>
    /// 処理開始イベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CloningExecutor_StartedOnce(object sender, CloningExecuteProcess.OnceEventArgs e)
    {
      // 選択中プロジェクター情報の更新を行う
      ReloadProjectorInfomation();
    }

    /// <summary>
    /// 処理終了イベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CloningExecutor_DoneOnce(object sender, CloningExecuteProcess.OnceEventArgs e)
    {
      // 処理結果.
      bool hasBeenExecuted = true;
      // Maps the executor's per-projector result to the two flags of the PJLink log entry:
      // Complete gives true and true, Error gives false and true, NotSupporting gives false and
      // false, and any other result keeps the starting true and true. The entry is logged under
      // the projector's name with the CLONING command text, and the selected projector information
      // is then reloaded.
      bool resErr = true;

      if (e.Result == CloningExecuteProcess.OnceEventArgs.Results.Complete)
      {
        hasBeenExecuted = true;
        resErr = true;
      }
      else if (e.Result == CloningExecuteProcess.OnceEventArgs.Results.Error)
      {
        hasBeenExecuted = false;
        resErr = true;
      }
      else if (e.Result == CloningExecuteProcess.OnceEventArgs.Results.NotSupporting)
      {
        hasBeenExecuted = false;
        resErr = false;
      }

      // PJLinkログ追加.
      AddPJLinkLog(e.ProjInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(EnuPJLinkCommand.CLONING, string.Empty),
        hasBeenExecuted, resErr, string.Empty);

        // 選択中プロジェクター情報の更新を行う.
        ReloadProjectorInfomation();
    }


    #endregion
  }
}
