/*
 * Runs the controller's longer jobs and turns their results into log entries. A saved command list
 * or a scheduled order command is handed to an executer object, and its per-command callbacks end
 * in doneOnce or listDoneOnce, which add one PJLink log line each. File output wraps
 * FileOutputManager between ProcessStarted and ProcessEnded. Each signage job (send content, fetch
 * day or weekday schedules, download, upload, delete selected schedules) follows the same order: a
 * public Begin method checks its input, packs a data object and starts a new Thread; the thread
 * method sets _isSignageProcess, resets _maintenanceProcessLock, raises ProcessStarted and calls
 * an execute method; its finally block sets the status label, clears the flag and the thread
 * field, raises ProcessEnded and sets the lock again. Events from _signageProcessManager are
 * routed into two helpers that map each ProcessResults value to a PJLink log entry or a message
 * log entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Privatra.Windows.Forms;


using SyvaLin;
using ValroLor;
using SignageDataManager;
using TelopDataManager;
using TALTEREL.AppCommunicator;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.Proc.CommandList;

namespace BRIROREN
{
    public partial class ClsBRIRORENThread
    {
        #region サブ関数
        /// <summary>
        /// Logs the outcome of one order command. Only SendSucceed counts as success, and only that
        /// case builds appendString. Every failure result logs the command with an empty
        /// appendString. isExistRecvCommand is true for every outcome.
        /// </summary>
        private void doneOnce(object sender, Proc.OrderCommand.OrderCommandSender.OnceEventArgs e)
        {
            object doneOnceLockObj = _doneOnceLock;
            // Holding _doneOnceLock means callbacks arriving on different threads run this body
            // one at a time, so one call finishes its log entry before the next call starts.
            lock (doneOnceLockObj)
            {
                bool isRequestSuccess = true;
                bool isExistRecvCommand = true;
                string appendString = string.Empty;
                switch (e.Result)
                {
                    case Proc.OrderCommand.OrderCommandSender.OnceEventArgs.Results.SendSucceed:
                        //コマンド送信成功
                        isRequestSuccess = true;
                        // An empty reply means the send succeeded with nothing returned, so only
                        // the send OK text is shown.
                        if (e.RecvInfo == string.Empty)
                        {
                            appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK");
                        }
                        else if (e.RecvInfo.IndexOf("00ER40") >= 0)
                        {
                            // Any reply that contains "00ER40" is at least 6 characters long, so
                            // taking the first two characters is safe here. If the reply starts
                            // with "00" or "01", that prefix is dropped: "0000ER40" is shown as
                            // "00ER40". Unlike listDoneOnce, a reply without "00ER40" is shown
                            // whole even if it starts with "00".
                            if (e.RecvInfo.Substring(0, 2) == "00" ||
                                e.RecvInfo.Substring(0, 2) == "01")
                            {
                                //自装置に成功の返信
                                appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + e.RecvInfo.Substring(2) + " )";
                            }
                            else
                            {
                                //自装置に失敗の返信
                                appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + e.RecvInfo + " )";
                            }

                        }
                        else
                        {
                            //自装置以外に失敗の返信
                            appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + e.RecvInfo + " )";
                        }
                        break;
                    // ConnectFailed, SendFailed, RecvTimeout and any value not listed all give the
                    // same result: the entry is marked failed and no response text is added.
                    case Proc.OrderCommand.OrderCommandSender.OnceEventArgs.Results.ConnectFailed:
                        //ホスト接続失敗
                        isRequestSuccess = false;
                        break;
                    case Proc.OrderCommand.OrderCommandSender.OnceEventArgs.Results.SendFailed:
                        //コマンド送信失敗 or 返信取得失敗
                        isRequestSuccess = false;
                        break;
                    case Proc.OrderCommand.OrderCommandSender.OnceEventArgs.Results.RecvTimeout:
                        //返信タイムアウト
                        isRequestSuccess = false;
                        break;
                    default:
                        isRequestSuccess = false;
                        break;
                }

                // The log shows the command as it was entered in the setting, formatted as a
                // Send_Order_Command entry, next to the projector name.
                string command = e.OneSetting.InputCommand;

                this.AddPJLinkLog(e.ProjInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(EnuPJLinkCommand.Send_Order_Command, command), isRequestSuccess, isExistRecvCommand, appendString);
            }
        }
        #endregion

        #region 保存されたコマンド実行 メソッド
        /// <summary>
        /// 保存されたコマンドを実行する
        /// </summary>
        /// <param name="obj"></param>
        public void SendCommandList(Object obj)
        {
            // The parameter is typed Object. Anything that is not a CommandListExecuteData makes
            // the as-cast yield null, and the method then returns without doing anything.
            CommandListExecuteData data = obj as CommandListExecuteData;
            if (data == null)
            {
                return;
            }
            // With no target projectors, nothing is executed and no events are raised.
            if ((data.ProjInfos == null) || (data.ProjInfos.Length == 0))
            {
                return;
            }

            // Each command's start, list number and completion come back through the
            // _commandListExecuter_* handlers below.
            _commandListExecuter.Execute(data);
        }

        #region コマンドリストイベント
        /// <summary>
        /// Passes the start of each list command straight on to SendCommandListStartOnce,
        /// unchanged.
        /// </summary>
        private void _commandListExecuter_StartOnce(object sender, CommandListSender.OnceEventArgs e)
        {
            this.SendCommandListStartOnce(sender, e);
        }

        private void _commandListExecuter_DoneOnce(object sender, CommandListSender.OnceEventArgs e)
        {
            // The log line is added before SendCommandListDoneOnce is called, so anything it
            // notifies runs after the entry exists.
            this.listDoneOnce(sender, e);
            this.SendCommandListDoneOnce(sender, e); 
        }

        /// <summary>
        /// Builds the log entry for one command of a saved list. The rules match doneOnce, with one
        /// extra branch: a reply of two or more characters without "00ER40" also has a leading "00"
        /// or "01" removed. The lock object is read through the class name, so every instance
        /// shares it.
        /// </summary>
        private void listDoneOnce(object sender, CommandListSender.OnceEventArgs e)
        {
            object doneListOnceLockObj = ClsBRIRORENThread._doneListOnceLock;
            lock (doneListOnceLockObj)
            {
                bool isRequestSuccess = true;
                bool isExistRecvCommand = true;
                string appendString = string.Empty;

                // Worked cases for SendSucceed: "" shows only the OK text; "01OK" shows "OK";
                // "ERR" shows "ERR"; a one-character reply such as "0" reaches the last branch and
                // is shown whole.
                switch (e.Result)
                {
                    case CommandListSender.OnceEventArgs.Results.SendSucceed:
                        //コマンド送信成功
                        isRequestSuccess = true;
                        if (e.RecvInfo == string.Empty)
                        {
                            appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK");
                        }
                        else if (e.RecvInfo.IndexOf("00ER40") >= 0)
                        {
                            if (e.RecvInfo.Substring(0, 2) == "00" ||
                                e.RecvInfo.Substring(0, 2) == "01")
                            {
                                //自装置に成功の返信
                                appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + e.RecvInfo.Substring(2) + " )";
                            }
                            else
                            {
                                //自装置に失敗の返信
                                appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + e.RecvInfo + " )";
                            }
                        }
                        else if (e.RecvInfo.Length >= 2)
                        {
                            // The Length >= 2 test above is what lets Substring(0, 2) run here
                            // without throwing on a one-character reply.
                            if (e.RecvInfo.Substring(0, 2) == "00" ||
                                e.RecvInfo.Substring(0, 2) == "01")
                            {
                                //自装置(1秒以後)に成功の返信
                                appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + e.RecvInfo.Substring(2) + " )";
                            }
                            else
                            {
                                //自装置(1秒以後)に失敗の返信
                                appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + e.RecvInfo + " )";
                            }
                        }
                        else
                        {
                            //自装置以外に失敗の返信
                            appendString = BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + e.RecvInfo + " )";
                        }
                        break;
                    // Every non-success result, including values not listed, marks the entry
                    // failed and leaves the response text empty.
                    case CommandListSender.OnceEventArgs.Results.ConnectFailed:
                        //ホスト接続失敗
                        isRequestSuccess = false;
                        break;
                    case CommandListSender.OnceEventArgs.Results.SendFailed:
                        //コマンド送信失敗 or 返信取得失敗
                        isRequestSuccess = false;
                        break;
                    case CommandListSender.OnceEventArgs.Results.RecvTimeout:
                        //返信タイムアウト
                        isRequestSuccess = false;
                        break;
                    default:
                        isRequestSuccess = false;
                        break;
                }

                // The logged command is the text actually sent for this list step, read from the
                // event arguments.
                string command = e.SendCommand;

                this.AddPJLinkLog(e.ProjInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(EnuPJLinkCommand.Send_Order_Command, command), isRequestSuccess, isExistRecvCommand, appendString);               
            }
        }

        private void _commandListExecuter_SendCommandListNo(object sender, CommandListSender.OnceEventArgs e)
        {
            // Forwards the list-number event to sendListCommand.
            this.sendListCommand(sender, e);
        }

        private void sendListCommand(object sender, CommandListSender.OnceEventArgs e)
        {
            // Passes the number of the list now being sent to UpdateCommandList, with true as the
            // second argument.
            this.UpdateCommandList(e.SendListNo, true);
        }
        #endregion

        /// <summary>
        /// Runs one scheduled order command across the given projectors. Both the data and a
        /// non-empty projector array are required; otherwise it returns without touching the
        /// progress bar.
        /// </summary>
        private void sendOrderCommandBySchedule(OrderCommandExecuteData data, ClsProjectorInfo[] projInfos)
        {
            if (data == null)
            {
                return;
            }
            if ((projInfos == null) || (projInfos.Length == 0))
            {
                return;
            }
            try
            {
                // The progress maximum is one more than the projector count: 3 projectors give a
                // maximum of 4. UpdateProgress is called once before Execute starts.
                this.SetStatusProgressEnable(true, projInfos.Length + 1);
                this.UpdateProgress();

                // Each projector's result arrives through _orderCommandScheduleExecuter_DoneOnce,
                // which logs it through doneOnce.
                _orderCommandScheduleExecuter.Execute(data);
            }
            finally
            {
                // The progress bar is switched off in finally, so it is reset even when Execute
                // throws.
                this.SetStatusProgressEnable(false, 0);
            }
        }

        private void _orderCommandScheduleExecuter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Re-raises the executer's progress with this object as the sender.
            this.ProgressChanged(this, e);
        }
        private void _orderCommandScheduleExecuter_DoneOnce(object sender, Proc.OrderCommand.OrderCommandSender.OnceEventArgs e)
        {
            // Scheduled order commands share doneOnce, so they are logged in the same format and
            // under the same lock as direct ones.
            this.doneOnce(sender, e);
        }
        #endregion

        #region ファイル出力
        /// <summary>
        /// 簡易情報出力
        /// </summary>
        /// <param name="outputFileInfo"></param>
        /// <param name="progressForm"></param>
        /// <returns></returns>
        public FileOutputManager.FileOutputResultInfo BeginSimpleInfoOutput(OutputFileInfo outputFileInfo, SimpleProgressForm progressForm)
        {
            // Sets _isSimpleInfoOutput to true only for the length of the BeginFileOutput call.
            // The finally block puts it back to false even if an exception escapes. The result
            // starts as Failed, so Failed is what a caller gets if the call never assigns it.
            FileOutputManager.FileOutputResultInfo result = new FileOutputManager.FileOutputResultInfo(FileOutputManager.FileOutputResultInfo.Results.Failed);
            try
            {
                _isSimpleInfoOutput = true;
                result = this.BeginFileOutput(outputFileInfo, progressForm);
            }
            finally
            {
                _isSimpleInfoOutput = false;
            }
            return result;
        }

        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="outputFileInfo"></param>
        /// <returns></returns>
        public FileOutputManager.FileOutputResultInfo BeginFileOutput(OutputFileInfo outputFileInfo)
        {
            // Convenience overload: runs the output with no progress form by passing null.
            return this.BeginFileOutput(outputFileInfo, null);
        }

        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="outputFileInfo"></param>
        /// <param name="progressForm"></param>
        /// <returns></returns>
        public FileOutputManager.FileOutputResultInfo BeginFileOutput(OutputFileInfo outputFileInfo, SimpleProgressForm progressForm)
        {
            // Starting from Failed matters because the catch below keeps any exception from
            // reaching the caller. If the manager throws, the caller receives Failed instead.
            FileOutputManager.FileOutputResultInfo result = new FileOutputManager.FileOutputResultInfo(FileOutputManager.FileOutputResultInfo.Results.Failed);
            try
            {
                this.ProcessStarted(this, EventArgs.Empty);
                // The using block disposes the manager once Execute returns or throws.
                using (FileOutputManager manager = new FileOutputManager())
                {
                    result = manager.Execute(outputFileInfo, progressForm);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // ProcessEnded is raised in finally, so it follows ProcessStarted whether the
                // output succeeded, failed or threw.
                this.ProcessEnded(this, EventArgs.Empty);
            }
            return result;
        }
        #endregion

        #region ステータス・ログ表示ヘルパ
        /// <summary>
        /// Logs the outcome of the check made before a signage job touches a projector. Capacity
        /// and free-space errors add only a message log entry. Unknown-projector and not-supported
        /// errors log a failed PJLink entry with isExistRecvCommand false. Completed logs nothing
        /// here, because the done handlers log the final result. ContentInvalid and every other
        /// value log a failed entry with isExistRecvCommand true. appendstr only goes into the
        /// command text; the extra text argument is always empty.
        /// </summary>
        private void signageProcessBeforeCheckedDisplayLog(
            string projectorname, SyvaLin.EnuPJLinkCommand command, string appendstr, Proc.SignageProcess.ProcessResults processresult)
        {
            bool isRequestSuccess = true;
            bool isExistRecvCommand = true;
            switch (processresult)
            {
                case Proc.SignageProcess.ProcessResults.Error_CapacityOver:
                    //容量オーバーの表示とメッセージボックス
                    this.AddMessageLog(projectorname, BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENThread.DownloadCapacityFull"));
                    break;
                case Proc.SignageProcess.ProcessResults.Error_NoFreeSpace:
                    //フリースペース無しの表示とメッセージボックス
                    this.AddMessageLog(projectorname, BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NotEmptyDriveRemain"));
                    break;
                case Proc.SignageProcess.ProcessResults.Error_UnknownProjector:
                case Proc.SignageProcess.ProcessResults.Error_SignageNotSupport:
                    isRequestSuccess = false;
                    isExistRecvCommand = false;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), isRequestSuccess, isExistRecvCommand, string.Empty);
                    break;
                case Proc.SignageProcess.ProcessResults.Completed:
                    break;
                case Proc.SignageProcess.ProcessResults.Error_ContentInvalid:
                default:
                    isRequestSuccess = false;
                    isExistRecvCommand = true;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), isRequestSuccess, isExistRecvCommand, string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Logs the final result of a signage job for one projector or schedule. Only Completed is
        /// logged as success. The capacity and free-space errors give a message log entry instead
        /// of a PJLink entry. Every other value, listed or not, logs a failed entry with
        /// isExistRecvCommand true. This differs from the before-check helper, which marks
        /// unknown-projector and not-supported results with isExistRecvCommand false.
        /// </summary>
        private void signageProcessResultDisplayLog(string projectorname, SyvaLin.EnuPJLinkCommand command,
                                                            string appendstr, Proc.SignageProcess.ProcessResults processresult)
        {
            bool isRequestSuccess = true;
            bool isExistRecvCommand = true;
            switch (processresult)
            {
                case Proc.SignageProcess.ProcessResults.Completed:
                    isRequestSuccess = true;
                    isExistRecvCommand = true;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), isRequestSuccess, isExistRecvCommand, string.Empty);
                    break;
                case Proc.SignageProcess.ProcessResults.Error_CapacityOver:
                    //容量オーバーの表示とメッセージボックス
                    this.AddMessageLog(projectorname, BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENThread.DownloadCapacityFull"));
                    break;
                case Proc.SignageProcess.ProcessResults.Error_NoFreeSpace:
                    //フリースペース無しの表示とメッセージボックス
                    this.AddMessageLog(projectorname, BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NotEmptyDriveRemain"));
                    break;
                case Proc.SignageProcess.ProcessResults.Aborted:
                case Proc.SignageProcess.ProcessResults.Error_UnknownProjector:
                case Proc.SignageProcess.ProcessResults.Error_SignageNotSupport:
                case Proc.SignageProcess.ProcessResults.Error_ModelDifferent:
                case Proc.SignageProcess.ProcessResults.Error_ContentNotFound:
                case Proc.SignageProcess.ProcessResults.Error_ContentInvalid:
                case Proc.SignageProcess.ProcessResults.Error_Invalid:
                case Proc.SignageProcess.ProcessResults.Undifined:
                default:
                    isRequestSuccess = false;
                    isExistRecvCommand = true;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), isRequestSuccess, isExistRecvCommand, string.Empty);
                    break;
            }
        }

        #endregion
        #region サイネージ 送信
        #region サイネージ 送信 メソッド
        /// <summary>
        /// サイネージ 送信処理開始
        /// </summary>
        /// <returns></returns>
        public bool BeginSignageSendContent(ClsProjectorInfo[] pjInfos, ContentDeliveryInformationArgs args)
        {
            // Returns false for a null or empty projector array or for null arguments, and no
            // thread is started in that case.
            if ((pjInfos == null) || (pjInfos.Length == 0))
            {
                return false;
            }
            if (args == null)
            {
                return false;
            }

            // True only means the worker thread started. Whether the send itself succeeded is
            // shown later through the status label.
            bool result = true;
            try
            {
                // A new Thread is created on every call and stored in _signageSendContentsThread,
                // replacing any earlier reference. IsBackground is not set, so it runs as a
                // foreground thread.
                _signageSendContentsThread = new Thread(new ParameterizedThreadStart(signageSendContentThreadMethod));

                SignageProcessManager.SendContentData data = new SignageProcessManager.SendContentData(pjInfos, args);

                _signageSendContentsThread.Start(data);
            }
            catch (Exception)
            {
                // An exception while creating the data or starting the thread is turned into a
                // false return.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// サイネージ 送信処理スレッドメソッド
        /// </summary>
        /// <param name="obj"></param>
        private void signageSendContentThreadMethod(Object obj)
        {
            bool resultBRIRORENExecute = false;
            // Direct cast: the argument must be the SendContentData built by
            // BeginSignageSendContent, or this line throws.
            SignageProcessManager.SendContentData data = (SignageProcessManager.SendContentData)obj;

            // Projector-info updates on PJAWServiceSender are stopped before the send begins.
            PJAWServiceSender.StopUpdateProjectorInfo();

            bool returnFlag = false;
            string returnTime = string.Empty;
            // The first call passes 0 and reads back returnTime. A non-empty returnTime sets
            // returnFlag, and the delay is then set with 90. returnFlag later tells the finally
            // block to set the delay again from the saved returnTime.
            PJAWServiceSender.DelayUpdateProjectorInfo(0, out returnTime);
            if (returnTime != string.Empty)
            {
                returnFlag = true;
                DateTime setTime = DateTime.Parse(returnTime);
                string setReturnTime = string.Empty;
                PJAWServiceSender.DelayUpdateProjectorInfo(90, out setReturnTime);
            }
            
            try
            {
                // _isSignageProcess and _maintenanceProcessLock are set here and undone at the end
                // of finally, so they cover the whole send.
                _isSignageProcess = true;

                _maintenanceProcessLock.Reset();

                // The in-progress status label is shown before ProcessStarted is raised and before
                // the send runs.
                this.SetStatusLabel("StatusLabel_DuringSendContents");
                this.ProcessStarted(this, EventArgs.Empty);
                // This is the only place resultBRIRORENExecute becomes true, and it drives the
                // choice of status label in finally.
                resultBRIRORENExecute = this.executeSendContent(data);
            }
            finally
            {
                // If executeSendContent throws, resultBRIRORENExecute stays false and the failure label
                // is shown.
                if (resultBRIRORENExecute)
                {
                    this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }
                else
                {
                    this.SetStatusLabel("StatusLabel_FailedSendContents");
                }

                // Sets the delay again from the saved returnTime. Worked cases: a time 10 min 30 s
                // ahead passes 10; a time 1 h 25 min ahead has Hours 1 and passes 25 + 60 = 85; a
                // time under a minute ahead, or already past, passes 1.
                if (returnFlag)
                {
                    DateTime returnDatetime = DateTime.Parse(returnTime);

                    if (returnDatetime.CompareTo(DateTime.Now) > 0)
                    {
                        TimeSpan timeSpan = returnDatetime.Subtract(DateTime.Now);

                        if (timeSpan.TotalMinutes < 1)
                        {
                            PJAWServiceSender.DelayUpdateProjectorInfo(1, out returnTime);
                        }
                        else
                        {
                            PJAWServiceSender.DelayUpdateProjectorInfo(timeSpan.Hours > 0 ? timeSpan.Minutes + 60 : timeSpan.Minutes, out returnTime);
                        }
                    }
                    else
                    {
                        PJAWServiceSender.DelayUpdateProjectorInfo(1, out returnTime);
                    }                   
                }

                // The flag and the thread field are cleared before ProcessEnded is raised. Setting
                // _maintenanceProcessLock is the last step.
                _isSignageProcess = false;
                _signageSendContentsThread = null;
                this.ProcessEnded(this, EventArgs.Empty);

                _maintenanceProcessLock.Set();
            }
        }
        #endregion

        #region サイネージ 送信 サブメソッド
        /// <summary>
        /// サイネージ 送信処理
        /// </summary>
        private bool executeSendContent(SignageProcessManager.SendContentData data)
        {
            // Returns false for null data, null Args or an empty projector array, without touching
            // the progress bar.
            bool result = false;
            if (data == null)
            {
                return result;
            }
            if (data.Args == null)
            {
                return result;
            }
            if ((data.PjInfos == null) || (data.PjInfos.Length == 0))
            {
                return result;
            }

            try
            {
                // The progress maximum equals the projector count: 5 projectors give 5. The
                // finally block turns the progress bar off even if SendContent throws.
                this.SetStatusProgressEnable(true, data.PjInfos.Length);

                result = _signageProcessManager.SendContent(data);
            }
            finally
            {
                this.SetStatusProgressEnable(false, 0);
            }

            return result;
        }
        #endregion

        #region サイネージ 送信コンテンツ イベントハンドラ
        private void _signageProcessManager_SendContentBeforeChecked(object sender, Proc.SignageProcess.SignageProcessBase.BeforeCheckedEventArgs e)
        {
            // The before-check for a content send is logged under Send_Contents_Damedection, with
            // no extra text.
            this.signageProcessBeforeCheckedDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Send_Contents_Damedection, string.Empty, e.ExecuteResult);
        }

        private void _signageProcessManager_SendContentDone(object sender, Proc.SignageProcess.SendContentsProcess.SendContentEventArgs e)
        {
            // The final result for each projector is logged under the same command as its
            // before-check.
            this.signageProcessResultDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Send_Contents_Damedection, string.Empty, e.ExecuteResult);
        }

        private void _signageProcessManager_SendContentProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Re-raises the manager's send progress with this object as the sender.
            this.ProgressChanged(this, e);
        }
        #endregion
        #endregion
        #region サイネージ 日付移動スケジュール取得
        #region サイネージ 日付移動スケジュール取得 メソッド

        /// <summary>
        /// サイネージ 日付移動取得 処理開始
        /// </summary>
        /// <param name="pjInfos"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public bool BeginGetDaySchedules(ClsProjectorInfo[] pjInfos, DateTime startDate, DateTime endDate)
        {
            // Fetches day schedules for the given projectors on a worker thread. Returns false for
            // a null or empty projector array. startDate and endDate are not checked here; they
            // are passed on unchanged.
            if ((pjInfos == null) || (pjInfos.Length == 0))
            {
                return false;
            }

            bool result = true;
            try
            {
                // Unlike the send path, the flag is set to true before the thread starts, so it is
                // already true when this method returns. It is reset to false if starting the
                // thread fails.
                _isSignageProcess = true;
                _signageGetDayScheduleThread = new Thread(new ParameterizedThreadStart(signageGetDaySchedulesThreadMethod));

                SignageProcessManager.LoadDaySchedulesData data = new SignageProcessManager.LoadDaySchedulesData(pjInfos, startDate, endDate);

                _signageGetDayScheduleThread.Start(data);
            }
            catch (Exception)
            {
                _isSignageProcess = false; 
                result = false;
            }

            return result;
        }

        /// <summary>
        /// サイネージ 日付移動取得スレッドメソッド
        /// </summary>
        /// <param name="obj"></param>
        private void signageGetDaySchedulesThreadMethod(Object obj)
        {
            // Direct cast: the argument must be a LoadDaySchedulesData, or this line throws.
            SignageProcessManager.LoadDaySchedulesData data = (SignageProcessManager.LoadDaySchedulesData)obj;
            try
            {
                _isSignageProcess = true;
                _maintenanceProcessLock.Reset();

                this.ProcessStarted(this, EventArgs.Empty);
                // The bool result is not used here, and this path sets no status label. Results
                // reach the caller only through the LoadDaySchedule events.
                this.executeSignageGetDaySchedules(data);
            }
            finally
            {
                _isSignageProcess = false;

                _signageGetDayScheduleThread = null;
                this.ProcessEnded(this, EventArgs.Empty);

                _maintenanceProcessLock.Set();
            }
        }
        #endregion
        #region サイネージ 日付移動取得 サブメソッド

        /// <summary>
        /// サイネージ 日付移動スケジュール取得（通信処理）
        /// </summary>
        private bool executeSignageGetDaySchedules(SignageProcessManager.LoadDaySchedulesData data)
        {
            // Returns false for null data or no projectors. This path does not switch on the
            // status progress bar; progress goes out through GetDayScheduleProgressChanged
            // instead.
            bool result = false;

            if (data == null)
            {
                return result;
            }
            if ((data.PjInfos == null) || (data.PjInfos.Length == 0))
            {
                return result;
            }

            result = _signageProcessManager.LoadDaySchedules(data);

            return result;
        }
        #endregion

        #region サイネージ 日付移動取得 イベントハンドラ
        private void _signageProcessManager_LoadDayScheduleBeforeChecked(object sender, Proc.SignageProcess.SignageProcessBase.BeforeCheckedEventArgs e)
        {
            // The before-check is logged under Send_Contents_Damedection even though the job is a
            // day-schedule fetch.
            this.signageProcessBeforeCheckedDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Send_Contents_Damedection, string.Empty, e.ExecuteResult);
        }

        private void _signageProcessManager_LoadDayScheduleDone(object sender, Proc.SignageProcess.LoadDaySchedulesProcess.LoadDayScheduleEventArgs e)
        {
            // The result is logged under Get_DaySchedules first. Only then is GetDayScheduleEnded
            // called, with the original sender and arguments.
            this.signageProcessResultDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Get_DaySchedules, string.Empty, e.ExecuteResult);
            this.GetDayScheduleEnded(sender, e);
        }

        private void _signageProcessManager_LoadDayScheduleProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress is forwarded with the manager as sender, not this object, and through
            // GetDayScheduleProgressChanged rather than ProgressChanged.
            this.GetDayScheduleProgressChanged(sender, e);
        }
        #endregion
        #endregion
        #region サイネージ 曜日スケジュール取得
        #region サイネージ 曜日スケジュール取得 メソッド
        /// <summary>
        /// サイネージ 周取得 処理開始
        /// </summary>
        /// <param name="pjInfos"></param>
        /// <returns></returns>
        public bool BeginGetWeekdaySchedules(ClsProjectorInfo[] pjInfos)
        {
            // Returns false for a null or empty projector array. The thread is started the same
            // way as for the other signage jobs.
            if ((pjInfos == null) || (pjInfos.Length == 0))
            {
                return false;
            }

            bool result = true;
            try
            {
                // This method does not set _isSignageProcess. The flag becomes true only once the
                // new thread runs, so right after this returns it may still be false.
                _signageGetWeekdayScheduleThread = new Thread(new ParameterizedThreadStart(signageGetWeekdaySchedulesThreadMethod));

                SignageProcessManager.LoadWeekdaySchedulesData data = new SignageProcessManager.LoadWeekdaySchedulesData(pjInfos);

                _signageGetWeekdayScheduleThread.Start(data);
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// サイネージ 週取得スレッドメソッド
        /// </summary>
        /// <param name="obj"></param>
        private void signageGetWeekdaySchedulesThreadMethod(Object obj)
        {
            // Direct cast: the argument must be a LoadWeekdaySchedulesData, or this line throws.
            SignageProcessManager.LoadWeekdaySchedulesData data = (SignageProcessManager.LoadWeekdaySchedulesData)obj;
            try
            {
                _isSignageProcess = true;
                _maintenanceProcessLock.Reset();

                this.ProcessStarted(this, EventArgs.Empty);
                // As with the day fetch, the bool result is not used and no status label is
                // changed.
                this.executeSignageGetWeekdaySchedules(data);
            }
            finally
            {
                _isSignageProcess = false;

                _signageGetWeekdayScheduleThread = null;
                this.ProcessEnded(this, EventArgs.Empty);

                _maintenanceProcessLock.Set();
            }
        }
        #endregion
        #region サイネージ 週取得 サブメソッド
        /// <summary>
        /// サイネージ 週スケジュール取得（通信処理）
        /// </summary>
        private bool executeSignageGetWeekdaySchedules(SignageProcessManager.LoadWeekdaySchedulesData data)
        {
            // Returns false for null data or no projectors. Otherwise the manager's
            // LoadWeekdaySchedules result is returned as-is.
            bool result = false;

            if (data == null)
            {
                return result;
            }
            if ((data.PjInfos == null) || (data.PjInfos.Length == 0))
            {
                return result;
            }

            result = _signageProcessManager.LoadWeekdaySchedules(data);

            return result;
        }
        #endregion

        #region サイネージ 週取得 イベントハンドラ
        private void _signageProcessManager_LoadWeekdayScheduleBeforeChecked(object sender, Proc.SignageProcess.SignageProcessBase.BeforeCheckedEventArgs e)
        {
            // The before-check is logged under Send_Contents_Damedection, as for the other signage
            // jobs.
            this.signageProcessBeforeCheckedDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Send_Contents_Damedection, string.Empty, e.ExecuteResult);
        }

        private void _signageProcessManager_LoadWeekdayScheduleDone(object sender, Proc.SignageProcess.LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs e)
        {
            // The result is logged under Get_WeekdaySchedules, then GetWeekdayScheduleEnded is
            // called.
            this.signageProcessResultDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Get_WeekdaySchedules, string.Empty, e.ExecuteResult);
            this.GetWeekdayScheduleEnded(sender, e);
        }

        private void _signageProcessManager_LoadWeekdayScheduleProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwarded with the manager as sender, through GetWeekdayScheduleProgressChanged.
            this.GetWeekdayScheduleProgressChanged(sender, e);
        }
        #endregion
        #endregion
        #region サイネージ ダウンロード
        #region サイネージ ダウンロード メソッド
        /// <summary>
        /// サイネージ ダウンロード処理開始
        /// </summary>
        /// <returns></returns>
        public bool BeginSignageDownload(ClsProjectorInfo[] pjInfos, List<SignageDataManager.ScheduleInfo> dayInfoList, List<SignageDataManager.ScheduleInfo> weekdayInfoList)
        {
            // Needs a non-empty projector array and at least one non-empty schedule list. Either
            // list may be null. For example, a null day list with two weekday entries is accepted,
            // but two empty lists return false.
            if ((pjInfos == null) || (pjInfos.Length == 0))
            {
                return false;
            }
            if ((dayInfoList == null || dayInfoList.Count <= 0) &&
                (weekdayInfoList == null || weekdayInfoList.Count <= 0))
            {
                return false;
            }

            bool result = true;
            try
            {
                // One new thread per call, stored in _signageDownloadThread. A failure to create
                // or start it returns false.
                _signageDownloadThread = new Thread(new ParameterizedThreadStart(signageDownloadThreadMethod));

                SignageProcessManager.PrepareDownloadData data = new SignageProcessManager.PrepareDownloadData(pjInfos, dayInfoList, weekdayInfoList);

                _signageDownloadThread.Start(data);
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// サイネージ ダウンロードスレッドメソッド
        /// </summary>
        /// <param name="obj"></param>
        private void signageDownloadThreadMethod(Object obj)
        {
            bool resultBRIRORENExecute = false;
            // Direct cast: the argument must be a PrepareDownloadData, or this line throws.
            SignageProcessManager.PrepareDownloadData data = (SignageProcessManager.PrepareDownloadData)obj;
            try
            {
                _isSignageProcess = true;
                _maintenanceProcessLock.Reset();

                this.SetStatusLabel("StatusLabel_DuringSignageDownload");

                this.ProcessStarted(this, EventArgs.Empty);

                // The in-progress label is shown first. The success or failure label in finally
                // depends only on this return value; if the call throws, the value stays false.
                resultBRIRORENExecute = this.executeSignageDownload(data);
            }
            finally
            {
                if (resultBRIRORENExecute)
                {
                    this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }
                else
                {
                    this.SetStatusLabel("StatusLabel_FailedSignageDownload");
                }


                // Cleanup order matches the send thread: clear the flag, drop the thread
                // reference, raise ProcessEnded, then set the lock.
                _isSignageProcess = false;

                _signageDownloadThread = null;
                this.ProcessEnded(this, EventArgs.Empty);

                _maintenanceProcessLock.Set();
            }
        }
        #endregion

        #region サイネージ ダウンロード サブメソッド
        /// <summary>
        /// サイネージ ダウンロード処理
        /// </summary>
        private bool executeSignageDownload(SignageProcessManager.PrepareDownloadData data)
        {
            // Returns false for null data, null Args or no projectors. The progress bar is sized
            // to the projector count and turned off in finally.
            bool result = false;
            if (data == null)
            {
                return result;
            }
            if (data.Args == null)
            {
                return result;
            }
            if ((data.PjInfos == null) || (data.PjInfos.Length == 0))
            {
                return result;
            }

            try
            {
                this.SetStatusProgressEnable(true, data.PjInfos.Length);

                result = _signageProcessManager.DownloadContents(data);
            }
            finally
            {
                this.SetStatusProgressEnable(false, 0);
            }
            return result;
        }
        #endregion

        #region サイネージ ダウンロード イベントハンドラ
        private void _signageProcessManager_DownloadBeforeChecked(object sender, Proc.SignageProcess.SignageProcessBase.BeforeCheckedEventArgs e)
        {
            // The download before-check is logged under Send_Contents_Damedection.
            this.signageProcessBeforeCheckedDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Send_Contents_Damedection, string.Empty, e.ExecuteResult);
        }

        private void _signageProcessManager_DownloadOneScheduleDone(object sender, Proc.SignageProcess.DownloadContentsProcess.DownloadEventArgs e)
        {
            // Logged once per schedule. The schedule's Schedule text is passed as appendstr, so
            // each line names the schedule it belongs to.
            this.signageProcessResultDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Download_Contents, e.Info.Schedule, e.ExecuteResult);
        }

        private void _signageProcessManager_DownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Re-raises the download progress with this object as the sender.
            this.ProgressChanged(this, e);
        }
        #endregion
        #endregion

        #region サイネージ アップロード
        #region サイネージ アップロード メソッド

        /// <summary>
        /// サイネージ アップロード処理開始
        /// </summary>
        /// <returns></returns>
        public bool BeginSignageUpload(ClsProjectorInfo[] pjInfos, List<SignageDataManager.ScheduleInfo> dayInfoList, List<SignageDataManager.ScheduleInfo> weekdayInfoList)
        {
            // Same input rules as the download: projectors are required, and at least one of the
            // two schedule lists must be non-empty.
            if (pjInfos == null || pjInfos.Length == 0)
            {
                return false;
            }
            if ((dayInfoList == null || dayInfoList.Count <= 0) &&
                (weekdayInfoList == null || weekdayInfoList.Count <= 0))
            {
                return false;
            }

            bool result = true;
            try
            {
                // Stored in _signageUploadThread. If creating or starting the thread fails, the
                // method returns false.
                _signageUploadThread = new Thread(new ParameterizedThreadStart(signageUploadThreadMethod));

                SignageProcessManager.PrepareUploadData data = new SignageProcessManager.PrepareUploadData(pjInfos, dayInfoList, weekdayInfoList);

                _signageUploadThread.Start(data);
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// サイネージ アップロードスレッドメソッド
        /// </summary>
        /// <param name="obj"></param>
        private void signageUploadThreadMethod(Object obj)
        {
            bool resultBRIRORENExecute = false;
            // Direct cast: the argument must be a PrepareUploadData, or this line throws.
            SignageProcessManager.PrepareUploadData data = (SignageProcessManager.PrepareUploadData)obj;
            try
            {
                _isSignageProcess = true;
                _maintenanceProcessLock.Reset();

                this.SetStatusLabel("StatusLabel_DuringSignageUpload");

                this.ProcessStarted(this, EventArgs.Empty);
                // Only a true return from the upload shows the ready label in finally; a false
                // return or an exception shows the upload failure label.
                resultBRIRORENExecute = this.executeSignageUpload(data);
            }
            finally
            {
                if (resultBRIRORENExecute)
                {
                    this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }
                else
                {
                    this.SetStatusLabel("StatusLabel_FailedSignageUpload");
                }

                // The flag and the thread field are cleared before ProcessEnded, and the lock is
                // set last, as in the other signage threads.
                _isSignageProcess = false;

                _signageUploadThread = null;
                this.ProcessEnded(this, EventArgs.Empty);

                _maintenanceProcessLock.Set();
            }
        }
        #endregion

        #region サイネージ アップロード サブメソッド
        /// <summary>
        /// サイネージ アップロード処理
        /// </summary>
        private bool executeSignageUpload(SignageProcessManager.PrepareUploadData data)
        {
            // Returns false for null data, null Args or no projectors. Otherwise the progress bar
            // is shown for the projector count while the manager uploads.
            bool result = false;
            if (data == null)
            {
                return result;
            }
            if (data.Args == null)
            {
                return result;
            }
            if ((data.PjInfos == null) || (data.PjInfos.Length == 0))
            {
                return result;
            }

            try
            {
                this.SetStatusProgressEnable(true, data.PjInfos.Length);

                result = _signageProcessManager.UploadSchedules(data);
            }
            finally
            {
                this.SetStatusProgressEnable(false, 0);
            }
            return result;
        }
        #endregion

        #region サイネージ アップロード イベントハンドラ
        private void _signageProcessManager_UploadBeforeChecked(object sender, Proc.SignageProcess.SignageProcessBase.BeforeCheckedEventArgs e)
        {
            // The upload before-check is logged under Send_Contents_Damedection.
            this.signageProcessBeforeCheckedDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Send_Contents_Damedection, string.Empty, e.ExecuteResult);
        }

        private void _signageProcessManager_UploadOneScheduleDone(object sender, Proc.SignageProcess.UploadSchedulesProcess.UploadEventArgs e)
        {
            // Logged per schedule under Upload_Schedules, with the schedule's Schedule text added
            // to the command text.
            this.signageProcessResultDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.Upload_Schedules, e.Info.Schedule, e.ExecuteResult);
        }

        private void _signageProcessManager_UploadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Re-raises the upload progress with this object as the sender.
            this.ProgressChanged(this, e);
        }
        #endregion
        #endregion

        #region サイネージ 選択スケジュール削除
        #region サイネージ 選択スケジュール削除 メソッド
        /// <summary>
        /// サイネージ 選択スケジュール削除処理開始
        /// </summary>
        /// <param name="dayScheduleList">選択期間移動スケジュール</param>
        /// <param name="weekScheduleList">選択週間スケジュール</param>
        public void BeginDeleteSignageSelectSchedule(List<SignageDataManager.ScheduleInfo> dayScheduleList, List<SignageDataManager.ScheduleInfo> weekScheduleList)
        {
            // Returns at once only when both lists are null or empty. If either list has entries,
            // the deletion goes ahead.
            if (dayScheduleList == null || dayScheduleList.Count <= 0)
            {
                if (weekScheduleList == null || weekScheduleList.Count <= 0)
                {
                    return;
                }
            }
            // The selected day and weekday schedules are merged into one dictionary keyed by
            // ProjectorIndex. Day entries are added first, so under each key they come before
            // weekday entries.
            Dictionary<string, List<SignageDataManager.ScheduleInfo>> validSchedulInfoDic =
            new Dictionary<string, List<SignageDataManager.ScheduleInfo>>();

            createProjectorIndexScheduleDictionaly(dayScheduleList, ref validSchedulInfoDic);
            createProjectorIndexScheduleDictionaly(weekScheduleList, ref validSchedulInfoDic);

            try
            {
                // This method returns nothing. If creating or starting the thread throws, the
                // exception is caught and the caller is not told.
                _deleteSignageScheduleThread = new Thread(new ParameterizedThreadStart(deleteSignageScheduleThreadMethod));
                _deleteSignageScheduleThread.Start(validSchedulInfoDic);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// サイネージ プロジェクタインデックス別リスト作成
        /// </summary>
        /// <param name="scheduleList">予定リスト</param>
        /// <param name="scheduledic">プロジェクタインデックス別リスト</param>
        private void createProjectorIndexScheduleDictionaly(List<SignageDataManager.ScheduleInfo> scheduleList,
                ref Dictionary<string, List<SignageDataManager.ScheduleInfo>> scheduledic)
        {
            // A null list leaves the dictionary unchanged. Entries that share a ProjectorIndex are
            // appended in list order. Example: day [A on "p1", B on "p2"] then week [C on "p1"]
            // gives {"p1": [A, C], "p2": [B]}.
            if (scheduleList != null)
            {
                for (int i = 0; i < scheduleList.Count; i++)
                {
                    string key = "";
                    key = scheduleList[i].ProjectorIndex;
                    // The first entry for a key creates that key's list; later entries with the
                    // same key are appended to it.
                    if (scheduledic.ContainsKey(key))
                    {
                        scheduledic[key].Add(scheduleList[i]);
                    }
                    else
                    {
                        scheduledic.Add(key, new List<SignageDataManager.ScheduleInfo>());
                        scheduledic[key].Add(scheduleList[i]);
                    }
                }
            }
        }

        /// <summary>
        /// サイネージ 選択スケジュール削除処理スレッドメソッド
        /// </summary>
        /// <param name="obj"></param>
        private void deleteSignageScheduleThreadMethod(Object obj)
        {
            // If the argument is not the expected dictionary, the method returns before any flag,
            // lock or event is touched, so no ProcessStarted or ProcessEnded is raised.
            Dictionary<string, List<SignageDataManager.ScheduleInfo>> scheduledic = obj as Dictionary<string, List<SignageDataManager.ScheduleInfo>>;
            if (scheduledic == null)
            {
                return;
            }
            bool resultBRIRORENExecute = false;
            try
            {
                // The flag and the lock are set before the status label and ProcessStarted, as in
                // the other signage threads.
                _isSignageProcess = true;
                _maintenanceProcessLock.Reset();

                this.SetStatusLabel("StatusLabel_DuringDeleteSignageSchedule");

                this.ProcessStarted(this, EventArgs.Empty);
                // The delete result alone decides whether the ready label or the delete failure
                // label is shown.
                resultBRIRORENExecute = this.executeDeleteSignageSchedule(scheduledic);
               
            }
            finally
            {
                // If the delete throws, resultBRIRORENExecute stays false and the failure label is
                // shown.
                if (resultBRIRORENExecute)
                {
                    this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }
                else
                {
                    this.SetStatusLabel("StatusLabel_FailedDeleteSignageSchedule");
                }


                // Cleanup clears the flag and the thread field, raises ProcessEnded, and sets
                // _maintenanceProcessLock last.
                _isSignageProcess = false;

                _deleteSignageScheduleThread = null;
                this.ProcessEnded(this, EventArgs.Empty);

                _maintenanceProcessLock.Set();
            }
        }
        #endregion

        #endregion
    }
}
