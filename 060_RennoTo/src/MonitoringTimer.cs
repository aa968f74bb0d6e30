/*
 * Drives all periodic sending from one System.Threading.Timer that ticks once a minute. Each tick
 * counts minutes toward the keep-alive and data-send intervals from Settings and decides whether a
 * daily initial send is due. It then raises the matching events, which MonitorController wires to
 * the send classes. The _isBusy flag makes a tick that arrives while another is still running only
 * advance the counters.
 */
using RennoTo.Config;
using RennoTo.Exceptions;
using RennoTo.Loggers;
using System;
using System.Threading;

namespace RennoTo
{
  public class MonitoringTimer
  {
    private System.Threading.Timer _timer;

    private int _KeepAliveCounter = 0;
    private int _DataSendCounter = 0;
    /// <summary>
    /// Timer period and first delay in milliseconds, one minute; the interval settings are counted
    /// in these ticks.
    /// </summary>
    private const int MINIMUM_CYCLE = 60000;

    private Settings _settings = SettingsCache.GetData();

    private object _syncObj = new object();
    private bool _isBusy = false;

    /// <summary>
    /// SBインストール後最初の送信かを判定するフラグ
    /// InitialSend = true
    /// 2回目以降の送信 = false
    /// </summary>
    private bool _initialSend = false;

    /// <summary>
    /// Static, so every MonitoringTimer instance shares it, including the one DataSend creates for
    /// diffing; it is set to true on each tick that passes the destination check.
    /// </summary>
    private static bool _sendRequestFlag = false;

    public event EventHandler InitialSend;
    public event EventHandler KeepAlive;
    public event EventHandler DataSend;
    public event EventHandler LogDataSend;
    public event EventHandler CukStatusResultSend;
    public event EventHandler ProgramDataSend;

    private ServerInfo _serverInfo = null;

    /// <summary>
    /// Static, so the last initial send time survives when MonitorController replaces the timer;
    /// its default value makes the first check see more than a day elapsed.
    /// </summary>
    private static DateTime _latestInitialSend = new DateTime();

    public Settings Settings
    {
      get { return _settings; }
    }

    public bool SendRequest
    {
      get
      {
        return _sendRequestFlag;
      }

      set
      {
        _sendRequestFlag = value;
      }
    }

    public MonitoringTimer()
    {
      _timer = new System.Threading.Timer(new TimerCallback(Callback));
    }

    public void Start(bool initialSend, ServerInfo serverInfo)
    {
      try
      {
        this._KeepAliveCounter = 0;
        this._DataSendCounter = 0;
        this._initialSend = initialSend;
        _settings = SettingsCache.GetData();
        this._serverInfo = serverInfo;
        // A due time of 0 fires the first tick immediately; otherwise the first tick comes after
        // one full cycle.
        _timer.Change(initialSend ? 0 : MINIMUM_CYCLE, MINIMUM_CYCLE);
      }
      catch (InvalidRmConfigDataExecption)
      {
        Stop();
      }
    }

    public void Stop()
    {
      _timer.Change(-1, -1);
    }

    private void Callback(object state)
    {
      // MC経由の場合は、送信起動とならないように。
      if (this._serverInfo.DestinationType == "2")
        return;

      bool isKeepAlive = false;
      bool isDataSend = false;
      _sendRequestFlag = true;

      this._KeepAliveCounter++;
      this._DataSendCounter++;
      if (_isBusy)
      {
        return;
      }

      _isBusy = true;

      // Example: with KeepAliveInterval 5, the counter reaches 5 on the fifth tick and a
      // keep-alive is due, after which the counter is reset to 0.
      if (_KeepAliveCounter % Settings.KeepAliveInterval == 0)
      {
        isKeepAlive = true;
      }
      if (_DataSendCounter % Settings.IntervalOfGettingStatus == 0)
      {
        isDataSend = true;
      }

      // Hour of day from which the daily initial send may run; 11 is used when InitialSendTime is
      // outside 0 to 23.
      int number = 11;

      if (_settings.InitialSendTime >= 0 &&
                 _settings.InitialSendTime <= 23)
      {
        number = _settings.InitialSendTime;
      }

      // Example: with number 11 and the last initial send yesterday at 11:05, a tick at 10:00
      // today sees a new day but waits; the first tick at or after 11:00 sets _initialSend.
      if (_initialSend == false)    // InitialSendフラグがfalseのとき
      {
        // 前回の送信から時間が空いている場合は送信
        if ((DateTime.Now - _latestInitialSend).TotalDays > 1)
        {
          if (DateTime.Now.Hour >= number)
          {
            _initialSend = true;
          }
        }
        else if (_latestInitialSend.Day != DateTime.Now.Day)
        {
          if (DateTime.Now.Hour >= number)
          {
            _initialSend = true;
          }
        }
      }

      // 毎日の定時配信送信要求
      if (DailySendProcedure.IsPlanSendTime(DateTime.Now))
      {
        DataUploadLogger.Write("[Periodic Transmission] GatewayDataSend Start.");
        GatewayDataSend.Instance.RequestSend(GatewayDataSendProcFactory.CreateDailySendProcedure());
      }

      try
      {
        if (_initialSend)
        {
          DataUploadLogger.Write("[Periodic Transmission] InitialSend Start.");
          this.InitialSend?.Invoke(this, EventArgs.Empty);
          // An initial send takes the place of this tick's keep-alive and data send, and both
          // counters start again from zero.
          this._initialSend = false;
          this._DataSendCounter = 0;
          this._KeepAliveCounter = 0;
          _latestInitialSend = DateTime.Now;
        }
        else
        {
          if (isKeepAlive)
          {
            DataUploadLogger.Write("[Periodic Transmission] KeepAlive Start.");
            this.KeepAlive?.Invoke(this, EventArgs.Empty);
            this._KeepAliveCounter = 0;
          }

          // 同時にSend試みられる可能性よけのため待つ。
          Thread.Sleep(10000);

          if (isDataSend)
          {
            DataUploadLogger.Write("[Periodic Transmission] DataSend Start.");
            this.DataSend?.Invoke(this, EventArgs.Empty);

            DataUploadLogger.Write("[Periodic Transmission] LogDataSend Start.");
            this.LogDataSend?.Invoke(this, EventArgs.Empty);

            this._DataSendCounter = 0;
          }

          if (!isDataSend)
          {
            // CUC status polling runs only on ticks without a full data send.
            CukStatusResultSend?.Invoke(this, EventArgs.Empty);
          }

          // AWS経由の場合のみ送信する
          if (this._serverInfo.DestinationType == "0")
          {
            ProgramDataSend?.Invoke(this, EventArgs.Empty);
          }
        }
      }
      catch (Exception)
      {
        // Any exception from a handler restarts both counting intervals from zero.
        _DataSendCounter = 0;
        _KeepAliveCounter = 0;
      }
      finally
      {
        _isBusy = false;
      }
    }
  }
}
