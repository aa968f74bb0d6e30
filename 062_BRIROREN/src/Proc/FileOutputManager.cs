/*
 * Runs one file output through FileOutputer and blocks the caller until it ends, either in a modal
 * progress form or in Utility.SleepWithDoEvents. Execute starts the output, arms a ten-minute
 * fail-safe timer and waits. The completion handler or the timer callback stores a result and
 * calls exit, which runs once: it sets _isExit, disposes the timer and the outputer, and closes
 * the form. _isExit and _exitLock are shared between the caller's thread, the timer callback and
 * the thread raising the completion event. The result starts as Failed and is returned after the
 * wait.
 */
using System;
using System.ComponentModel;
using Privatra.Windows.Forms;
using BRIROREN.Common;
using BRIROREN.Data;
using System.Windows.Forms;
using System.Threading;

namespace BRIROREN.Proc
{
    /// <summary>ファイルを一括出力するクラスです</summary>
    public class FileOutputManager : IDisposable
    {
        /// <summary>ファイルの一括出力結果クラスです</summary>
        public class FileOutputResultInfo
        {
            /// <summary>出力結果を表す列挙子です</summary>
            public enum Results
            {
                /// <summary>成功</summary>
                Success,
                /// <summary>失敗</summary>
                Failed,
                /// <summary>中止</summary>
                Abort,
                /// <summary>中断</summary>
                TimeOut,
            }

            /// <summary>結果ステータスを格納するプロパティです</summary>
            private Results _result;
            /// <summary>Exceptionを格納するプロパティです</summary>
            private Exception _ex;

            /// <summary>出力の結果を返すプロパティです</summary>
            public Results Result
            {
                get { return _result; }
            }

            /// <summary>Exceptionを返すプロパティです</summary>
            public Exception Ex
            {
                get { return _ex; }
            }

            /// <summary>コンストラクタです</summary>
            /// <param name="result">出力結果</param>
            public FileOutputResultInfo(Results result)
            {
                _result = result;
                _ex = null;
            }
            
            /// <summary>コンストラクタです</summary>
            /// <param name="result">出力結果</param>
            /// <param name="ex">Exception</param>
            public FileOutputResultInfo(Results result, Exception ex)
            {
                _result = result;
                _ex = ex;
            }
        }

        /// <summary>プロセスの出力を制御するクラスです</summary>
        private FileOutputer _fileOutputer;
        /// <summary>プログレスバーを表示するフォームのハンドラです</summary>
        private SimpleProgressForm _progressForm;
        /// <summary>出力結果情報を格納するプロパティです</summary>
        private FileOutputResultInfo _resultInfo;

        /// <summary>強制終了用タイマーです</summary>
        private System.Threading.Timer _failSafeTimer;

        /// <summary>強制終了タイムアウト時間:10分</summary>
        private const int FAILSAFE_THREAD_TIMEOUT = 600 * 1000;  // 10min

        /// <summary>プログレスバーを閉じたかどうか</summary>
        private bool _isExit;

        /// <summary>終了処理とタイマー起動を排他するためのロックです</summary>
        private readonly object _exitLock = new object();

        /// <summary>コンストラクタです</summary>
        public FileOutputManager()
        {
            _fileOutputer = new FileOutputer();
            _fileOutputer.FileOutputCompleted += _fileOutputer_FileOutputCompleted;
            _fileOutputer.ProgressChanged += _fileOutputer_ProgressChanged;
            // Failed is the default, so a run that never reports back still yields a failure.
            _resultInfo = new FileOutputResultInfo(FileOutputResultInfo.Results.Failed);

            // The timer is created disarmed with an infinite due time; Execute arms it only after
            // the output starts.
            _failSafeTimer = new System.Threading.Timer(abort, null, Timeout.Infinite, Timeout.Infinite);
            _isExit = false;
        }

        /// <summary>ファイルの出力を実行します</summary>
        /// <param name="outputFileInfo">出力に必要なデータが格納されたクラスのハンドラ</param>
        /// <param name="progressForm">プログレスを表示するフォームのハンドラ</param>
        /// <returns>出力結果情報</returns>
        public FileOutputResultInfo Execute(OutputFileInfo outputFileInfo, SimpleProgressForm progressForm)
        {
            _progressForm = progressForm;
            // Reset on every call so a previous run's result is not returned.
            _resultInfo = new FileOutputResultInfo(FileOutputResultInfo.Results.Failed);

            // If the output does not start, there is no wait and the result stays Failed.
            bool isProcessRan = _fileOutputer.Execute(outputFileInfo);
            if (isProcessRan && !_isExit)
            {
                // The timer is armed under the same lock that exit disposes it under, and _isExit
                // is rechecked so Change never runs on a disposed timer, which would throw.
                lock (_exitLock)
                {
                    if (!_isExit)
                        _failSafeTimer.Change(FAILSAFE_THREAD_TIMEOUT, Timeout.Infinite);
                }

                if (_progressForm == null)
                {
                    // Without a form, the wait goes to Utility.SleepWithDoEvents with the
                    // fail-safe time and a reference to _isExit, which exit sets.
                    Utility.SleepWithDoEvents(FAILSAFE_THREAD_TIMEOUT, ref _isExit);
                }
                else
                {
                    // Blocks modally until exit closes the form from the completion handler or the
                    // timer, or until the Shown handler closes it when exit already ran.
                    _progressForm.Shown += _progressForm_Shown;
                    _progressForm.ShowDialog();
                    _progressForm.Shown -= _progressForm_Shown;
                }
            }

            return _resultInfo;
        }

