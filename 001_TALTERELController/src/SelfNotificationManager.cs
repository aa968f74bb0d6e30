/*
 * Receives notifications that projectors send on their own over UDP and republishes them as two
 * events of this single instance. Start builds a SelfNotifyCommandListener, wires its two events
 * and binds it to the configured port only when self notification is enabled. Stop unbinds and
 * unwires it, and UpdateUdpSetting reapplies changed enable or port settings on a background
 * thread, adjusting the firewall rule named by FIREWALL_EWS_UDP. Start and UpdateUdpSetting do
 * nothing in network camera mode. FP SOS commands are mapped to message IDs and raised as
 * NotificationReceived, and push commands are raised as PushNotificationReceived with a copy of
 * their command list.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Privatra.Comm.Projector.SelfNotify;
using TALTEREL.ProjectorInformation;
using Privatra.Comm.Projector.PushNotityComm;

namespace TALTEREL.Controller
{
    /// <summary>
    /// ランプ交換スケジュールの他に投写機が自律的に通知してくる情報を受信するクラスです。
    /// </summary>
    public class SelfNotificationManager
    {
        /// <summary>
        /// 保守UDPポートのFirewall例外登録用の名称
        /// </summary>
        public const string FIREWALL_EWS_UDP = "EWS UDP Port";


        /// <summary>
        /// 自発通知コマンドの受信リスナーです。
        /// </summary>
        private Privatra.Comm.Projector.SelfNotify.SelfNotifyCommandListener _listener;

        /// <summary>
        /// ロック用のオブジェクトです。
        /// </summary>
        private object _lockObj;

        /// <summary>
        /// 自発通知を受信したときに発生します。
        /// </summary>
        public event NotificationReceivedEventHandler NotificationReceived;

        /// <summary>
        /// プッシュ通知を受信したときに発生します。
        /// </summary>
        public event EventHandler<PushNotificationReceivedEventArgs> PushNotificationReceived;

        /// <summary>
        /// 自発通知を受信したときに発生される NotificationReceived イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント引数のデータを格納している SelfNotificationReceivedEventArgs</param>
        protected void OnNotificationReceived(SelfNotificationReceivedEventArgs e)
        {
            if (NotificationReceived != null)
            {
                NotificationReceived(this, e);
            }
        }

        /// <summary>
        /// PushNotificationRecivedイベント
        /// </summary>
        /// <param name="e"></param>
        protected void OnPushNotificationReceived(PushNotificationReceivedEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the null test and the call cannot leave a null delegate to invoke.
            EventHandler<PushNotificationReceivedEventArgs> handle = this.PushNotificationReceived;
            if(handle != null)
            {
                handle(this, e);
            }
        }

        /// <summary>
        /// このクラスの唯一のインスタンスです。
        /// </summary>
        private static SelfNotificationManager _instance = new SelfNotificationManager();

        /// <summary>
        /// このクラスの唯一のインスタンスを取得します。
        /// </summary>
        public static SelfNotificationManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        private SelfNotificationManager()
        {
            // No listener exists until Start runs; creating, restarting and removing it later all
            // happen under _lockObj.
            _listener = null;
            _lockObj = new object();
        }

        /// <summary>
        /// サーバーの待機を開始します。
        /// </summary>
        public void Start()
        {
            if (ApplicationMode.NetworkCamera == ApplicationInfo.Mode)
            {
                // ネットワークカメラモードでは自発通知不要
                return;
            }

            // Calling Start again replaces the listener: the old one is stopped and unwired first,
            // so its events are no longer forwarded.
            if (_listener != null)
            {
                // 待機中の場合 停止する
                Stop();
            }

            try
            {
                lock (_lockObj)
                {
                    // The listener is created and wired even when self notification is disabled,
                    // so a later UpdateUdpSetting finds a listener and can bind it once the
                    // setting is turned on.
                    _listener = new Privatra.Comm.Projector.SelfNotify.SelfNotifyCommandListener();
                    _listener.SelfNotifyCommandReceived += new SelfNotifyCommandListener.SelfNotifyCommandReceivedEventHandler(udpListener_SelfNotifyCommandReceived);
                    _listener.PushNotifyCommandReceived += _listener_PushNotifyCommandReceived;

                    if (ConfigManager.Instance.AdvanceWarningConfig.General.SelfNotificationEnabled)
                    {
                        // 自発通知が有効な場合 ポートにバインドして受信を開始する
                        _listener.Start((int)ConfigManager.Instance.AdvanceWarningConfig.General.SelfNotificationPortNumber);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // Any failure while creating, wiring or binding is logged, and Stop discards the
                // partly set up listener, leaving _listener null, so UpdateUdpSetting does nothing
                // until Start succeeds.
                Stop();
            }
        }

        /// <summary>
        /// サーバーの待機を終了します。
        /// </summary>
        public void Stop()
        {
            lock (_lockObj)
            {
                if (_listener != null)
                {
                    _listener.Stop();
                    // Removing with a new delegate instance works because delegates compare equal
                    // when they wrap the same method on the same target.
                    _listener.SelfNotifyCommandReceived -= new SelfNotifyCommandListener.SelfNotifyCommandReceivedEventHandler(udpListener_SelfNotifyCommandReceived);
                    _listener.PushNotifyCommandReceived -= _listener_PushNotifyCommandReceived;
                }
                // Cleared even when already null, so Stop can be called repeatedly.
                _listener = null;
            }
        }

        /// <summary>
        /// 共有設定で自発通知の情報を更新します。
        /// </summary>
        public void UpdateUdpSetting()
        {
            if (ApplicationMode.NetworkCamera == ApplicationInfo.Mode)
            {
                // ネットワークカメラモードでは自発通知不要
                return;
            }

            // Runs on a background thread, so the caller does not wait for the listener restart or
            // the firewall changes, and the thread does not keep the process alive at exit.
            Thread socketUpdateThread = new Thread(updateUdpSetting);
            socketUpdateThread.IsBackground = true;
            socketUpdateThread.Start();
        }

        /// <summary>
        /// 共有設定で自発通知の情報を更新します。
        /// </summary>
        private void updateUdpSetting()
        {
            try
            {
                // Settings are read before taking the lock, and these values are the ones applied
                // even if the configuration changes again meanwhile.
                bool newEnabled = ConfigManager.Instance.AdvanceWarningConfig.General.SelfNotificationEnabled;
                int newPortNum = (int)ConfigManager.Instance.AdvanceWarningConfig.General.SelfNotificationPortNumber;

                lock (_lockObj)
                {
                    // Without a listener, because Start has not run, failed or was undone by Stop,
                    // there is nothing to update and the firewall rule is left as is.
                    if (_listener == null)
                    {
                        return;
                    }

                    // The old port is captured before stopping, so the rule is deleted only when
                    // it no longer fits. For example, enabled with port 5000 changed to 5001
                    // deletes the rule and adds one for 5001; enabled with the port unchanged
                    // keeps the rule and adds it again; disabled deletes it.
                    int currentPortNum = _listener.UdpPort;
                    // The listener is stopped in every case, even when nothing changed, and is
                    // restarted below only if enabled; when disabled it stays stopped but still
                    // wired.
                    _listener.Stop();

                    if(!newEnabled || currentPortNum != newPortNum)
                    {
                        // 待機状態にあった現在の受信が途切れるのであれば 
                        // もしくは設定したポートと異なるのであれば
                        // Firewallの登録内容を削除しておく
                        FirewallSetter.DeleteFirewall(FIREWALL_EWS_UDP);
                    }

                    if (newEnabled == true)
                    {
                        // Firewallの登録
                        FirewallSetter.AddFirewall(FIREWALL_EWS_UDP, newPortNum, "UDP");

                        // 自発通知が有効な場合 ポートにバインドして受信を開始する
                        _listener.Start(newPortNum);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }
        }

        /// <summary>
        /// 自発通知情報を受信したときに実行される処理です。
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントデータを格納しているSelfNotifyCommandReceivedEventArgs</param>
        private void udpListener_SelfNotifyCommandReceived(object sender, Privatra.Comm.Projector.SelfNotify.SelfNotifyCommandReceivedEventArgs e)
        {
            SelfNotificationReceivedEventArgs args = null;
            
            // Only FP SOS commands are handled; any other command type is ignored without raising
            // an event.
            if (e.Command is FPSosCommand)
            {
                string detailMsgId;
                string procMsgId;
                // Looks up the detail and procedure message IDs for the error number the projector
                // sent.
                bool b = ErrorStatus.GetSosMessageId(((FPSosCommand)e.Command).ErrorNo, true, out detailMsgId, out procMsgId);

                if (b == true)
                {
                    args = new SelfNotificationReceivedEventArgs(e.IPAddress, e.Time, ErrorType.DetailCode_FPError, detailMsgId, procMsgId);
                }

                // The event is raised even when the lookup fails, and then its argument is null,
                // so handlers must accept a null e.
                OnNotificationReceived(args);
            }
        }
        /// <summary>
        /// PushNotificationの受信処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _listener_PushNotifyCommandReceived(object sender, PushNotifyCommandReceivedEventArgs e)
        {
            // The event args constructor copies the command list, so handlers get their own list.
            PushNotificationReceivedEventArgs args = new PushNotificationReceivedEventArgs(e.CommandInfos);
            OnPushNotificationReceived(args);
        }

        /// <summary>
        /// 自発通知を受信したときに発生されるイベントデリゲートです。
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">データが格納されているデータ構造</param>
        public delegate void NotificationReceivedEventHandler(object sender, SelfNotificationReceivedEventArgs e);

    }

    /// <summary>
    /// 受信した通知情報の格納する構造です。
    /// </summary>
    public class SelfNotificationReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// IPアドレスを取得します。
        /// </summary>
        private string _ipAddr;

        /// <summary>
        /// イベントが発生する時間を取得します。
        /// </summary>
        private DateTime _time;

        /// <summary>
        /// エラー種別を取得します。
        /// </summary>
        private ErrorType _type;

        /// <summary>
        /// MsgIDを取得します。
        /// </summary>
        private string _detailMessageId;

        /// <summary>
        /// MsgIDを取得します。
        /// </summary>
        private List<string> _procMessageId;

        /// <summary>
        /// IPアドレスを取得します。
        /// </summary>
        public string IPAddress
        {
            get
            {
                return _ipAddr;
            }
        }

        /// <summary>
        /// イベントが発生する時間を取得します。
        /// </summary>
        public DateTime Time
        {
            get
            {
                return _time;
            }
        }

        /// <summary>
        /// エラー種別を取得します。
        /// </summary>
        public ErrorType Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// MsgIDを取得します。
        /// </summary>
        public string DetailMessageId
        {
            get
            {
                return _detailMessageId;
            }
        }
        /// <summary>
        /// MsgIDを取得します。
        /// </summary>
        public List<string> ProcedureMessageId
        {
            get
            {
                return _procMessageId;
            }
        }

        /// <summary>
        /// Keeps the given list without copying it, so the caller and the handlers share the same
        /// list.
        /// </summary>
        public SelfNotificationReceivedEventArgs(string ipAddr, DateTime time, ErrorType type, string detailMessageId, List<string> procMessageId)
        {
            _ipAddr = ipAddr;
            _time = time;
            _type = type;
            _detailMessageId = detailMessageId;
            _procMessageId = procMessageId;
        }

        /// <summary>
        /// Wraps a single procedure message ID in a one-element list, so ProcedureMessageId has the
        /// same shape with either constructor; a null ID still gives a list holding one null entry.
        /// </summary>
        public SelfNotificationReceivedEventArgs(string ipAddr, DateTime time, ErrorType type, string detailMessageId, string procMessageId)
        {
            _ipAddr = ipAddr;
            _time = time;
            _type = type;
            _detailMessageId = detailMessageId;
            _procMessageId = new List<string>();
            _procMessageId.Add(procMessageId);
        }
    }

    /// <summary>
    /// PushNotificationを受信したときの引数のデータを格納する構造です。
    /// </summary>
    public class PushNotificationReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// 受信したコマンド情報
        /// </summary>
        public List<PushNotifyCommandInfo> CommandInfos;

        public PushNotificationReceivedEventArgs(List<PushNotifyCommandInfo> infos)
        {
            // Copies the list so later changes to the listener's list do not reach handlers; a
            // null list throws ArgumentNullException.
            CommandInfos = new List<PushNotifyCommandInfo>(infos);
        }
    }
}
