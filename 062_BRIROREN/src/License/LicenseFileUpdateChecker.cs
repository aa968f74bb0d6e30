/*
 * Polls a fixed set of files on a thread-pool timer and raises FileUpdated when any file's last
 * write time has moved forward since the previous check. The constructor records a starting time
 * per file, Start begins the periodic checks, and Stop or Dispose ends them. Each tick runs
 * checkFunction under a busy flag so that checks never overlap.
 */
using System;
using System.IO;
using System.Threading;

namespace BRIROREN.License
{
    /// <summary>指定された時間ごとに指定されたファイルの更新日時を確認し、更新されているかをチェックするチェッカー</summary>
    internal class LicenseFileUpdateChecker : IDisposable
    {
        private Timer _timer;

        /// <summary>
        /// Set while a check runs, so a tick arriving meanwhile returns at once instead of starting
        /// a second check.
        /// </summary>
        private bool _isBusy;

        private int _interval;

        protected FileInfo[] _files;

        private DateTime[] _lastWriteTimes;

        /// <summary>指定されたファイルが更新された時に発生するイベント</summary>
        public event EventHandler FileUpdated;

        /// <summary>初期化</summary>
        /// <param name="files">監視するファイル</param>
        /// <param name="interval">確認間隔 (ミリ秒)</param>
        public LicenseFileUpdateChecker(string[] files, int interval)
        {
            _interval = interval;
            _files = new FileInfo[files.Length];
            _lastWriteTimes = new DateTime[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                _files[i] = new FileInfo(files[i]);
                // A missing file gets DateTime.MinValue, so if it is created later, its real write
                // time is newer and counts as an update.
                _lastWriteTimes[i] = _files[i].Exists ? _files[i].LastWriteTime : DateTime.MinValue;
            }
        }

        // IDisposable.Dispose
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Stop();
            }
        }

        /// <summary>リソースの解放</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>監視を開始する</summary>
        public void Start()
        {
            if (_timer == null)
            {
                // The first tick comes one interval after Start, then one every interval; calling
                // Start again while running does nothing.
                _timer = new Timer(timerCallback, null, _interval, _interval);
            }
        }

        /// <summary>監視を終了する</summary>
        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>タイマーのコールバック処理</summary>
        private void timerCallback(object state)
        {
            lock (this)
            {
                if (_isBusy)
                {
                    return;
                }
                _isBusy = true;
            }

            // Any exception, including one thrown by a FileUpdated handler, is swallowed so that
            // the busy flag is cleared and later ticks still run.
            try
            {
                checkFunction();
            }
            catch (Exception)
            {
            }
            finally
            {
                lock (this)
                {
                    _isBusy = false;
                }
            }
        }

        /// <summary>監視処理</summary>
        private void checkFunction()
        {
            bool ret = false;
            for (int i = 0; i < _files.Length; i++)
            {
                // FileInfo caches Exists and LastWriteTime, so Refresh is needed to see the file's
                // current state.
                _files[i].Refresh();
                if (_files[i].Exists)
                {
                    //前回の確認時との最終更新時刻を比較し、更新があったかを判定
                    if (_lastWriteTimes[i] < _files[i].LastWriteTime)
                    {
                        ret = true;
                    }
                    // The time is stored even when it is older, so a time set back is not reported
                    // but becomes the base for the next comparison.
                    _lastWriteTimes[i] = _files[i].LastWriteTime;
                }
                else
                {
                    _lastWriteTimes[i] = DateTime.MinValue;
                }
            }

            //ファイルが更新されていたら、通知
            if (ret)
            {
                // Raised once per tick however many files changed, on the timer's thread-pool
                // thread.
                FileUpdated?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
