/*
 * Serves one named pipe per destination: it pushes a JSON NotifyMessage to a client, then reads
 * the client's JSON reply on a second connection. Start runs a background loop that waits for a
 * client, probes the link every 10 seconds until SetNotificationData signals readyCountdown,
 * sends, then releases the receive step through receiveResponse. SetNotificationData polls copies
 * of the shared response; try_count is -1 until a send completes.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization.Json;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace TALTEREL.NotificationCommunicator.PipeServer
{
    using PipeCommon;
    internal class PipeNotificationServer
    {
        private Task serverTask;
        /// <summary>
        /// Cancelling it ends the loop; the loop disposes it on exit.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Count 1 while no message waits; ReadyToSend signals it to 0, and the send resets it to
        /// 1.
        /// </summary>
        private CountdownEvent readyCountdown;
        /// <summary>
        /// Signalled after each send so _ReceiveAsync reads only after a message went out.
        /// </summary>
        private CountdownEvent receiveResponse;
        NotifyMessage notifyMessage = new NotifyMessage();

        // 接続状態
        private NotificationResponse response = new NotificationResponse();
        /// <summary>
        /// State is held per server instance, so each destination keeps its own retry
        /// counter and response.
        /// </summary>
        private int try_count = -1;
        /// <summary>
        /// 0 after a completed send, so the loop reads a reply; 1 when the client was lost first,
        /// so the read is skipped.
        /// </summary>
        private int connectionState = 0;
        /// <summary>
        /// SetNotificationData refuses work while no client is connected.
        /// </summary>
        private bool _isConnected = false;
        PipeDstApp destination;
        public PipeNotificationServer(PipeDstApp dest)
        {
            destination = dest;
        }

        public void Start()
        {
            serverTask = StartAsync();
        }

        private async Task StartAsync()
        {
            connectionState = 0;
            using (cts = new CancellationTokenSource())
            using (receiveResponse = new CountdownEvent(1))
            using (readyCountdown = new CountdownEvent(1))
            {
                CancellationToken token = cts.Token;
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        await _StartAsync(token).ConfigureAwait(false);

                        // Skipped after a lost client, since no reply can follow.
                        if (connectionState == 0)
                            await _ReceiveAsync(token).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException) { return; }
                    catch (Exception ex)
                    {
                        // Other failures are logged and the loop starts over with a fresh pipe
                        // instance.
                        Logger.Instance.WriteErrorTrace(ex.Message, ErrorId.__PipeNotificationError + 1);
                    }
                }
            }
        }
        private async Task _StartAsync(CancellationToken token)
        {
            using (var pipeServerStream = CreateStream())
            {
                _isConnected = false;
                await pipeServerStream.WaitForConnectionAsync(token).ConfigureAwait(false);
                if (!pipeServerStream.IsConnected)
                {
                    connectionState = 1;
                    return;
                }
                _isConnected = true;

                // 準備完了のシグナルを受け取るまで疎通確認を送る
                bool flagContinue = true;
                while (flagContinue)
                {
                    // Times out after 10 seconds so an idle link is still probed; throws on
                    // cancellation, which ends the loop.
                    readyCountdown.Wait(10000, token);

                    // ECONREST判定のため、空データで送信してみる
                    try
                    {
                        byte[] b = new byte[1];
                        // If this zero-length write throws, the client is treated as gone and a
                        // new connection is awaited.
                        pipeServerStream.Write(b, 0, 0);
                    }
                    catch (Exception)
                    {
                        connectionState = 1;
                        return;
                    }

                    if (readyCountdown.CurrentCount == 0)
                    {
                        flagContinue = false;
                    }
                }

                if (!pipeServerStream.IsConnected) return;

                var sendBytes = MakeSendData(notifyMessage);
                await pipeServerStream.WriteAsync(sendBytes, 0, sendBytes.Length, token);
                pipeServerStream.WaitForPipeDrain();

                // シグナルされるまで待つ
                // Reset only once the message is out, so a send that fails is made again after
                // the client reconnects.
                readyCountdown.Reset(1);
                response.Result = NotificationResponse.Notification_Response.NOTIFICATION_NOT_RECEIVE_RESPONSE;

                receiveResponse.Signal();

                // 送信成功したのでリトライを止める
                try_count = 0;
                // Setting try_count to 0 above releases a ReadyToSend waiting on it.
                connectionState = 0;
            }
        }

        private async Task _ReceiveAsync(CancellationToken token)
        {
            // Rearmed at once so the next read waits for the next send.
            receiveResponse.Wait(token);
            receiveResponse.Reset(1);

            // The client must connect again to this pipe name to deliver its reply.
            using (var pipeServerStream = CreateStream())
            {
                await pipeServerStream.WaitForConnectionAsync(token).ConfigureAwait(false);
                if (!pipeServerStream.IsConnected)
                {
                    return;
                }
                byte[] bytes = new byte[PipeConst.MAX_BUFFER_SIZE];
                await pipeServerStream.ReadAsync(bytes, 0, bytes.Length, token).ConfigureAwait(false);

                var jsonCount = countjson(bytes);

                var ser = new DataContractJsonSerializer(typeof(NotificationResponse));
                MemoryStream readStream = new MemoryStream(bytes, 0, jsonCount);
                // Length is 0 when no zero byte ended the data, and the stored response then stays
                // unchanged.
                if (readStream.Length != 0)
                {
                    readStream.Position = 0;
                    NotificationResponse obj = (NotificationResponse)ser.ReadObject(readStream);
                    response.Result = obj.Result;
                }
            }
        }

        public void Close()
        {
            // The loop may already have disposed the source, so that exception is ignored.
            try { cts?.Cancel(); } catch (ObjectDisposedException) { }
            serverTask.Wait();
        }

        // データ送信準備完了を通知する
        public void ReadyToSend()
        {
            // Signal on a count of 0 would throw, so a message still waiting is not signalled
            // twice.
            if (!readyCountdown.IsSet)
            {
                readyCountdown.Signal();
                // Polls every 100 ms until a send sets try_count to 0 or the server is closed.
                while (try_count < 0 && !cts.IsCancellationRequested)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private string GetPipeName()
        {
            string pipeName = "";
            switch (destination)
            {
                case PipeDstApp.DESTINATION_IXRITEC: pipeName = "TALTEREL_NotificationPipe"; break;
                case PipeDstApp.DESTINATION_SWA700: pipeName = "TALTEREL_NotificationPipeForSwa700"; break;
            }
            return pipeName;
        }

        private NamedPipeServerStream CreateStream()
        {
            // Authenticated users may read and write, the current user gets full control, and
            // network logons are denied.
            PipeSecurity ps = new PipeSecurity();
            PipeAccessRule par = new PipeAccessRule(
                new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null),
                PipeAccessRights.ReadWrite,
                AccessControlType.Allow);
            ps.AddAccessRule(par);

            using (WindowsIdentity current = WindowsIdentity.GetCurrent())
            {
                ps.AddAccessRule(new PipeAccessRule(
                    current.User,
                    PipeAccessRights.FullControl,
                    AccessControlType.Allow));
            }

            ps.AddAccessRule(new PipeAccessRule(
                new SecurityIdentifier(WellKnownSidType.NetworkSid, null),
                PipeAccessRights.FullControl,
                AccessControlType.Deny));

            // Up to MAX_NUM_OF_SERVER_INSTANCE instances may share the name; the send and receive
            // steps each open their own.
            return new NamedPipeServerStream(GetPipeName(),
                                         PipeDirection.InOut,
                                         PipeConst.MAX_NUM_OF_SERVER_INSTANCE,
                                         PipeTransmissionMode.Byte,
                                         PipeOptions.Asynchronous,
                                         PipeConst.MAX_BUFFER_SIZE,
                                         PipeConst.MAX_BUFFER_SIZE,
                                         ps);
        }

        private Byte[] MakeSendData(NotifyMessage sendData)
        {
            MemoryStream stream = new MemoryStream();
            var serializer = new DataContractJsonSerializer(typeof(NotifyMessage));
            serializer.WriteObject(stream, sendData);
            // GetBuffer returns the whole internal array, which can run past the JSON into zero
            // bytes.
            return stream.GetBuffer();
        }

        // 通知データの受け入れ状態と返す
        public NotificationResponse SetNotificationData(NotifyMessage mes)
        {
            // Returns Result NOTIFICATION_NOT_RECEIVE_RESPONSE, the enum's zero value, at once.
            if (_isConnected == false)
                return new NotificationResponse();

            notifyMessage = mes;
            ReadyToSend();  // シグナル送信して良しの状態にする

            NotificationResponse ret = GetNotificationResponse();
            // Polls every 500 ms until try_count reaches 30; counted from 0 that is 30 tries,
            // about 15 seconds, and then the last value read is returned.
            while (ret.Result == NotificationResponse.Notification_Response.NOTIFICATION_NOT_RECEIVE_RESPONSE)
            {
                try_count += 1;
                Thread.Sleep(500);
                ret = GetNotificationResponse();
                if (try_count >= 30)
                {
                    // Setting the counter to -1 makes the next ReadyToSend wait until a send
                    // completes or the server is closed.
                    try_count = -1;
                    break;
                }
            }
            response.Reset();	// 必ず初期化して返す
            return ret;
        }

        public NotificationResponse GetNotificationResponse()
        {
            // A copy, so the caller's value stays fixed when the next reply is stored.
            return response.ShallowCopy();
        }

        private int countjson(byte[] data)
        {
            // json文字列の長さをカウント
            var count = 0;
            // Returns the index of the first zero byte: a 12-byte reply in the zeroed buffer gives
            // 12, and a buffer with no zero byte gives 0.
            for (var i = 0; i < data.Length; ++i)
            {
                if (data[i] == '\0')
                {
                    count = i;
                    break;
                }
            }
            return count;
        }
    }
}
