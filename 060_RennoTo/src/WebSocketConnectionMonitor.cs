/*
 * Keeps the shared WebSocket connection in line with current settings on a 20-second cycle. Start
 * loads settings, disconnects if the cached server info has changed, builds a WebSocketComm and
 * fires the timer at once. Each tick stops the timer, connects when control is allowed over an
 * HTTPS address and the socket is closed or never opened, disconnects an open socket otherwise,
 * then rearms. Stopping first and rearming at the end keeps ticks from overlapping.
 */
using RennoTo.Config;
using RennoTo.Loggers;
using System;
using System.Threading;
using System.Net.WebSockets;

namespace RennoTo
{
    /// <summary>
    /// WebSocket通信の接続、切断状況を監視、状態物する。
    /// </summary>
    public class WebSocketConnectionMonitor
    {
        /// <summary>
        /// Milliseconds between checks, used both as the due time and the period.
        /// </summary>
        private const int INTERVAL = 20000;
        private readonly Timer _timer;
        private WebSocketComm _webSocketComm;
        private Settings _settings;
        private ServerInfo _serverInfo;

        private WebSocketConnectionMonitor()
        {
            // Created with no due time, so it does not fire until Start calls Change.
            _timer = new Timer(new TimerCallback(Callback));
        }

        /// <summary>
        /// WebSocket通信の監視状態をします。
        /// </summary>
        public async void Start(IAwsRemoteClientForRm client)
        {
            try
            {
                // _serverInfo still holds the previous data at this point, so the change check
                // compares the old connection target against the cache.
                _settings = SettingsCache.GetData();
                await DisconnectIfServerInfoChaged();

                _serverInfo = ServerInfoCache.GetData();
                _webSocketComm = new WebSocketComm(_serverInfo.ServerAdress, _serverInfo.Port,_serverInfo.UserName,_serverInfo.Password,_serverInfo.LocationId, client);

                // A due time of 0 makes the first check run immediately.
                _timer.Change(0, INTERVAL);
            }
            catch (Exception)
            {
                // Any failure during setup leaves the monitor stopped.
                Stop();
            }
        }

        /// <summary>
        /// WebSocket通信の監視状態を再開します。
        /// </summary>
        private void Restart()
        {
            // Rearms with a full interval, so the next check runs 20000 ms after the current one
            // ends.
            _timer.Change(INTERVAL, INTERVAL);
        }

        /// <summary>
        /// WebSocket通信の監視状態を停止します。
        /// </summary>
        public void Stop()
        {
            // -1 is Timeout.Infinite for both due time and period.
            _timer.Change(-1, -1); //停止する。
        }

        /// <summary>
        /// ソケット通信のチェックを有効にします。
        /// </summary>
        /// <param name="state"></param>
        private async void Callback(object state)
        {
            try
            {
                // Every path below ends in Restart, including the catch block, so the cycle
                // continues after failures.
                Stop();
                var commStatus = ClsWebSocketClient.Instance.CommStatus;

                if (_settings.AllowControl && Utility.IsHttps(_serverInfo.ServerAdress))
                {
                    // Connecting, Open and CloseReceived sockets are left alone.
                    if (commStatus == WebSocketState.Closed ||commStatus== WebSocketState.CloseSent || commStatus == WebSocketState.Aborted || commStatus == WebSocketState.None)
                    {
                        if(commStatus == WebSocketState.CloseSent)
                        {
                            //async Close後で相手からの場合は5秒ほど待機する
                            await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(5));
                        }
                        ControlLogger.Write(DateTime.Now, $"{DateTime.Now} [WebSocket] Connect.{Environment.NewLine}");
                        await _webSocketComm.ConnectWebSocket();
                    }
                    Restart();
                    return;
                }

                // Reached when control is not allowed or the address is not HTTPS; an open socket
                // is then closed.
                if (commStatus == WebSocketState.Open)
                {
                    ControlLogger.Write(DateTime.Now, $"{DateTime.Now} [WebSocket] Disconnect.{Environment.NewLine}");
                    await _webSocketComm.Disconnect();
                }
                Restart();
            }
            catch (Exception e)
            {
                DataUploadLogger.WriteException(e, this.GetType().Name, nameof(Callback));
                EventLogger.Instance.WriteWarningTrace(e.Message);
                Restart();
            }
        }

        /// <summary>
        /// サーバー情報が変更されている場合は接続を切断します。
        /// </summary>
        /// <returns></returns>
        private async System.Threading.Tasks.Task DisconnectIfServerInfoChaged()
        {
            //切断済みの場合は処理しない
            if (_serverInfo == null)
            {
                // Nothing to compare before the first Start has stored server info.
                return;
            }

            if (ClsWebSocketClient.Instance.CommStatus != WebSocketState.Open)
            {
                return;
            }

            // Only an open socket whose server info differs from the cache is disconnected.
            if (!ServerInfoCache.IsChangedServerInfo(_serverInfo))
            {
                return;
            }

            await _webSocketComm.Disconnect();
        }
        /// <summary>
        /// インスタンス生成
        /// </summary>
        public static WebSocketConnectionMonitor Instance = new WebSocketConnectionMonitor();
    }
}
