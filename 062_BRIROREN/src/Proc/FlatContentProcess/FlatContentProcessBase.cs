/*
 * Delivers content files to a list of devices in parallel. Execute first builds a delivery list
 * per device from fixed data files and matching content on disk, splitting large content into
 * numbered .bin chunks. A derived class turns that list into execution data, and model checks
 * filter the devices, with each verdict reported through BeforeChecked. The devices that pass are
 * queued on a multi-threading helper, and Execute blocks until the helper's Finished event sets
 * _waitFinish. Each worker walks every actor data of its device through a chain of state objects
 * until an end state, then maps that state to a per-schedule result. It raises progress and
 * per-schedule/per-device notifications and folds the schedule results into one device result.
 * Helpers also read the root element of encrypted XML files.
 */
using FlatContentCommunicator;
using FlatContentsDataManager;
using FlatContentXml;
using BRIROREN.Proc.FlatContentProcess.Actor;
using BRIROREN.Proc.FlatContentProcess.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using ResultCode = FlatContentCommunicator.comm.ResultCode;

namespace BRIROREN.Proc.FlatContentProcess
{
    /// <summary>
    /// Derived classes supply the two factory methods that turn a device and its delivery list into
    /// execution data. This base owns the threading, the result mapping and the notifications.
    /// </summary>
    public abstract class FlatContentProcessBase
    {
        /// <summary>スレッド最大数</summary>
        protected const int THREAD_MAX = 128;
       /// <summary>制御スレッドのフェールセーフ待ち時間 [ms]</summary>
        /// <remarks>スレッド側の実行結果に応じて制御をそろえて働かせるため、結果受け取りのコストバックアップ待ち</remarks>
        protected const int FAILSAFE_THREAD_TIMEOUT = 300000 * 60;

        /// <summary>
        /// 10000 * 1024 = 10,240,000 bytes. A content file strictly larger than this is split into
        /// chunks of this size by CreateDeliveryList.
        /// </summary>
        public const int SEPARATE_FILESIZE = 10000 * 1024;

        //2016/9/5 Lightiaの配信ファイル分割用
        public const int SEPARATE_FILESIZE_PJ = 10000 * 1024; //QA 12686

        /// <summary>XMLファイルが暗号化されているか否か</summary>
        private const bool _is_crypt = true;


        /// <summary>
        /// Singleton that supplies the model table used by Execute and the PjmcFolderPath root
        /// under which delivery files are looked up and chunks are written.
        /// </summary>
        protected ClsBRIRORENDataControl _dataControl;

        private ClsBRIRORENMainControl _brirorenMainControl;

        /// <summary>制御スレッドにて実行処理の駆動をイベント処理でやるため、同期処理を使用して処理待ち</summary>
        protected MultiThreadingProcess _multiThreading = new MultiThreadingProcess();

        /// <summary>実行が終了されるまで待つ</summary>
        /// <remarks>AutoResetEvent.Set()にて通知し、AutoResetEvent.WaitOne()にて受信する。</remarks>
        protected AutoResetEvent _waitFinish = new AutoResetEvent(false);

        /// <summary>中止要求フラグ</summary>
        protected bool _isAbort = false;

        /// <summary>
        /// Each event starts with an empty delegate, so raising it never needs a null check.
        /// BeforeChecked fires once per device that has PJInfo, on the caller's thread and before
        /// any worker starts.
        /// </summary>
        public event EventHandler<BeforeCheckedEventArgs> BeforeChecked = delegate { };

        /// <summary>
        /// FlatContent実行イベント(1PJ)
        /// </summary>
        public event EventHandler<OneProjectorEventArgs> OneProjectorDone = delegate { };

        /// <summary>
        /// プログレスチェンジイベント
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged = delegate { };

        /// <summary>
        /// 実行中の状態（中止要求用）
        /// </summary>
        private FlatContentExecuteStateBase flatContentExeBase;

        /// <summary>
        /// FlatContent実行情報を生成する
        /// </summary>
        protected abstract FlatContentExecuteData CreateFlatContentExecuteData(ClsProjectorInfo pjInfo, object obj);

