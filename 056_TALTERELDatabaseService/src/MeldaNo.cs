/*
 * Windows service whose start-up starts DataGetter and DataSetter through their static Start
 * calls, then creates and starts a HeartBeatSender. The sender is kept in a field.
 */
using System.ServiceProcess;
using System.Diagnostics;

namespace TALTEREL.DatabaseService
{
    public partial class MeldaNo : ServiceBase
    {
        /// <summary>
        /// The field keeps the started sender referenced while the service runs.
        /// </summary>
        private HeartBeatSender _heartBeatSender;

        public MeldaNo()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            DataGetter.Start();
            DataSetter.Start();
            _heartBeatSender = new HeartBeatSender(null);
            _heartBeatSender.Start();
        }

        protected override void OnStop()
        {
        }

        [Conditional("DEBUG")]
        private void DebuggingProcess()
        {
            System.Diagnostics.Debugger.Launch();
        }
    }
}
