/*
 * Fetches a DigitalLink switcher's model name with one query and stores it in the switcher's
 * Status, converting the send result through PjCommUtility rather than a local mapping.
 */
using System.Collections.Generic;
using Privatra.Comm.Projector;
using Privatra.Comm.Projector.NtControl;
using TALTEREL.ProjectorInformation;
using TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink;

namespace TALTEREL.Controller.Process.DigitalLinkCommunicate.Operation
{
    /// <summary>
    /// DigitalLinkのモデル名取得コマンドを発行するクラス
    /// </summary>
    internal class GetModelNameOperation : DigitalLinkSwitcherCommunicateOperationBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitalLink">DigitalLink</param>
        public GetModelNameOperation(DigitalLinkSwitcherInfo digitalLink)
            : base(digitalLink)
        {

        }

        /// <summary>
        /// 動作処理
        /// </summary>
        protected override void Execute()
        {
            List<CommandBase> commands = new List<CommandBase>();
            DigitalLinkModelNameQuery digitalLinkModelNameQuery = new DigitalLinkModelNameQuery();

            commands.Add(digitalLinkModelNameQuery);

            //モデル名取得

            _result = PjCommUtility.CommResultToErrorId(SendCommand(ref commands));
            // A failed exchange and a rejected name end the same way: Status.Result becomes
            // Comm_Power and the mapped communication error is replaced by
            // DigitalLinkObtainModelNameError, so the returned code cannot tell them apart.
            if (_result != ErrorId.NoError)
            {
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_Power;
                _result = ErrorId.DigitalLinkObtainModelNameError;
                return;
            }

            // A false return from SetModelName counts as a bad reply; when it succeeds, _result
            // stays NoError.
            if (!_digitalLink.Status.SetModelName(digitalLinkModelNameQuery.ModelName))
            {
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_Power;
                _result = ErrorId.DigitalLinkObtainModelNameError;
                return;
            }
        }
    }
}
