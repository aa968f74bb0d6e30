/*
 * Runs several long operations of ClsBRIRORENThread: deleting and loading Signage schedules,
 * collecting maintenance logs from projectors into files in a folder the user picks, and sending
 * Flat contents on a worker thread. Schedule loading starts a worker that fills
 * _downloadedDayScheduleList and _downloadedWeekScheduleList while the caller waits, then copies
 * those fields into its out parameters. The maintenance thread runs a bounded number of
 * MaintenanceDataGetter instances that share one MaintenanceLogData collection, then writes files
 * from each collected record, decoding hex text with AsciiToHex. The Flat contents thread resets
 * _maintenanceProcessLock for the whole send and sets it again at the end, and the maintenance
 * thread waits on that lock before it starts and before each projector, so no projector's
 * collection starts while a send holds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BRIROREN.Common;
using BRIROREN.Proc;
using BRIROREN.Resource;

namespace BRIROREN
{
    /// <summary>
    /// スレッド管理クラス
    /// </summary>
    public partial class ClsBRIRORENThread
    {
        #region Signageスケジュール

        /// <summary>
        /// Signageスケジュールを削除する
        /// </summary>
        /// <param name="scheduledic">削除するスケジュールリスト</param>
        private bool executeDeleteSignageSchedule(Dictionary<string, List<SignageDataManager.ScheduleInfo>> scheduledic)
        {
            // Nothing to delete counts as success, so the progress bar is never shown for an empty
            // or null dictionary.
            if (scheduledic == null || scheduledic.Count == 0) { return true; }

            bool isSucceeded = false;
            try
            {
                // The progress maximum is the number of schedule names plus one.
                SetStatusProgressEnable(true, scheduledic.Keys.Count + 1);
                UpdateProgress();

                int index = 1;
                foreach (string name in scheduledic.Keys)
                {
                    #region ###キャンセル判定###

                    // Cancelling returns false straight out of the try block; the finally block
                    // still hides the progress bar.
                    if (this.Canceled)
                    {
                        return false;
                    }

                    #endregion

                    List<SignageDataManager.ScheduleInfo> infolist = scheduledic[name];

                    List<SignageDataManager.ScheduleInfo> dayInfolist = new List<SignageDataManager.ScheduleInfo>();
                    List<SignageDataManager.ScheduleInfo> weekInfolist = new List<SignageDataManager.ScheduleInfo>();
                    // Splits one name's schedules by runtime type: date-time entries go to the day
                    // list, weekday entries to the week list, and an entry of any other type is
                    // dropped.
                    for (int i = 0; infolist.Count > i; ++i)
                    {
                        SignageDataManager.ScheduleInfo info = infolist[i];
                        if (info is SignageDataManager.ScheduleInfoDateTime)
                        {
                            dayInfolist.Add(info);
                            continue;
                        }
                        if (info is SignageDataManager.ScheduleInfoWeekDay)
                        {
                            weekInfolist.Add(info);
                        }
                    }
                    // Both lists go to the data manager in a single call per schedule name, so
                    // each name costs one delete request even when one of the lists is empty.
                    _BRIRORENDataControl.Signage.DeleteSelectedSchedule(dayInfolist, weekInfolist);

                    // Raises ProgressChanged with index against the number of schedule names after
                    // each name is handled.
                    ProgressChangedEventArgs args = new ProgressChangedEventArgs(index, scheduledic.Keys.Count);
                    this.ProgressChanged(this, args);
                }

                // Reached only when every name was processed without cancellation or an exception;
                // an exception still runs the finally block and then propagates to the caller.
                isSucceeded = true;
            }
            finally
            {
                // Always hides the progress bar, whether the loop finished, was cancelled or
                // threw.
                this.SetStatusProgressEnable(false, 0);
            }

            return isSucceeded;
        }

        /// <summary>
        /// 端末にスケジュールを設定完了後、機器から送信したスケジュール要求を送信する
        /// </summary>
        /// <param name="dict">次回登録する(key)と送信中の(value)</param>
        /// <param name="downloadedDayScheduleList">スレッド終了後、ダウンロード日付スケジュールリスト</param>
        /// <param name="downloadedWeekScheduleList">スレッド終了後、ダウンロード曜日スケジュールリスト</param>
        public void LoadSignageSchedule(Dictionary<string, string> dict,
            out SignageDataManager.ScheduleInfoList downloadedDayScheduleList,
            out SignageDataManager.ScheduleInfoList downloadedWeekScheduleList)
        {
            // The out parameters and the backing fields are cleared first, so an early return or a
            // failure leaves the caller with null lists, not results from an earlier call.
            downloadedDayScheduleList = null;
            downloadedWeekScheduleList = null;
            _downloadedDayScheduleList = null;
            _downloadedWeekScheduleList = null;
            // A null or empty dictionary returns at once, before any thread is created.
            if (dict == null || dict.Count <= 0)
            {
                return;
            }

            try
            {
                // These flags are set here and again by the worker; the worker's finally block
                // sets _cancelLoadSignageSchedule to true, which ends the wait below.
                _isLoadSignageSchedule = true;
                _cancelLoadSignageSchedule = false;
                // The dictionary goes to the worker as the thread's start parameter, which is why
                // the thread method takes an object and casts it back.
                _readSignageScheduleThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(loadSignageScheduleThreadMethod));

                // Signageスケジュールの読み込み
                _readSignageScheduleThread.Start(dict);
                this.onLoadSignageScheduleStarted(EventArgs.Empty);
                // The flag is passed by reference, so this call sees the worker set it to true
                // when loading ends; only after that are the fields copied into the out
                // parameters.
                BRIROREN.Common.Utility.SleepWithDoEvents(ref _cancelLoadSignageSchedule);
                downloadedDayScheduleList = _downloadedDayScheduleList;
                downloadedWeekScheduleList = _downloadedWeekScheduleList;
            }
            catch (Exception)
            {
                // If starting the thread or waiting throws, the flags are put back to their idle
                // values and the out parameters keep the null set at the top.
                _isLoadSignageSchedule = false;
                _cancelLoadSignageSchedule = true;
            }
        }

        /// <summary>
        /// Signageスケジュールを読み込むスレッドメソッド
        /// </summary>
        /// <param name="obj">dict</param>
        private void loadSignageScheduleThreadMethod(object obj)
        {
            // A parameter that is not a Dictionary<string, string> ends the thread without
            // touching the flags or raising the ended event.
            Dictionary<string, string> dict = obj as Dictionary<string, string>;
            if (dict == null) { return; }

            try
            {
                _isLoadSignageSchedule = true;
                _cancelLoadSignageSchedule = false;
                // Results are written into the shared fields that LoadSignageSchedule reads after
                // its wait ends.
                executeLoadSignageSchedule(dict);
            }
            catch (Exception)
            {
                // On any failure both lists are cleared, so the caller gets null for both, never
                // one partial list.
                this._downloadedDayScheduleList = null;
                this._downloadedWeekScheduleList = null;
            }
            finally
            {
                // Setting _cancelLoadSignageSchedule to true here releases the wait in
                // LoadSignageSchedule, and the ended event is raised last, after the flags and the
                // thread field are cleared.
                _isLoadSignageSchedule = false;
                _cancelLoadSignageSchedule = true;
                _readSignageScheduleThread = null;
                this.onLoadSignageScheduleEnded(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 端末にスケジュールを設定完了後、機器から送信したスケジュール要求を送信する
        /// </summary>
        /// <param name="dict">次回登録する(key)と送信中の(value)</param>
        /// <returns></returns>
        private bool executeLoadSignageSchedule(Dictionary<string, string> dict)
        {
            // Empty input counts as success and leaves both lists as they were;
            // LoadSignageSchedule has already set them to null.
            if (dict == null || dict.Count <= 0) { return true; }
            
            // The day and weekday lists come from two separate calls with the same dictionary; if
            // the first throws, the second is never made and the worker clears both.
            this._downloadedDayScheduleList = _BRIRORENDataControl.Signage.GetDownloadedDayScheduleList(dict);
            this._downloadedWeekScheduleList = _BRIRORENDataControl.Signage.GetDownloadedWeekdayScheduleList(dict);

            return true;
        }

        /// <summary>
        /// Forwards the data manager's download progress event to this class's own subscribers
        /// without changing it.
        /// </summary>
        private void Signage_ProgressChangedGetDownloadedSchedule(object sender, SignageDataManager.ProgressEventArgs e)
        {
            this.onProgressChangedGetDownloadedSchedule(e);
        }
        #endregion
  
        #region Maintenanceファイル作成

        /// <summary>
        /// ユーザマニュアルによるメンテナンスログファイル作成用のスレッド開始メソッド
        /// </summary>
        public void ManualCreateMaintenanceLogFile()
        {
            // The user first confirms; Cancel ends here before any folder dialog is shown.
            DialogResult cfmComLogMnt = ClsBRIRORENMisc.ShowMessage("Msg.ClsBRIRORENMainControl.ConfirmSaveLogMaintenance", "Msg.Title"
                                                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (DialogResult.Cancel == cfmComLogMnt)
            {
                return;
            }

            // フォルダブラウザダイアログ作製
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // The dialog starts at the desktop and lets the user create a new folder for the
            // exported logs.
            fbd.Description = ClsZendaRa.GetString("FrmBRIRORENMain.FolderBrowserDialog_Export");
            fbd.RootFolder = Environment.SpecialFolder.Desktop;
            fbd.ShowNewFolderButton = true;

            // Cancelling the folder dialog disposes it and ends with no message.
            if (DialogResult.Cancel == fbd.ShowDialog())
            {
                fbd.Dispose();
                return;
            }

            // selectPath stays null unless reading SelectedPath succeeds; a path that is too long
            // adds a specific reason to the failure message, and any other exception gives the
            // bare failure message.
            object selectPath = null;

            bool IsSelectedPath = false;
            string strMessage = string.Empty;
            try
            {
                selectPath = fbd.SelectedPath;
                IsSelectedPath = true;
            }
            catch (PathTooLongException)
            {
                strMessage = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");
            }
            catch
            {
            }

            // The failure message is shown only when the path could not be read.
            if (!IsSelectedPath)
            {
                this.ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_Maintenance") + strMessage
                                                        , ClsZendaRa.GetString("Msg.Title")
                                                        , MessageBoxButtons.OK
                                                        , MessageBoxIcon.Error);
                return;
            }
            
            // The collection thread starts only when automatic maintenance file creation is not
            // running; otherwise the method disposes the dialog and ends without any message.
            if (!_isAutoCreateMaintenanceFile && selectPath != null)
            {
                this._ManualCreateMaintenanceDataFileThread = new Thread(new ParameterizedThreadStart(ManualCreateMaintenanceLogFileThread));
                this._ManualCreateMaintenanceDataFileThread.IsBackground = true;
                this._ManualCreateMaintenanceDataFileThread.Start(selectPath);
            }

            fbd.Dispose();
        }

        /// <summary>
        /// ユーザマニュアルによるメンテナンスログファイル作成用のスレッド
        /// </summary>
        public void ManualCreateMaintenanceLogFileThread(object folderPath)
        {

            // Blocks until _maintenanceProcessLock is signalled, then signals it again at once so
            // other waiters are not held back; while a Flat contents send has it reset, this
            // thread waits here.
            _maintenanceProcessLock.WaitOne();
            _maintenanceProcessLock.Set();

            ProcessStarted(this, EventArgs.Empty);
            Privatra.Windows.Forms.ProgressDialog pd = new Privatra.Windows.Forms.ProgressDialog();
            pd.AbortRequestEvent += new EventHandler(pd_AbortRequestEvent);
            pd.Title = ClsZendaRa.GetString("Msg.Title");
            pd.ButtonText = ClsZendaRa.GetString("FrmBRIRORENMain.AbortCreateMaintenance");
            pd.Message = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.SaveLogMaintenance");

            // Marks a manual collection as running until the cleanup near the end of this method
            // clears it.
            this._IsManualCreateMaintenanceFile = true;
            bool bLogData_Exit = false;
            string errMsg = ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_LogMaintenance");
            string errString = string.Empty;

            // Configured number of projectors collected at the same time; a missing, unparsable or
            // out-of-range value (outside 1 to 128) falls back to 1.
            int high_rate_numThreads = 1;

            MaintenanceDataGetterList proclist = new MaintenanceDataGetterList();

            MaintenanceData.MaintenanceDataSet maintenanceDataSet = new MaintenanceData.MaintenanceDataSet();


            // get the number of  high rate thread count 
            try
            {
                high_rate_numThreads = int.Parse(ClsAppConfig.ProjectorControlThreadCount);

                // range check
                if (high_rate_numThreads <= 0 || high_rate_numThreads > 128)
                {
                    // For example a configured value of 0 or 200 becomes 1, while 16 is kept.
                    high_rate_numThreads = 1;
                }
            }
            catch
            {
                high_rate_numThreads = 1;
            }

            // The progress dialog's range is scaled from the number of projectors returned here,
            // starting at 0 and shown over the main form.
            List<ClsProjectorInfo> pjinfos = getPassPJList();
            pd.Minimum = 0;
            pd.Maximum = pjinfos.Count * 8;
            int oneloop_wait = 0;
            pd.Value = oneloop_wait;
            pd.Show(this._mainForm);

            for (int i = 0; i < pjinfos.Count; i++)
            {
                if (pd.Canceled) { break; }
                //Thread Processing
                //What needs to serial processing is guarntee with child thread class.

                //マルチスレッドを一時待状態にする
                if (high_rate_numThreads <= proclist.Count)
                {
                    // When the running getters reach the limit, Cleanup is called, the thread
                    // sleeps one second, and i is decremented so that the same projector is tried
                    // again on the next pass instead of being skipped.
                    proclist.Cleanup();
                    Thread.Sleep(1000);
                    --i;
                    continue;
                }
                //projector control command has occupation time.
                _maintenanceProcessLock.WaitOne();
                // Each projector waits on the lock again, so a Flat contents send that starts
                // mid-run pauses the remaining projectors until it ends.
                _maintenanceProcessLock.Set();
                ProcessStarted(this, EventArgs.Empty);


                ClsProjectorInfo pjInfo = pjinfos[i];
                ClsBRIRORENModelInfo PJmodelinfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(pjInfo.ModelName);
                ClsPMTErrCode errinfos = _BRIRORENDataControl.ModelInfo.GetErrCodeInfo(pjInfo.ModelName);

                // Each getter reports to the same progress dialog through Param and its Started,
                // StepCompleted and Completed handlers.
                MaintenanceDataGetter proc = new MaintenanceDataGetter(_BRIRORENCommand , _BRIRORENDataControl);
                proc.Param = pd;
                proc.Started += new EventHandler(manualMaintenaceDataGetter_Started);
                proc.StepCompleted += new EventHandler(manualMaintenanceDataGetter_StepCompleted);
                proc.Completed += new EventHandler(manualMaintenanceDataGetter_Completed);
                // Every getter is given the same MaintenanceLogData collection, which is read
                // below only after all getters have left proclist.
                proc.StartLogFile(pjInfo, PJmodelinfo, errinfos, maintenanceDataSet.MaintenanceLogData, true);
               

                // Adding the getter is what counts it against high_rate_numThreads in the throttle
                // check above.
                proclist.Add(proc);
            }

            //Thread Processing
            while (0 < proclist.Count)
            {
                // Polls once a second, calling Cleanup, until proclist is empty; file writing
                // starts only after this.
                proclist.Cleanup();
                Thread.Sleep(1000);
            }

            bool IsSaveFile = false;
            // Files are written only when at least one record was collected and the user did not
            // cancel; otherwise the messages at the end decide what is shown.
            if (0 < maintenanceDataSet.MaintenanceLogData.Count && !pd.Canceled)
            {

                string maintenance_filepath = string.Empty;
                string filehead_pjname = string.Empty;
                string filehead_serialno = string.Empty;
                string filehead_modelname = string.Empty;
                string filehead_modelnameAfterRemovePrefix = string.Empty;
                string filehead_dataarea = string.Empty;
                string filehead_datetimeAutoFileName = string.Empty;

                for (int i = 0; i < maintenanceDataSet.MaintenanceLogData.Count; i++)
                {
                    // The timestamp is taken again for each record, so records written in
                    // different seconds get different prefixes.
                    filehead_datetimeAutoFileName = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // Name and serial number are passed through toMaintenanceFileNamePart so that
                    // characters not allowed in file names become underscores.
                    filehead_pjname = toMaintenanceFileNamePart(string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].Projector_Name));
                    filehead_serialno = toMaintenanceFileNamePart(string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].Serial_Number));
                    filehead_modelname = string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].Model_Name);

                    try
                    {
                        bool bIsLogToolV2Data = false;
                        ClsBRIRORENModelInfo modelinfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(filehead_modelname);
                        // A model counts as LogTool V2 only when its model info is found and
                        // LogtoolV2Support equals 1; an unknown model name takes the per-section
                        // branch.
                        if (modelinfo != null && modelinfo.LogtoolV2Support == 1)
                        {
                            bIsLogToolV2Data = true;
                        }
                        // The model name is cleaned only after the lookup, because the lookup
                        // needs the raw name.
                        filehead_modelname = toMaintenanceFileNamePart(filehead_modelname);

                        if (bIsLogToolV2Data)
                        {
                            // V2 data is saved as a .log file for flat panel models and as a .bin
                            // file otherwise, both named timestamp_name_model_serial.
                            if (modelinfo.CategoryStatus == EnuCategoryStatus.FlatPanel)
                            {
                                maintenance_filepath = string.Format("{0}\\{1}_{2}_{3}_{4}.log"
                                                                      , folderPath
                                                                      , filehead_datetimeAutoFileName
                                                                      , filehead_pjname
                                                                      , filehead_modelname
                                                                      , filehead_serialno);
                            }
                            else
                            {
                                maintenance_filepath = string.Format("{0}\\{1}_{2}_{3}_{4}.bin"
                                                                     , folderPath
                                                                     , filehead_datetimeAutoFileName
                                                                     , filehead_pjname
                                                                     , filehead_modelname
                                                                     , filehead_serialno);
                            }

                            string filename = maintenance_filepath;

                            // FileMode.Create creates or truncates the file before the length
                            // check, so data of 5 bytes or fewer still leaves an empty file
                            // behind.
                            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create))
                            {
                                // More than 5 bytes marks both the save and the data-present flags
                                // true; otherwise both are set false.
                                if (maintenanceDataSet.MaintenanceLogData[i].LogTool_V2_Data.Length > 5)
                                {
                                    fs.Write(maintenanceDataSet.MaintenanceLogData[i].LogTool_V2_Data, 0, maintenanceDataSet.MaintenanceLogData[i].LogTool_V2_Data.Length);
                                    IsSaveFile = true;
                                    bLogData_Exit = true;
                                }
                                else
                                {
                                    IsSaveFile = false;
                                    bLogData_Exit = false;
                                }
                            }

                        }
                        else
                        {
                            // System Log
                            filehead_dataarea = string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].System_Log_Data);
                            // An empty section string writes no file and leaves IsSaveFile as it
                            // was.
                            if (filehead_dataarea != string.Empty)
                            {
                                // The section files share the timestamp_name_model_serial prefix
                                // and differ only in the suffix given as the last format argument.
                                maintenance_filepath = string.Format("{0}\\{1}_{2}_{3}_{4}_{5}", folderPath
                                                                 , filehead_datetimeAutoFileName
                                                                 , filehead_pjname
                                                                 , filehead_modelname
                                                                 , filehead_serialno
                                                                 , "System_log.bin");

                                StringBuilder retStr = new StringBuilder(maintenance_filepath);
                                byte[] bufferAscii = Encoding.ASCII.GetBytes(filehead_dataarea);
                                // The output buffer size comes from the record's size field; a
                                // value int.Parse rejects throws, the outer catch swallows it and
                                // the remaining sections of this record are skipped.
                                byte[] bufferHex = new byte[int.Parse( maintenanceDataSet.MaintenanceLogData[i].SystemLog_Size)];
                                // Decodes the hex text into bufferHex; bytes not filled by the
                                // decode stay zero, so the file is always exactly the declared
                                // size.
                                AsciiToHex(bufferAscii, bufferHex);
                                File.WriteAllBytes(retStr.ToString(), bufferHex);
                                // Each written section sets IsSaveFile from its own text length,
                                // so the flag ends with the result of the last section written.
                                if (filehead_dataarea.Length > 2000)
                                { IsSaveFile = true;}
                                else
                                {
                                    IsSaveFile = false;
                                }
                            }

                        //  Lamp1 time
                            filehead_dataarea = string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].Lamp1_Log_Data);
                            if (filehead_dataarea != string.Empty)
                            {
                                maintenance_filepath = string.Format("{0}\\{1}_{2}_{3}_{4}_{5}", folderPath
                                                                 , filehead_datetimeAutoFileName
                                                                 , filehead_pjname
                                                                 , filehead_modelname
                                                                 , filehead_serialno
                                                                 , "Lamp1_log.bin");

                                StringBuilder retStr = new StringBuilder(maintenance_filepath);
                                byte[] bufferAscii = Encoding.ASCII.GetBytes(filehead_dataarea);
                                // All four lamp sections size their buffers from the same
                                // LampLog_Size field.
                                byte[] bufferHex = new byte[int.Parse(maintenanceDataSet.MaintenanceLogData[i].LampLog_Size)];
                                AsciiToHex(bufferAscii, bufferHex);
                                File.WriteAllBytes(retStr.ToString(), bufferHex);
                                if (filehead_dataarea.Length > 2000)
                                { IsSaveFile = true; }
                                else
                                {
                                    IsSaveFile = false;
                                }
                            }

                        //  Lamp2 time
                            filehead_dataarea = string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].Lamp2_Log_Data);
                            if (filehead_dataarea != string.Empty)
                            {
                                maintenance_filepath = string.Format("{0}\\{1}_{2}_{3}_{4}_{5}", folderPath
                                                                 , filehead_datetimeAutoFileName
                                                                 , filehead_pjname
                                                                 , filehead_modelname
                                                                 , filehead_serialno
                                                                 , "Lamp2_log.bin");

                                StringBuilder retStr = new StringBuilder(maintenance_filepath);
                                byte[] bufferAscii = Encoding.ASCII.GetBytes(filehead_dataarea);
                                byte[] bufferHex = new byte[int.Parse(maintenanceDataSet.MaintenanceLogData[i].LampLog_Size)];
                                AsciiToHex(bufferAscii, bufferHex);
                                File.WriteAllBytes(retStr.ToString(), bufferHex);
                                if (filehead_dataarea.Length > 2000)
                                { IsSaveFile = true; }
                                else
                                {
                                    IsSaveFile = false;
                                }
                            }

                        //  Lamp3 time
                            filehead_dataarea = string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].Lamp3_Log_Data);
                            if (filehead_dataarea != string.Empty)
                            {
                                maintenance_filepath = string.Format("{0}\\{1}_{2}_{3}_{4}_{5}", folderPath
                                                                 , filehead_datetimeAutoFileName
                                                                 , filehead_pjname
                                                                 , filehead_modelname
                                                                 , filehead_serialno
                                                                 , "Lamp3_log.bin");

                                StringBuilder retStr = new StringBuilder(maintenance_filepath);
                                byte[] bufferAscii = Encoding.ASCII.GetBytes(filehead_dataarea);
                                byte[] bufferHex = new byte[int.Parse(maintenanceDataSet.MaintenanceLogData[i].LampLog_Size)];
                                AsciiToHex(bufferAscii, bufferHex);
                                File.WriteAllBytes(retStr.ToString(), bufferHex);
                                if (filehead_dataarea.Length > 2000)
                                {
                                    IsSaveFile = true;
                                }
                                else
                                {
                                    IsSaveFile = false;
                                }
                            }

                        //  Lamp4 time
                            filehead_dataarea = string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].Lamp4_Log_Data);
                            if (filehead_dataarea != string.Empty)
                            {
                                maintenance_filepath = string.Format("{0}\\{1}_{2}_{3}_{4}_{5}", folderPath
                                                                 , filehead_datetimeAutoFileName
                                                                 , filehead_pjname
                                                                 , filehead_modelname
                                                                 , filehead_serialno
                                                                 , "Lamp4_log.bin");

                                StringBuilder retStr = new StringBuilder(maintenance_filepath);
                                byte[] bufferAscii = Encoding.ASCII.GetBytes(filehead_dataarea);
                                byte[] bufferHex = new byte[int.Parse(maintenanceDataSet.MaintenanceLogData[i].LampLog_Size)];
                                AsciiToHex(bufferAscii, bufferHex);
                                File.WriteAllBytes(retStr.ToString(), bufferHex);
                                if (filehead_dataarea.Length > 2000)
                                { IsSaveFile = true; }
                                else
                                {
                                    IsSaveFile = false;
                                }
                            }

                        //  BrightSensor time
                            filehead_dataarea = string.Format("{0}", maintenanceDataSet.MaintenanceLogData[i].Bright_Sensor_Log_Data);
                            if (filehead_dataarea != string.Empty)
                            {
                                maintenance_filepath = string.Format("{0}\\{1}_{2}_{3}_{4}_{5}", folderPath
                                                                 , filehead_datetimeAutoFileName
                                                                 , filehead_pjname
                                                                 , filehead_modelname
                                                                 , filehead_serialno
                                                                 , "BrightSensor_log.bin");

                                StringBuilder retStr = new StringBuilder(maintenance_filepath);
                                byte[] bufferAscii = Encoding.ASCII.GetBytes(filehead_dataarea);
                                byte[] bufferHex = new byte[int.Parse(maintenanceDataSet.MaintenanceLogData[i].Bright_Sensor_Log_Size)];
                                AsciiToHex(bufferAscii, bufferHex);
                                File.WriteAllBytes(retStr.ToString(), bufferHex);
                                if (filehead_dataarea.Length > 2000)
                                {
                                    IsSaveFile = true;
                                }
                                else
                                {
                                    IsSaveFile = false;
                                }

                            }
                            // Set after all sections, even when every section string was empty and
                            // no file was written.
                            bLogData_Exit = true;
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // 必要書き込み権限がない場合
                        errString = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorAccess");
                    }
                    catch (PathTooLongException)
                    {
                        // 指定したパス、ファイル名、またはその両方がシステム定義の最大長を超えている場合
                        errString = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");
                    }
                    catch (DirectoryNotFoundException)
                    {
                        //指定したパスが無効である (ドライブがマッピングされていないなど)
                        errString = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPath");
                    }
                    catch (FileNotFoundException)
                    {
                        // Each I/O failure only records a reason in errString; the loop carries on
                        // with the next record, and a later failure overwrites an earlier reason.
                        errString = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPath");
                    }
                    catch (IOException ex)
                    {
                        //I/0 error occurred
                        errString = ex.Message;
                    }
                    catch
                    {
                    }
                }
            }

            // The dialog stays open one more second before the cleanup starts.
            Thread.Sleep(1000);

            // The data set is disposed only after all records have been written.
            maintenanceDataSet.Dispose();

            // メンテナンスファイル作成フラグをOFFにする
            this._IsManualCreateMaintenanceFile = false;

            // Clearing the thread field and the manual flag lets a new manual run start.
            this._ManualCreateMaintenanceDataFileThread = null;

            // The dialog is closed before ProcessEnded and the main form refresh, and the result
            // message is shown only after that.
            pd.Close();
            System.Threading.Thread.Sleep(300);
            ProcessEnded(this, EventArgs.Empty);
            //needs to done after maintenance file is created.
            RefreshMainFormEvent();

            // Because the flags are reassigned per section and per record, the message follows
            // whichever assignment ran last: data present and saved shows success, data present
            // but not saved shows failure.
            if (bLogData_Exit)
            {
                if (IsSaveFile)
                {
                    ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Success_LogMaintenance")
                                                            , ClsZendaRa.GetString("Msg.Title")
                                                            , MessageBoxButtons.OK
                                                            , MessageBoxIcon.Information);
                }
                else
                {
                    ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_LogMaintenance")
                                                            , ClsZendaRa.GetString("Msg.Title")
                                                            , MessageBoxButtons.OK
                                                            , MessageBoxIcon.Error);
                }
            }
            else
            {
                // With no data collected, a cancelled run shows no message; otherwise the failure
                // text is shown with any recorded I/O reason appended.
                if (!pd.Canceled)
                {
                    ShowMessageEvent(errMsg + errString
                                                            , ClsZendaRa.GetString("Msg.Title")
                                                            , MessageBoxButtons.OK
                                                            , MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Decodes pairs of lowercase hex digit characters from tempData into bytes written to
        /// byteData from index 0, stopping when input runs out or byteData is full.
        /// </summary>
        public void AsciiToHex(Byte[] tempData, Byte[] byteData)
        {
            // The loop bound is the larger of input pairs and output size, but the length and fill
            // checks inside end it at whichever limit comes first.
            int halfLength = tempData.Length / 2;
            int outLength = byteData.Length;
            int length = Math.Max(halfLength, outLength);
            int temp1, temp2;
            temp1 = temp2 = 0;
            int iRealIndex = 0;

            for (int i = 0; i < length; i++)
            {
                // A trailing odd byte can never form a pair and is ignored.
                if (tempData.Length < (2 * i + 2))
                { break; }
                    // ignore \r \n char
                if (tempData[2 * i] != 0x0d && tempData[2 * i] != 0x0a
                     && tempData[2 * i + 1] != 0x0d && tempData[2 * i + 1] != 0x0a)
                {
                    // A pair in which either byte is CR or LF is skipped as a whole, without
                    // shifting the pairing of later bytes; within a pair, only digits and a to f
                    // are decoded, so an uppercase or other character counts as 0.
                    if (tempData[2 * i] >= 0x30 && tempData[2 * i] <= 0x39)
                    {
                        temp1 = ((tempData[2 * i] - 0x30) & 0x0F) << 4;
                    }
                    else if (tempData[2 * i] >= 0x61 && tempData[2 * i] <= 0x66)
                    {
                        // Subtracting 87 maps lowercase a to f onto 10 to 15, because 'a' is 97 in
                        // ASCII.
                        temp1 = ((tempData[2 * i] - 87) & 0x0F) << 4;
                        }
                            else
                        {
                            temp1 = 0;
                        }

                        if (tempData[2 * i + 1] >= 0x30 && tempData[2 * i + 1] <= 0x39)
                        {
                            temp2 = ((tempData[2 * i + 1] - 0x30) & 0x0F);
                        }
                        else if (tempData[2 * i + 1] >= 0x61 && tempData[2 * i + 1] <= 0x66)
                        {
                            temp2 = ((tempData[2 * i + 1] - 87) & 0x0F);
                        }
                        else
                        {
                            temp2 = 0;
                        }

                        // For input "1f": '1' gives 1 << 4 = 16 and 'f' gives 102 - 87 = 15, so 31
                        // (0x1F) is stored.
                        byteData[iRealIndex] = (byte)(temp1 + temp2);
                        iRealIndex++;

                    // The output index advances only for decoded pairs, so skipped CR/LF pairs
                    // leave no gap in byteData.
                    if (outLength <= iRealIndex )
                        {break;}
                }
            }
        }

        /// <summary>
        /// Replaces every character that Path.GetInvalidFileNameChars reports as invalid with an
        /// underscore and keeps the length; for example "a/b" becomes "a_b".
        /// </summary>
        private static string toMaintenanceFileNamePart(string value)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                sb.Append(Array.IndexOf(invalidChars, c) >= 0 ? '_' : c);
            }
            return sb.ToString();
        }
    
        #endregion

        #region Flatコンテンツ送信
        /// <summary>
        /// Flatコンテンツ送信前に行う処理
        /// </summary>
        /// <param name="projectorname">プロジェクタ名</param>
        /// <param name="command">PJLinkコマンド</param>
        /// <param name="appendstr">引数文字列</param>
        /// <param name="processresult">送信前に行う処理の結果</param>
        private void flatContentProcessBeforeCheckedDisplayLog(string projectorname, SyvaLin.EnuPJLinkCommand command, string appendstr, BRIROREN.Proc.FlatContentProcess.FPProcessResults processresult)
        {
            // Decides what, if anything, to log for the check done before a Flat contents send,
            // based on the check result.
            bool isNormalResponce = true;
            bool isLimit512 = true;

            switch (processresult)
            {
                // Capacity and free-space errors write a plain message log and return, with no
                // PJLink entry.
                case FlatContentProcess.FPProcessResults.Error_CapacityOver:
                    this.AddMessageLog(projectorname, ClsZendaRa.GetString("Msg.ClsBRIRORENThread.DownloadCapacityFull"));
                    return;
                case FlatContentProcess.FPProcessResults.Error_NoFreeSpace:
                    this.AddMessageLog(projectorname, ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NotEmptyDriveRemain"));
                    return;
                // Unknown projector and unsupported Signage log the command as a failed response
                // with isLimit512 false and no message text.
                case FlatContentProcess.FPProcessResults.Error_UnknownProjector:
                case FlatContentProcess.FPProcessResults.Error_SignageNotSupport:
                    isNormalResponce = false;
                    isLimit512 = false;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), isNormalResponce, isLimit512, string.Empty);
                    break;
                // A successful check logs nothing; the send's own result is logged by
                // flatContentProcessResultDisplayLog.
                case FlatContentProcess.FPProcessResults.Completed:
                    break;
                // Any other result logs the command as failed with isLimit512 true.
                default:
                    isNormalResponce = false;
                    isLimit512 = true;                    
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), isNormalResponce, isLimit512, string.Empty);
                    break;
            }
        }

        /// <summary>
        /// 送信結果をログ表示
        /// </summary>
        /// <param name="projectorname">プロジェクタ名</param>
        /// <param name="command">PJLinkコマンド</param>
        /// <param name="appendstr">引数文字列</param>
        /// <param name="processresult">送信結果</param>
        /// <param name="msg">メッセージ</param>
        private void flatContentProcessResultDisplayLog(string projectorname, SyvaLin.EnuPJLinkCommand command, string appendstr, BRIROREN.Proc.FlatContentProcess.FPProcessResults processresult, string msg)
        {
            bool isNormalResponce = true;
            bool isLimit512 = true;

            switch (processresult)
            {
                // A completed send logs the command as a normal response with no message text.
                case FlatContentProcess.FPProcessResults.Completed:
                    isNormalResponce = true;
                    isLimit512 = true;                    
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), isNormalResponce, isLimit512, string.Empty);
                break;
                // Capacity and free-space errors log plain messages instead of a PJLink entry.
                case FlatContentProcess.FPProcessResults.Error_CapacityOver:
                    this.AddMessageLog(projectorname, ClsZendaRa.GetString("Msg.ClsBRIRORENThread.DownloadCapacityFull"));
                break;
                case FlatContentProcess.FPProcessResults.Error_NoFreeSpace:
                    this.AddMessageLog(projectorname, ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NotEmptyDriveRemain"));
                break;
                // All remaining results, listed or not, log the command as failed with isLimit512
                // true and carry msg as the detail text.
                case FlatContentProcess.FPProcessResults.Error_UnknownProjector:
                case FlatContentProcess.FPProcessResults.Undifined:
                case FlatContentProcess.FPProcessResults.Error_SignageNotSupport:
                case FlatContentProcess.FPProcessResults.Error_ModelDifferent:
                default:
                    isNormalResponce = false;                    
                    isLimit512 = true;                    
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), isNormalResponce, isLimit512, msg);
                    break;
            }
        }

        /// <summary>
        /// Flatコンテンツ送信を行うスレッドを開始する
        /// </summary>
        /// <param name="pjInfos">送信対象プロジェクタ配列</param>
        /// <param name="args">送信するコンテンツリスト</param>
        /// <returns>送信スレッドを開始時true、それ以外false</returns>
        public bool BeginFlatContentSendContent(ClsProjectorInfo[] pjInfos, FPContentsList args, List<ClsProjectorInfo> errInfos)
        {
            // Returns false without starting a thread when there are no projectors or no content
            // list.
            if (pjInfos == null || pjInfos.Length == 0) { return false;}            
            if (args == null) { return false; }

            bool rtn = true;
            // Records whether any projector already failed, so the thread can show the failure
            // status even when the send itself completes.
            _flatContentErrExist = false;
            if (errInfos.Count > 0)
            {
                _flatContentErrExist = true;
            }

           
            try
            {
                // The projectors and contents are wrapped in one delivery list, which the thread
                // receives as its start parameter.
                _flatContentSendThread = new Thread(new ParameterizedThreadStart(flatContentSendContentThreadMethod));
                // Any exception while building the list or starting the thread makes the method
                // return false.
                FlatContentProcessManager.FlatContentsDeliveryList list = new FlatContentProcessManager.FlatContentsDeliveryList(pjInfos, args);
                _flatContentSendThread.Start(list);
            }
            catch (Exception)
            {
                rtn = false;
            }

            return rtn;
        }

        /// <summary>
        /// Flatコンテンツ送信を行うスレッドメソッド
        /// </summary>
        /// <param name="obj"></param>
        private void flatContentSendContentThreadMethod(object obj)
        {
            // Completed stays false if executeSendFlatContent throws, which selects the failure
            // status in the finally block.
            bool Completed = false;
            FlatContentProcessManager.FlatContentsDeliveryList list = (FlatContentProcessManager.FlatContentsDeliveryList)obj;
           
            try
            {
                // Marks the send as running, calls SetFPContentsDelivering with 1, and resets
                // _maintenanceProcessLock so that the maintenance thread's waits block until the
                // finally block sets it again.
                _isFlatContentProcess = true;
                ClsBRIRORENMisc.SetFPContentsDelivering(1);
                // The reset comes before ProcessStarted, so the lock is already held when other
                // code reacts to the start event.
                _maintenanceProcessLock.Reset();
                SetStatusLabel("StatusLabel_DuringSendFlatContents");
                this.ProcessStarted(this, EventArgs.Empty);

               
                // The send uses SendOnly as its operation type.
                Completed = this.executeSendFlatContent(list, FlatContentsDataManager.FlatOperationType.SendOnly);
           }
           finally
           {
               // A completed send shows Ready only when no projector error was recorded before the
               // send; otherwise it shows the failed status.
               if (Completed == true)
               {
                   // プロジェクタでエラー発生したかどうか
                   if (_flatContentErrExist == false)
                   {
                        SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                   }
                   else
                   {
                       SetStatusLabel("StatusLabel_FailedSendFlatContents");
                   }
                    // If either standby flag is set, both are cleared and the thread sleeps 20000
                    // ms before releasing the lock, which delays the maintenance waits by the same
                    // time.
                    if (this._isFlatStandbyMode || this._isFlatSTBInfo)
                    {
                        this._isFlatStandbyMode = false;
                        this._isFlatSTBInfo = false;
                        System.Threading.Thread.Sleep(20000);
                    }
               }
               else
               {
                   // A send that did not complete shows the failed status and skips the standby
                   // delay.
                   SetStatusLabel("StatusLabel_FailedSendFlatContents");
               }

               // The running flag, SetFPContentsDelivering with 2 and the thread field are cleared
               // before ProcessEnded is raised.
               this._isFlatContentProcess = false;
               ClsBRIRORENMisc.SetFPContentsDelivering(2);
               _flatContentSendThread = null;

               this.ProcessEnded(this, EventArgs.Empty);
               // Setting the lock last releases any maintenance thread waiting on it, and this
               // runs even when the send threw.
               _maintenanceProcessLock.Set();
            }
        }
        #endregion

    }
}
