/*
 * Keeps the MeldaNo Windows service running through one shared instance. StartWorker hooks two
 * handlers, starts the heartbeat receiver and the Monitor, registers the receiver as the
 * Watchdog's heartbeat source, then starts the Watchdog. StopWorker unhooks the handlers and stops
 * both workers. A stopped-service event from the Monitor leads to a plain start, while an abnormal
 * event from the Watchdog leads to a stop followed by a start. Each start or stop waits up to 15
 * minutes through ServiceController, and failures in the handlers are written to the event logger
 * instead of being thrown.
 */
using System;

namespace IxvaNor
{
  public class MeldaNoManager : IDisposable
  {
    /// <summary>サービスとして起動するワーカーのインスタンス</summary>
    public static MeldaNoManager Instance { get; } = new MeldaNoManager();

    private const string SERVICE_NAME = "MeldaNo";

    private Monitor _serviceMonitor = new Monitor();
    private Watchdog _serviceWatchdog = new Watchdog();

    /// <summary>コンストラクタ</summary>
    private MeldaNoManager()
    {
      EventLogger.Instance.WriteInfoTrace("MeldaNoManager is starting.");
    }

    /// <summary>ワーカースタート</summary>
    public void StartWorker()
    {
      // Handlers are attached before either worker starts, so an event raised on the first tick
      // already reaches them.
      AddEventHandler();
      HeartBeatReceiver.Instance.Start();
      _serviceMonitor.Start();
      // Registration follows HeartBeatReceiver.Instance.Start(), so the watchdog is handed a
      // receiver that has already been started.
      _serviceWatchdog.RegisterHeartBeatSource(HeartBeatReceiver.Instance);
      _serviceWatchdog.Start();
    }

    /// <summary>ワーカー終了</summary>
    public void StopWorker()
    {
      try
      {
        if (Instance != null)
        {
          RemoveEventHandler();
          _serviceMonitor.Stop();
          _serviceWatchdog.Stop();
        }
      }
      catch (Exception ex)
      {
        // An exception from unhooking or stopping is logged here rather than passed back to the
        // caller of StopWorker.
        EventLogger.Instance.WriteErrorTrace("Failed to stop monitor service.", ex);
      }
    }

    #region Manege Service

    /// <summary>サービスの起動</summary>
    private void StartService()
    {
      // サービスを操作
      using (var ctrl = new System.ServiceProcess.ServiceController(SERVICE_NAME))
      {
        // WaitForStatus throws System.ServiceProcess.TimeoutException if Running is not reached
        // within the wait, and the calling handler's catch logs it.
        ctrl.Start();
        // 最大15分待つ
        ctrl.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, new TimeSpan(0, 15, 0));
      }
    }

    /// <summary>サービスの終了</summary>
    private void StopService()
    {
      // サービスを操作
      using (var ctrl = new System.ServiceProcess.ServiceController(SERVICE_NAME))
      {
        // Returning early avoids calling Stop on a service that is not running, which
        // ServiceController rejects with an exception.
        if (ctrl.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
          return;
        ctrl.Stop();
        // 最大15分待つ
        ctrl.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(15));
      }
    }

    #endregion

    #region Event Handler

    // サービスの状態を監視して、稼働していなかったら再起動する
    private void ServiceManager_ServiceStopped(object sender, EventArgs e)
    {
      try
      {
        StartService();
      }
      catch (Exception ex)
      {
        EventLogger.Instance.WriteErrorTrace("Can't start MeldaNo.", ex);
      }
    }

    // ハートビートが停止したら再起動する
    private void ServiceManager_AbnormalDetected(object sener, EventArgs e)
    {
      try
      {
        // The service must be Stopped before StartService can start it; if StopService throws or
        // times out, the start is not attempted and the failure is logged.
        StopService();
        StartService();
      }
      catch (Exception ex)
      {
        EventLogger.Instance.WriteErrorTrace("Can't restart MeldaNo.", ex);
      }
    }

    // イベントハンドラの追加
    private void AddEventHandler()
    {
      _serviceMonitor.RmServiceStopped += ServiceManager_ServiceStopped;
      _serviceWatchdog.ServiceAbnormalDetected += ServiceManager_AbnormalDetected;
    }

    // イベントハンドラの削除
    private void RemoveEventHandler()
    {
      _serviceMonitor.RmServiceStopped -= ServiceManager_ServiceStopped;
      _serviceWatchdog.ServiceAbnormalDetected -= ServiceManager_AbnormalDetected;
    }

    #endregion

    #region IDisposable members

    /// <summary>デストラクタ</summary>
    ~MeldaNoManager()
    {
      Dispose();
    }

    /// <summary>IDisposable.Dispose</summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
      EventLogger.Instance.WriteInfoTrace("MeldaNoManager has disposed.");
    }

    /// <summary>Dispose</summary>
    /// <param name="disposing">disposingフラグ</param>
    protected virtual void Dispose(bool disposing)
    {
      // The field is set to null after release, so a repeated Dispose call does not release the
      // Monitor twice.
      if (disposing && _serviceMonitor != null)
      {
        _serviceMonitor.Dispose();
        _serviceMonitor = null;
      }
    }

    #endregion
  }
}
