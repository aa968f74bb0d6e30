/*
 * Refreshes a DigitalLink switcher's stored status by querying it into a private clone and copying
 * the clone back at the end. The model name is fetched first, and only if that succeeds is the
 * full information batch requested. Whichever step fails, the clone's partial status and its stage
 * code are still pushed to the shared object through UpdateInfo.
 */
using TALTEREL.Controller.Process.DigitalLinkCommunicate.Operation;
using TALTEREL.ProjectorInformation;
using TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink;

namespace TALTEREL.Controller.Process.DigitalLinkCommunicate
{
    /// <summary>
    /// DigitalLink最新情報更新通信処理クラス
    /// </summary>
    internal class DigitalLinkSwitcherUpdateInfoProcess : DigitalLinkSwitcherCommunicateProcessBase
    {
        #region メンバ変数

        /// <summary>
        /// Working copy that the operations write into, so the shared switcher object changes only
        /// through UpdateInfo.
        /// </summary>
        protected DigitalLinkSwitcherInfo _updateDigitalLink;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitalLink">DigitalLink</param>
        /// <param name="type">DigitalLink通信処理の種類</param>
        public DigitalLinkSwitcherUpdateInfoProcess(DigitalLinkSwitcherInfo digitalLink, DigitalLinkSwitcherCommProcessType type)
            : base(digitalLink, type)
        {
            _updateDigitalLink = (DigitalLinkSwitcherInfo)digitalLink.Clone();
        }

        #endregion

        #region メソッド(protected)

        protected override void OnExecute()
        {
            // Initialize runs before the Comm marker is set, so the marker set next is not cleared
            // by it.
            _updateDigitalLink.Status.Initialize();
            _updateDigitalLink.Status.Result = DigitalLinkComStatus.Comm;

            //モデル名取得
            GetModelNameOperation getModelNameOperation
                = new GetModelNameOperation(_updateDigitalLink);

            // On failure the operation has already written a stage code into the clone's
            // Status.Result, which UpdateInfo carries over.
            _result = getModelNameOperation.Start();
            if (_result != ErrorId.NoError)
            {
                _digitalLink.UpdateInfo(_updateDigitalLink);
                return;
            }

            DigitalLinkSwitcherUpdateInfoOperation infoOperaion
                = new DigitalLinkSwitcherUpdateInfoOperation(_updateDigitalLink);
            _result = infoOperaion.Start();
            if (_result != ErrorId.NoError)
            {
                _digitalLink.UpdateInfo(_updateDigitalLink);
                return;
            }
            // Comm_Complete is set only when both operations return NoError.
            _updateDigitalLink.Status.Result = DigitalLinkComStatus.Comm_Complete;
            _digitalLink.UpdateInfo(_updateDigitalLink);
        }

        #endregion
    }
}
