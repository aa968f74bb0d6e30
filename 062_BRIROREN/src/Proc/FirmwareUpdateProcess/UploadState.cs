/*
 * Runs the 50% step of a firmware update through the helper process on the named pipe. It sends
 * the update command, then polls the update state every five seconds, passing progress percentages
 * to the status label and logging the final outcome. Success marks the data UPDATE_FIRMWARE and
 * hands the process and pipe to EndState; failure hands them to ErrorState. The class also holds
 * an HTTP reader for the status CGI and static socket helpers that report only to the console.
 */
using BRIROREN.Resource;
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BRIROREN.Proc.FirmwareUpdateProcess
{
    /// <summary>
    /// アップデート状態：UploadState実行中(参照中含む)
    /// </summary>
    internal class UploadState : FirmwareUpdateExecuteState
    {
        #region コードが絡むため、MMSソースから流用

        private const int FIRMWAREUPDATEDATA_DEFAULT_TIME_OUT = 30000;
        /// <summary>
        /// {0} takes the projector's IPAddressStr.
        /// </summary>
        private const string FIRMWAREUPDATEDATA_UPLOADSTATUS_FORMAT = "http://{0}/cgi-bin/dataupload.cgi?request=status";
        private const int SNDIMG_RETRY_MAX = 4;
        private const int SNDIMG_RETRY_WAIT = 15000;
        #endregion

        public UploadState(FirmwareUpdateExecuteStateData data,Process proc,NamedPipeClientStream pipeclient)
            : base(data)
        {
            data.ProgressStep = 50;
            iCount = 50;
            _targetP = proc;
            _pipeClient = pipeclient;

        }
        public override FirmwareUpdateExecuteState Execute()
        {
            //イメージデータ転送
            FirmwareUpdateExecuteState retState;
            // The process and pipe are passed on in both branches, so they stay open for whichever
            // state comes next.
            if (SendFirmwareUpdateData(_data, _targetP, _pipeClient))
            {
                _data.FirmUpdateState = EnuFirmUpdateState.UPDATE_FIRMWARE;
                retState = new EndState(_data, _targetP, _pipeClient);
            }
            else
            {
                retState = new ErrorState(_data, _targetP, _pipeClient);
            }

            return retState;
        }

        /// <summary>
        /// ファームウエアアップデートデータ送信
        /// </summary>
        /// <param name="data">実行状態データ</param>
        /// <param name="proc">アップデートプロセス</param>
        /// <param name="pipeclient">パイプクライアント</param>
        /// <returns>送信結果</returns>
        private bool SendFirmwareUpdateData(FirmwareUpdateExecuteStateData data,Process proc,NamedPipeClientStream pipeclient)
        {
            // Starts false, so an unconnected pipe or a first reply that is not OK returns false and
            // the caller moves on to ErrorState.
            bool ret = false;
            int iLastProgress = -1;
            // Checks the _pipeClient field rather than the pipeclient parameter; Execute passes
            // that same field in, so both refer to one object.
            if (_pipeClient.IsConnected)
            {
                PipeCommCliant_c sender = new PipeCommCliant_c(_pipeClient);

                string stdout_str = string.Empty;
                string param = string.Empty;
                // SetUpdate goes out with an empty parameter, and only a reply code of 0 (OK)
                // starts the polling.
                PipeCommCommand_c cmd = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.SetUpdate, param);
                sender.SendCommand(cmd.GetSendString());
                if (sender.ReceiveCommand(out stdout_str) == 0)
                {
                    ret = true;
                    //送信の後に3秒待ってから進捗を見る
                    System.Threading.Thread.Sleep(3000);

                    // The same GetUpdateState frame is reused for every poll; resetting the local
                    // param later does not change the Param stored in it.
                    PipeCommCommand_c get_cmd = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.GetUpdateState, param);
                    bool bExit = true;
                    // The loop only ends on an NG reply, a status of "3" or "2", or a lost pipe;
                    // a reply with fewer than two fields is polled again after 5 seconds.
                    while (bExit)
                    {
                        param = string.Empty;
                        sender.SendCommand(get_cmd.GetSendString());
                        stdout_str = string.Empty;
                        // An NG reply (1) logs the reply parameter as a failure, asks the
                        // projector to reboot through the command singleton and ends with false.
                        // Replies of 0 and -1 both fall through to the parsing below.
                        if (sender.ReceiveCommand(out stdout_str) == 1)
                        {
                            bExit = false;
                            _brirorenMainControl.AddFirmwareProgressLog(data.ProjInfo.Name, "Firmware Updating", false, true, stdout_str);
                            //再起動要求
                            _brirorenCommand.RequestReboot(data.ProjInfo);

                            ret = false;

                        }
                        else
                        {
                            // Replies are read as "state,value". An empty reply after a -1 read
                            // splits into one empty field and so skips the state checks.
                            String[] toks = stdout_str.Split(new char[] { ',' });

                            if (2 <= toks.Length)
                            {
                                // State "3" ends the loop. A second field of exactly "failure" is
                                // logged as failed and returns false; anything else is logged as
                                // success with ret still true. An empty or single-space field is
                                // logged as an empty status.
                                if ("3" == toks[0])
                                {
                                    bExit = false;
                                    string status_str = string.Empty;
                                    if (toks[1].IndexOf("skip") >= 0)
                                    {
                                        status_str = string.Format("{0}", toks[1]);
                                    }
                                    else if (toks[1] == string.Empty || toks[1] == " ")
                                    {
                                        status_str = string.Empty;
                                    }
                                    else
                                    {
                                        status_str = string.Format("{0}", toks[1]);
                                    }
                                    if (toks[1] == "failure")
                                    {
                                        _brirorenMainControl.AddFirmwareProgressLog(data.ProjInfo.Name, "Firmware Updating", false, true, status_str);
                                        ret = false;
                                    }
                                    else
                                    _brirorenMainControl.AddFirmwareProgressLog(data.ProjInfo.Name, "Firmware Updating", true, true, status_str);
                                }
                                else if ("2" == toks[0])
                                {
                                    // State "2" also ends the loop with ret still true, logging
                                    // for example "80 %(waiting for reboot)" for the reply "2,80".
                                    bExit = false;
                                    string status_str = string.Format("{0} %(waiting for reboot)", toks[1]);
                                    _brirorenMainControl.AddFirmwareProgressLog(data.ProjInfo.Name, "Firmware Updating", true, true, status_str);
                                }
                                else
                                {
                                    // Any other state treats the second field as a percentage and
                                    // updates the label only when it changes, so "1,45" twice in a
                                    // row shows 45% once. Int32.Parse throws on a non-numeric
                                    // field, and this method does not catch it.
                                    if (iLastProgress != Int32.Parse(toks[1]))
                                    {
                                        SendFirmwareUpdateToStatusLabel(Int32.Parse(toks[1]));
                                        iLastProgress = Int32.Parse(toks[1]);
                                    }
                                    System.Threading.Thread.Sleep(5000);
                                }
                            }
                            else if (!_pipeClient.IsConnected)
                            {
                                // A short reply ends the loop only when the pipe is no longer
                                // connected; a short reply on a live pipe is polled again after 5
                                // seconds.
                                bExit = false;
                                ret = false;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(5000);
                            }



                        }
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// Sends an HTTP GET for the status CGI with the projector's credentials and returns the
        /// text between &lt;body&gt; and &lt;/body&gt;. There is no try block, so timeouts after 30
        /// seconds, error statuses and unmatched tags throw to the caller.
        /// </summary>
        private string GetFirmwareUpdateState(ClsProjectorInfo pjInfo)
        {
            string retstr = string.Empty;
            //送信
            System.Net.HttpWebRequest data_req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(string.Format(FIRMWAREUPDATEDATA_UPLOADSTATUS_FORMAT, pjInfo.IPAddressStr));
            data_req.Credentials = new System.Net.NetworkCredential(pjInfo.User, pjInfo.Password);
            data_req.Timeout = FIRMWAREUPDATEDATA_DEFAULT_TIME_OUT;

            using (HttpWebResponse firmware_res = (HttpWebResponse)data_req.GetResponse())
            {
                using (System.IO.Stream firmware_req_stream = firmware_res.GetResponseStream())
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(firmware_req_stream, System.Text.Encoding.UTF8))
                    {

                        Regex title = new Regex(@"<title.*?>(?<text>.*?)</title>", RegexOptions.IgnoreCase);
                        Regex body = new Regex(@"<body.*?>(?<text>.*?)</body>", RegexOptions.IgnoreCase);
                        string html = sr.ReadToEnd();

                        string titlestr = title.Match(html).Value;
                        string bodystr = body.Match(html).Value;

                        string startstr = "<title>";
                        string endstr = "</title>";

                        titlestr = titlestr.Substring(startstr.Length, titlestr.Length - (startstr.Length + endstr.Length));

                        startstr = "<body>";
                        endstr = "</body>";

                        // For "<body>1,45</body>" this takes 17 - (6 + 7) = 4 characters from
                        // index 6, returning "1,45".
                        retstr = bodystr.Substring(startstr.Length, bodystr.Length - (startstr.Length + endstr.Length));


                    }

                }
            }

            return retstr;
        }

        /// <summary>
        /// ファームウエアアップデートデータのHTTPアップロードのコールバック
        /// </summary>
        /// <param name="ar">送信状態クラス</param>
        private static void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // The socket is read back from AsyncState, so this callback needs the socket to
                // have been passed as the async state.
                System.Net.Sockets.Socket clientSocket = (System.Net.Sockets.Socket)ar.AsyncState;

                // Complete the connection.
                clientSocket.EndConnect(ar);

                // Errors from EndConnect are caught and only printed to the console, so a failed
                // connect is not reported to anyone else.
                Console.WriteLine("Socket connected to {0}",clientSocket.RemoteEndPoint.ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Passes the socket itself as the state, so SendCallback can cast AsyncState back to it
        /// and call EndSend.
        /// </summary>
        private static void Send(System.Net.Sockets.Socket client, byte[] byteData)
        {
            // Begin sending the data to the remote device.
            client.BeginSend(byteData, 0, byteData.Length, 0,
                new AsyncCallback(SendCallback), client);
        }

        private static void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                System.Net.Sockets.Socket client = (System.Net.Sockets.Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                int bytesSent = client.EndSend(ar);
                // The byte count and any EndSend error are only written to the console.
                Console.WriteLine("Sent {0} bytes to server.", bytesSent);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }
    }
}
