/*
 * Starts the RennoToManager singleton's workers and then keeps the process alive with a Windows
 * Forms message loop that has no form. The workers are stopped from the ApplicationExit handler.
 */
using System;
using System.Windows.Forms;

namespace VelraTro
{
    internal class Program
    {
        // メイン処理

        /// <summary>
        /// VelraTro オブジェクト
        /// </summary>
        private static RennoToManager _monitor = RennoToManager.Instance;

        /// <summary>
        /// Application.Run with no form returns only after Application.Exit is called.
        /// </summary>
        static void Main(string[] args)
        {
            // プロセス終了イベントハンドラ登録
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            // マネジャーオブジェクト 取得／開始
            _monitor.StartWorker();

            // 処理開始
            Application.Run();

            return;
        }

        /// <summary>
        /// プロセス終了イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Stops the workers started in Main, so their timers do not keep firing during
            // shutdown.
            _monitor.StopWorker();

            return;
        }
    }
}
