/*
 * A connection check for PJLink models. It keeps the base class's Execute and RunCheck logic and
 * swaps only the data ids it sends, using LAMP3 for both the normal and the session-maintenance
 * paths.
 */
using ProjectorInformation = TALTEREL.ProjectorInformation;
using ModelInformation = TALTEREL.ModelInformation;
using Privatra.Comm;

namespace TALTEREL.Controller.Process.PjCommunicate.Operation
{
    /// <summary>
    /// 接続確認。PjLink モデル用。
    /// </summary>
    class ConnectionCheckPjLinkModelOperation : ConnectionCheckOperation
    {
        #region private メソッド

        /// <summary>
        /// 確認に使用するTargetData
        /// </summary>
        private static ModelInformation.InternalDataId[] targetDatas = new ModelInformation.InternalDataId[] { ModelInformation.InternalDataId.LAMP3, ModelInformation.InternalDataId.LAMP3 };

        /// <summary>
        /// 利用する確認用コマンドを取得する。
        /// </summary>
        protected override ModelInformation.InternalDataId[] _TargetDatas
        {
            // LAMP3 is listed twice, so RunCheck can send the same command a second time when the
            // first attempt fails without a login error.
            get { return targetDatas; }
        }

        /// <summary>
        /// 利用する確認用コマンドを取得する。
        /// </summary>
        protected override ModelInformation.InternalDataId[] _TargetDatasForSessionCheck
        {
            // The same array is returned here, so the session-maintenance path sends the same
            // LAMP3 commands as the normal path.
            get { return targetDatas; }
        }

        #endregion

        #region public メソッド

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="device">対象となるプロジェクタ情報</param>
        public ConnectionCheckPjLinkModelOperation(ProjectorInformation.DeviceInfoBase device)
            :base(device)
        {
        }
        #endregion
    }
}