        /// <summary>
        /// 配信リストからFlatContent実行情報を生成する
        /// </summary>
        protected abstract FlatContentExecuteData CreateFlatContentExecuteData2(ClsProjectorInfo pjInfo, FlatContentDeliveryInfoList infolist);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlatContentProcessBase()
        {
            // Both handlers are wired here, before any Start call, so the worker callback and the
            // completion signal are in place for every run.
            _dataControl = ClsBRIRORENDataControl.GetInstance();
            _multiThreading.ThreadMax = THREAD_MAX;
            _multiThreading.ThreadStarted += _multiThreading_ThreadStarted;
            _multiThreading.Finished += _multiThreading_Finished;
            _brirorenMainControl = ClsBRIRORENMainControl.GetInstance();
        }

        /// <summary>
        /// 実行中か否かを取得する
        /// </summary>
        public bool IsDoing
        {
            get { return _multiThreading.IsDoing; }
        }

        /// <summary>
        /// 中止を要求する
        /// </summary>
        public void Abort()
        {
            // The flag is set first so that each worker leaves its actor-data loop after the
            // current item. The helper is then told to abort, and the last recorded state is
            // cancelled.
            _isAbort = true;
            _multiThreading.Abort();

            if(flatContentExeBase != null)
            {
                //このFlatContentExecuteStateBaseに働いてほしい。
                flatContentExeBase.Cancel();
            }
        }

        /// <summary>
        /// 強制的に中断処理を行う（すべてのスレッドを中断）
        /// </summary>
        public void AbortForce()
        {
            _isAbort = true;
            // Unlike Abort, this does not call Cancel on the running state object and leaves
            // stopping to the helper's forced abort.
            _multiThreading.AbortForce();
        }

