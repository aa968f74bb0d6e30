/*
 * Runs the server end of one named pipe on background tasks, started from the constructor. On
 * pipes the server reads from (In or InOut), up to _maxConnections listener tasks each loop:
 * create an instance, wait for a client, read one JSON request, then answer it through
 * OnReceiveTwoway or pass it to OnReceiveOneway. A monitor task replaces finished listeners every
 * two seconds. On Out pipes a single task waits for a client, then for a request left by SendData,
 * writes it and disconnects. At most one request is pending in _senddata. _lock guards the
 * listener list and the pending request, and _cts cancels the tasks on StopServer.
 */
using NamedPipe.Common;
using NamedPipe.Data;
using NamedPipe.Helper;
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace NamedPipe.Server
{
    internal class PipeServerInternal
    {
        public delegate Data.ResultData ReceiveEventHandler(Data.SendData reqData);

        public event Action<Data.SendData>? OnReceiveOneway;
        public event ReceiveEventHandler? OnReceiveTwoway;

        /// <summary>
        /// The send server restarts at most ten times in a row, ten seconds apart; the monitor also
        /// uses RETRY_COUNT to limit consecutive refill passes.
        /// </summary>
        private const int RETRY_COUNT = 10;
        private const int RETRY_WAIT = 10000;
        private readonly string _pipeName;
        private readonly PipeDirection _dir;
        private CancellationTokenSource _cts;
        /// <summary>
        /// Counts consecutive monitor passes that had to add listeners; a listener sets it to
        /// RETRY_COUNT on cancellation so the monitor's next refill pass ends it.
        /// </summary>
        private int _recvRetryCount = 0;
        private int _sendRetryCount = 0;
        /// <summary>
        /// Set only while the send server waits for data; SendData completes it to wake that wait.
        /// </summary>
        private TaskCompletionSource<bool>? _tcs = null;
        private SendData? _senddata = null;
        private SendData? _retrydata = null;

        public const int MAX_CONNECTIONS = 10;
        public const int MIN_CONNECTIONS = 1;
        private readonly int _maxConnections;
        /// <summary>
        /// Listener tasks of a receiving pipe, changed by the monitor and StopServer from other
        /// threads, hence _lock.
        /// </summary>
        private List<Task> _serverTasks = new List<Task>();
        private readonly object _lock = new object();
        private const int MONITOR_INTERVAL_MS = 2000;

        public PipeServerInternal(PipeManager.Name name, int maxConnections = 1)
        {
            _pipeName = PipeManager.GetPipeName(name);
            _dir = PipeManager.GetDirectionServer(name);
            // For example, 0 becomes 1 and 25 becomes 10.
            _maxConnections = Clamp(maxConnections, MIN_CONNECTIONS, MAX_CONNECTIONS);

            StartServer();
        }
        private void StartServer()
        {


            _cts = new CancellationTokenSource();
            // A send-only pipe gets one writer task and no monitor; every other direction gets the
            // listener pool.
            if (_dir == PipeDirection.Out)
            {
                CreateSendServer(_cts.Token);
            }
            else
            {
                lock (_lock)
                {

                    // The pool is full before the monitor first checks it.
                    for (int _initPipeCnt = 0; _initPipeCnt < _maxConnections; _initPipeCnt++)
                    {
                        var task = CreateRecieveServer(_cts.Token);
                        _serverTasks.Add(task);
                    }
                }

                MonitorServers();

            }

        }


        /// <summary>
        /// Cancelling ends waiting listeners and the send server through their tokens; the list is
        /// cleared without waiting for the tasks.
        /// </summary>
        public void StopServer()
        {
            if (_cts != null)
            {
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }
            lock (_lock)
            {
                _serverTasks.Clear();
            }

        }

        /// <summary>
        /// Every two seconds, drops finished listeners and adds enough to get back to
        /// _maxConnections; for example, with 3 allowed and one finished, one is added. A pass with
        /// a full pool resets the count. After ten consecutive refilling passes, the next pass that
        /// finds a gap ends the monitor.
        /// </summary>
        private void MonitorServers()
        {
            Task.Run(async () =>
            {
                while (!_cts.IsCancellationRequested)
                {

                    try
                    {
                        lock (_lock)
                        {
                            // A listener task finishes only by leaving its loop through an
                            // exception or cancellation, since each handled message loops back to
                            // a new instance.
                            _serverTasks.RemoveAll(t => t.IsCompleted || t.IsFaulted || t.IsCanceled);

                            int newServersNeeded = _maxConnections - _serverTasks.Count;
                            if (newServersNeeded > 0)
                            {
                                if (_recvRetryCount >= RETRY_COUNT)
                                {
                                    break;
                                }
                                for (int i = 0; i < newServersNeeded; i++)
                                {
                                    var task = CreateRecieveServer(_cts.Token);
                                    _serverTasks.Add(task);
                                }
                                _recvRetryCount++;
                            }
                            else
                            {
                                _recvRetryCount = 0;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }


                    await System.Threading.Tasks.Task.Delay(MONITOR_INTERVAL_MS, _cts.Token); // 2秒ごとに監視

                }
            }, _cts.Token);
        }

        private Task CreateRecieveServer(CancellationToken ct = default)
        {
            return Task.Run(async () =>
            {
                try
                {
                    // Grants everyone read/write, plus full control for the running account on
                    // Windows, where WindowsIdentity is available; GetPipeSecurity drops the rules
                    // elsewhere.
                    PipeSecurity permission = new PipeSecurity();
                    var sID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    permission.AddAccessRule(new PipeAccessRule(sID, PipeAccessRights.ReadWrite, AccessControlType.Allow));
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        permission.AddAccessRule(new PipeAccessRule(WindowsIdentity.GetCurrent().User, PipeAccessRights.FullControl, AccessControlType.Allow));
                    }
                    while (true)
                    {
                        // Each listener passes _maxConnections as the instance limit, so that many
                        // instances of this name can wait at once; a fresh instance is made for
                        // each client after the previous one is disposed.
                        using (NamedPipeServerStream pipeServer = new NamedPipeServerStream(
                                                            _pipeName,
                                                            _dir,
                                                            _maxConnections,
                                                            PipeTransmissionMode.Byte,
                                                            PipeOptions.Asynchronous, 0, 0, PipeManager.GetPipeSecurity(permission)))
                        {

                            // Cancellation throws here; the catch below then sets the retry count
                            // that stops the monitor.
                            await pipeServer.WaitForConnectionAsync(ct);

                            StreamString ss = new StreamString(pipeServer);
                            var str = ss.ReadString();
                            var reqData = JsonConverter.DeserializeSendData(str);

                            // Two-way: the handler's ResultData is written back on the same
                            // connection before disposal; with no handler the reply is the JSON
                            // literal null.
                            if (_dir == PipeDirection.InOut)
                            {
                                ResultData? _res = OnReceiveTwoway?.Invoke(reqData);
                                var msg = JsonConverter.SerializeResponseData(_res);

                                ss.WriteString(msg);

                            }
                            else
                            {

                                // One-way: the request is handed on and the instance is closed
                                // without a reply.
                                OnReceiveOneway?.Invoke(reqData);

                            }

                        }

                    }
                }
                catch (OperationCanceledException)
                {
                    _recvRetryCount = RETRY_COUNT;
                }
                catch (Exception)
                {
                }


            });
        }
        /// <summary>
        /// Only records the request and wakes a waiting send server, which does the write on its
        /// own task; on In or InOut pipes no send server runs to pick it up.
        /// </summary>
        public void SendData(SendData reqData)
        {
            Task.Run(() =>
            {
                lock (_lock)
                {
                    _senddata = reqData;
                    // If no waiter is set, or it was already released, TrySetResult does nothing
                    // and the request waits in _senddata for the next client.
                    _tcs?.TrySetResult(true);
                }

            });


        }
        /// <summary>
        /// One instance at a time (limit 1): connect, take the pending request or wait for SendData
        /// to supply one, write it, clear it if unchanged, then dispose and loop.
        /// </summary>
        private Task CreateSendServer(CancellationToken ct = default)
        {
            return Task.Run(async () =>
            {
                try
                {
                    PipeSecurity permission = new PipeSecurity();
                    var sID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    permission.AddAccessRule(new PipeAccessRule(sID, PipeAccessRights.ReadWrite, AccessControlType.Allow));
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        permission.AddAccessRule(new PipeAccessRule(WindowsIdentity.GetCurrent().User, PipeAccessRights.FullControl, AccessControlType.Allow));
                    }
                    _retrydata = null;
                    while (true)
                    {
                        using (NamedPipeServerStream pipeServer = new NamedPipeServerStream(
                                                            _pipeName,
                                                            _dir,
                                                            1,
                                                            PipeTransmissionMode.Byte,
                                                            PipeOptions.Asynchronous, 0, 0, PipeManager.GetPipeSecurity(permission)))
                        {
                            await pipeServer.WaitForConnectionAsync(ct);

                            TaskCompletionSource<bool>? tcs = null;
                            lock (_lock)
                            {
                                // The check and the creation of _tcs share SendData's lock, so a
                                // request set between them cannot be missed.
                                if (_senddata == null)
                                {
                                    // RunContinuationsAsynchronously keeps the writer from
                                    // resuming inside SendData's lock when TrySetResult fires.
                                    _tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                                    tcs = _tcs;
                                }
                            }
                            if (tcs != null)
                            {
                                // The registration releases the wait when StopServer cancels,
                                // turning it into an OperationCanceledException.
                                using (ct.Register(() => tcs.TrySetCanceled()))
                                {
                                    await tcs.Task;
                                }
                            }

                            var data = _senddata;
                            StreamString ss = new StreamString(pipeServer);
                            var str = JsonConverter.SerializeSendData(data);
                            ss.WriteString(str);
                            lock (_lock)
                            {
                                // Cleared only if SendData has not replaced it meanwhile, so a
                                // newer request stays for the next client.
                                if (_senddata == data)
                                {
                                    _senddata = null;
                                }
                            }

                            _sendRetryCount = 0;
                            _retrydata = null;
                        }

                    }
                }
                catch (OperationCanceledException)
                {
                    _sendRetryCount = 0;
                    _retrydata = null;
                    _senddata = null;
                }
                catch (Exception)
                {
                    // A failed connect or write restarts the send server after ten seconds, at
                    // most ten times in a row; a successful write resets the count.
                    if (RETRY_COUNT <= _sendRetryCount)
                    {
                        return;
                    }
                    _sendRetryCount++;
                    _retrydata = _senddata;
                    ServerRetry();
                }

            });
        }


        /// <summary>
        /// Sleeps on the failed task's thread, then StartServer builds a new token source and a new
        /// send server.
        /// </summary>
        private void ServerRetry()
        {
            System.Threading.Thread.Sleep(RETRY_WAIT);

            StartServer();


        }

        private int Clamp(int value, int min = MIN_CONNECTIONS, int max = MAX_CONNECTIONS)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }
    }
}
