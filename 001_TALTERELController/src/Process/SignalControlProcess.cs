/*
 * Runs an escalating recovery sequence for a projector that reports no video signal. It sends a
 * hot-plug control first and then, if the mode allows and the signal is still missing, a power off
 * followed by a power on, with a fixed blocking wait after each step. Before each step it
 * re-checks a base-class model-change flag and the live projector's connection state, and stops
 * with a distinct result code if either trips. Commands go through a clone of the projector, while
 * events and status checks use the live _projector. In demo mode no commands are sent; only the
 * events and waits are replayed.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;
using Privatra.Comm.Projector;
using TALTEREL.Controller.Process.PjCommunicate;
using System.Threading;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// MMSとの無信号お知らせ処理
    /// </summary>
    class SignalControlProcess : PjCommunicateProcessBase
    {
        /// <summary>デバッグログ出力：オンオフ</summary>
        readonly bool TRACE_LOG = false;

        /// <summary>ホットプラグ制御送信後の待機時間ミリ秒</summary>
        const int AFTER_HOTPLUG_SLEEP_TIME = 30000;
        /// <summary>電源OFF制御送信後の待機時間ミリ秒</summary>
        const int AFTER_POWEROFF_SLEEP_TIME = 60000;
        /// <summary>電源ON制御送信後の待機時間ミリ秒</summary>
        const int AFTER_POWERON_SLEEP_TIME = 60000;

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        /// <param name="device">プロジェクタオブジェクト</param>
        public SignalControlProcess(DeviceInfoBase device)
            : base(device, CommProcessType.SignalControl) { }

        /// <summary>
        /// 実際の処理実行
        /// </summary>
        protected override void OnExecute()
        {
            // Any exception is logged and not rethrown, and the finally block writes the end trace
            // on every exit path, including the early returns.
            try
            {
                // 実行主体のプロジェクタをクローン作成
                DeviceInfoBase device = (DeviceInfoBase)_projector.Clone();

                // 映像信号制御方法を取得
                SignalControlMode mode = device.Setting.NoSignalControl;

                // The clone taken above gives every later step a fixed snapshot of the address,
                // credentials and settings, even if the live projector object changes meanwhile.
                writeTrace(string.Format(
                    "★★★★★映像信号制御開始 IPアドレス：{0} mode：{1}★★★★★", device.IpAddress, mode.ToString()));

                // 映像信号制御を行わない場合
                if (SignalControlMode.None == mode)
                {
                    // None mode counts as success without contacting the projector at all.
                    writeTrace(string.Format(
                        "映像信号制御は行わない IPアドレス：{0}", device.IpAddress));
                    _result = ErrorId.Succeeded;
                    return;
                }

                // 途中でモデル情報が変わったら中断
                if (!checkModelChanged(device))
                {
                    // checkModelChanged has already set _result before returning false, so these
                    // early returns need no result of their own.
                    return;
                }

                // デモ機材の場合は指定の動作だけ行って終了
                if (ApplicationMode.Demo == ApplicationInfo.Mode)
                {
                    // The demo branch comes after the first model check, so a model change or
                    // disconnect still cancels a demo run before it starts.
                    onExecuteForDemo(mode);
                    return;
                }

                // ■ホットプラグ制御送信
                writeTrace(string.Format("■ホットプラグ制御送信 IPアドレス：{0}", device.IpAddress));
                // A failed Start is only logged, and the HotPlug event is still raised, so
                // listeners see the step as attempted whatever its result.
                var hotPlugControlOperation = new HotPlugControlOperation(device);
                ErrorId ret = hotPlugControlOperation.Start();
                if (ErrorId.Succeeded != ret)
                {
                    Logger.Instance.WriteErrorTrace(
                        string.Format("NoSignalControl hotPlug failed. IP address={0}", device.IpAddress), ret);
                    writeTrace(string.Format(
                        "ホットプラグ制御失敗 IPアドレス：{0} ret：{1}", device.IpAddress, ret.ToString()));
                }
                _projector.RaiseSignalControledEvent(this, SignalControlMode.HotPlug);

                // ■ホットプラグ制御送信後の待機
                writeTrace(string.Format("ホットプラグ制御送信後の待機 IPアドレス：{0}", device.IpAddress));
                // Blocks this thread for 30 s; the full real sequence blocks for 150 s (30 + 60 +
                // 60) plus communication time.
                Thread.Sleep(AFTER_HOTPLUG_SLEEP_TIME);

                // 途中でモデル情報が変わったら中断
                if (!checkModelChanged(device))
                {
                    // Re-checking after each wait catches a model change or disconnect that
                    // happened during the sleep.
                    return;
                }

                // ■無信号チェック
                if (!isNoSignal(device))
                {
                    // 通知を解除する
                    writeTrace(string.Format("無信号お知らせ解除 IPアドレス：{0}", device.IpAddress));
                    // If the signal returned after the hot plug, recovery is announced and the
                    // power reset is skipped.
                    _projector.RaiseNoSignalRecoveredEvent(this);
                    _result = ErrorId.Succeeded;
                    return;
                }

                // 「ホットプラグ制御のみ」が指定されており、
                // ホットプラグ制御後も無信号だったらプロセスを終了する
                if (SignalControlMode.HotPlug == mode)
                {
                    // In HotPlug mode a signal that is still missing is not an error: the process
                    // ends with success and no recovered event.
                    writeTrace(string.Format(
                        "電源リセット制御は行わない IPアドレス：{0}", device.IpAddress));
                    _result = ErrorId.Succeeded;
                    return;
                }

                // 途中でモデル情報が変わったら中断
                if (!checkModelChanged(device))
                {
                    return;
                }

                // ■電源OFF制御送信
                writeTrace(string.Format("■電源OFF制御送信 IPアドレス：{0}", device.IpAddress));
                // Power off uses the same log-and-continue handling, so power on is still
                // attempted even if power off failed.
                var powerOffControlOperation = new PowerOffControlOperation(device);
                ret = powerOffControlOperation.Start();
                if (ErrorId.Succeeded != ret)
                {
                    Logger.Instance.WriteErrorTrace(
                        string.Format("NoSignalControl powerOff failed. IP address={0}", device.IpAddress), ret);
                    writeTrace(string.Format(
                        "電源OFF制御失敗 IPアドレス：{0} ret：{1}", device.IpAddress, ret.ToString()));
                }
                _projector.RaiseSignalControledEvent(this, SignalControlMode.PowerOff);

                // ■電源OFF制御送信後の待機
                writeTrace(string.Format("電源OFF制御送信後の待機 IPアドレス：{0}", device.IpAddress));
                Thread.Sleep(AFTER_POWEROFF_SLEEP_TIME);

                // 途中でモデル情報が変わったら中断
                if (!checkModelChanged(device))
                {
                    return;
                }

                // ■電源ON制御送信
                writeTrace(string.Format("■電源ON制御送信 IPアドレス：{0}", device.IpAddress));
                var powerOnControlOperation = new PowerOnControlOperation(device);
                ret = powerOnControlOperation.Start();
                if (ErrorId.Succeeded != ret)
                {
                    Logger.Instance.WriteErrorTrace(
                        string.Format("NoSignalControl powerOn failed. IP address={0}", device.IpAddress), ret);
                    writeTrace(string.Format(
                        "電源ON制御失敗 IPアドレス：{0} ret：{1}", device.IpAddress, ret.ToString()));
                }
                // The power-on step is reported with the PowerOnOff value rather than a separate
                // power-on value.
                _projector.RaiseSignalControledEvent(this, SignalControlMode.PowerOnOff);

                // ■電源ON制御送信後の待機
                writeTrace(string.Format("電源ON制御送信後の待機 IPアドレス：{0}", device.IpAddress));
                Thread.Sleep(AFTER_POWERON_SLEEP_TIME);

                // 途中でモデル情報が変わったら中断
                if (!checkModelChanged(device))
                {
                    return;
                }

                // ■無信号チェック
                if (!isNoSignal(device))
                {
                    // 通知を解除する
                    writeTrace(string.Format("無信号お知らせ解除 IPアドレス：{0}", device.IpAddress));
                    _projector.RaiseNoSignalRecoveredEvent(this);
                    _result = ErrorId.Succeeded;
                    return;
                }

                // If the signal is still missing after the full reset, the result is still
                // success, but no recovered event is raised.
                _result = ErrorId.Succeeded;
                return;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }
            finally
            {
                writeTrace(string.Format(
                    "★★★★★映像信号制御終了 IPアドレス：{0}★★★★★", _projector.IpAddress));
            }
        }

        /// <summary>
        /// 無信号チェック
        /// </summary>
        /// <param name="device">プロジェクタオブジェクト</param>
        /// <returns>true:無信号</returns>
        private bool isNoSignal(DeviceInfoBase device)
        {
            // Only SelfCheckBitData entries whose Id is below 10000 as an int feed the self-check
            // operation, and the responses update the clone's internal data, not _projector's.
            writeTrace(string.Format("■無信号チェック開始 IPアドレス：{0}", device.IpAddress));

            // 自己故障情報更新処理を使用して無信号チェック
            UpdateSelfCheckBitOperation operation = new UpdateSelfCheckBitOperation(
                device.InternalDataList.FindAll(
                item => { return 10000 > (int)item.Id && item.GetType().Equals(typeof(SelfCheckBitData)); }));

            // プロジェクタに送信するコマンドリスト
            List<CommandBase> cmdList = operation.CreateCommand(device);

            ErrorId retErrorId;
            // The connection is disposed right after the send; the port comes from shared config
            // rather than from the device.
            using (ProjectorCommunication communication = new ProjectorCommunication(
                device.IpAddress,
                device.UserName,
                device.Password,
                device.PJLinkPassword,
                ConfigManager.Instance.AdvanceWarningConfig.General.NtControlPortNumber,
                device.ModelName))
            {
                // プロジェクタ機器へコマンド送信
                retErrorId = PjCommUtility.CommResultToErrorId(communication.SendCommands(cmdList));
            }

            // Only a successful exchange lets the fresh responses decide the result; any other
            // code falls through to the stored-status fallback below.
            if (ErrorId.Succeeded == retErrorId)
            {
                // プロジェクタ機器からの応答結果をプロジェクタ内部データリストに反映
                operation.Update(device, cmdList);
                // プロジェクタ内部データリストから故障状態を取得
                var errList = operation.GetErrorStatus(device);
                // An item matches only when every bit of a mask is set: Type 0x020006 gives
                // 0x020006 & 0x020004 = 0x020004, a match, while 0x000004 gives 0x000004, no
                // match. A null errList makes the comparison false, so it is treated as signal
                // present.
                if (true ==errList?.Exists(item => 0x020004 == ((int)item.Type & 0x020004) || 0x020002 == ((int)item.Type & 0x020002)))
                {
                    writeTrace(string.Format(
                        "無信号チェック終了 無信号検出 IPアドレス：{0}", device.IpAddress));
                    return true;
                }
                writeTrace(string.Format(
                    "無信号チェック終了 有信号検出 IPアドレス：{0}", device.IpAddress));
                return false;
            }

            // プロジェクタ機器送受信失敗なので有信号/無信号を確定できない。
            // 現在の故障状態に無信号が含まれていれば無信号とみなす。
            writeTrace(string.Format(
                "無信号チェック失敗 IPアドレス：{0} ret={1}", device.IpAddress, retErrorId.ToString()));
            // The fallback reads the live _projector's current status, not the clone, with the
            // same two masks, so a failed exchange keeps the last known state.
            return _projector.Status.List.Exists(item => 0x020004 == ((int)item.Type & 0x020004) || 0x020002 == ((int)item.Type & 0x020002));
        }

        /// <summary>
        /// モデル情報変化のチェック
        /// </summary>
        /// <param name="device">プロジェクタオブジェクト</param>
        /// <returns>true:変化なし</returns>
        private bool checkModelChanged(DeviceInfoBase device)
        {
            // 途中でモデル情報が変わったら中断フラグ
            if (_isModelChanged)
            {
                // The model-change flag is tested before the connection state, so it wins when
                // both apply.
                writeTrace(string.Format(
                    "モデル情報変化のため中断 IPアドレス：{0}", device.IpAddress));
                _result = ErrorId.ModelWasChanged;
                return false;
            }
            // 異なる機材なら中断
            if (ProjectorConnectStatus.NotConnect == _projector.ConnectStatus)
            {
                writeTrace(string.Format(
                    "異なる機材のため中断 IPアドレス：{0}", device.IpAddress));
                // A disconnect raises the recovered event before stopping; the model-change path
                // above stops without it.
                _projector.RaiseNoSignalRecoveredEvent(this);
                _result = ErrorId.IrregularMachine;
                return false;
            }
            // いずれでもなければ変化なし
            return true;
        }

        /// <summary>
        /// デバッグトレースログ出力
        /// </summary>
        /// <param name="message">文字列データ</param>
        private void writeTrace(string message)
        {
            // TRACE_LOG is initialised to false, so as written every trace message returns here
            // without output.
            if (!TRACE_LOG)
            {
                return;
            }
            System.Diagnostics.Trace.WriteLine(message);
        }

        /// <summary>
        /// DEMO機材用の挙動制御だけ行って終了
        /// </summary>
        /// <param name="mode">制御モード</param>
        private void onExecuteForDemo(SignalControlMode mode)
        {
            // ■ホットプラグ制御
            _projector.RaiseSignalControledEvent(this, SignalControlMode.HotPlug);
            // ■ホットプラグ制御送信後の待機
            Thread.Sleep(AFTER_HOTPLUG_SLEEP_TIME);
            // 「ホットプラグ制御のみ」が指定されていれば終了
            if (SignalControlMode.HotPlug == mode)
            {
                // Demo runs never test the signal, so they always run through every step of their
                // mode and always end with success.
                _result = ErrorId.Succeeded;
                return;
            }
            // ■電源OFF
            _projector.RaiseSignalControledEvent(this, SignalControlMode.PowerOff);
            // ■電源OFF後の待機
            Thread.Sleep(AFTER_POWEROFF_SLEEP_TIME);
            // ■電源ON
            _projector.RaiseSignalControledEvent(this, SignalControlMode.PowerOnOff);
            // 電源ON処理後の待機
            Thread.Sleep(AFTER_POWERON_SLEEP_TIME);
            _result = ErrorId.Succeeded;
        }
    }
}
