/*
 * Queues upload data, log files and program data and either sends them to a server over HTTP or
 * writes them as encrypted zip files to a storage folder, chosen by the server's DestinationType:
 * "0" sends over HTTP, "1" writes to storage and "2" sends nothing. Callers block in Send until a
 * background polling loop, started by Start, takes their command off a queue, processes it and
 * signals the result; KeepAlive commands run on a task of their own instead. The loop and the
 * keep-alive task coordinate through shared busy flags, so a transfer waits while another is
 * marked active and a keep-alive is let through first. Log requests are deduplicated by file path
 * and report completion through the LogDataSendCompleted event. The send method measures
 * throughput and logs a rolling average.
 */
using RennoTo.Config;
using RennoTo.Data;
using RennoTo.Loggers;
using NamedPipe;
using PJAWRmAppCommunicator;
using RennoTo.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Ionic.Zip;
using RennoTo.Debug;

namespace RennoTo
{
    public class DataSender
    {
        /// <summary>
        /// Wraps one request for the polling loop or the keep-alive task. When it is created with
        /// wait true, a CountdownEvent with a count of one lets the submitting thread block in Wait
        /// until SetSendResult is called.
        /// </summary>
        public class SendCommand
        {
            private CountdownEvent _resRcvEvent;

            public CommandType Type { get; set; }

            public string Command
            {
                get
                {
                    switch (Type)
                    {
                        case CommandType.InitialSend:
                            return "InitialSend";
                        case CommandType.KeepAlive:
                            return "KeepAlive";
                        case CommandType.DataSend:
                            return "DataSend";
                        // CukStatusResultSend travels under the same command name as DataSend.
                        // LogDataSend and any other type throw NotSupportedException.
                        case CommandType.CukStatusResultSend:
                            return "DataSend";
                        default:
                            throw new NotSupportedException();
                    }
                }
            }
            public AllDataForSend Data { get; set; }
            public bool Result { get; set; }

            public SendCommand(CommandType type, AllDataForSend data, bool wait = false)
            {
                // LogDataSend is rejected here because log files go through LogDataSendCommand and
                // the log queue instead.
                if (type == CommandType.LogDataSend || data == null)
                {
                    throw new ArgumentException();
                }

                this.Type = type;
                this.Data = data;

                if (wait)
                {
                    this._resRcvEvent = new CountdownEvent(1);
                }
            }

            /// <summary>
            /// Valid only for commands built with wait true; without the event this throws.
            /// </summary>
            public void Wait()
            {
                if (this._resRcvEvent == null)
                {
                    throw new InvalidOperationException();
                }

                this._resRcvEvent.Wait();
            }
            /// <summary>
            /// The result is stored before the signal, so the waiter reads it after waking. The
            /// event starts at one, so SetSendResult may be called at most once on a waiting
            /// command; CountdownEvent throws if it is signalled past zero.
            /// </summary>
            public void SetSendResult(bool result)
            {
                this.Result = result;

                if (this._resRcvEvent != null)
                {
                    this._resRcvEvent.Signal();
                }
            }
        }

        /// <summary>
        /// Queue entry for one log file upload. It has no wait handle; completion is reported
        /// through LogDataSendCompleted instead.
        /// </summary>
        public class LogDataSendCommand
        {
            public string Command => "LogDataSend";

            public AllDataForLogSend Data { get; set; }
        }

        public delegate void LogDataSendCompletedEventHandler(object sender, LogDataSendCompletedEventArgs e);

        public event LogDataSendCompletedEventHandler LogDataSendCompleted;

        /// <summary>
        /// Raised on the polling task after each log attempt, for both the HTTP and the storage
        /// destination, carrying that attempt's result.
        /// </summary>
        protected void OnLogDataSendCompleted(AllDataForLogSend data, bool result)
        {
            LogDataSendCompleted?.Invoke(this, new LogDataSendCompletedEventArgs { Data = data, Result = result });
        }

        /// <summary>
        /// Milliseconds the polling loop sleeps while it waits or has nothing to do.
        /// </summary>
        private const int POLLING_INTERVAL = 100;

        private ServerInfo _serverInfo;
        private CommSettings _commSettings;
        /// <summary>
        /// FIFO of SendCommands whose callers are blocked in Send. It is locked on itself and
        /// drained before the log queue.
        /// </summary>
        private List<SendCommand> _queue;
        private List<LogDataSendCommand> _logQueue;
        /// <summary>
        /// Program data is taken from this queue only for destination "0", and only while every
        /// busy flag is clear.
        /// </summary>
        private Queue<ProgramDataSendCommand> _progaramDataQueue;
        /// <summary>
        /// Log entry currently being sent, guarded by the _logQueue lock. RequestLogDataSend skips
        /// a path that matches it, so a file is not queued again while it is in flight.
        /// </summary>
        private LogDataSendCommand _nowProcessingLog;

