/*
 * Reads a DigitalLink switcher's current state in one command batch and stores it in the
 * switcher's Status. Fifteen queries are queued and sent together; if the exchange fails, none of
 * the replies are stored and a single info error is returned. Otherwise each reply is handed to a
 * Status setter in a fixed order. The first setter that rejects its value stops processing with a
 * stage-specific ErrorId and DigitalLinkComStatus code, and later fields are not written. The two
 * queries marked Option are handled differently: an error reply stores 0 instead of failing.
 */
using System.Collections.Generic;
using Privatra.Comm.Projector;
using Privatra.Comm.Projector.NtControl;
using TALTEREL.ProjectorInformation;
using TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink;

namespace TALTEREL.Controller.Process.DigitalLinkCommunicate.Operation
{
    /// <summary>
    /// DigitalLinkに最新情報更新通信を行うクラス
    /// </summary>
    internal class DigitalLinkSwitcherUpdateInfoOperation : DigitalLinkSwitcherCommunicateOperationBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitalLink">DigitalLink</param>
        public DigitalLinkSwitcherUpdateInfoOperation(DigitalLinkSwitcherInfo digitalLink)
            : base(digitalLink)
        {

        }

        /// <summary>
        /// 動作処理
        /// </summary>
        protected override void Execute()
        {
            // All queries go into one list so they travel in a single SendCommands call; each
            // query object keeps its own reply, which is read back after the send.
            List<CommandBase> commands = new List<CommandBase>();

            DigitalLinkChannelInputListQuery channelInputListQuery = new DigitalLinkChannelInputListQuery();
            DigitalLinkChannelOutputListQuery channelOutputListQuery = new DigitalLinkChannelOutputListQuery();
            DigitalLinkSelectInputChannelQuery selectInputChannelQuery = new DigitalLinkSelectInputChannelQuery();
            // Signal queries are addressed by character port numbers, '1' to '5' for inputs and
            // '1' to '3' for outputs below; both fan queries use fan '1'.
            DigitalLinkSignalInputQuery signalInputQuery1 = new DigitalLinkSignalInputQuery() { No = '1' };
            DigitalLinkSignalInputQuery signalInputQuery2 = new DigitalLinkSignalInputQuery() { No = '2' };
            DigitalLinkSignalInputQuery signalInputQuery3 = new DigitalLinkSignalInputQuery() { No = '3' };
            DigitalLinkSignalInputQuery signalInputQuery4 = new DigitalLinkSignalInputQuery() { No = '4' };
            DigitalLinkSignalInputQuery signalInputQuery5 = new DigitalLinkSignalInputQuery() { No = '5' };
            DigitalLinkSignalOutputQuery signalOutputQuery1 = new DigitalLinkSignalOutputQuery() { No = '1' };
            DigitalLinkSignalOutputQuery signalOutputQuery2 = new DigitalLinkSignalOutputQuery() { No = '2' };
            DigitalLinkSignalOutputQuery signalOutputQuery3 = new DigitalLinkSignalOutputQuery() { No = '3' };
            FanRpmQuery fanRpmQuery = new FanRpmQuery() { FanNo = '1' };
            FanWarningRpmQuery fanWarningRpmQuery = new FanWarningRpmQuery() { FanNo = '1' };
            //クローズドキャプション入力  ※Option機能
            DigitalLinkClosedCaptionQuery closedCaptionQuery = new DigitalLinkClosedCaptionQuery() { Option = true };
            //Computer1Input ※Option機能
            DigitalLinkComputer1InputQuery computer1InputQuery = new DigitalLinkComputer1InputQuery() { Option = true };

            // The order of adding sets only the send order; the replies are applied in a different
            // order further down.
            commands.Add(channelInputListQuery);
            commands.Add(channelOutputListQuery);
            commands.Add(selectInputChannelQuery);
            commands.Add(signalInputQuery1);
            commands.Add(signalInputQuery2);
            commands.Add(signalInputQuery3);
            commands.Add(signalInputQuery4);
            commands.Add(signalInputQuery5);
            commands.Add(signalOutputQuery1);
            commands.Add(signalOutputQuery2);
            commands.Add(signalOutputQuery3);
            commands.Add(fanRpmQuery);
            commands.Add(fanWarningRpmQuery);
            commands.Add(closedCaptionQuery);
            commands.Add(computer1InputQuery);

            //コマンド送信
            _result = PjCommUtility.CommResultToErrorId(SendCommand(ref commands));
            // The specific mapped error, such as a timeout, is replaced by
            // DigitalLinkObtainInfoError, and Comm_Status records that the batch itself failed.
            if (_result != ErrorId.NoError)
            {
                _result = ErrorId.DigitalLinkObtainInfoError;
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_Status;
                return;
            }

            // Each check below pairs an ErrorId with a DigitalLinkComStatus stage code, so the
            // caller can tell which reply was rejected.
            if (!_digitalLink.Status.SetChannelInputList(channelInputListQuery.ChannelInputList))
            {
                _result = ErrorId.DigitalLinkObtainChannelInputListError;
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_ChInputList;
                return;
            }

            // Listed in port order 1 to 5, so each signal sits at the position matching its query
            // number.
            List<string> inputSignalList = new List<string> { signalInputQuery1.SignalInput,
                                                              signalInputQuery2.SignalInput,
                                                              signalInputQuery3.SignalInput,
                                                              signalInputQuery4.SignalInput,
                                                              signalInputQuery5.SignalInput};
            if (!_digitalLink.Status.SetInputSignal(inputSignalList))
            {
                _result = ErrorId.DigitalLinkObtainInputSignalError;
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_InputSignal;
                return;
            }
            // The selected channel is stored without checking the setter's result, so a bad value
            // here never stops the update.
            _digitalLink.Status.SetSelectInputChannel(selectInputChannelQuery.SelectInputChannel);

            if (!_digitalLink.Status.SetChannelOutputList(channelOutputListQuery.ChannelOutputList))
            {
                _result = ErrorId.DigitalLinkObtainChannelOutputListError;
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_ChOutputList;
                return;
            }

            // Output signals for ports 1 to 3, again in port order.
            List<string> outputSignalList = new List<string> { signalOutputQuery1.SignalOutput,
                                                               signalOutputQuery2.SignalOutput,
                                                               signalOutputQuery3.SignalOutput};
            if (!_digitalLink.Status.SetOutputSignal(outputSignalList))
            {
                _result = ErrorId.DigitalLinkObtainOutputSignalError;
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_OutputSignal;
                return;
            }

            // Fan speed is applied before the warning threshold; a rejected speed skips the
            // threshold and both optional items.
            if (!_digitalLink.Status.SetFanRpm(fanRpmQuery.RPM))
            {
                // 値がNGならエラー
                _result = ErrorId.DigitalLinkObtainFanRpmError;
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_FanRPM;
                return;
            }

            if (!_digitalLink.Status.SetFanWarningRpm(fanWarningRpmQuery.RPM))
            {
                _result = ErrorId.DigitalLinkObtainFanWarningRpmError;
                _digitalLink.Status.Result = DigitalLinkComStatus.Comm_FanWarninfRPM;
                return;
            }

            //Option機能以下はエラーの場合は0
            //クローズドキャプション入力
            if (closedCaptionQuery.IsError)
            {
                // An error reply for this optional item is not a failure: the value is set to 0
                // and processing continues.
                _digitalLink.Status.SetClosedCaption(0);
            }
            else
            {
                // A reply without an error flag that is still not Valid is treated as a failure of
                // this stage.
                if (!closedCaptionQuery.Valid)
                {
                    _result = ErrorId.DigitalLinkObtainClosedCaptionError;
                    _digitalLink.Status.Result = DigitalLinkComStatus.Comm_ClosedCaption;
                    return;
                }
                else
                {
                    if (!_digitalLink.Status.SetClosedCaption(closedCaptionQuery.ClosedCaption))
                    {
                        _result = ErrorId.DigitalLinkObtainClosedCaptionError;
                        _digitalLink.Status.Result = DigitalLinkComStatus.Comm_ClosedCaption;
                        return;
                    }
                }
            }

            //Computer1Input
            if (computer1InputQuery.IsError)
            {
                // Same optional handling as the closed caption: an error reply stores 0, and the
                // setter's result is not checked here.
                _digitalLink.Status.SetComputer1Input(0);
            }
            else
            {
                // An invalid reply or a rejected value both end with
                // DigitalLinkObtainComputer1InputError and the Comm_Input stage; reaching the end
                // without returning leaves _result as the NoError from the batch send.
                if (!computer1InputQuery.Valid)
                {
                    _result = ErrorId.DigitalLinkObtainComputer1InputError;
                    _digitalLink.Status.Result = DigitalLinkComStatus.Comm_Input;
                    return;
                }
                if (!_digitalLink.Status.SetComputer1Input(computer1InputQuery.Computer1Input))
                {
                    _result = ErrorId.DigitalLinkObtainComputer1InputError;
                    _digitalLink.Status.Result = DigitalLinkComStatus.Comm_Input;
                    return;
                }
            }
        }
    }
}
