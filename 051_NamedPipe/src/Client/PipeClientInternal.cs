/*
 * Does the pipe I/O for PipeClient against a server on the local machine, in the direction
 * PipeManager gives the client side of the name. Each send opens a fresh connection: it connects
 * within ten seconds and writes the request as JSON. On two-way pipes the caller then blocks until
 * the JSON reply is read; on one-way pipes the write runs in the background and an empty
 * ResultData is returned at once. Receiving runs only on receive-only pipes. A background loop
 * reconnects after each message, waits without limit for the server, and hands each decoded
 * request to OnReceive until the token from StartReciever is cancelled.
 */
using NamedPipe.Common;
using NamedPipe.Data;
using NamedPipe.Helper;
using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

using System.IO.Pipes;

namespace NamedPipe.Client
{
    internal class PipeClientInternal
    {
        public event Action<Data.SendData> OnReceive;

        /// <summary>
        /// The receive loop pauses ten seconds after each of ten consecutive failures; the eleventh
        /// failure in a row ends it.
        /// </summary>
        private const int RETRY_COUNT = 10;
        private const int RETRY_WAIT = 10000;
        private readonly string _pipeName;
        private readonly PipeDirection _dir;
        private CancellationTokenSource _cts;
        /// <summary>
        /// Used only by the receive loop; it counts consecutive failures.
        /// </summary>
        private int _retryCount = 0;

        /// <summary>
        /// Milliseconds a send may wait to connect; the receiver passes -1 to wait until cancelled.
        /// </summary>
        private const int PIPE_TIMEOUT = 10000;
        private const int PIPE_INFINITE = -1;

        public PipeClientInternal(PipeManager.Name name)
        {
            _pipeName = PipeManager.GetPipeName(name);
            _dir = PipeManager.GetDirectionClient(name);
        }

        public Data.ResultData SendData(SendData reqData)
        {
        
            // A receive-only client cannot write, so null is returned without touching the pipe.
            if (_dir == PipeDirection.In)
            {
                return null;
            }
            return CreateSendClient(reqData);

        }

        private Data.ResultData CreateSendClient(SendData reqData)
        {

            var task = Task.Run(async () =>
            {
                try
                {
                    // Server name "." is the local machine; Impersonation lets the server act with
                    // the caller's identity.
                    using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(
                                                        ".",
                                                        _pipeName,
                                                        _dir,
                                                        PipeOptions.Asynchronous,
                                                        TokenImpersonationLevel.Impersonation))
                    {
                        await pipeClient.ConnectAsync(PIPE_TIMEOUT);
                        var str = JsonConverter.SerializeSendData(reqData);
                        StreamString ss = new StreamString(pipeClient);
                        ss.WriteString(str);

                        ResultData? data;
                        // Only a two-way pipe carries a reply; for a write-only pipe the result is
                        // null.
                        if (_dir == PipeDirection.InOut)
                        {
                            var recstr = ss.ReadString();
                            data = JsonConverter.DeserializeResponseData(recstr);
                        }
                        else
                        {
                            data = null;
                        }
                        return data;

                    }


                }
                catch (Exception)
                {
                    throw;

                }



            });

            // The caller blocks here; a fault inside the task surfaces as an AggregateException.
            if (_dir == PipeDirection.InOut)
            {

                return task.Result;
            }

            // One-way sends are not awaited: this returns before the write finishes, and a failure
            // in the background task is not reported.
            return new Data.ResultData();

        }
        public void StartReciever()
        {
            // Only receive-only pipes listen; for other directions this is a no-op.
            if (_dir != PipeDirection.In)
            {
                return;
            }

            _cts = new CancellationTokenSource();

            CreateRecieveClient(_cts.Token);
        }

        public void StopReciever()
        {
            if (_dir != PipeDirection.In)
            {
                return;
            }


            // Cancelling makes the pending ConnectAsync throw OperationCanceledException, which
            // ends the loop.
            if (_cts != null)
            {
                _cts.Cancel();
                _cts.Dispose();
            }
        }

        private void CreateRecieveClient(CancellationToken ct = default)
        {



            Task.Run(async () =>
            {
                while (true)
                {

                    try
                    {

                        // A new stream per message, because the server disposes its instance after
                        // each write.
                        using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(
                                                            ".",
                                                            _pipeName,
                                                            _dir,
                                                            PipeOptions.Asynchronous,
                                                            TokenImpersonationLevel.Impersonation))
                        {
                            await pipeClient.ConnectAsync(PIPE_INFINITE, ct);
                            StreamString ss = new StreamString(pipeClient);
                            var str = ss.ReadString();
                            var reqData = JsonConverter.DeserializeSendData(str);

                            OnReceive?.Invoke(reqData);

                            // Resetting after a delivery means only consecutive failures count
                            // toward the limit.
                            _retryCount = 0;
                        }


                    }
                    catch (OperationCanceledException)
                    {
                        _retryCount = 0;
                        break;
                    }
                    catch (Exception)
                    {
                        // Failures one to ten each wait and retry; the next one ends the loop
                        // until StartReciever is called again.
                        if (RETRY_COUNT <= _retryCount)
                        {
                            break;
                        }
                        _retryCount++;
                        // Blocks a pool thread; cancellation during the pause is noticed only at
                        // the next connect.
                        System.Threading.Thread.Sleep(RETRY_WAIT);
                    }

                }

            });
        }

    }
}