        /// <summary>ファイルの出力を実行します</summary>
        /// <param name="outputFileInfo">出力に必要なデータが格納されたクラスのハンドラ</param>
        /// <returns>出力結果情報</returns>
        public FileOutputResultInfo Execute(OutputFileInfo outputFileInfo)
        {
            return Execute(outputFileInfo, null);
        }

        /// <summary>プログレスフォームが表示された時に、終了済みであれば閉じます</summary>
        private void _progressForm_Shown(object sender, EventArgs e)
        {
            // Covers the case where exit ran before the form's handle existed and so could not
            // close it.
            if (_isExit)
                _progressForm.Close();
        }

        /// <summary>出力を中止します</summary>
        public void Cancel()
        {
            _fileOutputer.Cancel();
        }

        /// <summary>出力を強制停止し、プログレスフォームを閉じます</summary>
        /// <remarks>処理が完了していない状態のままプログレスフォームを閉じます</remarks>
        /// <param name="obj">強制終了タイマー起動時のコールバック用パラメータ</param>
        public void abort(object obj)
        {
            // This is the timer callback. The result is set to TimeOut before exit, so a run still
            // going after ten minutes reports TimeOut.
            _resultInfo = new FileOutputResultInfo(FileOutputResultInfo.Results.TimeOut);
            exit();
        }

        /// <summary>プロセスを終了します</summary>
        private void exit()
        {
            lock (_exitLock)
            {
                // Guards against a second run, since both the completion handler and the timer can
                // reach here.
                if (_isExit)
                    return;

                _isExit = true;

                // Disposing inside the lock pairs with the rechecked arming in Execute.
                _failSafeTimer.Dispose();
            }
            _fileOutputer.Dispose();

            if (_progressForm != null)
            {
                // From a non-UI thread the form is closed through Invoke, which waits for the UI
                // thread to run the close.
                if (_progressForm.InvokeRequired)
                {
                    _progressForm.Invoke(
                        (MethodInvoker)delegate()
                        {
                            _progressForm.Close();
                        }
                    );
                    return;
                }

                // A form whose handle is not yet created is left open here; its Shown handler
                // closes it instead.
                if (_progressForm.IsHandleCreated)
                    _progressForm.Close();
            }
        }

        /// <summary>ファイル出力の進行状況が変化した時に呼ばれるイベントハンドラです</summary>
        /// <param name="sender">イベントの発行元</param>
        /// <param name="e">イベント引数</param>
        private void _fileOutputer_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (_progressForm == null)
                return;

            // The percentage is reported against a maximum of 100.
            _progressForm.SetProgress(100, e.ProgressPercentage);
        }

        /// <summary>ファイル出力が終了した時に呼ばれるイベントハンドラです</summary>
        /// <param name="sender">イベントの発行元</param>
        /// <param name="e">イベント引数</param>
        private void _fileOutputer_FileOutputCompleted(object sender, FileOutputCompletedEventArgs e)
        {
            // Waits half a second before storing the result and closing the form.
            Thread.Sleep(500);

            // Error and any unlisted value both map to Failed, and the event's exception is passed
            // along for every result.
            FileOutputResultInfo.Results result = FileOutputResultInfo.Results.Failed;

            switch (e.Result)
            {
                case FileOutputCompletedEventArgs.Results.Complete:
                    result = FileOutputResultInfo.Results.Success;
                    break;
                case FileOutputCompletedEventArgs.Results.Error:
                    result = FileOutputResultInfo.Results.Failed;
                    break;
                case FileOutputCompletedEventArgs.Results.Abort:
                    result = FileOutputResultInfo.Results.Abort;
                    break;
                default:
                    result = FileOutputResultInfo.Results.Failed;
                    break;
            }

            _resultInfo = new FileOutputResultInfo(result, e.Ex);

            exit();
        }        

        #region IDisposable メンバ

        /// <summary>リソースを破棄します</summary>
        public void Dispose()
        {
            // Exceptions from unsubscribing or disposing are swallowed, and the field is nulled in
            // finally, so a repeated Dispose does nothing.
            try
            {
                if (_fileOutputer != null)
                {
                    _fileOutputer.FileOutputCompleted -= _fileOutputer_FileOutputCompleted;
                    _fileOutputer.ProgressChanged -= _fileOutputer_ProgressChanged;
                    _fileOutputer.Dispose();
                }
            }
            catch
            {
            }
            finally
            {
                _fileOutputer = null;
            }
        }

        #endregion
    }
}
