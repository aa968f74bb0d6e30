using TALTEREL.Control;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// 機器制御操作の基底クラス
    /// (派生クラスの _TargetDatas が示す内部データの制御コマンドを、機種定義から探して順に送信する)
    /// </summary>
    internal abstract class DeviceControlOperation : PjCommunicateOperationBase
    {
        #region Field

        private readonly ControlOperationClassName _className;

        #endregion

        #region Property

        /// <summary>制御対象の内部データ</summary>
        protected abstract InternalDataId[] _TargetDatas { get; }

        /// <summary>操作のクラス名(制御名)</summary>
        public ControlOperationClassName ClassName
        {
            get { return _className; }
        }

        /// <summary>最後に送信したコマンドの結果</summary>
        public ErrorId CommandResult
        {
            get { return _result; }
        }

        #endregion

        #region Constructor

        protected DeviceControlOperation(DeviceInfoBase device, ControlOperationClassName className)
            : base(device)
        {
            _className = className;
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// 制御コマンドを送信する。機種に定義の無い制御は OperationFunctionNotDefined で終わる。
        /// </summary>
        protected override void Execute()
        {
            foreach (InternalDataId dataId in _TargetDatas)
            {
                CommandDefinition definition = _projector.ModelInformation.Commands.List.Find(item => item.DataId == dataId);
                if (definition == null)
                {
                    _result = ErrorId.OperationFunctionNotDefined;
                    return;
                }

                object response;
                _result = getCommandResponse(definition, out response);
                if (_result != ErrorId.NoError)
                {
                    return;
                }
            }
        }

        #endregion
    }
}