        /// <summary>
        /// Guards _isPolling so that a second sendFromQueue exits at once.
        /// </summary>
        private object _lockObj = new object();
        private bool _isPolling;
        private bool _isAbort;
        private Task _polingTask;
        /// <summary>
        /// The keep-alive, data, log and program flags mark which transfer is pending or running.
        /// The polling loop sleeps while any of them is set, and the keep-alive task waits while a
        /// data, log or program send is set.
        /// </summary>
        private bool _isKeepAliveSend;
        private bool _isDataSend;
        private bool _isLogDataSend;
        private bool _isKeepAliveRequest;
        private bool _isProgramDataSend;

		//通信Mbpsを記録するために追加
		private double[] _dbCommSpeed = new double[5];
		//通信Mbpsを記録するために追加

		int _iCounter = 0;

		public DataSender()
		{
			_queue = new List<SendCommand>();
			_logQueue = new List<LogDataSendCommand>();
            _progaramDataQueue = new Queue<ProgramDataSendCommand>();
		}

		/// <summary>
		/// Restarts the sender: it stops any running loop, installs the new settings, clears every
		/// busy flag and the abort flag, then starts sendFromQueue on the thread pool. Start must
		/// run before Send, because Send reads _serverInfo.
		/// </summary>
		public void Start(ServerInfo serverInfo, CommSettings commSettings)
		{
			lock (this)
			{
				this.Stop();

				this._serverInfo = serverInfo;
				this._commSettings = commSettings;

				this._isKeepAliveRequest = false;
				this._isKeepAliveSend = false;
				this._isDataSend = false;
				this._isLogDataSend = false;
                this._isProgramDataSend = false;
                this._isAbort = false;
				this._polingTask = Task.Run(() => this.sendFromQueue());
			}
		}

		/// <summary>
		/// Sets the abort flag that both the polling loop and the keep-alive task check. It then
		/// waits in 10 ms steps until the polling loop clears _isPolling in its finally block.
		/// </summary>
		public void Stop()
		{
			lock (this)
			{
				this._isAbort = true;

				while (_isPolling)
				{
					Task.Delay(10).Wait();
				}

				try
				{
					// Task.Dispose throws for a task that has not completed. That exception is
					// swallowed and the reference is dropped anyway.
					this._polingTask?.Dispose();
				}
				catch
				{
				}
				this._polingTask = null;
			}
		}

		/// <summary>
		/// Blocks the caller until the command has a result. Destination "2" returns false without
		/// sending. KeepAlive goes straight to its own task, and setting _isKeepAliveRequest first
		/// makes the polling loop hold off. Every other type is appended to _queue; the polling
		/// loop completes it, or ClearAll releases it with false.
		/// </summary>
		public bool Send(CommandType type, AllDataForSend data)
		{

			if (this._serverInfo.DestinationType == "2")
			{
				return false;
			}
			var command = new SendCommand(type, data, true);

			if (type == CommandType.KeepAlive)
			{
				command = new SendCommand(type, data, true);

				this._isKeepAliveRequest = true;

				Task.Run(() => this.sendKeepAlive(command));

				command.Wait();
			}
			else
			{
				lock (this._queue)
				{
					this._queue.Add(command);
				}

				command.Wait();
			}

			return command.Result;
		}

        /// <summary>
        /// Enqueues the program data and blocks on the command's own Wait, then returns its Result.
        /// The polling loop dequeues it only for destination "0" and only while no other transfer
        /// is flagged, and it passes send in as the transport.
        /// </summary>
        public bool Send(ProgramDataSendCommand command)
        {
            this._progaramDataQueue.Enqueue(command);

            command.Wait();

            return command.Result;
        }

        /// <summary>
        /// The whole batch is validated first: a null or empty list, or any entry without a log
        /// file path, returns false and queues nothing. Otherwise each path is queued once. A path
        /// that is already queued (including one added earlier from the same list) or currently
        /// being sent is skipped, and true is returned even when every entry was skipped.
        /// </summary>
        public bool RequestLogDataSend(List<AllDataForLogSend> dataList)
		{
			if (dataList == null
				|| dataList.Count == 0
				|| dataList.Exists(item => string.IsNullOrEmpty(item?.LogData?.LogFilePath)))
			{
				return false;
			}

			lock (this._logQueue)
			{
				foreach (var data in dataList)
				{
					if (this._logQueue.Exists(item => item.Data.LogData.LogFilePath == data.LogData.LogFilePath))
					{
						continue;
					}

					if (this._nowProcessingLog?.Data.LogData.LogFilePath == data.LogData.LogFilePath)
					{
						continue;
					}

					this._logQueue.Add(
						new LogDataSendCommand
						{
							Data = data,
						});
				}
			}

			return true;
		}

		/// <summary>
		/// Releases every caller blocked in Send with the result false, then empties the data
		/// queue. Queued log entries are dropped without raising LogDataSendCompleted. The command
		/// in progress and the program data queue are left alone.
		/// </summary>
		public void ClearAll()
		{
			lock (this._queue)
			{
				foreach (var queued in this._queue)
				{
					queued.SetSendResult(false);
				}

				this._queue.Clear();
			}

			lock (this._logQueue)
			{
				this._logQueue.Clear();
			}
		}

