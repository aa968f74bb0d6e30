/*
 * Abstract base for workers that call Execute periodically on a System.Timers.Timer. Start creates
 * a fresh timer with the stored interval, and Stop or Dispose disables, closes and drops it. Each
 * Elapsed tick calls the derived class's Execute and discards any exception, so a failed run never
 * escapes the tick handler and later ticks still fire.
 */
using System;
using System.Timers;

namespace IxvaNor
{
  public abstract class TimerWorkerBase : IDisposable
  {
    private const int DEFAULT_INTERVAL = 1000;

    private Timer _timer;

    #region Method

    /// <summary>定期処理(派生クラス)</summary>
    protected abstract void Execute();

    /// <summary>コンストラクタ</summary>
    /// <param name="interval">インターバル(ms)</param>
    public TimerWorkerBase(int interval)
    {
      // Zero or negative values fall back to the default; for example, 0 gives 1000 ms, while 500
      // stays 500 ms.
      _interval = 0 < interval ? interval : DEFAULT_INTERVAL;
    }

    /// <summary>デストラクタ</summary>
    ~TimerWorkerBase()
    {
      Dispose();
    }

    /// <summary>Dispose概要</summary>
    public void Dispose()
    {
      StopTimer();
    }

    /// <summary>タイマースタート</summary>
    public void Start()
    {
      StartTimer();
    }

    /// <summary>タイマーストップ</summary>
    public void Stop()
    {
      StopTimer();
    }

    /// <summary>タイマースタート</summary>
    protected void StartTimer()
    {
      _timer = new Timer();
      _timer.Elapsed += _timer_Elapsed;
      _timer.Interval = _interval;
      // Enabling comes last, after the handler and interval are set, so the first tick already
      // uses both.
      _timer.Enabled = true;
    }

    /// <summary>タイマーストップ</summary>
    protected void StopTimer()
    {
      if (_timer != null)
      {
        _timer.Enabled = false;
        _timer.Close();
        _timer.Dispose();
      }
      // Setting the field to null makes repeated Stop or Dispose calls do nothing.
      _timer = null;
    }

    /// <summary>イベントハンドラ概要</summary>
    /// <param name="source">イベントソース</param>
    /// <param name="e">ElapsedEventArgs</param>
    protected virtual void _timer_Elapsed(object source, ElapsedEventArgs e)
    {
      try
      {
        Execute();
      }
      catch
      {
      }
    }

    #endregion

    #region Member

    /// <summary>
    /// StartTimer reads this each time it builds a timer, so a derived class that changes it before
    /// Start affects the next timer.
    /// </summary>
    protected int _interval = DEFAULT_INTERVAL;

    #endregion
  }
}
