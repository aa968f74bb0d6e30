/*
 * Owns the single DataSender and the MonitoringTimer and connects them to the send classes.
 * StartMonitoring loads server and communication settings, restores the log-send state and starts
 * the timer so the first tick performs an initial send. StopMonitoring reverses these steps and
 * then saves the log-send state. While a timer exists, database-change and push-notification
 * events also trigger a data send and a log send on a pool thread. ReStartMonitoring rebuilds
 * everything when the server information changed, and otherwise only restarts the timer when the
 * send interval changed.
 */
using PJAWRmAppCommunicator;
using RennoTo.Config;
using RennoTo.Data;
using RennoTo.Data.PJAWDatabase;
using System;
using System.Threading.Tasks;

namespace RennoTo
{
  /// <summary>
  /// Carries the log data and the outcome for DataSender's LogDataSendCompleted event.
  /// </summary>
  public class LogDataSendCompletedEventArgs : EventArgs
  {
    public AllDataForLogSend Data { get; set; }
    public bool Result { get; set; }
  }

  public sealed class MonitorController
  {
    // 変数をstaticにすると、staticコンストラクタを記述しないと落ちる問題点があるので、変数はstaticにしない。
    // TimerやDataの送信は1つしか相手にしなくてよいので、Singletonパターンを用いる。
    public static MonitorController Instance = new MonitorController();

    private MonitoringTimer _monitorTimer;
    private DataSender _dataSender;

    private ServerInfo _serverInfo;
    private CommSettings _commSettings;
    private IAwsRemoteClientForRm _clientForRm;

    private MonitorController()
    {
      _dataSender = new DataSender();

      // Subscribed once, in the constructor, so every completed log send reaches LogDataSend
      // together with the shared sender.
      _dataSender.LogDataSendCompleted += (s, e) => LogDataSend.Instance._sender_LogDataSendCompleted(e, this._dataSender);
    }
    ~MonitorController()
    {
      _dataSender.LogDataSendCompleted -= (s, e) => LogDataSend.Instance._sender_LogDataSendCompleted(e, this._dataSender);
    }

    public void StartMonitoring(IAwsRemoteClientForRm clientForRm)
    {
      _clientForRm = clientForRm;

      _serverInfo = ServerInfoCache.GetData();
      _commSettings = CommSettingCache.GetData();

      // Runs before the sender and timer start, so it comes before any timer-driven send can reach
      // LogDataSend.
      LogDataSend.Instance.readLastSendFile();

      _dataSender.Start(_serverInfo, _commSettings);

      this.startMonitoringTimer(true);
    }

    public void StopMonitoring()
    {
      this.stopMonitoringTimer();

      _dataSender.Stop();

      // Written only after the timer and sender have been stopped.
      LogDataSend.Instance.writeLastSendFile();
    }

    public void ReStartMonitoring(IAwsRemoteClientForRm clientForRm)
    {
      _clientForRm = clientForRm;

      // GWのサーバー情報が変わったら、GWのサーバー情報をキャッシュへ保存し、InitialSendから始める。
      if (_serverInfo == null || _monitorTimer == null || ServerInfoCache.IsChangedServerInfo(_serverInfo))
      {
        this.stopMonitoringTimer();

        _dataSender.Stop();

        _serverInfo = ServerInfoCache.GetData();
        _commSettings = CommSettingCache.GetData();

        _dataSender.Start(_serverInfo, _commSettings);

        // Restarts with initialSend true, so the timer fires at once and that first tick performs
        // an initial send.
        this.startMonitoringTimer(true);
      }
      else
      {
        // GWの送信間隔が変わったら見直す。
        if (SettingsCache.IsChangedInterval(_monitorTimer.Settings))
        {
          // Without the initialSend argument, the new timer waits a full cycle before its first
          // tick and does not force an initial send.
          this.startMonitoringTimer();
        }
      }
    }

    private void startMonitoringTimer(bool initialSend = false)
    {
      // Any previous timer is stopped and released first, so the event subscriptions below are
      // added only once per timer.
      stopMonitoringTimer();

      if (_monitorTimer != null)
      {
        return;
      }

      // DBが変更された時に送る
      AppCommDBReciever.Instance.OnRecieveDbSetComp += OnDbSetComp;

      // PUSH通知を受信した時に送る
      AppCommPushNotificationReceiver.Instance.PushNotificationReceived += OnPushNotificationReceived;

      _monitorTimer = new MonitoringTimer();
      // Each timer event calls a send singleton with the current sender and client.
      _monitorTimer.InitialSend += (s, e) => InitialSend.Instance.Send(_dataSender, _clientForRm);
      _monitorTimer.KeepAlive += (s, e) => KeepAlive.Instance.Send(_dataSender);
      _monitorTimer.DataSend += (s, e) => DataSend.Instance.Send(_dataSender, _clientForRm);
      _monitorTimer.LogDataSend += (s, e) => LogDataSend.Instance.Send(_dataSender);
      _monitorTimer.CukStatusResultSend += (s, e) => CukStatusResultSend.Instance.Send(_dataSender, _clientForRm);
      _monitorTimer.ProgramDataSend += (s, e) => GatewayDataSend.Instance.Send(_dataSender);
      _monitorTimer.Start(initialSend, _serverInfo);
    }

    private void stopMonitoringTimer()
    {
      if (_monitorTimer == null)
      {
        return;
      }

      AppCommDBReciever.Instance.OnRecieveDbSetComp -= OnDbSetComp;
      AppCommPushNotificationReceiver.Instance.PushNotificationReceived -= OnPushNotificationReceived;

      _monitorTimer.Stop();
      _monitorTimer.InitialSend -= (s, e) => InitialSend.Instance.Send(_dataSender, _clientForRm);
      _monitorTimer.KeepAlive -= (s, e) => KeepAlive.Instance.Send(_dataSender);
      _monitorTimer.DataSend -= (s, e) => DataSend.Instance.Send(_dataSender, _clientForRm);
      _monitorTimer.LogDataSend -= (s, e) => LogDataSend.Instance.Send(_dataSender);
      _monitorTimer.CukStatusResultSend -= (s, e) => CukStatusResultSend.Instance.Send(_dataSender, _clientForRm);
      _monitorTimer.ProgramDataSend -= (s, e) => GatewayDataSend.Instance.Send(_dataSender);
      _monitorTimer = null;
    }
    private void OnDbSetComp()
    {
      // Runs on the thread pool so the database event returns at once; inside the task, the data
      // send completes before the log send starts.
      Task.Run(
        () =>
        {
          DataSend.Instance.Send(_dataSender, _clientForRm);
          LogDataSend.Instance.Send(_dataSender);
        }
      );
    }

    private void OnPushNotificationReceived(object sender, EventArgs e)
    {
      Task.Run(
        () =>
        {
          DataSend.Instance.Send(_dataSender, _clientForRm);
          LogDataSend.Instance.Send(_dataSender);
        });
    }
  }
}