        /// <summary>
        /// コンテンツを配信する
        /// </summary>
        /// <returns>結果</returns>
        public virtual bool Execute(FPDeviceList devidelist, object obj, FlatOperationType opeType)
        {
            // Clears any abort left over from a previous run so it does not stop this one.
            _isAbort = false;
            List<FlatContentExecuteData> exeDataList = new List<FlatContentExecuteData>();
            bool retVal = true;
            // The cast throws InvalidCastException if obj is not an FPContentManagementList.
            FPContentManagementList reslist = (FPContentManagementList)obj;

            foreach (FPDeviceInfo pjinfo in devidelist)
            {
                // A device without PJInfo is skipped with no BeforeChecked event and does not
                // affect the return value.
                if (pjinfo.PJInfo != null)
                {
                    FlatContentDeliveryInfoList deliveryList = new FlatContentDeliveryInfoList();
                    // CreateDeliveryList returns null when a matching content file is missing or
                    // there is not enough free space for splitting, and that null is passed on to
                    // the derived factory unchanged.
                    deliveryList = CreateDeliveryList(pjinfo, reslist, opeType);
                    FlatContentExecuteData exeData = CreateFlatContentExecuteData2(pjinfo.PJInfo, deliveryList);

                    // The checks run in a fixed order and the first match wins: unknown model,
                    // model without content-list support, MODEL_DIFFERENT status, then no actor
                    // data. Only a device that passes all four gets Completed and is queued.
                    ClsBRIRORENModelInfo modelInfo = _dataControl.ModelInfo.GetModelInfo(exeData.PjInfo.ModelName);
                    if (modelInfo == null)
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(pjinfo.PJInfo, FPProcessResults.Error_UnknownProjector));
                    }
                    // FlatContentサポート以外のPJを除外
                    else if (modelInfo.ContentListSupport == (int)EnuContentListSupport.NotSupporting)
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(pjinfo.PJInfo, FPProcessResults.Error_SignageNotSupport));
                    }
                    // 個別情報比較の結果を見てモデルみたいだった場合は、4050メッセージを出すようにする。
                    else if (EnuInfoStatus.MODEL_DIFFERENT == exeData.PjInfo.InfoStatus)
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(pjinfo.PJInfo, FPProcessResults.Error_ModelDifferent));
                    }
                    else if (exeData.ExeActorDataList.Count == 0)
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(pjinfo.PJInfo, FPProcessResults.Error_Unexecuted));
                    }
                    else
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(pjinfo.PJInfo, FPProcessResults.Completed));
                        exeDataList.Add(exeData);
                    }
                }
            }

            // If no device passed the checks, no thread starts and Execute returns true.
            if (0 < exeDataList.Count)
            {
                // Every item is queued at once; each runs _multiThreading_ThreadStarted on a
                // worker thread.
                _multiThreading.Start(new List<object>(exeDataList));
                // The loop ends when Finished sets _waitFinish. If the five-hour wait times out
                // while the helper still reports IsDoing, it waits another round.
                do
                {
                } while (!_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT) && _multiThreading.IsDoing);

                // The return value is false if any queued device ended with a result other than
                // Completed. Devices rejected during the pre-checks do not change it.
                foreach (FlatContentExecuteData exeData in exeDataList)
                {
                    if (exeData.OneProjectorResult != FPProcessResults.Completed)
                    {
                        retVal = false;
                    }
                }
            }
            _isAbort = false;
            return retVal;
        }

        /// <summary>
        /// 配信リスト生成
        /// </summary>
        /// <param name="deviceinfo"></param>
        /// <param name="contentlist"></param>
        /// <param name="opeType"></param>
        /// <returns></returns>
        private FlatContentDeliveryInfoList CreateDeliveryList(FPDeviceInfo deviceinfo, FPContentManagementList contentlist, FlatOperationType opeType)
        {
            // Builds the ordered list of files to send to one device. Unsplit entries carry
            // FileSepNo 0, and split content yields one entry per chunk numbered from 1.
            FlatContentDeliveryInfoList deliveryInfoList = new FlatContentDeliveryInfoList();

            string paramOpeType = string.Empty;
            if (opeType == FlatOperationType.OT_MANUALEXECUTION)
            {
                paramOpeType = string.Format("Manual\\{0}", deviceinfo.DeviceIP);
            }
            else
            {
                paramOpeType = string.Format("Schedule\\{0}\\{1}", deviceinfo.ScheduleNo, deviceinfo.DeviceIP);
            }
            
            // filelist.dat, scenario.dat and lightid.dat are added in that order, each only if it
            // exists, and always ahead of the content entries.
            string filenamelist = _dataControl.PjmcFolderPath + "\\FPContents\\" + paramOpeType + "\\filelist.dat";
            
            if (File.Exists(filenamelist))
            {
                FlatContentsFileInfo fileinfo = new FlatContentsFileInfo();
                fileinfo.FileSeparate = false;
                fileinfo.FileSepNo = 0;
                fileinfo.FileSepTotalNo = 0;
                fileinfo.FilePath = filenamelist;
                fileinfo.FileSeparatePath = filenamelist;
                fileinfo.FileSeparateName = Path.GetFileName(filenamelist);
                fileinfo.FileName = Path.GetFileName(filenamelist);
                deliveryInfoList.Add(fileinfo);
            }

            string filenamescenario = _dataControl.PjmcFolderPath + "\\FPContents\\" + paramOpeType + "\\scenario.dat";
            
            if (System.IO.File.Exists(filenamescenario))
            {
                FlatContentsFileInfo fileinfo = new FlatContentsFileInfo();
                fileinfo.FilePath = filenamescenario;
                fileinfo.FileSeparate = false;
                fileinfo.FileSepNo = 0;
                fileinfo.FileSepTotalNo = 0;
                fileinfo.FileSeparatePath = filenamescenario;
                fileinfo.FileSeparateName = Path.GetFileName(filenamescenario);
                fileinfo.FileName = Path.GetFileName(filenamescenario);
                deliveryInfoList.Add(fileinfo);
            }

            // Lightiaの時はlightid.datを入れる。
            {
                string filenamelightid = _dataControl.PjmcFolderPath + "\\FPContents\\" + paramOpeType + "\\lightid.dat";
            
                if (File.Exists(filenamelightid))
                {
                    FlatContentsFileInfo fileinfo = new FlatContentsFileInfo();
                    fileinfo.FileSeparate = false;
                    fileinfo.FileSepNo = 0;
                    fileinfo.FileSepTotalNo = 0;
                    fileinfo.FilePath = filenamelightid;
                    fileinfo.FileSeparatePath = filenamelightid;
                    fileinfo.FileSeparateName = Path.GetFileName(filenamelightid);
                    fileinfo.FileName = Path.GetFileName(filenamelightid);
                    deliveryInfoList.Add(fileinfo);
                }
            }

            // Only content whose ContentListBaseName equals the device's ContentListName is
            // delivered.
            foreach (FPContentListInfo content in contentlist)
            {
                if (content.ContentListBaseName != deviceinfo.ContentListName)
                {
                    continue;
                }

                // ファイルが存在しないリストの場合
                if (!System.IO.File.Exists(content.FilePath))
                {
                    string s = string.Format("File not found. [{0}]", Path.GetFileName(content.FilePath));

                    return null;
                }

                // ファイルサイズが最大サイズより大きい場合、分割する
                FileInfo fi = new System.IO.FileInfo(content.FilePath);
                ulong fileSize = (ulong)fi.Length;
                ulong maxSize = SEPARATE_FILESIZE;
                if (deviceinfo.PJInfo.CategoryStatus == (int)EnuCategoryStatus.Projector)
                {
                    maxSize = SEPARATE_FILESIZE_PJ;  //QA 12686
                }

                // The chunk count is size / max + 1. For example, 25,000,000 bytes with a
                // 10,240,000 limit gives 2 + 1 = 3 chunks of 10,240,000, 10,240,000 and 4,520,000
                // bytes.
                ulong fileCnt = (fileSize / maxSize) + 1;

                // A file exactly equal to the limit is not split.
                if (fileSize > maxSize)
                {
                    // Free space is measured on the drive that holds CommonApplicationData and
                    // compared against the whole file size. If it is too small, the method returns
                    // null.
                    DriveInfo drive = new DriveInfo(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
                    // 十分な空き容量がない場合
                    if (fileSize > (ulong)drive.AvailableFreeSpace)
                    {
                        return null;
                    }
                    // Chunk paths append a four-digit, 1-based number and .bin to this base. For
                    // example, content named clip.mp4 becomes clip0001.bin, clip0002.bin and so
                    // on, in the same folder as the data files.
                    string filename = _dataControl.PjmcFolderPath + "\\FPContents\\" + paramOpeType + "\\" + Path.GetFileNameWithoutExtension(content.FilePath);

                    using (FileStream reader = new FileStream(content.FilePath, FileMode.Open, FileAccess.Read))
                    {
                        int cnt = 0;
                        ulong length = (ulong)reader.Length;
                        while (length > 0 && cnt < (int)fileCnt)
                        {
                            int readSize = (int)Math.Min(maxSize, length);
                            byte[] data2 = new byte[readSize];
                            reader.Read(data2, 0, readSize);

                            string fileSep = string.Format("{0}{1:D4}.bin", filename, cnt + 1);

                            //バイナリコンテンツの上書き処理 Start 2017/9/10
                            FileInfo fileInfo = new FileInfo(fileSep);
                            // An existing chunk has its read-only and hidden attributes cleared
                            // first, because opening such a file with FileMode.Create fails on
                            // Windows.
                            if (fileInfo.Exists == true)
                            {
                                if (fileInfo.IsReadOnly)
                                {
                                    fileInfo.IsReadOnly = false;
                                }
                                if ((fileInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                                {
                                    fileInfo.Attributes = fileInfo.Attributes & ~FileAttributes.Hidden;
                                }
                            }
                            //バイナリコンテンツの上書き処理 End   2017/9/10

                            using (FileStream writer = new FileStream(fileSep, FileMode.Create, FileAccess.Write))
                            {
                                writer.Write(data2, 0, readSize);
                            }
                            // A chunk entry keeps the original FilePath and FileName, points
                            // FileSeparatePath at the chunk, and records its 1-based number and
                            // the total count.
                            FlatContentsFileInfo fileinfo = new FlatContentsFileInfo();
                            fileinfo.FileSeparate = false;
                            fileinfo.FileSepNo = cnt + 1;
                            fileinfo.FileSepTotalNo = (int)fileCnt;
                            fileinfo.FileSeparatePath = fileSep;
                            fileinfo.FileSeparateName = Path.GetFileName(fileSep);
                            fileinfo.FilePath = content.FilePath;
                            fileinfo.FileName = Path.GetFileName(content.FilePath);
                            deliveryInfoList.Add(fileinfo);

                            cnt++;
                            length -= maxSize;
                        }
                    }
                }
                else
                {
                    // For an unsplit file, FileSeparatePath and FilePath both point at the
                    // original content file.
                    FlatContentsFileInfo fileinfo = new FlatContentsFileInfo();
                    fileinfo.FileSeparate = false;
                    fileinfo.FileSepNo = 0;
                    fileinfo.FileSepTotalNo = 0;
                    fileinfo.FileSeparatePath = content.FilePath;
                    fileinfo.FileSeparateName = Path.GetFileName(content.FilePath);
                    fileinfo.FilePath = content.FilePath;
                    fileinfo.FileName = Path.GetFileName(content.FilePath);
                    deliveryInfoList.Add(fileinfo);
                }
            }

            return deliveryInfoList;
        }

        /// <summary>FlatContent実行前に呼び出され、実行条件をチェックする</summary>
        /// <remarks>
        /// 本メソッドが実装されていない場合は常にチェックOKと判定される
        /// </remarks>
        /// <returns>チェック結果</returns>
        protected virtual FPProcessResults CheckBeforeFlatContentExecute(FlatContentExecuteData data)
        {
            // チェック未実装の場合はファイル転送を許可する
            return FPProcessResults.Completed;
        }

        /// <summary>
        /// 一台のPJのFlatContent配信実行が全て終了した時に呼ばれる
        /// </summary>
        /// <param name="exeData">FlatContent配信情報</param>
        protected virtual void OnOneProjectorDone(FlatContentExecuteData exeData)
        {
            // This runs on the worker thread, so OneProjectorDone handlers run there too and may
            // fire for several devices at once.
            OneProjectorEventArgs e = new OneProjectorEventArgs(exeData.PjInfo);
            e.ExecuteResult = exeData.OneProjectorResult;
            OneProjectorDone(this, e);
        }

        /// <summary>
        /// 一台のPJのFlatContent配信実行が終了した時に呼ばれる
        /// </summary>
        /// <param name="pjInfo">実行したPJのPJInfo</param>
        /// <param name="actorData">各工程情報</param>
        protected virtual void OnOneScheduleDone(ClsProjectorInfo pjInfo, FlatContentExecuteActorDataBase actorData)
        {
            // 派生クラスで実装
        }

        /// <summary>別スレッドで実行されること前提</summary>
        private void _multiThreading_ThreadStarted(object obj)
        {
            // The actor data of one device run one after another on this worker thread. Different
            // devices run on different threads.
            FlatContentExecuteData exeData = (FlatContentExecuteData)obj;
            foreach (FlatContentExecuteActorDataBase exeActorData in exeData.ExeActorDataList)
            {
                // Each actor data starts from a new InitState, and the state objects hand it on
                // until one reports IsEnd.
                FlatContentExecuteStateBase curState = new InitState(exeActorData);
                //このFlatContentExecuteStateBaseに働いてほしい。
                flatContentExeBase = curState;

                try
                {
                    //宣言した新しい状態の繰り返しによって処理の繰り返し
                    while (!curState.IsEnd)
                    {
                        // Progress is raised before every state step, so each ProgressStep a state
                        // constructor sets is reported on the next step or in the finally block.
                        onProgressChanged();
                        curState = curState.Execute(); //新しい状態の宣言
                    }

                    if (curState is CompleteState)
                    {
                        // Even when the chain reaches CompleteState, a non-empty ErrorProcMsg
                        // turns the result into Error_Incompleted.
                        if (exeActorData.ErrorProcMsg == string.Empty)
                        {
                            exeActorData.OneScheduleResult = FPProcessResults.Completed;
                        }
                        else
                        {
                            exeActorData.OneScheduleResult = FPProcessResults.Error_Incompleted;
                        }
                    }
                    else if (curState is CancelState)
                    {
                        exeActorData.OneScheduleResult = FPProcessResults.Aborted;
                    }
                    else
                    {
                        // Any other end state is an error. A capacity-over or no-free-space result
                        // is kept as set, and the break leaves the actor-data loop; the finally
                        // block still runs, but the _isAbort check is skipped.
                        if (exeActorData.OneScheduleResult == BRIROREN.Proc.FlatContentProcess.FPProcessResults.Error_CapacityOver
                            || exeActorData.OneScheduleResult == BRIROREN.Proc.FlatContentProcess.FPProcessResults.Error_NoFreeSpace)
                        {
                            // エラー表示が更新されるのを防ぐ
                            break;
                        }
                        // These three transfer errors become Error_Unexecuted and also stop
                        // processing of the remaining actor data.
                        if (exeActorData.FlatContentErrorDetail == ErrorCode.ERR_TRANSFER_NONEXIST 
                            || exeActorData.FlatContentErrorDetail == ErrorCode.ERR_TRANSFER_FULL 
                            || exeActorData.FlatContentErrorDetail == ErrorCode.ERR_TRANSFER_LOWSPEED)
                        {
                            exeActorData.OneScheduleResult = FPProcessResults.Error_Unexecuted;
                            break;
                        }
                        // An error end with no result set yet is reported as Error_Incompleted.
                        if (exeActorData.OneScheduleResult == BRIROREN.Proc.FlatContentProcess.FPProcessResults.Undifined)
                        {
                            exeActorData.OneScheduleResult = FPProcessResults.Error_Incompleted;
                        }
                    }
                }
                catch
                {
                    // Any exception marks this actor data Error_Incompleted, and the loop goes on
                    // to the next one.
                    exeActorData.OneScheduleResult = FPProcessResults.Error_Incompleted;
                }
                finally
                {
                    // Runs on every exit path, including break and exceptions, so each processed
                    // actor data gets a final progress report and an OnOneScheduleDone call.
                    onProgressChanged();
                    OnOneScheduleDone(exeData.PjInfo, exeActorData);
                }

                // The abort flag is checked only between actor data, so the current one always
                // finishes its state chain first.
                if (_isAbort)
                {
                    break;
                }
            }

            // 実行 OneProjectorResultを更新
            updateProcessResult(ref exeData);

            // Raised after updateProcessResult so that handlers see the folded device result.
            OnOneProjectorDone(exeData);
        }

        /// <summary>全派生スレッドの実行が終了した時にイベントが呼ばれる</summary>
        private void _multiThreading_Finished(object sender, System.EventArgs e)
        {
            // Releases the wait loop in Execute.
            _waitFinish.Set();
        }

        /// <summary>
        /// XMLのルートエレメントを取得する
        /// </summary>
        /// <param name="filePath">暗号化されたXMLファイルのパス</param>
        /// <returns>ルートエレメント</returns>
        protected XmlRoot getXmlRoot(string filePath)
        {
            try
            {
                // Starting from 0 means 0 is returned both when the document has no root element
                // and when any exception is swallowed below. An unknown root name's
                // NotSupportedException also ends up as 0.
                XmlRoot rootName = 0;
                XmlElement xe = getXmlElement(filePath, _is_crypt);
                if (xe != null)
                {
                    rootName = convStringToXmlRoot(xe.Name);
                }

                return rootName;
            }
            catch (XmlException)
            {
            }
            catch (CryptographicException)
            {
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// XMLのルートノード文字列から、XmlRoot表現へ変換する
        /// </summary>
        /// <remarks>
        /// FlatContentXmlのconvXmlRootToString関数の逆
        /// </remarks>
        /// <param name="rootName"></param>
        /// <returns>RootName</returns>
        protected XmlRoot convStringToXmlRoot(string rootName)
        {
            // Null or empty maps to 0, the same value getXmlRoot uses for failure.
            if (string.IsNullOrEmpty(rootName))
            {
                return (XmlRoot)0;
            }

            // Matching is case-sensitive, and any name not listed throws NotSupportedException.
            switch (rootName)
            {
                case "item":
                    return XmlRoot.Item;
                case "playlist":
                    return XmlRoot.PlayList;
                case "day":
                    return XmlRoot.Day;
                case "schedule":
                    return XmlRoot.Schedule;
                case "weekday":
                    return XmlRoot.Weekday;
                case "interrupt":
                    return XmlRoot.LoginAccount;
                case "loginaccount":
                    return XmlRoot.LoginAccount;
                case "environment":
                    return XmlRoot.Environment;
                case "default":
                    return XmlRoot.Default;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ファイル名からWeekdayコードを取得する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>Weekdayコード</returns>
        protected WeekdayCode getWeekdayCode(string filePath)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException when the file name is not
            // a WeekdayCode member name or number.
            string code = Path.GetFileNameWithoutExtension(filePath);
            return (WeekdayCode)(Enum.Parse(typeof(WeekdayCode), code));
        }

        /// <summary>XMLエレメントの取得</summary>
        /// <remarks>
        /// XML文書の失敗はXmlExceptionで通知される。
        /// </remarks>
        /// <param name="filePath">XMLのファイルパス</param>
        /// <param name="isCrypt">暗号化されている場合はtrue</param>
        /// <returns></returns>
        /// <exception cref="XmlException">XML文書の解析に失敗した際に通知される</exception>
        private XmlElement getXmlElement(string filePath, bool isCrypt)
        {
            XmlDocument xs = new XmlDocument();

            // The decrypting stream is disposed once the document is loaded. Load errors propagate
            // to the caller.
            if (isCrypt)
            {
                using (Stream s = Privatra.Crypt.Crypt.GetDecryptStream(filePath))
                {
                    xs.Load(s);
                }
            }
            else
            {
                xs.Load(filePath);
            }

            return xs.DocumentElement;
        }

        /// <summary>
        /// プロジェクター毎の実行個数の終了ステータスを更新
        /// </summary>
        private void updateProcessResult(ref FlatContentExecuteData exeData)
        {
            // The device result is the first non-Completed schedule result in list order. For
            // example, [Completed, Aborted, Error_Incompleted] gives Aborted, and an empty list
            // gives Completed.
            List<FPProcessResults> procResults = exeData.ExeActorDataList.FindAll(item => item.OneScheduleResult != FPProcessResults.Completed)
            .ConvertAll<FPProcessResults>(item => item.OneScheduleResult);

            if (0 < procResults.Count)
            {
                exeData.OneProjectorResult = procResults[0];
            }
            else
            {
                exeData.OneProjectorResult = FPProcessResults.Completed;
            }
        }

        /// <summary>
        /// プログレス更新通知
        /// </summary>
        private void onProgressChanged()
        {
            // Every actor data of every queued device counts as 100 steps, and its ProgressStep is
            // 20, 40, 60 or 100 depending on its state. For example, one device with one actor
            // data at 100 and another with two at 60 and 20 gives 180 of 300.
            int doneStepSum = 0;
            int totalStepSum = 0;

            // The helper's data list is shared by all workers, and ToArray takes a snapshot before
            // iterating. This method is called from several worker threads.
            foreach (object item in _multiThreading.AllDataList.ToArray())
            {
                FlatContentExecuteData exeData = item as FlatContentExecuteData;
                if (exeData != null)
                {
                    totalStepSum += exeData.ExeActorDataList.Count * 100;
                    foreach (FlatContentExecuteActorDataBase exeActorData in exeData.ExeActorDataList)
                    {
                        doneStepSum += exeActorData.ProgressStep;
                    }
                }
            }
            ProgressChanged(this, new ProgressChangedEventArgs(doneStepSum,totalStepSum));
        }

        /// <summary>
        /// 個別情報チェックのイベント引数
        /// </summary>
        public class BeforeCheckedEventArgs : EventArgs
        {
            /// <summary>
            /// The device this pre-check verdict is about.
            /// </summary>
            private ClsProjectorInfo _pjInfo;

            /// <summary>PJ情報
            /// </summary>
            public ClsProjectorInfo PjInfo
            {
                get { return _pjInfo; }
            }

            /// <summary>
            /// Execute always supplies a value through the constructor, so Undifined is only the
            /// field default.
            /// </summary>
            private FPProcessResults _procResult = FPProcessResults.Undifined;

            /// <summary>FlatContent実行結果（結果がCompleted出ないとき個別情報チェックで弾くためフレーム取得に進まない）
            /// </summary>
            public FPProcessResults ExecuteResult
            {
                get { return _procResult; }
            }

            /// <summary>
            /// Both values are fixed at construction because the arguments are read-only.
            /// </summary>
            public BeforeCheckedEventArgs(
                ClsProjectorInfo pjInfo,
                FPProcessResults procResult
                )
            {
                this._pjInfo = pjInfo;
                this._procResult = procResult;
            }
        }

        /// <summary>
        /// FlatContent実行イベント引数（プロジェクター毎）
        /// </summary>
        public class OneProjectorEventArgs : EventArgs
        {
            private ClsProjectorInfo _pjInfo;

            /// <summary>PJ情報
            /// </summary>
            public ClsProjectorInfo PjInfo
            {
                get { return _pjInfo; }
            }

            /// <summary>
            /// Starts as Undifined until OnOneProjectorDone copies the device's folded result in.
            /// </summary>
            private FPProcessResults _procResult = FPProcessResults.Undifined;

            /// <summary>FlatContent実行結果
            /// </summary>
            public FPProcessResults ExecuteResult
            {
                get
                {
                    return _procResult;
                }
                set
                {
                    _procResult = value;
                }
            }

            public OneProjectorEventArgs(
                ClsProjectorInfo pjInfo
                )
            {
                this._pjInfo = pjInfo;
            }
        }

        /// <summary>
        /// FlatContent実行イベント引数（1スケジュール実行）
        /// </summary>
        public class OneScheduleEventArgsBase : EventArgs
        {
            #region フィールド
            private ClsProjectorInfo _pjInfo;
            /// <summary>
            /// Per-schedule details default to Undifined and an empty message until a caller sets
            /// them.
            /// </summary>
            private FPProcessResults _procResult = FPProcessResults.Undifined;
            private string _errorProcMsg = string.Empty;
            private ResultCode _flatContentCommResult;
            private ErrorCode _flatContentErrorDetail;
            #endregion

            #region プロパティ
            /// <summary>PJ情報
            /// </summary>
            public ClsProjectorInfo PjInfo
            {
                get { return _pjInfo; }
            }

            /// <summary>FlatContent実行結果
            /// </summary>
            public FPProcessResults ExecuteResult
            {
                get { return _procResult; }
                set { _procResult = value; }
            }

            public string ErrorProcMsg
            {
                get { return _errorProcMsg; }
                set { _errorProcMsg = value; }
            }

            public ResultCode FlatContentCommResult
            {
                get { return _flatContentCommResult; }
                set { _flatContentCommResult = value; }
            }

            public ErrorCode FlatContentErrorDetail
            {
                get { return _flatContentErrorDetail; }
                set { _flatContentErrorDetail = value; }
            }
            #endregion

            /// <summary>
            /// Only the device is fixed. The result and error details are filled in through the
            /// setters.
            /// </summary>
            public OneScheduleEventArgsBase(
                ClsProjectorInfo pjInfo
                )
            {
                this._pjInfo = pjInfo;
            }
        }
    }
}
