/*
 * Delivers flat-panel content to devices and refreshes their USB media state, doing the long steps
 * on worker threads. A delivery first polls every target until none reports WAI. It then builds
 * the list of control files and content files, and splits any file above the piece size into
 * numbered .bin pieces. The list goes to _flatContentProcessManager, and the pieces are deleted
 * afterwards. BeginFPSendDisplayList starts FPSendDeviceListThreadMethod, which pauses the
 * periodic projector update, marks the delivery active and undoes this in its finally block. The
 * USB media updates and the flat-panel refresh share _isFlatPanelInfoUpdate and
 * _maintenanceProcessLock, which they Reset on entry and Set on exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using BradeFen;

using BRIROREN.Proc;
using BRIROREN.Proc.FlatContentProcess;
using SyvaLin;
// =========================================================================
using TALTEREL.AppCommunicator;
using TALTEREL.Resource;

using TALTEREL.Manager;
// =========================================================================

using SignageDataManager;
using FlatContentsDataManager;
using TelopDataManager;

namespace BRIROREN
{
    /// <summary>
    /// 定期的にプロジェクタDBの情報を更新する
    /// </summary>
    public partial class ClsBRIRORENThread
    {
        #region メソッド

        /// <summary>
        /// フラットパネルコンテンツ配信を実行する
        /// </summary>
        /// <param name="list">配信対象プロジェクタリスト</param>
        /// <param name="opeType">画像配布の動作タイプ</param>
        /// <returns></returns>
        private bool executeSendFlatContent(FlatContentProcessManager.FlatContentsDeliveryList list, FlatOperationType opeType)
        {
            // The method returns false without contacting any device when the list, its Args, its
            // file entries or its projectors are null or empty. Otherwise the result is the return
            // value of SendFlatContent, unless a missing file or the free-space check ends the
            // method first.
            bool result = false;
            if (list == null)
            {
                return result;
            }
            if (list.Args == null)
            {
                return result;
            }
            if (list.Args.Info.Count == 0)
            {
                return result;
            }
            if (list.PjInfos == null || list.PjInfos.Length == 0)
            {
                return result;
            }

            // Every source file is checked before the progress bar appears. The first missing file
            // is logged by its file name only and ends the delivery with false, so nothing is
            // polled or sent when any file is absent.
            foreach (FPContentsFileInfo info in list.Args.Info)
            {
                if (!File.Exists(info.FilePath))
                {
                    string filename = Path.GetFileName(info.FilePath);
                    string logmsg = string.Format("File not found. [{0}]", filename);
                    AddPJLinkLog("CONTENTS LIST", "DELIVERING CONTENTS LIST", false, true, logmsg);
                    return false;
                }
            }

            // The try/finally makes sure the progress bar enabled next is turned off on every
            // exit, including the early returns for a missing file or too little disk space.
            try
            {
                //ProgressBar表示
                SetStatusProgressEnable(true, list.PjInfos.Length);

                //状態を確認し、待機状態なら配信を開始するまで待機する
                //プロジェクタの情報取得によりフラットでは配信を行うコマンドから
                //コンテンツリスト未登録か確認する。
                string sendinfo = String.Empty;     //配信ステータス取得
                bool wait = false;                  //待機状態か
                // The flag is cleared before polling, so only a projector found waiting in this
                // delivery enables the stop button.
                _isFlatStandbyMode = false;         //画面での「配信停止」ボタンを押すフラグ

                // errMode records that some projector gave an empty reply (no answer) in the first
                // poll. In the wait loop it turns a later empty reply into ERR instead of treating
                // that projector as still waiting.
                bool errMode = false;
                // waitProcTime counts the 5-second wait passes. The 0 set below for a projector
                // that gives no answer is overwritten by the reset to 12 before the wait loop
                // starts.
                int waitProcTime = 12;               //全体待受け処理回数（最大１分）
                foreach (ClsProjectorInfo pj in list.PjInfos)
                {
                    // First poll. A WAI reply and an empty reply both mark the set as waiting and
                    // allow the stop button; an empty reply also sets errMode. Any other reply
                    // leaves the flags unchanged, so projectors that are ready add nothing.
                    string status = _BRIRORENCommand.GetFlatContentsSendInfo(pj, true, true);
                    if (status == "WAI")
                    {
                        _isFlatStandbyMode = true;  //停止ボタン押下可
                        wait = true;
                        sendinfo = status;
                    }
                    else if (status == string.Empty)
                    {
                        _isFlatStandbyMode = true;  //停止ボタン押下可
                        status = "WAI";
                        wait = true;
                        errMode = true;
                        sendinfo = status;
                        waitProcTime = 0;
                    }

                }
                if (wait)
                {
                    // The first poll only ever sets sendinfo to WAI, so this branch is the one
                    // taken whenever wait is true.
                    if (sendinfo == "WAI")
                    {
                        waitProcTime = 12;
                        // Each pass polls the projectors in order and stops at the first one still
                        // waiting, so the loop ends only after a pass in which no projector waits,
                        // or when the limit is hit. Trace: waitProcTime is 12 on the first pass
                        // and drops by one after each 5-second sleep. On the 14th pass it is -1,
                        // so a waiting projector is reported as RDY, and the loop ends after that
                        // pass's sleep, about 70 seconds in all.
                        while (sendinfo == "WAI")
                        {
                            //配信可能になるまで待つ処理
                            for (int ii = 0; ii < list.PjInfos.Length; ii++ )
                            {
                                string status = _BRIRORENCommand.GetFlatContentsSendInfo(list.PjInfos[ii], true, true);
                                // A projector that still reports WAI but whose USB media info
                                // contains NON is counted as ready, so it cannot hold up the loop.
                                if ((status == "WAI") && (_BRIRORENCommand.GetFlatContentsUSBMediaInfo(list.PjInfos[ii], false).IndexOf("NON") != -1))
                                {
                                    status = "RDY";
                                }
                                // An empty reply means no answer. If every projector answered in
                                // the first poll, it is treated as WAI and waited on. If one did
                                // not, sendinfo becomes ERR and the pass moves on to the next
                                // projector, whose reply then overwrites sendinfo.
                                if (status == string.Empty)
                                {

                                    if (errMode == false)
                                    {
                                        status = "WAI";
                                    }
                                    else
                                    {
                                        result = false;
                                        //回線エラー
                                        sendinfo = "ERR";
                                        continue;
                                    }
                                }
                                sendinfo = status;
                                if (status == "WAI")
                                {
                                    wait = true;
                                    sendinfo = status;

                                    // When the limit is passed, a projector still waiting is
                                    // treated as ready so that the delivery goes ahead anyway.
                                    if (waitProcTime < 0)
                                    {
                                        sendinfo = "RDY";
                                        break;
                                    }
              
                                    break;
                                }
                            }

                            Thread.Sleep(5000);
                            waitProcTime--;
                        }
                    }
                    else if(sendinfo == "ERR")
                    {
                        result = false;
                        return result;
                    }
                }

                // The folder under PjmcFolderPath\FPContents is chosen from the first Info entry
                // only: Manual or Schedule, then Single, Multi\Master or Multi\Slave\<SlaveNo>.
                // Example: a scheduled Slave with ScheduleListNo 5 and SlaveNo 2 gives
                // Schedule\005\Multi\Slave\2, because the schedule number is padded to three
                // digits.
                string listInfo = string.Empty;
                if (opeType == FlatOperationType.Manual)
                {
                    if (list.Args.Info[0].SingleMulti == "Single")
                    {
                        listInfo = @"Manual\Single";
                    }
                    else if (list.Args.Info[0].MasterSlave == "Master")
                    {
                        listInfo = @"Manual\Multi\Master";
                    }
                    else
                    {
                        listInfo = @"Manual\Multi\Slave\" + list.Args.Info[0].SlaveNo;
                    }
                }
                else
                {
                    if (list.Args.Info[0].SingleMulti == "Single")
                    {
                        listInfo = string.Format(@"Schedule\{0:000}", list.Args.Info[0].ScheduleListNo) + @"\Single";
                    }
                    else if (list.Args.Info[0].MasterSlave == "Master")
                    {
                        listInfo = string.Format(@"Schedule\{0:000}", list.Args.Info[0].ScheduleListNo) + @"\Multi\Master";
                    }
                    else
                    {
                        listInfo = string.Format(@"Schedule\{0:000}", list.Args.Info[0].ScheduleListNo) + @"\Multi\Slave\" + list.Args.Info[0].SlaveNo;
                    }
                }

                //転送対象ファイル
                FlatContentDeliveryInfoList contentList = new FlatContentDeliveryInfoList();

                // Control files come first in the delivery list, each only if it exists in the
                // chosen folder. They are sent whole with FileSepNo 0, so the cleanup after
                // sending never deletes them.
                string pathName = _BRIRORENDataControl.PjmcFolderPath + @"\FPContents\" + listInfo + @"\filelist.dat";
                if (File.Exists(pathName))
                {
                    FlatContentsFileInfo cf2 = new FlatContentsFileInfo();
                    cf2.FileSeparate = false;
                    cf2.FileSepNo = 0;
                    cf2.FileSepTotalNo = 0;
                    cf2.FilePath = pathName;
                    cf2.FileSeparatePath = pathName;
                    cf2.FileSeparateName = Path.GetFileName(pathName);
                    cf2.FileName = Path.GetFileName(pathName);
                    contentList.Add(cf2);
                }

                // scenario.dat is added only for a Single or Master delivery; a Slave delivery
                // gets filelist.dat and lightid.dat but no scenario.
                if(list.Args.Info[0].SingleMulti == "Single" || list.Args.Info[0].MasterSlave == "Master")
                {
                    pathName = _BRIRORENDataControl.PjmcFolderPath + @"\FPContents\" + listInfo + @"\scenario.dat";
                    if (File.Exists(pathName))
                    {
                        FlatContentsFileInfo cf2 = new FlatContentsFileInfo();
                        cf2.FilePath = pathName;
                        cf2.FileSeparate = false;
                        cf2.FileSepNo = 0;
                        cf2.FileSepTotalNo = 0;
                        cf2.FileSeparatePath = pathName;
                        cf2.FileSeparateName = Path.GetFileName(pathName);
                        cf2.FileName = Path.GetFileName(pathName);

                        contentList.Add(cf2);
                    }
                }
                string filePath = _BRIRORENDataControl.PjmcFolderPath + @"\FPContents\" + listInfo + @"\lightid.dat";
                if (File.Exists(filePath))
                {
                    FlatContentsFileInfo cf2 = new FlatContentsFileInfo();
                    cf2.FileSeparate = false;
                    cf2.FileSepNo = 0;
                    cf2.FileSepTotalNo = 0;
                    cf2.FilePath = filePath;
                    cf2.FileSeparatePath = filePath;
                    cf2.FileSeparateName = Path.GetFileName(filePath);
                    cf2.FileName = Path.GetFileName(filePath);

                    contentList.Add(cf2);
                }

                // Content files follow in Args.Info order. Each one is checked again because it
                // could have been removed during the wait above, which may take over a minute.
                foreach (FPContentsFileInfo info in list.Args.Info)
                {
                    ulong fileSize;
                    ulong separateCount;
                    if (!File.Exists(info.FilePath))
                    {
                        string filename = Path.GetFileName(info.FilePath);
                        string logmsg = string.Format("File not found. [{0}]", filename);
                        AddPJLinkLog("CONTENTS LIST", "DELIVERING CONTENTS LIST", false, true, logmsg);
                        return false;
                    }

                    FileInfo fileInfo = new FileInfo(info.FilePath);
                    fileSize = (ulong)fileInfo.Length;
                    // separateCount is the whole number of pieces plus one. With S as
                    // SEPARATE_FILESIZE: 2.5·S gives a count of 3, split as S, S and 0.5·S.
                    // Exactly 2·S also gives a count of 3, but the loop below writes only 2 pieces
                    // because the remaining size reaches zero.
                    separateCount = (fileSize / SEPARATE_FILESIZE) + 1;

                    //分割ファイルの作成
                    if (fileSize > SEPARATE_FILESIZE)
                    {
                        //分割ファイルの容量
                        DriveInfo dcDrive = new DriveInfo(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
                        //ドライブの空き容量
                        long free = dcDrive.AvailableFreeSpace;
                        // Free space is measured on the drive of the common application data
                        // folder and compared with the whole file size. If the file is larger, the
                        // method returns false before any piece is written, and the finally block
                        // still turns off the progress bar.
                        if (fileSize > (ulong)free)
                        {
                            return false;
                        }

                        // Pieces are named from the content folder plus the file name without its
                        // extension, followed by a four-digit number starting at 1, with no
                        // separator. Example: movie.mp4 gives movie0001.bin, movie0002.bin and so
                        // on inside the listInfo folder.
                        string folder = _BRIRORENDataControl.PjmcFolderPath + @"\FPContents\" + listInfo + @"\" + Path.GetFileNameWithoutExtension(info.FilePath);
                        using (FileStream fs = new FileStream(info.FilePath, FileMode.Open, FileAccess.Read))
                        {
                            int i = 0;
                            ulong remainingSize = (ulong)fs.Length;
                            // remainingSize is unsigned, so subtracting a full piece from a
                            // shorter last remainder wraps to a large value instead of reaching
                            // zero. The i < separateCount test is what ends the loop after a short
                            // last piece; the remainingSize > 0 test ends it only when the size is
                            // an exact multiple.
                            while (remainingSize > 0 && (ulong)i < separateCount)
                            {
                                // Every piece except the last is full size; the last holds
                                // whatever remains.
                                int readSize = (int)Math.Min(SEPARATE_FILESIZE, remainingSize);
                                byte[] data = new byte[readSize];

                                fs.Read(data, 0, readSize);
                                string writePath = string.Format("{0}{1:D4}.bin", folder, i + 1);
                                FileInfo writef = new FileInfo(writePath);
                                // A piece left from an earlier run may be read-only or hidden.
                                // Both attributes are cleared first, because FileMode.Create
                                // cannot overwrite a file that has either one.
                                if (writef.Exists)
                                {
                                    if (writef.IsReadOnly)
                                    {
                                        writef.IsReadOnly = false;
                                    }
                                    if ((writef.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                                    {
                                        writef.Attributes &= ~(FileAttributes.Hidden);
                                    }
                                }
                                using (FileStream fs2 = new FileStream(writePath, FileMode.Create, FileAccess.Write))
                                {
                                    fs2.Write(data, 0, readSize);
                                }
                                // Piece entries keep the original FilePath and FileName, while
                                // FileSeparatePath points at the piece and FileSepNo counts from
                                // 1. A nonzero FileSepNo is what marks the entry as a temporary
                                // file to delete after sending.
                                FlatContentsFileInfo cf2 = new FlatContentsFileInfo();
                                cf2.FileSeparate = false;
                                cf2.FileSepNo = i + 1;
                                cf2.FileSepTotalNo = (int)separateCount;
                                cf2.FileSeparatePath = writePath;
                                cf2.FileSeparateName = Path.GetFileName(writePath);
                                cf2.FilePath = info.FilePath;
                                cf2.FileName = Path.GetFileName(info.FilePath);

                                contentList.Add(cf2);

                                i++;
                                remainingSize -= SEPARATE_FILESIZE;
                            }
                        }
                    }
                    else
                    {
                        // A file no larger than one piece is sent from its original location with
                        // FileSepNo 0, so it is never deleted.
                        FlatContentsFileInfo cf2 = new FlatContentsFileInfo();
                        cf2.FileSeparate = false;
                        cf2.FileSepNo = 0;
                        cf2.FileSepTotalNo = 0;
                        cf2.FileSeparatePath = info.FilePath;
                        cf2.FileSeparateName = Path.GetFileName(info.FilePath);
                        cf2.FilePath = info.FilePath;
                        cf2.FileName = Path.GetFileName(info.FilePath);

                        contentList.Add(cf2);
                    }
                }

                // The delivery runs on the calling thread, and the overall result of the method is
                // the return value of this call.
                result = _flatContentProcessManager.SendFlatContent(list.PjInfos, contentList);

                // 分割データの削除
                foreach (FlatContentsFileInfo info in contentList)
                {
                    // Only the pieces written above have a nonzero FileSepNo. Originals and
                    // control files are kept.
                    if(info.FileSepNo != 0)
                    {
                        File.Delete(info.FileSeparatePath);
                    }
                }

                // Each projector is polled once more after sending, with false as the second
                // argument, unlike the polls made during the wait.
                for (int ii = 0; ii < list.PjInfos.Length; ii++)
                {
                    if ((sendinfo = _BRIRORENCommand.GetFlatContentsSendInfo(list.PjInfos[ii], false, true)) == "WAI")
                    {
                        wait = true;
                    }
                }
            }
            finally
            {
                SetStatusProgressEnable(false, 0);
            }
            return result;
        }

        /// <summary>
        /// フラットパネルコンテンツ配信を実行する
        /// </summary>
        /// <param name="deviceList">配信先</param>
        /// <param name="errInfos">配信除外プロジェクタ</param>
        /// <returns></returns>
        public bool BeginFPSendDisplayList(FPDeviceList deviceList,
                                                List<ClsProjectorInfo> errInfos)
        {
            // A null or empty device list returns false without starting anything. errInfos is
            // only counted here, to remember that some projectors were left out, and a null
            // errInfos throws before any thread is created.
            if (deviceList == null)
            {
                return false;
            }
            if (deviceList.Count <= 0)
            {
                return false;
            }

            bool ret = true;
            _flatContentErrExist = false;
            if(errInfos.Count > 0)
            {
                // With excluded projectors recorded, a delivery that otherwise succeeds still ends
                // with the failed status label.
                _flatContentErrExist = true;
            }
            try
            {
                // The delivery runs on a new thread that is not marked as background. True means
                // only that the thread started; the outcome is reported through the status label
                // and ProcessEnded.
                _flatContentSendThread = new Thread(new ParameterizedThreadStart(FPSendDeviceListThreadMethod));
                _flatContentSendThread.Start(deviceList);
            }
            catch (Exception)
            {
                // Only an exception from creating or starting the thread gives false.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// This is the thread body started by BeginFPSendDisplayList, and obj must be the
        /// FPDeviceList passed to Start. The delay setup runs before the try block. Everything set
        /// inside the try is restored in finally, whether executeSendFPDeviceList returns true,
        /// returns false or throws.
        /// </summary>
        private void FPSendDeviceListThreadMethod(object obj)
        {
            bool ret = false;
            FPDeviceList deviceList = (FPDeviceList)obj;
            FPContentManagementList contentlist = new FPContentManagementList();
            if (_BRIRORENDataControl != null)
            {
                contentlist = _BRIRORENDataControl.FPContentsInfo.GetContentsListInfo();
            }

            // The periodic projector update is stopped first. DelayUpdateProjectorInfo with 0 puts
            // text into delayTime; a non-empty text means a delay was pending, and the finally
            // block parses it as that delay's end time.
            PJAWServiceSender.StopUpdateProjectorInfo();
            bool isDelayed = false;
            string delayTime = string.Empty;
            PJAWServiceSender.DelayUpdateProjectorInfo(0, out delayTime);
            if (delayTime != string.Empty)
            {
                isDelayed = true;
                // The parsed value is discarded. A text that is not a date throws here, before the
                // try block is entered.
                DateTime.Parse(delayTime);
                string newDelayTime = string.Empty;
                // While the delivery runs, the pending delay is set to 90. The finally block later
                // replaces it with the minutes left until the original end.
                PJAWServiceSender.DelayUpdateProjectorInfo(90, out newDelayTime);
            }
            try
            {
                // While _isFlatContentProcess is true, UpdateInformationFP returns without
                // starting a flat-panel refresh.
                _isFlatContentProcess = true;

                // フラットパネルコンテンツ配信中の絶対的状態を保存する
                ClsBRIRORENMisc.SetFPContentsDelivering(1);      //1:実施中

                // The lock is reset so that anything waiting on it stays blocked until the finally
                // block sets it again.
                _maintenanceProcessLock.Reset();
                SetStatusLabel("StatusLabel_DuringSendFlatContents");
                ProcessStarted(this, EventArgs.Empty);

                // Manual deliveries always use the content lists read from _BRIRORENDataControl. If
                // _BRIRORENDataControl is null the list stays empty, and executeSendFPDeviceList
                // returns false at once.
                ret = executeSendFPDeviceList(deviceList, contentlist, FlatOperationType.Manual);

            }
            finally
            {
                // A failed or throwing delivery leaves ret false and always shows the failed
                // label. A successful one shows it only when projectors were excluded at the
                // start.
                if (ret)
                {
                    if (_flatContentErrExist)
                    {
                        SetStatusLabel("StatusLabel_FailedSendFlatContents");
                    }
                    else
                    {
                        SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                    }

                    //フラットパネルコンテンツ配信しているならそれ以上の処理はしない
                    if (_isFlatStandbyMode || _isFlatSTBInfo)
                    {
                        // If a device waited during this delivery, or _isFlatSTBInfo was set, both
                        // flags are cleared. The thread then waits 20 seconds before releasing the
                        // lock and raising ProcessEnded.
                        _isFlatStandbyMode = false;
                        _isFlatSTBInfo = false;
                        Thread.Sleep(1000 * 20);//コンテンツ起動処理のWait時間
                    }
                }
                else
                {
                    SetStatusLabel("StatusLabel_FailedSendFlatContents");
                }
                if (isDelayed)
                {
                    // The original delay is restored from its end time. An end already past, or
                    // less than a minute away, becomes 1. Otherwise the minutes part is passed,
                    // plus 60 if any whole hours remain. Examples: 45 minutes left gives 45, 1 h
                    // 25 min gives 85, and 2 h 10 min gives 70, because any number of hours adds a
                    // single 60.
                    DateTime delayEnd = DateTime.Parse(delayTime);
                    if (delayEnd.CompareTo(DateTime.Now) > 0)
                    {
                        TimeSpan remaining = delayEnd.Subtract(DateTime.Now);
                        if (remaining.TotalMinutes < 1d)
                        {
                            PJAWServiceSender.DelayUpdateProjectorInfo(1, out delayTime);
                        }
                        else
                        {
                            PJAWServiceSender.DelayUpdateProjectorInfo(remaining.Hours > 0 ? remaining.Minutes + 60 : remaining.Minutes, out delayTime);
                        }
                    }
                    else
                    {
                        PJAWServiceSender.DelayUpdateProjectorInfo(1, out delayTime);
                    }
                }

                // State is cleared in this order: the flag, stored state 2, the thread reference,
                // ProcessEnded, and last the lock. Code waiting on the lock therefore resumes only
                // after ProcessEnded listeners have run.
                _isFlatContentProcess = false;

                // フラットパネルコンテンツ配信中の絶対的状態を保存する
                ClsBRIRORENMisc.SetFPContentsDelivering(2);      //2:未実施

                _flatContentSendThread = null;
                ProcessEnded(this, EventArgs.Empty);

                _maintenanceProcessLock.Set();
            }
        }

        /// <summary>
        /// フラットパネルコンテンツ配信を実行する(1.4B対応)
        /// </summary>
        /// <param name="devicelist">配信先機器リスト</param>
        /// <param name="contentslist">配信コンテンツリスト</param>
        /// <param name="opeType">操作タイプ</param>
        /// <returns></returns>
        private bool executeSendFPDeviceList(FPDeviceList devicelist, FPContentManagementList contentslist, FlatOperationType opeType)
        {
            // The method returns false when either list is null or empty, or when a content file
            // assigned to a device is missing. Otherwise the result is the return value of
            // SendFPDeviceList.
            bool result = false;
            if (devicelist == null)
            {
                return result;
            }
            if (devicelist.Count == 0)
            {
                return result;
            }
            if (contentslist == null)
            {
                return result;
            }
            if (contentslist.Count == 0)
            {
                return result;
            }

            // Devices are reordered. Devices that are not group parents come first in their
            // original order, and group parents are appended after them. Group parents are
            // therefore polled, checked, sent to and cleaned up last.
            FPDeviceList selectDevices = new FPDeviceList();
            FPDeviceList groupDevices = new FPDeviceList();
            foreach (FPDeviceInfo dev in devicelist)
            {
                if (dev.GroupParent)
                {
                    groupDevices.Add(dev);
                }
                else
                {
                    selectDevices.Add(dev);
                }
            }

            if (groupDevices.Count > 0)
            {
                foreach (FPDeviceInfo dev in groupDevices)
                {
                    selectDevices.Add(dev);
                }
            }

            // 状態を確認し、待機状態なら配信を開始するまで待機する
            // プロジェクタの情報取得によりフラットでは配信を行うコマンドから
            // コンテンツリスト未登録か確認する。
            string sendinfo = String.Empty;     //配信ステータス取得
            bool wait = false;                  //待機状態か
            // The flag is cleared before polling, so the stop button and the 20-second wait in
            // FPSendDeviceListThreadMethod depend only on devices found waiting in this delivery.
            _isFlatStandbyMode = false;         //画面での「配信停止」ボタンを押すフラグ

            bool errMode = false;
            int waitProcTime = 12;              //全体待受け処理回数（最大１分）
            // This is the same first poll as in executeSendFlatContent, applied only to devices
            // that carry a PJInfo. Devices without one are also skipped in the wait loop.
            foreach (FPDeviceInfo dev in selectDevices)
            {
                if (dev.PJInfo != null)
                {
                    string status = _BRIRORENCommand.GetFlatContentsSendInfo(dev.PJInfo, true, true);

                    if (status == "WAI")
                    {
                        _isFlatStandbyMode = true;  //停止ボタン押下可
                        wait = true;
                        sendinfo = status;
                    }
                    else if (status == string.Empty)
                    {
                        _isFlatStandbyMode = true;  //停止ボタン押下可
                        status = "WAI";
                        wait = true;
                        errMode = true;
                        sendinfo = status;
                        waitProcTime = 0;
                    }
                }

            }
            if (wait)
            {
                if (sendinfo == "WAI")
                {
                    waitProcTime = 12;
                    // This is the same wait loop as in executeSendFlatContent. A pass stops at the
                    // first waiting device, and media info containing NON counts as ready. On the
                    // 14th pass, when waitProcTime is -1, a waiting device is taken as ready,
                    // about 70 seconds after the first pass.
                    while (sendinfo == "WAI")
                    {
                        //配信可能になるまで待つ処理
                        foreach (FPDeviceInfo dev in selectDevices)
                        {
                            if (dev.PJInfo != null)
                            {
                                string status = _BRIRORENCommand.GetFlatContentsSendInfo(dev.PJInfo, true, true);
                                if ((status == "WAI") && (_BRIRORENCommand.GetFlatContentsUSBMediaInfo(dev.PJInfo, false).IndexOf("NON") != -1))
                                {
                                    status = "RDY";
                                }
                                if (status == string.Empty)
                                {

                                    if (errMode == false)
                                    {
                                        status = "WAI";
                                    }
                                    else
                                    {
                                        result = false;
                                        //回線エラー
                                        sendinfo = "ERR";
                                        continue;
                                    }
                                }
                                sendinfo = status;
                                if (status == "WAI")
                                {
                                    wait = true;
                                    sendinfo = status;

                                    if (waitProcTime < 0)
                                    {
                                        sendinfo = "RDY";
                                        break;
                                    }
                                
                                    break;
                                }
                            }
                        }

                        Thread.Sleep(5000);
                        waitProcTime--;
                    }
                }
                else if (sendinfo == "ERR")
                {
                    result = false;
                    return result;
                }
            }

            //送信対象のファイル有無を確認
            if (!CheckSendContentsFile(selectDevices, contentslist, opeType))
            {
                // Nothing is sent if any content list assigned to a device points to a missing
                // file. The wait above has already run by then.
                return result;
            }

            // 送信処理
            result = _flatContentProcessManager.SendFPDeviceList(selectDevices, contentslist, opeType);

            // 分割データの削除
            DeleteSeparateFile(selectDevices, contentslist, opeType);

            // Every device gets a last status poll with false as the second argument, including
            // devices without a PJInfo, which were skipped during polling.
            foreach (FPDeviceInfo dev in selectDevices)
            {
                _BRIRORENCommand.GetFlatContentsSendInfo(dev.PJInfo, false, true);
            }
            return result;
        }        

        /// <summary>
        /// 送信対象のコンテンツファイルが存在するか確認する
        /// </summary>
        /// <param name="devicelist">転送先機器リスト</param>
        /// <param name="contentlist">コンテンツリスト</param>
        /// <param name="opeType">操作タイプ</param>
        /// <returns></returns>
        private bool CheckSendContentsFile(FPDeviceList devicelist,
                                        FPContentManagementList contentlist,
                                        FlatOperationType opeType)
        {
            // Each device is checked against every content list whose ContentListBaseName equals
            // its ContentListName; a device with no matching list passes. The first missing file
            // is logged by name and makes the method return false. opeType has no effect on the
            // check.
            bool ret = true;

            foreach (FPDeviceInfo dev in devicelist)
            {
                //コンテンツリスト割り当て機器有効判定
                foreach (FPContentListInfo info in contentlist)
                {
                    if (info.ContentListBaseName == dev.ContentListName)
                    {
                        if (!File.Exists(info.FilePath))
                        {
                            string filename = Path.GetFileName(info.FilePath);
                            string logmsg = string.Format("File not found. [{0}]", filename);
                            AddPJLinkLog("CONTENTS LIST", "DELIVERING CONTENTS LIST", false, true, logmsg);
                            return false;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// This method only deletes. For each device with a PJInfo it rebuilds the piece paths,
        /// reading the source file in the same steps only to get the same count and names, and then
        /// deletes them. Files no larger than the piece size give a FileSepNo 0 entry that is kept.
        /// </summary>
        private void DeleteSeparateFile(FPDeviceList devicelist,
                                        FPContentManagementList contentlist,
                                        FlatOperationType opeType)
        {
            // contentInfos is shared by all devices and never cleared. Each device's delete pass
            // therefore also repeats the deletes for entries added by earlier devices.
            FlatContentDeliveryInfoList contentInfos = new FlatContentDeliveryInfoList();
      
            foreach (FPDeviceInfo dev in devicelist)
            {
                if (dev.PJInfo != null)
                {
                    string folder = string.Empty;
                    if (opeType == FlatOperationType.Manual)
                    {
                        folder = string.Format(@"Manual\{0}", dev.DeviceIP);
                    }
                    else
                    {
                        // ScheduleNo is not zero-padded here, so 3 gives Schedule\3\<DeviceIP>,
                        // unlike the three-digit form used in executeSendFlatContent.
                        folder = string.Format(@"Schedule\{0}\{1}", dev.ScheduleNo, dev.DeviceIP);
                    }

                    foreach (FPContentListInfo info in contentlist)
                    {
                        if (info.ContentListBaseName == dev.ContentListName)
                        {
                            FileInfo fileInfo = new FileInfo(info.FilePath);
                            ulong fileSize = (ulong)fileInfo.Length;
                            const ulong separateFileSize = SEPARATE_FILESIZE;       //10MB
                            ulong memberSeparateFileSize = separateFileSize;
                            if (dev.PJInfo.CategoryStatus == (int)EnuCategoryStatus.Projector)
                            {
                                // Projectors use the larger PJ pieces (SEPARATE_FILESIZE_PJ): SEPARATE_FILESIZE times the
                                // whole-number part of 51200000 / SEPARATE_FILESIZE, so the size
                                // is rounded down to a multiple of SEPARATE_FILESIZE.
                                memberSeparateFileSize = separateFileSize * (51200000 / SEPARATE_FILESIZE);
                            }
                            // The count uses the piece size chosen for this device's category.
                            // Example: a file of exactly 3·S on a flat panel gives a count of 4
                            // and names ending 0001 to 0003. On a projector whose piece size is at
                            // least 3·S, the same file gives one entry with FileSepNo 0 and
                            // nothing is deleted.
                            ulong separateCount = (fileSize / memberSeparateFileSize) + 1;

                            //分割ファイルの作成
                            if (fileSize > memberSeparateFileSize)
                            {
                                //分割ファイルの容量
                                DriveInfo dcDrive = new DriveInfo(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
                                //ドライブの空き容量
                                long free = dcDrive.AvailableFreeSpace;
                                // Too little free space ends the whole method, so devices after
                                // this one get no cleanup.
                                if (fileSize > (ulong)free)
                                {
                                    return;
                                }

                                string folder1 = _BRIRORENDataControl.PjmcFolderPath + @"\FPContents\" + folder + @"\" + Path.GetFileNameWithoutExtension(info.FilePath);
                                using (FileStream fs = new FileStream(info.FilePath, FileMode.Open, FileAccess.Read))
                                {
                                    int i = 0;
                                    ulong remainingSize = (ulong) fs.Length;
                                    while (remainingSize > 0 && (ulong)i < separateCount)
                                    {
                                        int readSize = (int)Math.Min(memberSeparateFileSize, remainingSize);

                                        byte[] data = new byte[readSize];
                                        fs.Read(data, 0, readSize);

                                        string writePath = string.Format("{0}{1:D4}.bin", folder1, i + 1);
                                        FileInfo writef = new FileInfo(writePath);
                                        // Read-only and hidden attributes are cleared so that
                                        // File.Delete below can remove the piece; File.Delete
                                        // fails on a read-only file.
                                        if (writef.Exists)
                                        {
                                            if (writef.IsReadOnly)
                                            {
                                                writef.IsReadOnly = false;
                                            }
                                            if ((writef.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                                            {
                                                writef.Attributes &= ~(FileAttributes.Hidden);
                                            }
                                        }

                                        FlatContentsFileInfo cf2 = new FlatContentsFileInfo();
                                        cf2.FileSeparate = false;
                                        cf2.FileSepNo = i + 1;
                                        cf2.FileSepTotalNo = (int)separateCount;
                                        cf2.FileSeparatePath = writePath;
                                        cf2.FileSeparateName = Path.GetFileName(writePath);
                                        cf2.FilePath = info.FilePath;
                                        cf2.FileName = Path.GetFileName(info.FilePath);

                                        contentInfos.Add(cf2);

                                        i++;
                                        // As in executeSendFlatContent, the unsigned subtraction
                                        // wraps on a short last piece, and the i < separateCount
                                        // test ends the loop.
                                        remainingSize -= memberSeparateFileSize;
                                    }
                                }
                            }
                            else
                            {
                                FlatContentsFileInfo cf2 = new FlatContentsFileInfo();
                                cf2.FileSeparate = false;
                                cf2.FileSepNo = 0;
                                cf2.FileSepTotalNo = 0;
                                cf2.FileSeparatePath = info.FilePath;
                                cf2.FileSeparateName = Path.GetFileName(info.FilePath);
                                cf2.FilePath = info.FilePath;
                                cf2.FileName = Path.GetFileName(info.FilePath);

                                contentInfos.Add(cf2);
                            }
                        }
                    }

                    // 分割データの削除
                    foreach (FlatContentsFileInfo info in contentInfos)
                    {
                        // Only entries with a nonzero FileSepNo are deleted, so a content file
                        // referenced with FileSepNo 0 is never removed.
                        if (info.FileSepNo != 0)
                        {
                            File.Delete(info.FileSeparatePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// コンテンツ配信前チェック完了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">結果情報を含む</param>
        void _flatContentProcessManager_SendContentBeforeChecked(object sender, FlatContentProcessBase.BeforeCheckedEventArgs e)
        {
            // The pre-send check result is logged under the projector's name, with the
            // SendContent_1_4B_USB command and an empty detail text.
            flatContentProcessBeforeCheckedDisplayLog(
                e.PjInfo.Name,
                EnuPJLinkCommand.SendContent_1_4B_USB,
                string.Empty,
                e.ExecuteResult);
        }

        /// <summary>
        /// コンテンツ配信完了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">結果情報を含む</param>
        void _flatContentProcessManager_SendContentDone(object sender, SendFlatContentsProcess.SendFlatContentEventArgs e)
        {
            // The final send result for one projector is logged with ErrorProcMsg passed along, so
            // a failure is recorded with its reason.
            flatContentProcessResultDisplayLog(
                e.PjInfo.Name,
                EnuPJLinkCommand.SendContent_1_4B_USB,
                string.Empty,
                e.ExecuteResult,
                e.ErrorProcMsg);
        }

        /// <summary>
        /// コンテンツ配信の進捗が変わった時の処理
        /// </summary>
        /// <param name="sender"></param>
        private void _flatContentProcessManager_SendContentProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //自分が進捗バー更新することを通知する
            ProgressChanged(this, e);
        }

        /// <summary>
        /// フラットパネルの再生情報を更新する
        /// </summary>
        /// <param name="targetInfo">更新対象の機器情報リスト</param>
        public void UpdateFlatPanelUSBMediaState(List<ClsProjectorInfo> targetInfo)
        {
            // An empty list returns at once, without touching the lock or the status label; a null
            // list throws here.
            if (targetInfo.Count == 0)
            {
                return;
            }
            try
            {
                // Resetting the lock and setting _isFlatPanelInfoUpdate makes UpdateInformationFP
                // return early until the finally block clears them.
                _maintenanceProcessLock.Reset();
                _isFlatPanelInfoUpdate = true;

                SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");
                SetStatusProgressEnable(true, targetInfo.Count);

                List<ClsProjectorInfo> offlineStby = new List<ClsProjectorInfo>();

                // Each reply is classified by substring. MPM sets FP_MasterSetting true and MPS
                // sets it false; both take FP_MultiGroup from characters 3 to 5 of the reply,
                // wherever the marker occurs. Example: a reply starting MPM007 gives master true
                // and group 007. A reply shorter than six characters makes Substring throw; the
                // empty catch swallows this, and later devices are not updated.
                for (int ii = 0; ii < targetInfo.Count; ii++)
                {
                    string info = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(targetInfo[ii], true);
                    targetInfo[ii].FP_UsbInfo = info;
                    if (info.IndexOf("MPM") >= 0)
                    {
                        targetInfo[ii].FP_MasterSetting = true;
                        targetInfo[ii].FP_MultiGroup = info.Substring(3,3);
                    }
                    else if (info.IndexOf("MPS") >= 0)
                    {
                        targetInfo[ii].FP_MasterSetting = false;
                        targetInfo[ii].FP_MultiGroup = info.Substring(3, 3);
                    }
                    else
                    {
                        // A STBY reply sets FP_UsbInfo but keeps the device's previous master and
                        // group values. The device is queued for a reset and one more query.
                        if (info.IndexOf("STBY") >= 0)
                        {
                            offlineStby.Add(targetInfo[ii]);
                        }
                        else
                        {
                            targetInfo[ii].FP_MasterSetting = false;
                            targetInfo[ii].FP_MultiGroup = string.Empty;
                        }
                    }
                }
                if (offlineStby.Count > 0)
                {
                    foreach (ClsProjectorInfo pj in offlineStby)
                    {
                        // Every standby device is reset before the shared pause, so one wait
                        // covers all of them.
                        _BRIRORENCommand.SetFlatContentsUSBMediaReset(pj, true);
                    }

                    //数秒待ってから再度取り直し
                    int wt = 20;
                    // wt runs from 20 down to 0 with a one-second sleep each time, 21 sleeps in
                    // all. The inner break at wt < 0 ends the same pass that the loop condition
                    // would. The status label is set again every second while waiting.
                    while (wt >= 0)
                    {
                        Thread.Sleep(1000);
                        SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");
                        wt--;
                        if (wt < 0)
                        {
                            break;
                        }
                    }
                    // The second query is final. A device still in STBY now has its master flag
                    // cleared and its group emptied, and it is not reset again.
                    foreach (ClsProjectorInfo pj in offlineStby)
                    {
                        string info = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(pj, true);
                        pj.FP_UsbInfo = info;
                        if (info.IndexOf("MPM") >= 0)
                        {
                            pj.FP_MasterSetting = true;
                            pj.FP_MultiGroup = info.Substring(3, 3);
                        }
                        else if (info.IndexOf("MPS") >= 0)
                        {
                            pj.FP_MasterSetting = false;
                            pj.FP_MultiGroup = info.Substring(3, 3);
                        }
                        else
                        {
                            pj.FP_MasterSetting = false;
                            pj.FP_MultiGroup = string.Empty;
                        }
                    }
                }
                // The return still runs the finally block, which clears the busy flag, restores
                // the Ready label, hides the progress bar and sets the lock. Because of the empty
                // catch, any exception ends the update silently with the same cleanup.
                return;
            }
            catch
            {
            }
            finally
            {
                _isFlatPanelInfoUpdate = false;

                SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                SetStatusProgressEnable(false, 0);

                _maintenanceProcessLock.Set();
            }
        }
        
        /// <summary>
        /// フラットパネルの再生情報を更新する
        /// </summary>
        public void UpdateFlatPanelUSBMediaStateThread()
        {
            //対象：フラットパネルのプロジェクタ
            List<ClsProjectorInfo> targetInfo = new List<ClsProjectorInfo>();
            // Targets are ProjectorList entries whose model is found, is in the FlatPanel category
            // and supports content lists; models that are not found are skipped. Unlike
            // UpdateFlatPanelUSBMediaState, this method changes no status label or progress bar.
            foreach (ClsProjectorInfo pjInfo in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
            {
                ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(pjInfo.ModelName);
                if(modelInfo != null)
                {
                    if (modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel)
                    {
                        if (modelInfo.ContentListSupport == (int)EnuContentListSupport.Supporting)
                        {
                            targetInfo.Add(pjInfo);
                        }
                    }
                }
            }
            if (targetInfo.Count == 0)
            {
                return;
            }
            try
            {
                // The lock and _isFlatPanelInfoUpdate are set only after the target list is built,
                // so a list with no targets returns without touching either.
                _maintenanceProcessLock.Reset();
                _isFlatPanelInfoUpdate = true;

                List<ClsProjectorInfo> offlineStby = new List<ClsProjectorInfo>();

                for (int ii = 0; ii < targetInfo.Count; ii++ )
                {
                    string info = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(targetInfo[ii], true);
                    targetInfo[ii].FP_UsbInfo = info;
                    if (info.IndexOf("MPM") >= 0)
                    {
                        targetInfo[ii].FP_MasterSetting = true;
                        targetInfo[ii].FP_MultiGroup = info.Substring(3, 3);
                    }
                    else if (info.IndexOf("MPS") >= 0)
                    {
                        targetInfo[ii].FP_MasterSetting = false;
                        targetInfo[ii].FP_MultiGroup = info.Substring(3, 3);
                    }
                    else
                    {
                        if (info.IndexOf("STBY") >= 0)
                        {
                            offlineStby.Add(targetInfo[ii]);
                        }
                        else
                        {
                            targetInfo[ii].FP_MasterSetting = false;
                            targetInfo[ii].FP_MultiGroup = string.Empty;
                        }
                    }
                    // The parsed values are copied to every ProjectorList entry with the same
                    // IPAddressStr. For a STBY device, this copies the new FP_UsbInfo with its
                    // previous master and group values until the query after the reset.
                    foreach (ClsProjectorInfo pj in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                    {
                        if (targetInfo[ii].IPAddressStr == pj.IPAddressStr)
                        {
                            pj.FP_MasterSetting = targetInfo[ii].FP_MasterSetting;
                            pj.FP_MultiGroup = targetInfo[ii].FP_MultiGroup;
                            pj.FP_UsbInfo = targetInfo[ii].FP_UsbInfo;
                        }
                    }
                }
                if(offlineStby.Count > 0)
                {
                    foreach(ClsProjectorInfo pj in offlineStby)
                    {
                        _BRIRORENCommand.SetFlatContentsUSBMediaReset(pj,true);
                    }

                    //数秒待ってから再度取り直し
                    int wt = 20;
                    while(wt >= 0)
                    {
                        Thread.Sleep(1000);
                        // During each one-second sleep, Application.DoEvents handles pending
                        // window messages for the calling thread, so a caller on the UI thread
                        // stays responsive through the 21 seconds.
                        Application.DoEvents();
                        wt--;
                        if(wt < 0)
                        {
                            break;
                        }
                    }
                    foreach (ClsProjectorInfo pj in offlineStby)
                    {
                        string info = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(pj, true);
                        pj.FP_UsbInfo = info;
                        if (info.IndexOf("MPM") >= 0)
                        {
                            pj.FP_MasterSetting = true;
                            pj.FP_MultiGroup = info.Substring(3, 3);
                        }
                        else if (info.IndexOf("MPS") >= 0)
                        {
                            pj.FP_MasterSetting = false;
                            pj.FP_MultiGroup = info.Substring(3, 3);
                        }
                        else
                        {
                            pj.FP_MasterSetting = false;
                            pj.FP_MultiGroup = string.Empty;
                        }
                        // The values from the final query of a standby device are copied back to
                        // every entry with the same IPAddressStr, as in the first pass.
                        foreach (ClsProjectorInfo targetpj in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                        {
                            if (pj.IPAddressStr == targetpj.IPAddressStr)
                            {
                                targetpj.FP_MasterSetting = pj.FP_MasterSetting;
                                targetpj.FP_MultiGroup = pj.FP_MultiGroup;
                                targetpj.FP_UsbInfo = pj.FP_UsbInfo;
                            }
                        }
                    }
                }
                // The finally block clears _isFlatPanelInfoUpdate and sets the lock on every exit.
                // The empty catch swallows exceptions, including a short MPM or MPS reply.
                return;
            }
            catch
            {
            }
            finally
            {
                _isFlatPanelInfoUpdate = false;
                _maintenanceProcessLock.Set();
            }
        }

        /// <summary>
        /// フラットパネルの情報を更新する
        /// </summary>
        public void UpdateInformationFP()
        {
            // スケジュール実行中/明るさ制御中/画像配布中は処理を行わない
            if (_BRIRORENDataControl.ProjectorInfo.ProjectorList.Count == 0)
            {
                // No refresh starts when there are no projectors, or while a schedule, brightness
                // control, image distribution, power monitoring, signage delivery or flat-panel
                // delivery is running. Each of these checks only reads a flag that its own process
                // sets.
                return;
            }
            if (_isScheduleExecute)
            {
                return;
            }
            if (_isBrightnessControl)
            {
                return;
            }
            if (_isImageDist)
            {
                return;
            }
            if (_isElectricPowerMonitor)
            {
                return;
            }
            // シグネージ配信中は処理を行わない
            if (_isSignageProcess)
            {
                return;
            }
            // フラットパネルコンテンツ配信中は処理を行わない
            if (_isFlatContentProcess)
            {
                return;
            }

            // _isFlatPanelInfoUpdate is set by the new thread once it runs, and also by both USB
            // media update methods, so while any of them is active this call does nothing.
            if (!_isFlatPanelInfoUpdate)
            {
                // The refresh runs on a background thread, so it does not keep the application
                // running after exit.
                _UpdateInfoFlatPanelControlThread = new Thread(new ThreadStart(UpdateInfoFlatPanelControlThread));
                _UpdateInfoFlatPanelControlThread.IsBackground = true;

                _UpdateInfoFlatPanelControlThread.Start();
            }
        }

        /// <summary>フラットパネルの情報を更新するスレッドの処理</summary>
        private void UpdateInfoFlatPanelControlThread()
        {
            // 更新開始
            try
            {
                // The lock is reset and the busy flag set before anything else, so further
                // UpdateInformationFP calls return early while this refresh runs.
                _maintenanceProcessLock.Reset();
                _isFlatPanelInfoUpdate = true;

                SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");
                ProcessStarted(this, EventArgs.Empty);

                // Before the core runs, _UpdateThreadList starts empty and _isFlatSTBInfo starts
                // false. FPSendDeviceListThreadMethod later checks _isFlatSTBInfo together with
                // _isFlatStandbyMode to decide on its 20-second wait.
                _UpdateThreadList.Clear();

                // The progress bar is sized by the total number of projectors, not only the flat
                // panels.
                SetStatusProgressEnable(true, _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count);
                _isFlatSTBInfo = false;
                updateInfoFlatPanelControlThreadCore();
            }
            finally
            {
                //モデル情報を更新していたら保存しておく
                if (_BRIRORENDataControl.ModelInfo.IsDirty)
                {
                    // Model information marked dirty during the refresh is saved with SaveXml,
                    // even when the core threw.
                    _BRIRORENDataControl.ModelInfo.SaveXml();
                }

                _isFlatPanelInfoUpdate = false;

                // _IsDispError selects the final label: the not-connected message instead of
                // Ready.
                if (_IsDispError)
                {
                    SetStatusLabel("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist");
                }
                else
                {
                    SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }
                SetStatusProgressEnable(false, 0);
                
                //プロジェクタ情報一覧を更新したイベント発生
                ProcessEnded(this, EventArgs.Empty);
                // The lock is set only after ProcessEnded. UpdateFlatPanelInfomationCompleted and
                // ReloadProjectorInfomation run after the release, so their listeners are not
                // blocked by this refresh.
                _maintenanceProcessLock.Set();
                UpdateFlatPanelInfomationCompleted(this, EventArgs.Empty);
                ReloadProjectorInfomation();
            }
        }
        #endregion
    }
}
