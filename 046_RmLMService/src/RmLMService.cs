/*
 * Windows service that runs a license check at start and at stop, keeps a separate thread running
 * a Windows Forms message loop for the time-change form, and starts the 30-minute timer. All three
 * use the one ICheckLicense passed in. Unhandled exceptions anywhere in the process are logged to
 * the event log.
 */
using RmLMService.LicenseChecker;
using RmLMService.Loggers;
using RmLMService.Worker;
using System;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace RmLMService
{
    public partial class RmLMService : ServiceBase
    {
        private readonly ICheckLicense _checkLicense;

        /// <summary>
        /// RmLMServiceクラスのコンストラクタ
        /// </summary>
        /// <param name="checkLicense"></param>
        public RmLMService(ICheckLicense checkLicense)
        {
            InitializeComponent();
            // Hooked at construction so failures outside OnStart's try block still reach the event
            // log.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
           
            _checkLicense = checkLicense;
        }
        
        /// <summary>
        /// サービスの開始
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            try
            {
                // ライセンスチェックの実行
                _checkLicense.Execute(CheckReason.ServiceStarted);

                // 端末の時刻変更を監視する隠しウィンドウを非同期処理で実行
                Thread messagePump = new Thread(new ThreadStart(RunMessagePump));
                // Started before the timer; if starting the thread throws, the catch logs it and
                // the timer is never started.
                messagePump.Start();

                // ライセンスチェックタイマースタート
                LicenseCheckTimer.Instance.Start(_checkLicense);
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("An unexpected error has occurred. ", ex);
            }
        }
     
        /// <summary>
        /// サービスの停止
        /// </summary>
        protected override void OnStop()
        {
            _checkLicense.Execute(CheckReason.ServiceStopped);
            // Application.Exit ends the form's message loop, which raises FormClosing and removes
            // the time-change subscription.
            Application.Exit();
            EventLogger.Instance.WriteInfoTrace("Stop RmLMService.");
        }

        /// <summary>
        /// サービス内で検知できない例外をログに出力する
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = (Exception)e.ExceptionObject;
            EventLogger.Instance.WriteErrorTrace(ex.Message, ex);
        }

        /// <summary>
        /// 隠しウィンドウのメッセージループを実行する
        /// </summary>
        private void RunMessagePump()
        {
            // Application.Run blocks this thread until the form closes, pumping the messages the
            // form needs.
            Application.Run(new HiddenForm(_checkLicense));
        }

        /// <summary>
        /// デバッグ中の処理
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void DebuggingProcess()
        {
            System.Diagnostics.Debugger.Launch();
        }
    }
}
