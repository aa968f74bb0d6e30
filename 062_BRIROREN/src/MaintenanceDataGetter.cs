/*
 * Collects maintenance information from one device on a background thread and appends it as a
 * single row to a caller-supplied typed data table. Start fills a MaintenanceData row with status
 * fields and, optionally, system, lamp, ACF and brightness logs. StartLogFile fills a
 * MaintenanceLogData row instead. For models flagged for LogtoolV2 that row carries a binary image
 * built by paging log areas out over repeated command calls. Progress is reported through events
 * raised on the worker thread, with a step counter reset at each start. Row creation and insertion
 * sit behind one static lock, so workers in different instances never write tables concurrently.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using BRIROREN.Data;
using MaintenanceData;


namespace BRIROREN
{
    /// <summary>
    /// One instance runs one job at a time: Start or StartLogFile overwrites every per-job field
    /// below and launches a new thread that reads them.
    /// </summary>
    class MaintenanceDataGetter
    {
        /// <summary>
        /// Issues every device query and log command; the worker thread uses it throughout a job.
        /// </summary>
        ClsBRIRORENCommand _brirorenCommand;
        ClsBRIRORENDataControl _brirorenDataControl;
        /// <summary>
        /// Static, so the lock is shared by all instances: rows for several devices can be gathered
        /// in parallel, but only one thread creates and adds a row at a time. DataTable is not
        /// thread-safe for writes.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Matches the step events of the Start path when logs are requested: connect, HTTP info,
        /// one bare step, four log reads and the row insert make 8. Without logs that path counts
        /// 4, and the log-file paths count differently.
        /// </summary>
        public const int MAINTENACE_STEP_NUM = 8;

        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check. All of them
        /// are raised on the worker thread, so UI handlers must marshal back themselves.
        /// </summary>
        public event EventHandler Started = delegate { };
        public event EventHandler Completed = delegate { };
        public event EventHandler Aborted = delegate { };
        public event EventHandler StepCompleted = delegate { };
        public event EventHandler ProjectorDisconected = delegate { };

        private Thread _thread;
        /// <summary>
        /// Set from another thread through AbortFlag. The worker only checks it between steps, so a
        /// query already running finishes before the job stops.
        /// </summary>
        private bool _abortFlag;
        /// <summary>
        /// Reset to 0 by OnStarted and raised by 1 in OnStepCompleted; CurrentStep and RemainStep
        /// read it.
        /// </summary>
        private int _step;
        /// <summary>
        /// A private copy made in Start or StartLogFile; queries fill it, and main disposes it when
        /// the job ends, so the caller's object is never disposed here.
        /// </summary>
        private ClsProjectorInfo _pjInfo;
        private ClsBRIRORENModelInfo _modelInfo;
        private ClsPMTErrCode _errCode;
        /// <summary>
        /// Only one of these two tables is used per job: _dataTable by Start, _dataLogTable by
        /// StartLogFile.
        /// </summary>
        private MaintenanceDataSet.MaintenanceDataDataTable _dataTable;
        private MaintenanceDataSet.MaintenanceLogDataDataTable _dataLogTable;
        public object Param;
        /// <summary>
        /// When false, both gathering paths skip the log reads and leave the log columns of the row
        /// untouched.
        /// </summary>
        private bool _isGetLog;

        public bool AbortFlag
        {
            set { this._abortFlag = value; }
            get { return this._abortFlag; }
        }
        /// <summary>
        /// Reads the thread created by the most recent Start or StartLogFile call.
        /// </summary>
        public bool IsAlive
        {
            get { return this._thread.IsAlive; }
        }

        public int CurrentStep { get { return this._step; } }
        /// <summary>
        /// Subtracts from the fixed count, so it goes to 0 only on a Start job with logs that
        /// reached the final step. Example: after 3 steps it returns 5.
        /// </summary>
        public int RemainStep { get { return MAINTENACE_STEP_NUM - this._step; } }

        public MaintenanceDataGetter(ClsBRIRORENCommand brirorenCommand, ClsBRIRORENDataControl brirorenDataControl)
        {
            this._brirorenCommand = brirorenCommand;
            this._brirorenDataControl = brirorenDataControl;
        }

        /// <summary>
        /// Copies connection and identity fields into a fresh ClsProjectorInfo, stores the other
        /// arguments, and starts the worker at main. The model info, error code and table are held
        /// by reference, not copied.
        /// </summary>
        public void Start(ClsProjectorInfo pjInfo, ClsBRIRORENModelInfo modelInfo, ClsPMTErrCode errCode, MaintenanceDataSet.MaintenanceDataDataTable dataTable, bool isGetLog)
        {
            // Only these fields are carried over. Status fields such as Name, power or lamp data
            // are filled later by the device queries in maintenanceGetterProcess.
            this._pjInfo = new ClsProjectorInfo();
            this._pjInfo.IPAddress = pjInfo.IPAddress;
            this._pjInfo.User = pjInfo.User;
            this._pjInfo.Password = pjInfo.Password;
            this._pjInfo.PJLinkPassword = pjInfo.PJLinkPassword;
            this._pjInfo.ModelName = pjInfo.ModelName;
            this._pjInfo.Index = pjInfo.Index;
            this._pjInfo.KeyCode = pjInfo.KeyCode;
            this._pjInfo.Memo = pjInfo.Memo;
            this._modelInfo = modelInfo;
            this._errCode = errCode;
            this._dataTable = dataTable;
            this._isGetLog = isGetLog;
            // The thread is started as a foreground thread, so a running job keeps the process
            // alive until it returns.
            this._thread = new Thread(new ThreadStart(this.main));
            this._thread.Start();
        }
        /// <summary>
        /// Resets the counter before raising Started, so handlers see step 0.
        /// </summary>
        protected void OnStarted()
        {
            this._step = 0;
            Started(this, EventArgs.Empty);
        }
        protected void OnCompleted()
        {
            Completed(this, EventArgs.Empty);
        }
        protected void OnAborted()
        {
            Aborted(this, EventArgs.Empty);
        }
        /// <summary>
        /// Increments before raising, so a handler reading CurrentStep sees the step just finished
        /// (1 after the first).
        /// </summary>
        protected void OnStepCompleted()
        {
            this._step++;
            StepCompleted(this, EventArgs.Empty);
        }
        protected void OnProjectorDisconected()
        {
            ProjectorDisconected(this, EventArgs.Empty);
        }

        /// <summary>
        /// Worker entry for Start. Any exception, including a thread abort, is swallowed. The
        /// copied device info is then disposed, and exactly one of Completed or Aborted is raised.
        /// Completed depends only on the abort flag, so it is also raised after
        /// ProjectorDisconected or after an exception that left no row.
        /// </summary>
        void main()
        {
            this.OnStarted();
            try
            {
                this.maintenanceGetterProcess();
            }
            catch (ThreadAbortException) { }
            catch (Exception) { }
            finally
            {
                // Runs before the final event, so handlers never see a live _pjInfo from this job.
                this._pjInfo.Dispose();
            }
            // An abort requested after the last step still yields Aborted, even though the row was
            // already added.
            if (!this._abortFlag)
            {
                this.OnCompleted();
            }
            else
            {
                this.OnAborted();
            }

        }

        /// <summary>
        /// Runs each query in order, checking the abort flag before each one and raising a step
        /// event after it. The row is built only at the end, so an abort or a failed connection
        /// leaves the table unchanged.
        /// </summary>
        void maintenanceGetterProcess()
        {
            if (this._abortFlag) { return; }
            // A nonzero result is treated as unreachable: only ProjectorDisconected is raised, no
            // step is counted, and main still raises Completed.
            if (this._brirorenCommand.GetPJLinkInfo(this._pjInfo, true) != 0)
            {
                this.OnProjectorDisconected();
                return;
            }
            this.OnStepCompleted();

            if (this._abortFlag) { return; }
            // Its result is not checked; whatever it fills into _pjInfo is what
            // getPJInfoWithoutLogs formats later.
            this._brirorenCommand.GetHttpProjInfo(this._pjInfo, this._modelInfo);
            this.OnStepCompleted();

            if (this._abortFlag) { return; }
            // Advances the counter with no work between it and the abort check, keeping the step
            // total at 8 with logs.
            this.OnStepCompleted();
            string systemLog = string.Empty;
            // Stays null when logs are not requested or the lamp-log query returns null; the row
            // write below then skips the lamp log columns.
            List<string> lampLog = null;
            string acfLog = string.Empty;
            string brightLog = string.Empty;

            // The four reads run in a fixed order, each abortable before it starts. An abort
            // partway through discards the logs already read.
            if( this._isGetLog )
            {
                if (this._abortFlag) { return; }
                systemLog = this._brirorenCommand.GetSystemLog(this._pjInfo, this._modelInfo);
                this.OnStepCompleted();

                if (this._abortFlag) { return; }
                lampLog = this._brirorenCommand.GetLampLog(this._pjInfo, this._modelInfo);
                this.OnStepCompleted();

                if (this._abortFlag) { return; }
                acfLog = this._brirorenCommand.GetAcfLog(this._pjInfo, this._modelInfo);
                this.OnStepCompleted();

                if (this._abortFlag) { return; }
                brightLog = this._brirorenCommand.GetBrightnessLog(this._pjInfo, this._modelInfo);
                this.OnStepCompleted();
            }

            if (this._abortFlag) { return; }
            // Everything from NewMaintenanceDataRow to AddMaintenanceDataRow stays under the lock.
            // That includes the extra device queries made inside getPJInfoWithoutLogs, so other
            // workers wait for them too.
            lock (_lockObj)
            {
                MaintenanceDataSet.MaintenanceDataRow row = this._dataTable.NewMaintenanceDataRow();
                // Fills the status columns first; the log columns are then set only when logs were
                // requested.
                getPJInfoWithoutLogs(row, this._pjInfo, this._modelInfo, this._errCode);
                
                if( this._isGetLog )
                {
                    row.System_Log_Data = systemLog;
                    if (lampLog != null)
                    {
                        // Expects at least four entries, one per lamp in index order.
                        row.Lamp1_Log_Data = lampLog[0];
                        row.Lamp2_Log_Data = lampLog[1];
                        row.Lamp3_Log_Data = lampLog[2];
                        row.Lamp4_Log_Data = lampLog[3];
                    }
                    row.ACF_Log_Data = acfLog;
                    row.Bright_Sensor_Log_Data = brightLog;
                }

                // The row becomes visible in the table only here, after all columns are set.
                this._dataTable.AddMaintenanceDataRow(row);
            }

            // The last step; with logs this makes _step reach MAINTENACE_STEP_NUM.
            this.OnStepCompleted();
        }

        /// <summary>
        /// Formats the already-queried device and model info into the row's text columns, and
        /// issues further device queries for lamp counters, lamp serials and filter and sensor
        /// values. A model capability value of 0 leaves the matching column empty instead of
        /// formatting it.
        /// </summary>
        private void getPJInfoWithoutLogs(MaintenanceDataSet.MaintenanceDataRow maintenanceDataRow, ClsProjectorInfo pjInfo, ClsBRIRORENModelInfo modelInfo, ClsPMTErrCode errCode)
        {
            maintenanceDataRow.Application_Name = ClsBRIRORENMisc.GetStr(ClsAppConfig.ApplicationName);
            maintenanceDataRow.Application_Version = ClsBRIRORENMisc.GetVersionString();
            maintenanceDataRow.Projector_Name = ClsBRIRORENMisc.GetStr(pjInfo.Name);
            maintenanceDataRow.Manufacture = ClsBRIRORENMisc.GetStr(pjInfo.Developer);
            maintenanceDataRow.Model_Name = ClsBRIRORENMisc.GetStr(pjInfo.ModelName);
            // The model's SerialNumber flag decides whether to show the serial, but the value
            // shown comes from the device info.
            maintenanceDataRow.Serial_Number = modelInfo.SerialNumber == 0 ? string.Empty : ClsBRIRORENMisc.GetSerialNumberStr(pjInfo.SerialNumber);
            // A missing key code is derived from the IP address and stored back into pjInfo, so
            // later reads of the same object see it.
            if (string.IsNullOrEmpty(pjInfo.KeyCode))
            {
                pjInfo.KeyCode = ClsBRIRORENMisc.GetKeyCode(pjInfo.IPAddressStr);
            }
            maintenanceDataRow.Key_Code = pjInfo.KeyCode;
            maintenanceDataRow.Power = ClsBRIRORENMisc.GetPowerStr(pjInfo.PowerInfo);
            maintenanceDataRow.AVMute = ClsBRIRORENMisc.GetAVMuteStr(pjInfo.AVMuteInfo);
            maintenanceDataRow.Input = ClsBRIRORENMisc.GetInputStr(pjInfo.InputInfo, pjInfo.InputCh, pjInfo.InputChSub, pjInfo.InputChannel);
            maintenanceDataRow.Source_Signal = ClsBRIRORENMisc.GetSourceSignalStr(pjInfo.SourceSignal);
            // Lamp select and lamp power columns stay empty for models whose capability value is
            // 0.
            maintenanceDataRow.Lamp_Select = modelInfo.LampSelect == 0 ? string.Empty : ClsBRIRORENMisc.GetLampSelectStr(modelInfo, pjInfo.LampSelect);
            maintenanceDataRow.Lamp_Power = modelInfo.LampOutput == 0 ? string.Empty : ClsBRIRORENMisc.GetLampOutputStr(modelInfo, pjInfo.LampOutput);
            maintenanceDataRow.Lamp1_Status = ClsBRIRORENMisc.GetLampStatusStr(pjInfo.Lamp1Status);
            maintenanceDataRow.Lamp1_Runtime = ClsBRIRORENMisc.GetLampUsedTimeStr(pjInfo.Lamp1Status);
            maintenanceDataRow.Lamp1_Remain_Time = ClsBRIRORENMisc.GetLampRemainForPass((int)LampKind.Lamp1, pjInfo);
            // Lamps 2 to 4 start empty and are filled below only for lamp configurations that
            // report them.
            maintenanceDataRow.Lamp2_Status = string.Empty;
            maintenanceDataRow.Lamp2_Runtime = string.Empty;
            maintenanceDataRow.Lamp2_Remain_Time = string.Empty;
            maintenanceDataRow.Lamp3_Status = string.Empty;
            maintenanceDataRow.Lamp3_Runtime = string.Empty;
            maintenanceDataRow.Lamp3_Remain_Time = string.Empty;
            maintenanceDataRow.Lamp4_Status = string.Empty;
            maintenanceDataRow.Lamp4_Runtime = string.Empty;
            maintenanceDataRow.Lamp4_Remain_Time = string.Empty;
            // MultiLamp and SingleLight both report lamp 2; only SingleLight also reports lamps 3
            // and 4.
            if ((modelInfo.LampSelect == (int)EnuLampSelect.MultiLamp) || (modelInfo.LampSelect == (int)EnuLampSelect.SingleLight))
            {
                maintenanceDataRow.Lamp2_Status = ClsBRIRORENMisc.GetLampStatusStr(pjInfo.Lamp2Status);
                maintenanceDataRow.Lamp2_Runtime = ClsBRIRORENMisc.GetLampUsedTimeStr(pjInfo.Lamp2Status);
                maintenanceDataRow.Lamp2_Remain_Time = ClsBRIRORENMisc.GetLampRemainForPass((int)LampKind.Lamp2, pjInfo);
            }
            if ((modelInfo.LampSelect == (int)EnuLampSelect.SingleLight))
            {
                maintenanceDataRow.Lamp3_Status = ClsBRIRORENMisc.GetLampStatusStr(pjInfo.Lamp3Status);
                maintenanceDataRow.Lamp3_Runtime = ClsBRIRORENMisc.GetLampUsedTimeStr(pjInfo.Lamp3Status);
                maintenanceDataRow.Lamp3_Remain_Time = ClsBRIRORENMisc.GetLampRemainForPass((int)LampKind.Lamp3, pjInfo);
                maintenanceDataRow.Lamp4_Status = ClsBRIRORENMisc.GetLampStatusStr(pjInfo.Lamp4Status);
                maintenanceDataRow.Lamp4_Runtime = ClsBRIRORENMisc.GetLampUsedTimeStr(pjInfo.Lamp4Status);
                maintenanceDataRow.Lamp4_Remain_Time = ClsBRIRORENMisc.GetLampRemainForPass((int)LampKind.Lamp4, pjInfo);
            }
            // Both this list and the serial list below are indexed 0 to 3 without a length check,
            // so each must hold at least four entries.
            List<string> lampTurnOnCount = this._brirorenCommand.GetLampTurnOnCount(pjInfo, modelInfo);
            maintenanceDataRow.Lamp1_Turn_On_Count = lampTurnOnCount[0];
            maintenanceDataRow.Lamp2_Turn_On_Count = lampTurnOnCount[1];
            maintenanceDataRow.Lamp3_Turn_On_Count = lampTurnOnCount[2];
            maintenanceDataRow.Lamp4_Turn_On_Count = lampTurnOnCount[3];

            List<string> lampSerialNumber = this._brirorenCommand.GetLampSerialNumber(pjInfo, modelInfo);
            maintenanceDataRow.Lamp1_Serial_Number = lampSerialNumber[0];
            maintenanceDataRow.Lamp2_Serial_Number = lampSerialNumber[1];
            maintenanceDataRow.Lamp3_Serial_Number = lampSerialNumber[2];
            maintenanceDataRow.Lamp4_Serial_Number = lampSerialNumber[3];
            // Each temperature, the runtime and the sub version depend on their own model
            // capability value; 0 means the column stays empty.
            maintenanceDataRow.Input_Air_Temperature = modelInfo.IntakeTemp == 0 ? string.Empty : ClsBRIRORENMisc.GetInputAirTemperatureStrForPass(pjInfo);
            maintenanceDataRow.Around_Lamp_Temperature = modelInfo.ExhaustTemp == 0 ? string.Empty : ClsBRIRORENMisc.GetOutputAirTemperatureStrForPass(pjInfo);
            maintenanceDataRow.Optics_Module_Temperature = modelInfo.OptTemp == 0 ? string.Empty : ClsBRIRORENMisc.GetOpticalModuleTemperatureStrForPass(pjInfo);
            maintenanceDataRow.Projector_Runtime = modelInfo.SetRunTime == 0 ? string.Empty : ClsBRIRORENMisc.GetProjectorUsedTimeStr(pjInfo.ProjectorUsedTime);
            maintenanceDataRow.Main_Version = ClsBRIRORENMisc.GetMainMicomVersionStr(pjInfo.OtherInfo);
            maintenanceDataRow.Network_Version = ClsBRIRORENMisc.GetNetworkVersionStr(pjInfo.OtherInfo);
            maintenanceDataRow.Sub_Version = modelInfo.SubSoftVer == 0 ? string.Empty : ClsBRIRORENMisc.GetSubMicomVersionStr(pjInfo.SubMicomVersion);

            maintenanceDataRow.Filter_Runtime = this._brirorenCommand.GetFilterRuntime(pjInfo, modelInfo);
            maintenanceDataRow.Filter_Wind_Count = this._brirorenCommand.GetFilterWindCount(pjInfo, modelInfo);
            maintenanceDataRow.Filter_Type = this._brirorenCommand.GetFilterType(pjInfo, modelInfo);
            maintenanceDataRow.Filter_Wind_Interval = this._brirorenCommand.GetFilterWindInterval(pjInfo, modelInfo);
            maintenanceDataRow.Filter_Time_From_Wind = this._brirorenCommand.GetFilterTimeFromWind(pjInfo, modelInfo);
            maintenanceDataRow.Filter_Remain_Time = this._brirorenCommand.GetFilterRemainTime(pjInfo, modelInfo);
            maintenanceDataRow.Bright_Sensor_Value = this._brirorenCommand.GetBrightSensorValue(pjInfo, modelInfo);
            maintenanceDataRow.Bright_Sensor_Factory_Value = this._brirorenCommand.GetBrightSensorFactoryValue(pjInfo, modelInfo);
            maintenanceDataRow.High_Altitude_Mode = this._brirorenCommand.GetHighAltitudeMode(pjInfo, modelInfo);
            maintenanceDataRow.Cooling_Condition = this._brirorenCommand.GetCoolingCondition(pjInfo, modelInfo);
            maintenanceDataRow.PJ_Installation = this._brirorenCommand.GetPJIntstallation(pjInfo, modelInfo);
            maintenanceDataRow.Date_Setting = this._brirorenCommand.GetDateSetting(pjInfo, modelInfo);
            // Self-diagnosis text comes from the device info, model info and error code table,
            // with an empty string as the last argument.
            maintenanceDataRow.Self_Test = ClsBRIRORENMisc.GetSelfDiagnosisStr(pjInfo, modelInfo, errCode,"");
            maintenanceDataRow.Power_On_Count = this._brirorenCommand.GetPowerOnCount(pjInfo, modelInfo);
        }
        #region LogFile
        /// <summary>
        /// Like Start, but writes to a MaintenanceLogData table and runs mainLogFile. Name and
        /// SerialNumber are also copied, because the LogtoolV2 branch reads them without first
        /// calling GetHttpProjInfo.
        /// </summary>
        public void StartLogFile(ClsProjectorInfo pjInfo, ClsBRIRORENModelInfo modelInfo, ClsPMTErrCode errCode, MaintenanceDataSet.MaintenanceLogDataDataTable dataLogTable, bool isGetLog)
        {
            this._pjInfo = new ClsProjectorInfo();
            this._pjInfo.IPAddress = pjInfo.IPAddress;
            this._pjInfo.User = pjInfo.User;
            this._pjInfo.Password = pjInfo.Password;
            this._pjInfo.PJLinkPassword = pjInfo.PJLinkPassword;
            this._pjInfo.ModelName = pjInfo.ModelName;
            this._pjInfo.Index = pjInfo.Index;
            this._pjInfo.KeyCode = pjInfo.KeyCode;
            this._pjInfo.Memo = pjInfo.Memo;
            this._pjInfo.Name = pjInfo.Name;
            this._pjInfo.SerialNumber = pjInfo.SerialNumber;
            this._modelInfo = modelInfo;
            this._errCode = errCode;
            this._dataLogTable = dataLogTable;
            this._isGetLog = isGetLog;
            this._thread = new Thread(new ThreadStart(this.mainLogFile));
            this._thread.Start();
        }

        /// <summary>
        /// Same lifecycle as main: swallow exceptions, dispose the copied info, then raise
        /// Completed or Aborted by the abort flag. An int.Parse failure in CreateLogtoolData ends
        /// up here before any row is added.
        /// </summary>
        void mainLogFile()
        {
            this.OnStarted();
            try
            {
                this.maintenanceLogFileGetterProcess();
            }
            catch (ThreadAbortException) { }
            catch (Exception) { }
            finally
            {
                this._pjInfo.Dispose();
            }
            if (!this._abortFlag)
            {
                this.OnCompleted();
            }
            else
            {
                this.OnAborted();
            }
        }

        /// <summary>
        /// Chooses between two gathering paths. LogtoolV2 models get one binary log image plus
        /// identity columns in a single locked insert. Other models follow the older sequence of
        /// separate text logs, with sizes taken from the model info.
        /// </summary>
        void maintenanceLogFileGetterProcess()
        {
            if (this._abortFlag) { return; }
            // A null model info, or a LogtoolV2Support value other than 1, selects the older path.
            bool useLogtoolV2 = false;
            if (this._modelInfo != null)
            {
                if(this._modelInfo.LogtoolV2Support == 1 )
                {
                    useLogtoolV2 = true;
                }
            }

            if(useLogtoolV2)
            {
                byte[] logData = null;

                // Only the FlatPanel and Projector categories build data. Any other category
                // leaves logData null, and the row is added without LogTool_V2_Data.
                if( this._modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel )
                {
                    logData = this.CreateFPLogData(this._pjInfo);
                }
                else if( this._modelInfo.CategoryStatus == EnuCategoryStatus.Projector )
                {
                    logData = this.CreateLogtoolData(this._pjInfo);
                }

                // CreateLogtoolData returns null when aborted, yet a row is still added here. The
                // job then ends with Aborted because the flag stays set.
                lock (_lockObj)
                {
                    MaintenanceDataSet.MaintenanceLogDataRow row = _dataLogTable.NewMaintenanceLogDataRow();
                    // Leaves the column unassigned when no image was built, rather than storing
                    // null.
                    if (logData != null)
                    {
                        row.LogTool_V2_Data = logData;
                    }
                    getPJInfoLogFileWithoutLogs(row, this._pjInfo, this._modelInfo, this._errCode);
                    _dataLogTable.AddMaintenanceLogDataRow(row);
                }

                // The V2 branch counts this final step after the steps raised inside
                // CreateLogtoolData (one plus three) or CreateFPLogData (none).
                OnStepCompleted();

                return;
            }

            // Unlike maintenanceGetterProcess, a failed connection here also counts a step before
            // returning, and no row is added.
            if (this._brirorenCommand.TryGetNTControlInfo(this._pjInfo, false) != 0)
            {
                this.OnProjectorDisconected();
                this.OnStepCompleted();
                return;
            }
            this.OnStepCompleted();

            if (this._abortFlag) { return; }
            this._brirorenCommand.GetHttpProjInfo(this._pjInfo, this._modelInfo);
            this.OnStepCompleted();

            if (this._abortFlag) { return; }
            // A step with no work before it, as in maintenanceGetterProcess. This path then reads
            // three logs, with no ACF log, for 7 steps with logs.
            this.OnStepCompleted();
            string systemLog = string.Empty;
            List<string> lampLog = null;
            string acfLog = string.Empty;
            string brightLog = string.Empty;
            if (this._isGetLog)
            {
                if (this._abortFlag) { return; }
                systemLog = this._brirorenCommand.GetSystemLog(this._pjInfo, this._modelInfo);
                this.OnStepCompleted();

                if (this._abortFlag) { return; }
                lampLog = this._brirorenCommand.GetLampLog(this._pjInfo, this._modelInfo);
                this.OnStepCompleted();

                if (this._abortFlag) { return; }
                brightLog = this._brirorenCommand.GetBrightnessLog(this._pjInfo, this._modelInfo);
                this.OnStepCompleted();
            }

            if (this._abortFlag) { return; }
            lock (_lockObj)
            {
                MaintenanceDataSet.MaintenanceLogDataRow row = _dataLogTable.NewMaintenanceLogDataRow();
                getPJInfoLogFileWithoutLogs(row, this._pjInfo, this._modelInfo, this._errCode);
                if (this._isGetLog)
                {
                    row.System_Log_Data = systemLog;
                    if (lampLog != null)
                    {
                        row.Lamp1_Log_Data = lampLog[0];
                        row.Lamp2_Log_Data = lampLog[1];
                        row.Lamp3_Log_Data = lampLog[2];
                        row.Lamp4_Log_Data = lampLog[3];
                    }
                    // Sizes come from the model info, not from the lengths of the logs just read.
                    row.SystemLog_Size = this._modelInfo.PassSysLogEnd.ToString();
                    row.LampLog_Size = this._modelInfo.PassLampLogEnd.ToString();
                    row.Bright_Sensor_Log_Size = this._modelInfo.PassBrightLogEnd.ToString();
                    row.Bright_Sensor_Log_Data = brightLog;
                }

                this._dataLogTable.AddMaintenanceLogDataRow(row);
            }

            this.OnStepCompleted();
        }

        /// <summary>
        /// Fills only the identity columns; on the V2 branch these come from the Name, SerialNumber
        /// and ModelName copied in StartLogFile.
        /// </summary>
        private void getPJInfoLogFileWithoutLogs(MaintenanceDataSet.MaintenanceLogDataRow maintenanceLogDataRow, ClsProjectorInfo pjInfo, ClsBRIRORENModelInfo modelInfo, ClsPMTErrCode errCode)
        {
            maintenanceLogDataRow.Projector_Name = ClsBRIRORENMisc.GetStr(pjInfo.Name);
            maintenanceLogDataRow.Serial_Number = modelInfo.SerialNumber == 0 ? string.Empty : ClsBRIRORENMisc.GetSerialNumberStr(pjInfo.SerialNumber);
            maintenanceLogDataRow.Model_Name = ClsBRIRORENMisc.GetStr(pjInfo.ModelName);
        }
        #endregion LogFile

        #region LogtoolV2 Create
        /// <summary>
        /// Builds a LogtoolV2 image in five phases. First it pages the system information area,
        /// then parses its key=value lines for section sizes and the display mask. It reads each
        /// enabled section in 4096-byte pages, then writes a 256-byte header with an offset/size
        /// table. The sections follow in a fixed order. It returns null if aborted after the first
        /// or any later phase.
        /// </summary>
        private byte[] CreateLogtoolData(ClsProjectorInfo projInfo)
        {
            BRIROREN.Data.LogToolDataInfo.LogToolDataHeader logToolDataHeader = new BRIROREN.Data.LogToolDataInfo.LogToolDataHeader();
            BRIROREN.Data.LogToolDataInfo.LogToolData logToolData = new BRIROREN.Data.LogToolDataInfo.LogToolData();

            string lStrRes = string.Empty;
	    // Command pieces; a two-hex-digit page or area number is placed between a prefix and a
	    // suffix to form each request.
	    string sndStrCmd = "02008901";

	    string sndStrSysLogCmd = "03";
            string sndStrlampLogCmd1 = "020088";
            string sndStrlampLogCmd2 = "03";
            int sysLogCount = 0;
            int lampLogCount = 0;
            int brightLogCount = 0;
            bool blRes = true;
            int HeaderSize = 0;
            int SystemInfoOffset = 0;
            int SystemLogSize = 0;
            int LightUnitCount = 0;
            int LightUnitHeaderSize = 0;
            int BrightnessSize = 0;
            byte logDispMask = 0x00;
            bool sysLogInfoFlag = false;
            bool lampUnitInfoFlag = false;
            bool brightnessInfoFlag = false;

            // Accumulates system information pages up to 100 KB; page data is copied in at
            // SystemInfoOffset.
            Byte[] allSystemInfoData = new Byte[1024 * 100];
            Byte[] systemInfoData = new Byte[1024 * 100];

            int i = 0;
            int j = 0;
            bool bendFlag = false;

            // try Get SystemLog
            for (i = 0; i < 256; i++)
            {
                bendFlag = false;
                // The page index becomes two uppercase hex digits, so page 10 is sent as "0A"; at
                // most 256 pages are requested.
                string strires = i.ToString("X2");
                string sndStrRCmd = sndStrCmd + strires + sndStrSysLogCmd;
                OneOrderCommandSetting controlSendArr = new OneOrderCommandSetting(sndStrRCmd, false, false);
                lStrRes = string.Empty;
                // A failed request ends the paging; pages already copied are kept and HeaderSize
                // reflects them.
                if (this._brirorenCommand.GetNTControlLogCommand(projInfo, controlSendArr.NTControlSendCommand, ref lStrRes, false) != 0)
                {
                    break;
                }

                // The response is a hex string decoded two characters per byte, so a
                // 8192-character reply gives 4096 bytes.
                Byte[] rtnDatas = new Byte[lStrRes.Length / 2];
                sysLogCount = 0;
                for (j = 0; j < lStrRes.Length; j = j + 2)
                {
                    string lSubStr = lStrRes.Substring(j, 2);
                    rtnDatas[sysLogCount] = Convert.ToByte(lSubStr, 16);
                    sysLogCount++;
                }

                // A full page decodes to 4096 bytes; anything shorter marks the last page.
                if (rtnDatas.Length < 4096)//Final page
                {
                    bendFlag = true;
                }

                // Page 0 is also kept separately, because the key=value lines parsed below are
                // read from it alone.
                if (i == 0)
                {
                    systemInfoData = new Byte[sysLogCount];

                    Buffer.BlockCopy(rtnDatas,
                    10,
                    systemInfoData,
                    0,
                    rtnDatas.Length - 11
                    );
                }

                // Each page drops 10 leading bytes and 1 trailing byte. Example: a 4096-byte page
                // contributes 4085 bytes.
                Buffer.BlockCopy(rtnDatas,
10,
allSystemInfoData,
SystemInfoOffset,
rtnDatas.Length - 11
);
                // Tracks the total payload so far. Example: pages of 4096 then 2000 bytes give
                // 4085, then 4085 + 1989 = 6074.
                HeaderSize = SystemInfoOffset + rtnDatas.Length - 11;
                
                if (bendFlag)
                {
                    break;
                }

                // Only reached for non-final pages, so the next page is appended right after this
                // one's payload.
                SystemInfoOffset = SystemInfoOffset + sysLogCount - 11;


            }

            if (_abortFlag)
            {
                return null;
            }
            else
            {
                OnStepCompleted();
            }

            // Lines are split on carriage return, so every piece after the first starts with the
            // line feed. That is why the keys below are matched with a leading "\n".
            string[] SystemInfos = Encoding.ASCII.GetString(systemInfoData).Split('\r');

            for (i = 0; i < SystemInfos.Length; i++)
            {
                string[] keyValue = SystemInfos[i].Split('=');
                if (keyValue.Length == 2)
                {
                    // IndexOf matching means a key matches anywhere in the piece. Each
                    // "\n"-prefixed name matches only a line that begins with it.
                    if (keyValue[0].IndexOf("\nLOG_DISP") >= 0)
                    {

                        // Bit 0x01 enables the system log, 0x02 the light units and 0x04
                        // brightness. A section is read below only when its bit is set and its
                        // size is positive.
                        int logDispInfo = int.Parse(keyValue[1]);

                        if ((logDispInfo & 0x01) == 0x01)
                        {
                            sysLogInfoFlag = true;
                        }
                        if ((logDispInfo & 0x02) == 0x02)
                        {
                            lampUnitInfoFlag = true;
                        }
                        if ((logDispInfo & 0x04) == 0x04)
                        {
                            brightnessInfoFlag = true;
                        }
                    }
                    else if (keyValue[0].IndexOf("\nHEADER_SIZE") >= 0)
                    {

                        // HEADER_SIZE and SIZE are added together into SystemLogSize, the number
                        // of system log bytes to fetch.
                        SystemLogSize = SystemLogSize + int.Parse(keyValue[1]);
                    }
                    else if (keyValue[0].IndexOf("\nSIZE") >= 0)
                    {

                        SystemLogSize = SystemLogSize + int.Parse(keyValue[1]);
                    }
                    else if (keyValue[0].IndexOf("\nLIGHT_UNIT_COUNT") >= 0)
                    {

                        LightUnitCount = LightUnitCount + int.Parse(keyValue[1]);
                    }
                    else if (keyValue[0].IndexOf("\nLIGHT_UNIT_HEADER_SIZE") >= 0)
                    {

                        // Header, body and footer sizes add up to the per-unit byte count.
                        // Multiplied by LIGHT_UNIT_COUNT, this gives the light log length.
                        LightUnitHeaderSize = LightUnitHeaderSize + int.Parse(keyValue[1]);
                    }
                    else if (keyValue[0].IndexOf("\nLIGHT_UNIT_SIZE") >= 0)
                    {

                        LightUnitHeaderSize = LightUnitHeaderSize + int.Parse(keyValue[1]);
                    }
                    else if (keyValue[0].IndexOf("\nLIGHT_UNIT_FOOTER_SIZE") >= 0)
                    {

                        LightUnitHeaderSize = LightUnitHeaderSize + int.Parse(keyValue[1]);
                    }
                    else if (keyValue[0].IndexOf("\nBRIGHT_SIZE") >= 0)
                    {

                        BrightnessSize = BrightnessSize + int.Parse(keyValue[1]);
                    }
                }

            }

            // A short ASCII text block with model name and serial number becomes the first section
            // of the image.
            string strInfodata = string.Format("==== System Information ====") + Environment.NewLine +
                 string.Format("Model ID : {0}", projInfo.ModelName) + Environment.NewLine +
                 string.Format("Serial No. {0}", projInfo.SerialNumber) + Environment.NewLine;
            Byte[] BstrInfodata = System.Text.Encoding.ASCII.GetBytes(strInfodata);
            // sysLogCount is reused from here on to hold this text's length, which is never 0
            // because the text is non-empty.
            sysLogCount = BstrInfodata.Length;
            if (sysLogCount > 0)
            {
                Byte[] bskipsSystemInfoSize = BitConverter.GetBytes(sysLogCount);
                logToolDataHeader.SystemInfoSize = bskipsSystemInfoSize;
                logToolData.SetSystemInfoBaseData(sysLogCount, BstrInfodata);
            }


            if (HeaderSize > 0)
            {
                // Size fields are kept as 4 bytes in the machine byte order used by BitConverter
                // and copied into the header table later.
                Byte[] bskipsHeaderSize = BitConverter.GetBytes(HeaderSize);
                logToolDataHeader.HeaderSize = bskipsHeaderSize;

                Byte[] Binfo = new Byte[HeaderSize];
                Buffer.BlockCopy(allSystemInfoData,
                0,
                Binfo,
                0,
                HeaderSize
                );
                logToolData.SetSystemInfoData(HeaderSize, Binfo);
            }

            if (SystemLogSize > 0)
            {
                // The mask and size for a section are recorded only when both the size is positive
                // and the section's bit is set.
                if (sysLogInfoFlag == true)
                {
                    logDispMask |= 0x01;
                    Byte[] bskipsstSystemLogCount = BitConverter.GetBytes(SystemLogSize);
                    logToolDataHeader.SystemLogSize = bskipsstSystemLogCount;

                }
            }


            if (LightUnitHeaderSize > 0)
            {
                if (lampUnitInfoFlag == true)
                {
                    logDispMask |= 0x02;
                    // The light log size covers all units: per-unit size times unit count, e.g.
                    // 3000 × 2 = 6000 bytes.
                    Byte[] bskipsstLightLogCount = BitConverter.GetBytes(LightUnitHeaderSize * LightUnitCount);
                    logToolDataHeader.LightLogSize = bskipsstLightLogCount;

                }
            }

            if (BrightnessSize > 0)
            {
                if (brightnessInfoFlag == true)
                {
                    // Brightness is recorded in the output mask with value 0x08.
                    logDispMask |= 0x08;
                    Byte[] bskipsBrightnesstLogCount = BitConverter.GetBytes(BrightnessSize);
                    logToolDataHeader.BrightnesstLogSize = bskipsBrightnesstLogCount;

                }
            }

            // Pass 0 reads the system log, pass 1 the light units and pass 2 brightness. The abort
            // check and step event follow each pass, even when its section is skipped.
            for (i = 0; i < 3; i++)
            {
                string strires = string.Empty;
                string strires2 = string.Empty;
                if (i == 0)
                {
                    if (SystemLogSize > 0)
                    {
                        if (sysLogInfoFlag == true)
                        {
                            Byte[] rtnSystemLogDatas = new Byte[SystemLogSize];
                            strires = "00";
                            // Page count is the size rounded up to whole 4096-byte pages. Example:
                            // 10000 bytes needs 3 pages, requested as "00", "01" and "02".
                            int split = SystemLogSize / 4096;
                            if (SystemLogSize % 4096 > 0 )
                            {
                                split++;
                            }
                            for (j = 0; j < split; j++)
                            {
                                strires2 = j.ToString("X2");
                                // Area "00" is the system log; the page number follows it.
                                string sndStrRCmd = sndStrlampLogCmd1 + strires + strires2 + sndStrlampLogCmd2;
                                lStrRes = string.Empty;
                                OneOrderCommandSetting controlSendArr = new OneOrderCommandSetting(sndStrRCmd, false, blRes);
                                if (this._brirorenCommand.GetNTControlLogCommand(projInfo, controlSendArr.NTControlSendCommand, ref lStrRes, false) != 0)
                                {
                                    break;
                                }

                                Byte[] rtnDatas = new Byte[lStrRes.Length / 2];
                                lampLogCount = 0;
                                for (int k = 0; k < lStrRes.Length; k = k + 2)
                                {
                                    string lSubStr = lStrRes.Substring(k, 2);
                                    rtnDatas[lampLogCount] = Convert.ToByte(lSubStr, 16);
                                    lampLogCount++;
                                }

                                // Each reply's first 8 bytes are skipped. The rest lands at page ×
                                // 4096, and anything beyond the section length is dropped.
                                for (int x = 0; x < (rtnDatas.Length - 8); x++)
                                {
                                    if (rtnSystemLogDatas.Length <= (j * 4096 + x))
                                    {
                                        break;
                                    }
                                    rtnSystemLogDatas[j * 4096 + x] = rtnDatas[8 + x];
                                }
                            }
                            logToolData.SetSystemLogData(SystemLogSize, rtnSystemLogDatas);
                        }
                    }
                }
                if (i == 1)
                {
                    if (LightUnitHeaderSize > 0)
                    {
                        if (lampUnitInfoFlag == true)
                        {
                            Byte[] rtnLightLogDatas = new Byte[LightUnitHeaderSize * LightUnitCount];
                            // Each unit is fetched by its own area number and written to its own
                            // slice of the buffer.
                            for (int x = 0; x < LightUnitCount; x++)
                            {
                                // Up to four units are numbered 0x01 to 0x04. With more, 0x80 is
                                // added, so six units become "81" to "86".
                                if (LightUnitCount <= 4)
                                {
                                    int unitNo = x + 0x01;
                                    strires = unitNo.ToString("X2");
                                }
                                else {
                                    int unitNo = x + 0x01 + 0x80;
                                    strires = unitNo.ToString("X2");
                                }
                                // Pages are counted per unit from the per-unit size, not the
                                // total.
                                int split = LightUnitHeaderSize / 4096;
                                if (LightUnitHeaderSize % 4096 > 0)
                                {
                                    split++;
                                }
                                for (j = 0; j < split; j++)
                                {
                                    strires2 = j.ToString("X2");
                                    string sndStrRCmd = sndStrlampLogCmd1 + strires + strires2 + sndStrlampLogCmd2; 
                                    lStrRes = string.Empty;
                                    OneOrderCommandSetting controlSendArr = new OneOrderCommandSetting(sndStrRCmd, false, blRes);
                                    if (this._brirorenCommand.GetNTControlLogCommand(projInfo, controlSendArr.NTControlSendCommand, ref lStrRes, false) != 0)
                                    {
                                        break;
                                    }

                                    Byte[] rtnDatas = new Byte[lStrRes.Length / 2];
                                    lampLogCount = 0;
                                    for (int k = 0; k < lStrRes.Length; k = k + 2)
                                    {
                                        string lSubStr = lStrRes.Substring(k, 2);
                                        rtnDatas[lampLogCount] = Convert.ToByte(lSubStr, 16);
                                        lampLogCount++;
                                    }

                                    // Unit x starts at x × per-unit size within the buffer; its
                                    // pages follow at 4096-byte steps.
                                    for (int y = 0; y < (rtnDatas.Length - 8); y++)
                                    {
                                        if (rtnLightLogDatas.Length <= (x * LightUnitHeaderSize + j * 4096 + y))
                                        {
                                            break;
                                        }
                                        rtnLightLogDatas[x * LightUnitHeaderSize + j * 4096 + y] = rtnDatas[8 + y];
                                    }
                                }
                            }
                            logToolData.SetLightLogData((LightUnitHeaderSize * LightUnitCount), rtnLightLogDatas);
                        }
                    }
                }
                else if (i == 2)
                {
                    if (BrightnessSize > 0)
                    {
                        if (brightnessInfoFlag == true)
                        {
                            Byte[] rtnBrightnessLogDatas = new Byte[BrightnessSize];
                            // Area "06" is the brightness log, paged the same way as the system
                            // log.
                            strires = "06";

                            int split = BrightnessSize / 4096;
                            if (BrightnessSize % 4096 > 0)
                            {
                                split++;
                            }
                            for (j = 0; j < split; j++)
                            {
                                strires2 = j.ToString("X2");
                                string sndStrRCmd = sndStrlampLogCmd1 + strires + strires2 + sndStrlampLogCmd2;
                                lStrRes = string.Empty;
                                OneOrderCommandSetting controlSendArr = new OneOrderCommandSetting(sndStrRCmd, false, blRes);
                                if (this._brirorenCommand.GetNTControlLogCommand(projInfo, controlSendArr.NTControlSendCommand, ref lStrRes, false) != 0)
                                {
                                    break;
                                }

                                Byte[] rtnDatas = new Byte[lStrRes.Length / 2];
                                brightLogCount = 0;
                                for (int k = 0; k < lStrRes.Length; k = k + 2)
                                {
                                    string lSubStr = lStrRes.Substring(k, 2);
                                    rtnDatas[brightLogCount] = Convert.ToByte(lSubStr, 16);
                                    brightLogCount++;
                                }

                                for (int x = 0; x < (rtnDatas.Length - 8); x++)
                                {
                                    if (rtnBrightnessLogDatas.Length <= (j * 4096 + x))
                                    {
                                        break;
                                    }
                                    rtnBrightnessLogDatas[j * 4096 + x] = rtnDatas[8 + x];
                                }


                            }

                            logToolData.SetBrightnessLogData(BrightnessSize, rtnBrightnessLogDatas);
                        }
                    }
                }
                // An abort after any pass discards the image.
                if (_abortFlag)
                {
                    return null;
                }
                else
                {
                    OnStepCompleted();
                }

            }

            // Only enabled sections count toward the body length; the info text and system
            // information sizes are added separately below.
            int fileLength = 0 ;

            if (sysLogInfoFlag == true)
            {
                fileLength = fileLength + SystemLogSize;
            }

            if (lampUnitInfoFlag == true)
            {
                fileLength = fileLength + (LightUnitHeaderSize * LightUnitCount);
            }

            if (brightnessInfoFlag == true)
            {
                fileLength = fileLength + BrightnessSize;
            }

            // Layout: a 256-byte header, the info text, the system information pages, then the
            // enabled log sections.
            Byte[] returnDatas = new Byte[256 + sysLogCount +HeaderSize + fileLength];

            // The header begins with the three ASCII bytes "LOG".
            Byte[]  FormatHeader = Encoding.ASCII.GetBytes("LOG");

            Buffer.BlockCopy(FormatHeader,
                                0,
                                returnDatas,
                                0,
                                FormatHeader.Length
                                );

            // The header length, 256, is written at offset 16.
            Byte[]  skipsHeaderSize = BitConverter.GetBytes(256);
            
            Buffer.BlockCopy(skipsHeaderSize,
                         0,
                         returnDatas,
                         16,
                         skipsHeaderSize.Length
                         );

            // The display mask is written as a 16-bit value at offset 36, and the value 2 at
            // offset 40.
            Byte[] logDisMask = BitConverter.GetBytes((Int16)logDispMask);
            Buffer.BlockCopy(logDisMask,
                        0,
                        returnDatas,
                        36,
                        logDisMask.Length
                        );

            Byte[] formatversion = BitConverter.GetBytes(2);
            Buffer.BlockCopy(formatversion,
                        0,
                        returnDatas,
                        40,
                        formatversion.Length
                        );

            // Each section gets a table entry: its offset, then 4 bytes later its size. Entries
            // sit at 80, 96, 112, 128 and 160.
            Buffer.BlockCopy(BitConverter.GetBytes(256),
                0,
                returnDatas,
                80,
                4
                );
            Buffer.BlockCopy(logToolDataHeader.SystemInfoSize,
            0,
            returnDatas,
            84,
            4
            );

            // Offsets add up the sizes before them. Example: with a 60-byte info text and 6074
            // bytes of system information, that section starts at 316 and the system log at 6390.
            Buffer.BlockCopy(BitConverter.GetBytes(256 + sysLogCount),
                0,
                returnDatas,
                96,
                4
                );
            Buffer.BlockCopy(logToolDataHeader.HeaderSize,
               0,
               returnDatas,
               100,
               4
               );

            Buffer.BlockCopy(BitConverter.GetBytes(256 + sysLogCount + HeaderSize),
                0,
                returnDatas,
                112,
                4
                );
            Buffer.BlockCopy(logToolDataHeader.SystemLogSize,
               0,
               returnDatas,
               116,
               4
               );

            Buffer.BlockCopy(BitConverter.GetBytes(256 + sysLogCount + HeaderSize + SystemLogSize),
                0,
                returnDatas,
                128,
                4
                );
            Buffer.BlockCopy(logToolDataHeader.LightLogSize,
               0,
               returnDatas,
               132,
               4
               );

            Buffer.BlockCopy(BitConverter.GetBytes(256 + sysLogCount + HeaderSize + SystemLogSize + LightUnitCount * LightUnitHeaderSize),
                0,
                returnDatas,
                160,
                4
                );
            Buffer.BlockCopy(logToolDataHeader.BrightnesstLogSize  ,
               0,
               returnDatas,
               164,
               4
               );

            // Sections are appended in table order right after the header, with dataoff tracking
            // the bytes written so far.
            int dataoff = 0;

            if( sysLogCount > 0 )
            {
                Buffer.BlockCopy(logToolData.GetSystemInfoBaseData(), 
                0,
                returnDatas,
                256,
                sysLogCount
                );
                dataoff += sysLogCount;
            }

            if (HeaderSize > 0)
            {
                Buffer.BlockCopy(logToolData.GetSystemInfoData(),
                    0,
                    returnDatas,
                    256 + dataoff,
                    HeaderSize
                    );
                dataoff += HeaderSize;
            }

            if (SystemLogSize > 0)
            {
                if (sysLogInfoFlag == true)
                {
                    Buffer.BlockCopy(logToolData.GetSystemLogData(),
                        0,
                        returnDatas,
                        256 + dataoff,
                        SystemLogSize
                        );
                    dataoff += SystemLogSize ;
                }
            }

            if (LightUnitHeaderSize > 0)
            {
                if (lampUnitInfoFlag == true)
                {
                    Buffer.BlockCopy(logToolData.GetLightLogData(),
                        0,
                        returnDatas,
                        256 + dataoff,
                        (LightUnitHeaderSize * LightUnitCount)
                        );
                    dataoff += (LightUnitHeaderSize * LightUnitCount);
                }
            }

            if (BrightnessSize > 0)
            {
                if (brightnessInfoFlag == true)
                {
                    Buffer.BlockCopy(logToolData.GetBrightnessLogData(),
                        0,
                        returnDatas,
                        256 + dataoff,
                        BrightnessSize
                        );
                    dataoff += BrightnessSize;
                }
            }


            // The header is 256 bytes plus the copied sections.
            return returnDatas;
        }
        #endregion LogtoolV2 Create
        #region LogtoolV2 Create Flat Panel
        /// <summary>
        /// Reads the flat-panel brightness log with one command. The reply carries a 4-byte length
        /// at byte 5 and data from byte 9. When no valid data arrives, the 5-byte array allocated
        /// at the start is returned instead.
        /// </summary>
        private byte[] CreateFPLogData(ClsProjectorInfo projInfo)
        {
            BRIROREN.Data.LogToolDataInfo.LogToolDataHeader logToolDataHeader = new BRIROREN.Data.LogToolDataInfo.LogToolDataHeader();
            BRIROREN.Data.LogToolDataInfo.LogToolData logToolData = new BRIROREN.Data.LogToolDataInfo.LogToolData();

            string lStrRes = string.Empty;
            // A single fixed request; unlike CreateLogtoolData there is no paging and no step
            // event.
            string sndStrCmd = "0200980203";

            int lampLogCount = 0;


            int brightLogSize = 0;

            Byte[] brightLogData = new Byte[5];
            int j = 0;
            
            OneOrderCommandSetting controlSendArr = new OneOrderCommandSetting(sndStrCmd, false, false);
            
            lStrRes = string.Empty;
            // A failed command, or a reply of 10 hex characters (5 bytes) or fewer, skips
            // decoding.
            if (this._brirorenCommand.GetNTControlLogCommand(projInfo, controlSendArr.NTControlSendCommand, ref lStrRes, false) == 0)
            {
                if (lStrRes.Length > 10)
                {
                    Byte[] rtnDatas = new Byte[lStrRes.Length / 2];
                    lampLogCount = 0;
                    for (j = 0; j < lStrRes.Length; j = j + 2)
                    {
                        string lSubStr = lStrRes.Substring(j, 2);
                        rtnDatas[lampLogCount] = Convert.ToByte(lSubStr, 16);
                        lampLogCount++;
                    }

                    // Bytes 5 to 8 hold the data length as an Int32 in BitConverter's machine byte
                    // order.
                    if (rtnDatas.Length >= 9)
                    {
                        Byte[] Bdata = new Byte[4];
                        Buffer.BlockCopy(rtnDatas,
                                        5,
                                        Bdata,
                                        0,
                                        4
                                        );

                        brightLogSize = BitConverter.ToInt32(Bdata, 0);
                    }

                    // The length must be positive and fit in the reply after byte 9. Example: a
                    // 109-byte reply can carry up to 100 bytes.
                    if( brightLogSize > 0 && brightLogSize <= rtnDatas.Length - 9 )
                    {
                        brightLogData = new Byte[brightLogSize];

                        Buffer.BlockCopy(rtnDatas,
                        9,
                        brightLogData,
                        0,
                        brightLogSize
                        );
                    }
                }
            }

            // Either the extracted data or the default 5-byte array; this method never returns
            // null.
            return brightLogData;

        }
        #endregion
    }
}