		/// <summary>
		/// Drops pending log uploads only. A log the loop has already taken still finishes and
		/// raises its event.
		/// </summary>
		public void ClearLogDataSendQueue()
		{
			lock (this._logQueue)
			{
				this._logQueue.Clear();
			}
		}

        /// <summary>
        /// Single background loop. On each pass it sleeps for POLLING_INTERVAL while a keep-alive
        /// is requested or running, or while a data, log or program send is flagged. Otherwise it
        /// takes, in order of priority, the first queued SendCommand, then the first queued log
        /// file, then (for destination "0") one program data command, and sleeps if none is found.
        /// It runs until _isAbort is set. An exception that escapes the branches ends the loop, and
        /// the finally clears _isPolling so that Stop and a later Start can proceed.
        /// </summary>
        private async void sendFromQueue()
        {
            // With destination "2" no loop starts, so _isPolling stays false.
            if (this._serverInfo.DestinationType == "2")
            {
                return;
            }

            lock (this._lockObj)
            {
                if (this._isPolling)
                {
                    return;
                }

                this._isPolling = true;
            }

            try
            {
                DataUploadLogger.Write("Start sendFromQueue.");

                while (!this._isAbort)
                {
                    if (this._isKeepAliveSend
                        || this._isKeepAliveRequest)
                    {
                        Thread.Sleep(POLLING_INTERVAL);
                    }
                    else if (this._isDataSend
                        || this._isLogDataSend)
                    {
                        Thread.Sleep(POLLING_INTERVAL);
                    }
                    else if (this._isProgramDataSend)
                    {
                        Thread.Sleep(POLLING_INTERVAL);
                    }
                    else
                    {
                        // 通常通信要求があるかどうか
                        SendCommand command = null;
                        lock (this._queue)
                        {
                            if (0 < this._queue.Count)
                            {
                                // The command is removed under the lock before processing, so
                                // ClearAll can no longer reach it and only this pass sets its
                                // result.
                                command = this._queue[0];
                                this._queue.RemoveAt(0);
                            }
                        }

                        if (command != null)
                        {
                            var ret = false;
                            HttpResponseMessage response = null;

                            if (this._isLogDataSend)
                            {
                                this._queue.Insert(0, command);
                            }
                            else
                            {
                                // Marks the data send so the keep-alive task waits; the flag is
                                // cleared after both destination branches.
                                this._isDataSend = true;

                                if (this._serverInfo.DestinationType == "0") // DataCenterに送信
                                {
                                    try
                                    {
                                        DataUploadLogger.Write("[" + command.Command + "]");

                                        var jsonString = command.Data.ToJson();

                                        var content = new StringContent(jsonString, Encoding.UTF8, "application/json");

                                        // send logs and swallows its own errors and returns either
                                        // a failed response or null. IsCommunicatingSucceeded
                                        // turns both into false.
                                        response = await this.send(jsonString, command.Command, content, false);

                                        ret = this.IsCommunicatingSucceeded(response);
                                    }
                                    catch (Exception ex)
                                    {
                                        EventLogger.Instance.WriteWarningTrace(new FailedToSendJsonException(command.Command).Message);
                                        DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(sendFromQueue));

                                        ret = false;
                                    }
                                    finally
                                    {
                                        // This finally always logs and signals the blocked caller,
                                        // so Send returns even when serialization or the request
                                        // throws. The connection status is pushed only when a
                                        // response exists.
                                        DataUploadLogger.WriteSendCommandLog(response, command);

                                        if (response != null)
                                        {
                                            AppCommSender.Instance.SendConnectStatus(
                                                response.IsSuccessStatusCode, ServerInfoCache.GetData().DestinationType);

                                            DataUploadLogger.WriteConnectionStatus(
                                                response.IsSuccessStatusCode, "DataSend(Queue_Cloud)");
                                        }

                                        command.SetSendResult(ret);
                                    }
                                }
                                // Storage output writes the JSON to <storage>/Json/<LocationId
                                // without braces>/<UTC timestamp>_<command>.json, then replaces
                                // that file with an encrypted zip with the extension .rmpf. ret is
                                // true only if every step completes.
                                if (this._serverInfo.DestinationType == "1") // 伝達システムにStorage出力
                                {
                                    try
                                    {
                                        DataUploadLogger.Write("[" + command.Command + "]");

                                        var jsonString = command.Data.ToJson();

										// GetLS_Path may read the folder from a text file. A
										// storage folder that does not exist is treated as an
										// error and is not created here, whereas the subfolders
										// below it are created.
										string ls_path = GetLS_Path();
										if (!Directory.Exists(ls_path))
										{
											throw new System.Exception("Data_Save_Folder_Path is Empty.");
										}

                                        // Braces are stripped from the location id, so for example
                                        // "{ab}" becomes the folder name "ab".
                                        var folder = Path.Combine(ls_path, "Json", this._serverInfo.LocationId.Replace("{", "").Replace("}", ""));

                                        if(!Directory.Exists(folder))
                                        {
                                            Directory.CreateDirectory(folder);
                                        }

                                        var filepath = Path.Combine(folder, this.getUtcTime() + "_" + command.Command + ".json");

                                        File.WriteAllText(filepath, jsonString, new UTF8Encoding(false));

                                        this.FileZip(filepath);

                                        ret = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        EventLogger.Instance.WriteWarningTrace(new FailedToSendJsonException(command.Command).Message);
                                        DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(sendFromQueue));

                                        ret = false;
                                    }
                                    finally
                                    {
                                        DataUploadLogger.WriteStorageCommandLog(ret, command.Command);

                                        // For storage, the outcome of the file write itself is
                                        // reported as the connection status.
                                        AppCommSender.Instance.SendConnectStatus(ret, ServerInfoCache.GetData().DestinationType);

                                        command.SetSendResult(ret);
                                    }
                                }

                                this._isDataSend = false;
                            }
                        }
                        else
                        {
                            // ログ送信要求があるかどうか
                            LogDataSendCommand logCommand = null;
                            lock (this._logQueue)
                            {
                                if (0 < this._logQueue.Count)
                                {
                                    // The entry is marked as in progress inside the same lock that
                                    // removes it. RequestLogDataSend therefore always sees the
                                    // path as either queued or in progress.
                                    logCommand = this._logQueue[0];
                                    this._logQueue.RemoveAt(0);
                                    this._nowProcessingLog = logCommand;
                                }
                            }

                            if (logCommand != null)
                            {
                                var ret = false;
                                HttpResponseMessage response = null;

                                if (this._isDataSend
                                    || this._isLogDataSend)
                                {
                                    this._logQueue.Insert(0, logCommand);
                                }
                                else
                                {
                                    this._isLogDataSend = true;

                                    if (this._serverInfo.DestinationType == "0") // DataCenterに送信
                                    {
                                        try
                                        {
                                            DataUploadLogger.Write("[" + logCommand.Command + "]");

                                            var jsonString = logCommand.Data.ToJson();

                                            // Multipart body with the fixed boundary "xxxx". The
                                            // part "json" holds the metadata, and the part "log"
                                            // streams the file found at the log data directory
                                            // plus the entry's relative path.
                                            var contents = new MultipartFormDataContent("xxxx");

                                            var json = new StringContent(jsonString, Encoding.UTF8, "application/json");
                                            json.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                                            {
                                                Name = "json",
                                            };
                                            contents.Add(json);

                                            var path = Path.Combine(ConfigManager.EWSLogDataDirctory, logCommand.Data.LogData.LogFilePath);
                                            var stream = new StreamContent(File.OpenRead(path));
                                            stream.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                                            stream.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                                            {
                                                Name = "log",
                                                FileName = Path.GetFileName(path),
                                            };
                                            contents.Add(stream);

                                            // forLogSend true is passed through to the Comm
                                            // constructor.
                                            response = await this.send(jsonString, logCommand.Command, contents, true);

                                            ret = this.IsCommunicatingSucceeded(response);
                                        }
                                        catch (Exception ex)
                                        {
                                            EventLogger.Instance.WriteWarningTrace(new FailedToSendJsonException(logCommand.Command).Message);
                                            DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(sendFromQueue));

                                            ret = false;
                                        }
                                        finally
                                        {
                                            DataUploadLogger.WriteLogSendCommandLog(response, logCommand);

                                            if (response != null)
                                            {
                                                AppCommSender.Instance.SendConnectStatus(
                                                    response.IsSuccessStatusCode, ServerInfoCache.GetData().DestinationType);

                                                DataUploadLogger.WriteConnectionStatus(
                                                    response.IsSuccessStatusCode, "DataSend(Queue_F)");
                                            }

                                            // The event is raised and the in-progress marker
                                            // cleared in finally, so both happen whether the
                                            // upload succeeded or threw. Clearing the marker lets
                                            // the same path be requested again.
                                            OnLogDataSendCompleted(logCommand.Data, ret);

                                            lock (this._logQueue)
                                            {
                                                this._nowProcessingLog = null;
                                            }
                                        }
                                    }
                                    // Storage output for logs goes into a new folder
                                    // <storage>/LogData/<LocationId>/<UTC timestamp>. It holds
                                    // LogDataSend.bin with the log bytes and the zipped
                                    // LogDataSend.json, and the folder is removed again when no
                                    // source file was found.
                                    if (this._serverInfo.DestinationType == "1") // 伝達システムにStorage出力
                                    {
                                        try
                                        {
                                            DataUploadLogger.Write("[" + logCommand.Command + "]");

											string ls_path = GetLS_Path();
											if (!Directory.Exists(ls_path))
											{
												throw new System.Exception("Data_Save_Folder_Path is Empty.");
											}

											var folder = Path.Combine(ls_path, "LogData", this._serverInfo.LocationId.Replace("{", "").Replace("}", ""), this.getUtcTime());

											if(!Directory.Exists(folder))
											{
												Directory.CreateDirectory(folder);
											}

                                            // Becomes true once a .bin file has been written, that
                                            // is, once a source file was found.
                                            var nodataFlag = false;
											try
											{
												//元ファイルが通常ログ(LogData_Line****\****.csv)の場合
												var fileName1 = Path.Combine(ConfigManager.EWSLogDataDirctory, logCommand.Data.LogData.LogFilePath);

												if (File.Exists(fileName1))
												{
													//ファイルをバイナリ情報の配列に読み込む（ファイルサイズ分の配列を生成）
													var bytes = File.ReadAllBytes(fileName1);
													//バイナリ情報の配列のサイズを設定
													var arraySize = bytes.Length;

													//ファイルが文字コード付きかどうか比較（EF BB BF 形式）
													var utf8Flg = false;
													// A leading UTF-8 byte order mark (EF BB BF) is
													// dropped. For example, a 10-byte file that starts
													// with the mark yields a 7-byte .bin, while a file
													// without the mark is copied whole.
													if (bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
													{
														//バイナリ情報の配列サイズを文字コードサイズ分少なく設定
														arraySize = bytes.Length - 3;
														//文字コードありフラグを設定
														utf8Flg = true;
													}

													//バイナリ情報のコピー先の配列を生成
													var bytes2 = new byte[arraySize];

													//ファイルが文字コード付きならばファイルの先頭の3bytesを飛ばして配列に代入
													if (utf8Flg == true)
													{
														Array.Copy(bytes, 3, bytes2, 0, arraySize);
													}
													//ファイルが文字コードなしならそのまま代入
													else
													{
														Array.Copy(bytes, 0, bytes2, 0, arraySize);
													}

													using (var fs = new FileStream(Path.Combine(folder, logCommand.Command + ".bin"), FileMode.Create))
													{
														fs.Write(bytes2, 0, bytes2.Length);
													}

													nodataFlag = true;
												}
                                                else
                                                {
													//元ファイルがUSBデータ取り込んだ場合のログ(LogData_Line****\****.tmp\****.csv or LogData_Line****\****.tmp\****.tmp\****.csv)の場合
													var split1 = logCommand.Data.LogData.LogFilePath.Split('\\');
													var fileName2 = ConfigManager.EWSLogDataDirctory + @"\";
													if (split1.Length == 5)
													{
														fileName2 += split1[0];
														fileName2 += @"\";
														fileName2 += split1[1];
														fileName2 += @"\";
														fileName2 += string.Format("{0}.tmp", split1[2]);
														fileName2 += @"\";
														fileName2 += split1[3];
														fileName2 += @"\";
														fileName2 += split1[4];
													}
													else if (split1.Length == 4)
													{
														fileName2 += split1[0];
														fileName2 += @"\";
														fileName2 += split1[1];
														fileName2 += @"\";
														fileName2 += string.Format("{0}.tmp", split1[2]);
														fileName2 += @"\";
														fileName2 += split1[3];
													}
													else if (split1.Length == 3)
													{
														fileName2 += split1[0];
														fileName2 += @"\";
														fileName2 += string.Format("{0}.tmp", split1[1]);
														fileName2 += @"\";
														fileName2 += split1[2];
													}

													if (File.Exists(fileName2))
													{
														//ファイルをバイナリ情報の配列に読み込む（ファイルサイズ分の配列を生成）
														var bytes = File.ReadAllBytes(fileName2);
														//バイナリ情報の配列のサイズを設定
														var arraySize = bytes.Length;

														//ファイルが文字コード付きかどうか比較（EF BB BF 形式）
														var utf8Flg = false;
														if (bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
														{
															//バイナリ情報の配列サイズを文字コードサイズ分少なく設定
															arraySize = bytes.Length - 3;
															//文字コードありフラグを設定
															utf8Flg = true;
														}

														//バイナリ情報のコピー先の配列を生成
														var bytes2 = new byte[arraySize];

														//ファイルが文字コード付きならばファイルの先頭の3bytesを飛ばして配列に代入
														if (utf8Flg == true)
														{
															Array.Copy(bytes, 3, bytes2, 0, arraySize);
														}
														//ファイルが文字コードなしならそのまま代入
														else
														{
															Array.Copy(bytes, 0, bytes2, 0, arraySize);
														}

														using (var fs = new FileStream(Path.Combine(folder, logCommand.Command + ".bin"), FileMode.Create))
														{
															fs.Write(bytes2, 0, bytes2.Length);
														}

														nodataFlag = true;
													}
												}

												// The JSON description is written and zipped only
												// when a log file was copied.
												if (nodataFlag)
												{
													//ファイル情報をLogData_****.jsonに出力

													var jsonString = logCommand.Data.ToJson();

													var filepath = Path.Combine(folder, logCommand.Command + ".json");

													File.WriteAllText(filepath, jsonString, new UTF8Encoding(false));

													this.FileZip(filepath);
												}
											}
											catch {
											}

											// Errors in the copy step are swallowed above. When
											// nothing was copied, the timestamp folder is deleted,
											// and ret is still set to true because the folder
											// handling itself succeeded.
											if (!nodataFlag)
											{
												Directory.Delete(folder, true);
											}

											ret = true;
										}
										catch (Exception ex)
										{
											EventLogger.Instance.WriteWarningTrace(new FailedToSendJsonException(logCommand.Command).Message);
											DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(sendFromQueue));

											ret = false;
										}
                                        finally
                                        {
											DataUploadLogger.WriteStorageCommandLog(ret, logCommand.Command);

											AppCommSender.Instance.SendConnectStatus(ret, ServerInfoCache.GetData().DestinationType);

											OnLogDataSendCompleted(logCommand.Data, ret);

											lock (this._logQueue)
											{
												this._nowProcessingLog = null;
											}
										}
                                    }

                                    this._isLogDataSend = false;
                                }
                            }
                            else
                            {
                                // Program data is sent only for destination "0". The busy flags
                                // are checked again under the queue lock, and _isProgramDataSend
                                // is set there so that the keep-alive task waits.
                                if (this._serverInfo.DestinationType == "0") // 構成
                                {
                                    ProgramDataSendCommand command2 = null;
                                    lock (this._progaramDataQueue)
                                    {
                                        if (
                                            this._progaramDataQueue.Count > 0
                                            && !_isDataSend
                                            && !_isLogDataSend
                                            && !_isKeepAliveRequest
                                            && !_isKeepAliveSend
                                            && !_isProgramDataSend
                                            )
                                        {
                                            _isProgramDataSend = true;
                                            command2 = _progaramDataQueue.Dequeue();
                                        }
                                    }

                                    if (command2 != null)
                                    {
                                        // The command makes its own request through send. continue
                                        // skips the sleep, so the next queued item is picked up at
                                        // once.
                                        await command2.Execute(this.send);
                                        _isProgramDataSend = false;
                                        continue;
                                    }
                                }
                                Thread.Sleep(POLLING_INTERVAL);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteWarningTrace(ex.Message);
                DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(sendFromQueue));
            }
            finally
            {
                lock (this._lockObj)
                {
                    this._isPolling = false;
                }

                DataUploadLogger.Write("Stop sendFromQueue.");
            }
        }

        /// <summary>
        /// Sends one keep-alive outside the polling loop. It waits in 500 ms steps while a data,
        /// log or program send is flagged, then clears the request flag and sets _isKeepAliveSend
        /// so the polling loop yields, and makes a single attempt for the configured destination.
        /// The finally clears _isKeepAliveSend and signals the caller with the stored result. Send
        /// therefore returns false when the sender is aborted before sending or when an exception
        /// occurs.
        /// </summary>
        private async void sendKeepAlive(SendCommand keepAlive_cmd)
        {
            if (this._serverInfo.DestinationType == "2")
            {
                return;
            }
            try
            {
                while (!this._isAbort)
                {
                    // ピード向上のためKeepAliveをquefromQueueのタスクから分離
                    if (this._isDataSend
                        || this._isLogDataSend
                        || this._isProgramDataSend)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        this._isKeepAliveRequest = false;
                        this._isKeepAliveSend = true;

                        SendCommand command = keepAlive_cmd;

                        if (command == null)
                        {
                            break;
                        }

                        var ret = false;
                        HttpResponseMessage response = null;

                        if (this._serverInfo.DestinationType == "0") // DataCenterに送信
                        {
                            try
                            {
                                DataUploadLogger.Write("[" + command.Command + "]");

                                var jsonString = command.Data.ToJson();

                                var content = new StringContent(jsonString, Encoding.UTF8, "application/json");

                                response = await this.send(jsonString, command.Command, content, false);

                                ret = this.IsCommunicatingSucceeded(response);
                            }
                            catch (Exception ex)
                            {
                                EventLogger.Instance.WriteWarningTrace(new FailedToSendJsonException(command.Command).Message);
                                DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(sendKeepAlive));

                                ret = false;
                            }
                            finally
                            {
                                DataUploadLogger.WriteSendCommandLog(response, command);

                                if (response != null)
                                {
                                    AppCommSender.Instance.SendConnectStatus(
                                        response.IsSuccessStatusCode, ServerInfoCache.GetData().DestinationType);

                                    DataUploadLogger.WriteConnectionStatus(
                                        response.IsSuccessStatusCode, "DataSend_KeepAlive");
                                }

                                // The result is only stored here; the caller is signalled once, in
                                // the outer finally.
                                command.Result = ret;
                            }

                            break;
                        }

                        // Storage branch, writing to the same Json folder layout and zip format as
                        // queued data.
                        if (this._serverInfo.DestinationType == "1") // 伝達システムにStorage出力
                        {
                            try
                            {
                                DataUploadLogger.Write("[" + command.Command + "]");

                                var jsonString = command.Data.ToJson();

								string ls_path = GetLS_Path();
								if (!Directory.Exists(ls_path))
								{
									throw new System.Exception("Data_Save_Folder_Path is Empty.");
								}

								var folder = Path.Combine(ls_path, "Json", this._serverInfo.LocationId.Replace("{", "").Replace("}", ""));

                                if (!Directory.Exists(folder))
                                {
                                    Directory.CreateDirectory(folder);
                                }

                                var filepath = Path.Combine(folder, this.getUtcTime() + "_" + command.Command + ".json");

                                File.WriteAllText(filepath, jsonString, new UTF8Encoding(false));

                                this.FileZip(filepath);

                                ret = true;
                            }
                            catch (Exception ex)
                            {
                                EventLogger.Instance.WriteWarningTrace(new FailedToSendJsonException(command.Command).Message);
                                DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(sendKeepAlive));

                                ret = false;
                            }
                            finally
                            {
                                DataUploadLogger.WriteStorageCommandLog(ret, command.Command);

                                AppCommSender.Instance.SendConnectStatus(ret, ServerInfoCache.GetData().DestinationType);

                                command.Result = ret;
                            }
                        }

                        break;
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteWarningTrace(ex.Message);
                DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(sendKeepAlive));

                return;
            }
            finally
            {
                this._isKeepAliveSend = false;

                keepAlive_cmd?.SetSendResult(keepAlive_cmd.Result);
            }
        }

