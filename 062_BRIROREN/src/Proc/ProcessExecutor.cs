/*
 * Runs an external program synchronously with a timeout and retries, and records its exit code.
 * Callers fill StartInfo, then Execute calls executeProcess up to RetryMax + 1 times until one
 * attempt succeeds. Each attempt starts the process and waits up to Timeout milliseconds. It then
 * either judges the exit code through the overridable checkExitCode, or closes or kills a process
 * that ran too long.
 */
using System;
using System.Diagnostics;
using System.IO;

//
//	外部プロセス実行クラス
//

namespace BRIROREN.Proc
{
    public class ProcessExecutor
    {
        #region メンバ変数
        /// <summary>
        /// 同期実行時のタイムアウト（ミリ秒）
        /// </summary>
        protected int _timeout;

        /// <summary>
        /// リトライ回数
        /// </summary>
        protected int _retryMax;

        /// <summary>
        /// 処置完了後の終了時のコード
        /// </summary>
        protected int _exitCode;
        #endregion

        #region プロパティ
        /// <summary>
        /// タイムアウト取得/設定
        /// </summary>
        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// リトライ回数
        /// </summary>
        public int RetryMax
        {
            get
            {
                return _retryMax;
            }
            set
            {
                _retryMax = value;
            }
        }

        /// <summary>
        /// 処置完了後の終了時のコードを返す
        /// </summary>
        public int ExitCode
        {
            get
            {
                return _exitCode;
            }
        }

        /// <summary>
        /// プロセス開始・・・うまく動かす為の色々な。
        /// ProcessStartのうまく動くパラメータを設定することができる
        /// </summary>
        public ProcessStartInfo StartInfo
        {
            get
            {
                return _processStartInfo;
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// プロセス開始・・・うまく動かす為の色々な。
        /// </summary>
        protected ProcessStartInfo _processStartInfo = new ProcessStartInfo();
        #endregion

        #region コンストラクタ
        public ProcessExecutor()
        {
            // Defaults: wait 100 ms per attempt and retry once, for at most two attempts.
            _timeout = 100;			// 100ミリ秒
            _retryMax = 1;			// 1がデフォ
        }
        #endregion

        #region メソッド
        /// <summary>
        /// プロセス実行
        /// </summary>
        /// <returns>true=正常終了/false=異常終了</returns>
        public virtual bool Execute()
        {
            bool blSucceeded = false;

            // i runs from 0 to _retryMax inclusive, so RetryMax 1 means attempts 0 and 1 and
            // RetryMax 0 means a single attempt; the loop stops at the first success.
            for (int i = 0; (i <= _retryMax) && (blSucceeded == false); i++)
            {
                // _exitCode is overwritten only by an attempt whose process exits in time, so
                // ExitCode keeps the last such value, or 0 if none did.
                blSucceeded = executeProcess(_processStartInfo, _timeout, ref _exitCode);
            }
            return blSucceeded;
        }

        /// <summary>
        /// プロセスの実行
        /// </summary>
        /// <param name="processStartInfo">プロセスの実行定義</param>
        /// <param name="timeout">タイムアウト時間</param>
        /// <param name="exitCode">処理完了後のコード</param>
        /// <remarks>処理が完了するまで待機</remarks>
        protected bool executeProcess(ProcessStartInfo processStartInfo, int timeout, ref int exitCode)
        {
            bool blSucceeded = false;

            using (Process thisProcess = new Process())
            {
                // 作業ディレクトリとシェル実行の設定
                processStartInfo.WorkingDirectory = Path.GetDirectoryName(processStartInfo.FileName);
                processStartInfo.UseShellExecute = false;

                thisProcess.StartInfo = processStartInfo;
                // Exceptions from Start, such as a missing executable, are outside the try below
                // and propagate out of Execute without a retry.
                blSucceeded = thisProcess.Start();
                if (blSucceeded)
                {
                    try
                    {
                        // A Timeout of -1 waits without limit; a lapsed wait throws so that the
                        // catch below ends the process.
                        blSucceeded = thisProcess.WaitForExit(timeout); // 処理が完了するまで待機
                        if (blSucceeded)
                        {
                            exitCode = thisProcess.ExitCode;			// 状態を取りだし
                            blSucceeded = checkExitCode(thisProcess.ExitCode);	// 成功か判定

                            return blSucceeded;
                        }
                        else
                        {
                            // Thrown only to reach the shared cleanup in catch, where blSucceeded
                            // is still false.
                            throw new TimeoutException();
                        }                        
                    }
                    catch
                    {
                        // 何かわからないが失敗した場合

                        // まずメインウィンドウを閉じ、閉じられなければ強制終了する
                        if (!thisProcess.CloseMainWindow())
                        {
                            // Kill is used only when CloseMainWindow reports it could not send a
                            // close message, for example to a process with no main window.
                            thisProcess.Kill();
                        }
                        return blSucceeded;
                    }
                }
            }
            return blSucceeded;
        }

        /// <summary>
        /// プロセスの終了コードの判定
        /// </summary>
        /// <param name="exitCode">プロセスの終了コード</param>
        /// <returns>判定結果／「true」＝成功、「false」＝失敗</returns>
        protected virtual bool checkExitCode(int exitCode)
        {
            // Any exit code counts as success here; subclasses override this to make Execute retry
            // on codes they treat as failures.
            return true;	// とりあえず動作していればOKにしておく
        }
        #endregion
    }
}
