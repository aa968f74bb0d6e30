/*
 * Sends telop files to many projectors in parallel and reports checks, progress and results
 * through events. Execute checks each device, builds its delivery files and step data through the
 * abstract CreateTelopExecuteData2, announces each check through BeforeChecked, queues the
 * projectors that passed on a MultiThreadingProcess, and blocks until the pool's Finished handler
 * sets _waitFinish. Each worker thread runs every step of one projector through a state machine
 * starting at InitState, records each step result, then combines them into the projector result
 * before raising OneProjectorDone. _isAbort, set by Abort and AbortForce, stops a worker between
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIROREN.Proc.TelopProcess.Data;
using System.Threading;
using TelopCommunicator;
using BRIROREN.Proc.TelopProcess.Actor;
using BRIROREN.Resource;
using Privatra.Crypt;
using System.IO;
using System.Xml;
using TelopXml.Info;
using TelopXml;

namespace BRIROREN.Proc.TelopProcess
{
    public abstract class TelopProcessBase
    {
        /// <summary>
        /// Passed to _multiThreading.ThreadMax in the constructor.
        /// </summary>
        protected const int THREAD_MAX = 128;

        /// <summary>
        /// Execute waits on _waitFinish for this many milliseconds at a time and waits again while
        /// threads are still running.
        /// </summary>
        protected const int FAILSAFE_THREAD_TIMEOUT = 18000000; // 5時間

        /// <summary>
        /// 10 * 1024 * 1000 is 10,240,000 bytes.
        /// </summary>
        public const int SEPARATE_FILESIZE = 10 * 1024 * 1000; // 10 [MByte]　転送分割サイズ

        public const int SEPARATE_FILESIZE_PJ = 10 * 1024 * 1000; // 10 [MByte]　転送分割サイズ(サーバーに合わせて変えています)

        /// <summary>
        /// getXmlRoot passes this to getXmlElement, so its files are always read through the
        /// decrypting stream.
        /// </summary>
        private const bool _is_crypt = true;

        protected ClsBRIRORENDataControl _dataControl = null;

        /// <summary>
        /// Static and reassigned by every constructor, so all instances share whichever instance
        /// GetInstance last returned.
        /// </summary>
        private static ClsBRIRORENCommand _brirorenCommand;

        private ClsBRIRORENMainControl _brirorenMainControl;

        /// <summary>
        /// Set by each worker thread to the state machine it is about to run; Abort calls Cancel on
        /// whichever state it holds at that moment.
        /// </summary>
        private TelopExecuteStateBase _telopExeBase;

        /// <summary>
        /// Each queued TelopExecuteData is handed to _multiThreading_ThreadStarted on a worker
        /// thread; the Finished event releases the wait in Execute.
        /// </summary>
        protected MultiThreadingProcess _multiThreading = new MultiThreadingProcess();

        /// <summary>
        /// プロジェクタ終了待ち用イベントオブジェクト
        /// </summary>
        protected AutoResetEvent _waitFinish = new AutoResetEvent(false);

        /// <summary>
        /// 中単処理実施状況通知
        /// </summary>
        protected bool _isAbort = false;

        /// <summary>
        /// 送出前チェック結果を通知する
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        public event System.EventHandler<BeforeCheckedEventArgs> BeforeChecked = delegate { };

        /// <summary>
        /// Raised by Execute once per device that has projector info, carrying either the reason
        /// the device was skipped or Completed when it was queued.
        /// </summary>
        public class BeforeCheckedEventArgs : EventArgs
        {
            private ClsProjectorInfo _pjInfo = null;
            public ClsProjectorInfo PjInfo
            {
                get { return _pjInfo; }
            }

            private TelopProcessResults _procResult = TelopProcessResults.Undifined;
            public TelopProcessResults ExecuteResult
            {
                get
                {
                    return _procResult;
                }
            }

            public BeforeCheckedEventArgs(ClsProjectorInfo pjInfo, TelopProcessResults procResult)
            {
                this._pjInfo = pjInfo;
                this._procResult = procResult;
            }
        }

        /// <summary>
        /// １プロジェクタ送出処理が完了したことを通知する
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        public event System.EventHandler<OneProjectorEventArgs> OneProjectorDone = delegate { };

        /// <summary>
        /// ExecuteResult is copied from TelopExecuteData.OneProjectorResult in OnOneProjectorDone
        /// after all of that projector's steps have run.
        /// </summary>
        public class OneProjectorEventArgs : EventArgs
        {
            private ClsProjectorInfo _pjInfo = null;
            public ClsProjectorInfo PjInfo
            {
                get { return _pjInfo; }
            }

            private TelopProcessResults _procResult = TelopProcessResults.Undifined;
            public TelopProcessResults ExecuteResult
            {
                get
                {
                    return _procResult;
                }
                set
                {
                    this._procResult = value;
                }
            }

            public OneProjectorEventArgs(ClsProjectorInfo pjInfo)
            {
                this._pjInfo = pjInfo;
            }
        }

        /// <summary>
        /// 一つの番組送出処理が完了したことを通知する
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        public class OneScheduleEventArgsBase : EventArgs
        {
            private ClsProjectorInfo _pjInfo = null;
            public ClsProjectorInfo PjInfo
            {
                get { return _pjInfo; }
            }

            private TelopProcessResults _procResult = TelopProcessResults.Undifined;
            public TelopProcessResults ExecuteResult
            {
                get
                {
                    return _procResult;
                }
                set
                {
                    this._procResult = value;
                }
            }

            private string _errorProcMsg = string.Empty;
            public string ErrorProcMsg
            {
                get
                {
                    return _errorProcMsg;
                }
                set
                {
                    this._errorProcMsg = value;
                }
            }

            private TelopCommunicator.comm.ResultCode _telopCommResult = 0;

            public TelopCommunicator.comm.ResultCode TelopCommResult
            {
                get { return _telopCommResult; }
                set { _telopCommResult = value; }
            }

            private FlatContentXml.ErrorCode _telopErrorDetail = 0;

            public FlatContentXml.ErrorCode TelopErrorDetail
            {
                get { return _telopErrorDetail; }
                set { _telopErrorDetail = value; }
            }

            public OneScheduleEventArgsBase(ClsProjectorInfo pjInfo)
            {
                this._pjInfo = pjInfo;
            }
        }

        /// <summary>
        /// 番組送出が完了した入力内容件数を通知
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        public event System.EventHandler<ProgressChangedEventArgs> ProgressChanged = delegate { };

        /// <summary>
        /// テロップ送信処理
        /// </summary>
        public TelopProcessBase()
        {
            // The thread handlers are attached here, before any Execute call, so every queued item
            // reaches _multiThreading_ThreadStarted and the end of a run releases Execute.
            _dataControl = ClsBRIRORENDataControl.GetInstance();
            _multiThreading.ThreadMax = THREAD_MAX;
            _multiThreading.ThreadStarted += new ParameterizedThreadStart(_multiThreading_ThreadStarted);
            _multiThreading.Finished += new EventHandler(_multiThreading_Finished);

            _brirorenMainControl = ClsBRIRORENMainControl.GetInstance();

            _brirorenCommand = ClsBRIRORENCommand.GetInstance();
        }

        /// <summary>
        /// 処理継続中か
        /// </summary>
        public bool IsDoing
        {
            get
            {
                return _multiThreading.IsDoing;
            }
        }

        /// <summary>
        /// 中断処理
        /// </summary>
        public void Abort()
        {
            // The flag is set before stopping the pool so worker loops see it and stop after their
            // current step; the current state machine is then asked to cancel.
            _isAbort = true;
            _multiThreading.Abort();

            if (_telopExeBase != null)
            {
                _telopExeBase.Cancel();
            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void AbortForce()
        {
            // Unlike Abort, this does not cancel the running state machine.
            _isAbort = true;
            _multiThreading.AbortForce();
        }

        /// <summary>
        /// 総合モード時にテロップ送出チェックのために呼び出して下さい。
        /// </summary>
        /// <param name="devidelist"></param>
        /// <param name="contentlist"></param>
        /// <returns>ture/false</returns>
        public virtual bool Execute(FPTelopDeviceList devidelist, object obj, TelopDataManager.TelopOperationType opeType)
        {
            // Clears any abort left from a previous run so the worker loops start fresh.
            _isAbort = false;

            List<TelopExecuteData> exeDataList = new List<TelopExecuteData>();
            // obj must be a TelopList; the cast throws InvalidCastException otherwise.
            TelopList tlist = (TelopList)obj;

            // Only queued projectors whose result is not Completed turn this false; skipped
            // devices do not, and with none queued Execute returns true.
            bool Tempresult = true;
            // プロジェクタ数分ループ           
            foreach (FPTelopDeviceInfo devideinfo in devidelist)
            {
                // Devices without projector info are skipped without raising BeforeChecked.
                if (devideinfo.PJInfo != null)
                {
                    // コンテンツリスト作成
                    TelopDataManager.TelopDeliveryInfoList contentsDeliveryList = new TelopDataManager.TelopDeliveryInfoList();
                    // The list built on the line above is replaced by the one CreateDeliveryList
                    // returns.
                    contentsDeliveryList = this.CreateDeliveryList(devideinfo, tlist, opeType);

                    // The override must set ExeActorDataList, since its Count is read below before
                    // queuing.
                    TelopProcess.Data.TelopExecuteData exeData = CreateTelopExecuteData2(devideinfo.PJInfo, contentsDeliveryList);

                    // Checks run in order: unknown model, no telop support, different model, no
                    // steps; the first that fails raises BeforeChecked with its error and skips
                    // the device.
                    var ModelInfo = _dataControl.ModelInfo.GetModelInfo(exeData.PjInfo.ModelName);
                    if (ModelInfo == null)
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(devideinfo.PJInfo, TelopProcessResults.Error_UnknownProjector));
                        continue;
                    }
                    else if (ModelInfo.TelopSupport == EnuTelopSupport.NotSupporting)
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(devideinfo.PJInfo, TelopProcessResults.Error_TelopNotSupport));
                        continue;
                    }

                    if (EnuInfoStatus.MODEL_DIFFERENT == exeData.PjInfo.InfoStatus)
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(devideinfo.PJInfo, TelopProcessResults.Error_ModelDifferent));
                        continue;
                    }

                    if (exeData.ExeActorDataList.Count == 0)
                    {
                        BeforeChecked(this, new BeforeCheckedEventArgs(devideinfo.PJInfo, TelopProcessResults.Error_Unexecuted));
                        continue;
                    }
                    else
                    {
                        // Completed here means only that the checks passed; the send result comes
                        // later through OneProjectorDone.
                        BeforeChecked(this, new BeforeCheckedEventArgs(devideinfo.PJInfo, TelopProcessResults.Completed));
                    }

                    exeDataList.Add(exeData);
                }
            }

            if (0 < exeDataList.Count)
            {
                // マルチスレッドを開始する
                // スレッドへ起動要求をPost       
                _multiThreading.Start(new List<object>(exeDataList));

                // Each timeout only rechecks IsDoing; the loop ends when _waitFinish is set or the
                // pool no longer reports work in progress.
                do
                {
                }
                while (!_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT, false) && _multiThreading.IsDoing);

                // After the wait each projector's result is read; successful projectors whose
                // model is still known are marked through SetNTControlTelopStatus with
                // TELOPSTATUSSET.
                foreach (TelopExecuteData exeData in exeDataList)
                {
                    if (exeData.OneProjectorResult != TelopProcessResults.Completed)
                    {
                        Tempresult = false;
                    }
                    else if (_brirorenMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(exeData.PjInfo.ModelName) != null)
                     _brirorenCommand.SetNTControlTelopStatus(exeData.PjInfo, ValroLor.EnuNTControlCommand.TELOPSTATUSSET, true);
                }
            }

            // Reset so a finished run does not leave the process marked as aborted.
            _isAbort = false;

            return Tempresult;
        }

        /// <summary>
        /// 配信ファイルリストを作成する
        /// </summary>
        /// <param name="deviceinfo"></param>
        /// <param name="contentlist"></param>
        /// <returns>配信ファイルリスト</returns>
        private TelopDataManager.TelopDeliveryInfoList CreateDeliveryList
            (FPTelopDeviceInfo deviceinfo, TelopList contentlist, TelopDataManager.TelopOperationType opeType)
        {
            // Looks in the Telop folder under PjmcFolderPath, in Manual\<DeviceIP> for manual runs
            // or Schedule\<ScheduleNo>\<DeviceIP> otherwise. telop_set.info is added before
            // telop_text.txt, and a missing file is left out, so the list holds zero, one or two
            // entries.
            TelopDataManager.TelopDeliveryInfoList deliveryList = new TelopDataManager.TelopDeliveryInfoList();

            string SubFolder = string.Empty;
            if (opeType == TelopDataManager.TelopOperationType.Manual)
            {
                SubFolder = string.Format("Manual\\{0}", deviceinfo.DeviceIP);
            }
            else
            {
                SubFolder = string.Format("Schedule\\{0}\\{1}", deviceinfo.ScheduleNo, deviceinfo.DeviceIP);
            }

            // xmlセット
            string xmlFile = _dataControl.PjmcFolderPath + "\\Telop\\" + SubFolder + "\\telop_set.info";
            if (File.Exists(xmlFile))
            {
                TelopDataManager.TelopFileInfo Temp = new TelopDataManager.TelopFileInfo();
                Temp.FilePath = xmlFile;
                Temp.FileName = Path.GetFileName(xmlFile);
                deliveryList.Add(Temp);
            }

            // テロップ文字
            string telopFile = _dataControl.PjmcFolderPath + "\\Telop\\" + SubFolder + "\\telop_text.txt";
            if (File.Exists(telopFile))
            {
                TelopDataManager.TelopFileInfo Temp = new TelopDataManager.TelopFileInfo();
                Temp.FilePath = telopFile;
                Temp.FileName = Path.GetFileName(telopFile);
                deliveryList.Add(Temp);
            }

            return deliveryList;
        }

        /// <summary>
        /// 送出処理前にユーザーによるチェックを実施して下さい。
        /// </summary>
        /// <param name="data"></param>
        protected virtual TelopProcessResults CheckBeforeTelopExecute(TelopExecuteData data)
        {
            // The default check passes every projector; overrides return another result to reject
            // one.
            return TelopProcessResults.Completed;
        }

        /// <summary>
        /// プロジェクタ番組送出完了イベント
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnOneProjectorDone(TelopExecuteData exeData)
        {
            // Builds the event from the projector info and the result updateProcessResult has just
            // set.
            OneProjectorEventArgs e = new OneProjectorEventArgs(exeData.PjInfo);
            e.ExecuteResult = exeData.OneProjectorResult;
            OneProjectorDone(this, e);
        }

        /// <summary>
        /// 番組送出１件完了イベント
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnOneScheduleDone(ClsProjectorInfo pjInfo, TelopExecuteActorDataBase actorData)
        {
        }

        /// <summary>
        /// テロップ送信実行
        /// </summary>
        /// <param name="obj">送出対象オブジェクト</param>
        protected abstract TelopExecuteData CreateTelopExecuteData(ClsProjectorInfo pjInfo, object obj);

        protected abstract TelopExecuteData CreateTelopExecuteData2(ClsProjectorInfo pjInfo, TelopDataManager.TelopDeliveryInfoList infolist);

        /// <summary>
        /// テロップ送出処理実行
        /// </summary>
        /// <param name="obj">TelopExecuteDataクラスのインスタンス</param>
        private void _multiThreading_ThreadStarted(object obj)
        {
            // Runs on a worker thread for one projector; its steps run one after another, each
            // through its own state machine.
            TelopExecuteData exeData = (TelopExecuteData)obj;
            foreach (TelopExecuteActorDataBase actorData in exeData.ExeActorDataList)
            {
                TelopExecuteStateBase state = new InitState(actorData);

                _telopExeBase = state;

                try
                {
                    // Execute returns the next state; progress is reported before each step, so
                    // progress events come from every worker thread.
                    for (; !state.IsEnd; state = state.Execute())
                    {
                        onProgressChanged();
                    }

                    // How the final state maps to a result: CompleteState and CancelState set it
                    // directly, while for other end states the result the states already stored
                    // decides the outcome.
                    if (state is CompleteState)
                    {
                        if (actorData.ErrorProcMsg == string.Empty)
                        {
                            actorData.OneScheduleResult = TelopProcessResults.Completed;
                        }
                        else
                        {
                            actorData.OneScheduleResult = TelopProcessResults.Error_Incompleted;
                        }
                    }
                    else if (state is CancelState)
                    {
                        actorData.OneScheduleResult = TelopProcessResults.Aborted;
                    }
                    else if (TelopProcessResults.Error_CapacityOver == actorData.OneScheduleResult ||
                        TelopProcessResults.Error_NoFreeSpace == actorData.OneScheduleResult)
                    {
                        // A capacity or free-space error ends this projector's run; later steps
                        // are not run and keep their Undifined result.
                        break;
                    }
                    else if (FlatContentXml.ErrorCode.E_222 == actorData.TelopErrorDetail || FlatContentXml.ErrorCode.E_223 == actorData.TelopErrorDetail || FlatContentXml.ErrorCode.E_226 == actorData.TelopErrorDetail)
                    {
                        // These error details also stop the remaining steps, with this step marked
                        // Error_Unexecuted.
                        actorData.OneScheduleResult = TelopProcessResults.Error_Unexecuted;
                        break;
                    }
                    else
                    {
                        // Any other end state keeps an error the states already stored, and gets
                        // Error_Incompleted only if none was set.
                        if (actorData.OneScheduleResult == TelopProcessResults.Undifined)
                        {
                            actorData.OneScheduleResult = TelopProcessResults.Error_Incompleted;
                        }
                    }
                }
                catch
                {
                    // An exception from any state is recorded as Error_Incompleted instead of
                    // escaping the thread.
                    actorData.OneScheduleResult = TelopProcessResults.Error_Incompleted;
                }
                finally
                {
                    // Runs on every path, including the breaks above, so progress and the per-step
                    // hook always see the step's final result.
                    onProgressChanged();
                    OnOneScheduleDone(exeData.PjInfo, actorData);
                }
                // Checked only after the current step has been recorded, so an abort ends this
                // projector's loop between steps.
                if (_isAbort) break;
            }

            // The projector result is computed after the loop, including when it was left early.
            updateProcessResult(ref exeData);
            OnOneProjectorDone(exeData);
        }

        private void _multiThreading_Finished(object sender, EventArgs e)
        {
            // Releases the wait loop in Execute once the pool reports it is finished.
            _waitFinish.Set();
        }

        protected FlatContentXml.XmlRoot getXmlRoot(string filePath)
        {
            // Any read, decrypt or parse failure, including an unknown root element, comes back as
            // Empty instead of throwing.
            try
            {
                FlatContentXml.XmlRoot root = FlatContentXml.XmlRoot.Empty;
                System.Xml.XmlElement xmlElement = getXmlElement(filePath, _is_crypt);
                if (xmlElement != null)
                {
                    // Only the root element's name is used to classify the file.
                    root = convStringToXmlRoot(xmlElement.Name);
                }

                return root;
            }
            catch (XmlException)
            {
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
            }
            catch (Exception)
            {
            }

            return FlatContentXml.XmlRoot.Empty;
        }

        /// <summary>
        /// Maps a root element name, compared case-sensitively, to its XmlRoot value; null or empty
        /// gives Empty.
        /// </summary>
        protected FlatContentXml.XmlRoot convStringToXmlRoot(string rootName)
        {
            if (string.IsNullOrEmpty(rootName))
            {
                return FlatContentXml.XmlRoot.Empty;
            }
            else if ("item" == rootName)
            {
                return FlatContentXml.XmlRoot.Item;
            }
            else if ("playlist" == rootName)
            {
                return FlatContentXml.XmlRoot.PlayList;
            }
            else if ("day" == rootName)
            {
                return FlatContentXml.XmlRoot.Day;
            }
            else if ("schedule" == rootName)
            {
                return FlatContentXml.XmlRoot.Schedule;
            }
            else if ("weekday" == rootName)
            {
                return FlatContentXml.XmlRoot.Weekday;
            }
            else if ("interrupt" == rootName)
            {
                return FlatContentXml.XmlRoot.Interrupt;
            }
            else if ("loginaccount" == rootName)
            {
                return FlatContentXml.XmlRoot.Interrupt;
            }
            else if ("environment" == rootName)
            {
                return FlatContentXml.XmlRoot.Environment;
            }
            else if ("default" == rootName)
            {
                return FlatContentXml.XmlRoot.Default;
            }
            else
            {
                // Throws for any root name not listed; getXmlRoot turns this into Empty.
                throw new NotSupportedException();
            }
        }

        protected FlatContentXml.WeekdayCode getWeekdayCode(string filePath)
        {
            // The file name without extension must equal a WeekdayCode member name, case included;
            // Enum.Parse throws ArgumentException otherwise.
            string tempStr = System.IO.Path.GetFileNameWithoutExtension(filePath);
            return (FlatContentXml.WeekdayCode)Enum.Parse(typeof(FlatContentXml.WeekdayCode), tempStr);
        }
        private XmlElement getXmlElement(string filePath, bool isCrypt)
        {
            XmlDocument xmlDocument = new XmlDocument();

            if (isCrypt)
            {
                // Decrypted content is loaded from the stream, which is disposed once Load has
                // read it.
                using (Stream stream = Crypt.GetDecryptStream(filePath))
                {
                    xmlDocument.Load(stream);
                }
            }
            else
            {
                xmlDocument.Load(filePath);
            }

            return xmlDocument.DocumentElement;
        }

        private void updateProcessResult(ref TelopExecuteData exeData)
        {
            // Collects the results of steps that did not complete, in list order, and the first
            // becomes the projector result. Example: Completed, Aborted, Error_Incompleted gives
            // Aborted; all Completed, or no steps at all, gives Completed.
            List<TelopProcessResults> resultList = exeData.ExeActorDataList.FindAll(delegate(TelopExecuteActorDataBase item)
            {
                return (item.OneScheduleResult != TelopProcessResults.Completed);
            }).ConvertAll<TelopProcessResults>(delegate(TelopExecuteActorDataBase item)
            {
                return item.OneScheduleResult;
            });

            if (0 < resultList.Count)
            {
                exeData.OneProjectorResult = resultList[0];
            }
            else
            {
                exeData.OneProjectorResult = TelopProcessResults.Completed;
            }
        }

        /// <summary>
        /// プログレスバー更新
        /// </summary>
        private void onProgressChanged()
        {
            // 送出完了した件数を返す
            int noneActorCount = 0;
            int AllActorCount = 0;
            // Walks every projector of the current run over a copy made by ToArray, since this is
            // called from several worker threads.
            foreach (object exeData in _multiThreading.AllDataList.ToArray())
            {
                TelopExecuteData data = exeData as TelopExecuteData;
                if (data != null)
                {
                    // Each step counts 100 toward the total. Example: two projectors with 3 and 2
                    // steps give 500, and steps at 100, 100, 50, 0 and 0 give 250 done.
                    AllActorCount += data.ExeActorDataList.Count * 100;

                    foreach (TelopExecuteActorDataBase actorData in data.ExeActorDataList)
                    {
                        noneActorCount += actorData.ProgressStep;
                    }
                }
            }

            ProgressChanged(this, new ProgressChangedEventArgs(noneActorCount, AllActorCount));
        }
    }
}
