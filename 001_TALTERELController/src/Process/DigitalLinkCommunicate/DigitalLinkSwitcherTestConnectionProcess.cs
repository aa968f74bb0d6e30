/*
 * Checks whether a digital link switcher answers. Outside simulation mode, it runs a
 * connection-check operation on the switcher info passed to the base class and stores that
 * operation's error ID as the process result. In simulation mode, it reports NoError without
 * contacting the device.
 */
using TALTEREL.ProjectorInformation;
using TALTEREL.Controller.Process.DigitalLinkCommunicate.Operation;

namespace TALTEREL.Controller.Process.DigitalLinkCommunicate
{
    /// <summary>
    /// [DigitalLinkCommunicate]
    /// プロセス処理
    /// </summary>
    internal class DigitalLinkSwitcherTestConnectionProcess : DigitalLinkSwitcherCommunicateProcessBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitalLink">デジタルリンク機器情報</param>
        /// <param name="type">機器種別</param>
        public DigitalLinkSwitcherTestConnectionProcess(DigitalLinkSwitcherInfo digitalLink, DigitalLinkSwitcherCommProcessType type) : base(digitalLink, type) { }

        /// <summary>
        /// プロセス起動時操作
        /// </summary>
        protected override void OnExecute()
        {
            // シミュレーションモードの場合は何もせず終了
            if (ApplicationMode.Simulation == ApplicationInfo.Mode)
            {
                // プロセス結果を設定
                _result = ErrorId.NoError;
                return;
            }

            // オペレーション操作
            var op = new DigitalLinkSwitcherConnectionCheckOperation(_digitalLink);
            // The ErrorId returned by Start becomes the process result unchanged, so the caller
            // sees exactly what the check reported.
            _result = op.Start();
        }
    }
}