	    /// <summary>
	    /// Opens a Comm with the server settings and calls Connect; a connect response that is not
	    /// successful raises CannotConnectToServerException. Otherwise the content is sent with a
	    /// token that cancels after comm.GetTimeout(). No exception leaves this method. On a
	    /// connect failure it reports a disconnected status, clears the data and log busy flags and
	    /// returns the failed connect response or null. Any other error, including a send response
	    /// that is not successful, is logged and the response so far is returned. Only a successful
	    /// send goes to the debug output.
	    /// </summary>
	    private async Task<HttpResponseMessage> send(string jsonString, string commandString, HttpContent content, bool forLogSend)
        {
            HttpResponseMessage response = null;
            try
            {
                using (var comm = new Comm(this._serverInfo.ServerAdress, this._serverInfo.Port, this._serverInfo.UserName, this._serverInfo.Password, forLogSend))
                {
                    response = await comm.Connect(this._commSettings);

                    if (!this.IsCommunicatingSucceeded(response))
                    {
                        throw new CannotConnectToServerException();
                    }

                    using (var cts = new CancellationTokenSource(comm.GetTimeout()))
                    {
                        var sw = Stopwatch.StartNew();

                        // Cleared so that a Send that throws leaves null here rather than the
                        // connect response.
                        response = null;

                        response = await comm.Send(commandString, content,cts.Token);

                        sw.Stop();

                        var dt = sw.Elapsed.TotalSeconds;

                        // Size is the request content length plus the length of the response
                        // header text. Example: 50,000 bytes in 0.5 s gives bps = 800,000. Because
                        // that size is under 100,000 bytes, speed is scaled by 100,000/50,000 to
                        // 1,600,000; at 100,000 bytes or more, speed stays "---".
                        var size = (double)content.Headers.ContentLength + response.Headers.ToString().Length;
                        var bps = (size * 8) / dt;
						string speed = "---";

						if (size < (100 * 1000))
						{
							speed = ((100 * 1000) / size * bps).ToString("F2");
						}

						DataUploadLogger.Write($"{commandString},DataSize={size}byte,bps={bps.ToString("F2")}b/s,[{speed}]");

						// Only these command names feed the average, so KeepAlive is left out and
						// CukStatusResultSend, which is sent as DataSend, is counted. The scaled
						// speed is used when there is one, otherwise the raw bps.
						if (commandString == "InitialSend" || commandString == "DataSend" || commandString == "LogDataSend")
						{
							double dbTmpSpeed = bps;
							if (speed != "---")
							{
								dbTmpSpeed = double.Parse(speed);
							}
							// _dbCommSpeed holds the last five samples, newest first, and
							// _iCounter counts how many are valid. The first sample goes into slot
							// 0 with a count of 1. Each later sample shifts slots 3 to 0 up by one
							// (dropping slot 4), writes slot 0 and raises the count, capped at 5.
							// Example: samples 10 then 20 give [20,10,0,0,0] with a count of 2.
							for (int i = 0; i < _dbCommSpeed.Length; i++)
							{
								if (_iCounter == 0)
								{
									_dbCommSpeed[0] = dbTmpSpeed;
									_iCounter++;
									break;
								}
								else if (i == 4)//最後のデータが入るとき
								{
									_dbCommSpeed[0] = dbTmpSpeed;
									if (++_iCounter > 5)
									{
										_iCounter = 5;
									}
									break;
								}
								else
								{
									_dbCommSpeed[4 - i] = _dbCommSpeed[3 - i];
								}
							}
							// Unfilled slots are zero, so dividing the sum of all five by
							// _iCounter averages only the samples taken. With the example above,
							// (20+10)/2 = 15.
							double dbSpeed = (_dbCommSpeed[0] + _dbCommSpeed[1] + _dbCommSpeed[2] + _dbCommSpeed[3] + _dbCommSpeed[4]) / _iCounter;
							DataUploadLogger.Write($"Average,Speed = {dbSpeed.ToString("F2")}b/s");
						}
					}

                    if (!this.IsCommunicatingSucceeded(response))
                    {
                        throw new FailedToSendJsonException(commandString);
                    }
                }

                // 送信データのデバッグ出力
                var output = new UploadDataLogger();
                output.OutputSendDataFile(commandString, jsonString);

                return response;
            }
            catch(CannotConnectToServerException ex)
            {
                EventLogger.Instance.WriteWarningTrace(ex.Message);
                DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(send));

                AppCommSender.Instance.SendConnectStatus(false, ServerInfoCache.GetData().DestinationType);
                DataUploadLogger.WriteConnectionStatus(false, "DataSend_send");

                if (this._isDataSend)
                {
                    this._isDataSend = false;
                }

                if (this._isLogDataSend)
                {
                    this._isLogDataSend = false;
                }

                return response;
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteWarningTrace(ex.Message);
                DataUploadLogger.WriteException(ex, this.GetType().Name, nameof(send));

                return response;
            }
        }

        /// <summary>
        /// A null response (no request completed) counts as failure; otherwise success means a 2xx
        /// status code.
        /// </summary>
        private bool IsCommunicatingSucceeded(HttpResponseMessage response)
        {
            if (response == null)
            {
                return false;
            }

            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Converts the current local time to UTC and formats it as a 17-digit yyyyMMddHHmmssfff
        /// string. The string sorts chronologically as text and is used in file and folder names.
        /// </summary>
        private string getUtcTime()
        {
            var time = DateTime.Now;
            var zone = TimeZoneInfo.Local;
            var utc = TimeZoneInfo.ConvertTimeToUtc(time, zone);
            return utc.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// Packs the file at maximum compression with AES-256 encryption, storing it at the archive
        /// root under its own name. The archive is saved at the same path with the extension
        /// changed to .rmpf, and then the original is deleted. If Save throws, the original is kept
        /// and the exception reaches the caller's catch.
        /// </summary>
        private void FileZip(string filePath)
        {
            var oldPath = Path.ChangeExtension(filePath, ".rmpf");
            using (ZipFile zip = new ZipFile(Encoding.UTF8))
            {
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                zip.Password = "<ZIP_PASSWORD>";
                zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                zip.AddFile(filePath, "");
                zip.Save(oldPath);
            }

            File.Delete(filePath);
        }

		/// <summary>
		/// With LsTxtOrXml set, the storage folder is the trimmed content of a fixed text file
		/// under the common application data folder, read with encoding detection. Otherwise it is
		/// LsDataSaveFolder from the server settings.
		/// </summary>
		private string GetLS_Path()
		{
			if (this._serverInfo.LsTxtOrXml)
			{
				return ReadTextFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\swa740\swa740.txt")).Trim();
			}
			else
			{
				return this._serverInfo.LsDataSaveFolder;
			}
		}

		//テキストファイルを文字コードも自動判別して読み込む
		private static String ReadTextFile(String path)
		{
			Encoding enc;
			return ReadTextFile(path, out enc);
		}

		//テキストファイルを文字コードも自動判別して読み込む
		private static String ReadTextFile(String path, out Encoding enc)
		{
			//代替文字
			var replacement = new DecoderReplacementFallback("�[FALLBACK]");

			// Each candidate encoding is cloned so its decoder fallback can be replaced; invalid
			// byte sequences then decode to the fallback string instead of throwing.
			Func<int, Encoding> encFunc = (cp) => 
			{
				//Encodingオブジェクトに代替文字の情報を入れて返す
				var e = (Encoding)Encoding.GetEncoding(cp).Clone();
				e.DecoderFallback = replacement;
				return e;
			};

			var codePages = new[] 
            {
				65001, //UTF-8
				932,   //Shift_JIS
				1200,  //UTF-16LE
				1201,  //UTF-16BE
				51932, //EUC-JP
			};

			// The whole file is decoded with each code page, and the decoding whose text has the
			// lowest UTF-8 byte count is kept. Every invalid sequence adds the long fallback
			// string, so decodings with fewer errors usually score lower. Because the comparison
			// is strict, a tie keeps the code page listed earlier, so UTF-8 wins over Shift_JIS on
			// equal scores.
			var minCount = Int32.MaxValue;
			String retText = null;
			enc = null;

			var bytes = File.ReadAllBytes(path);

			foreach (var cp in codePages)
			{
				var e = encFunc(cp);
				var text = e.GetString(bytes);

				//'代替文字'の数をカウントする
				var count = Encoding.UTF8.GetByteCount(text);

				if (count < minCount)
				{
					minCount = count;
					retText = text;
					enc = e;
				}
			}

			return retText;
		}
	}
}
