using System;
using System.Collections.Generic;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// ErrorAdded/ErrorRecovered のイベントデータ：発生または解消したエラー状態。
    /// </summary>
    public class ErrorStatusEventArgs : EventArgs
    {
        private readonly List<ErrorStatus> _statusList;

        public List<ErrorStatus> StatusList
        {
            get { return _statusList; }
        }

        public ErrorStatusEventArgs(List<ErrorStatus> statusList)
        {
            _statusList = statusList ?? new List<ErrorStatus>();
        }
    }

    /// <summary>
    /// ReplaceTreeRequest のイベントデータ：ツリー上の機器(Before)を、別機種として作り直した機器(After)に置き換える要求。
    /// </summary>
    public class ReplaceTreeRequestEventArgs : EventArgs
    {
        private readonly DeviceInfoBase _before;
        private readonly DeviceInfoBase _after;

        public DeviceInfoBase Before
        {
            get { return _before; }
        }

        public DeviceInfoBase After
        {
            get { return _after; }
        }

        public ReplaceTreeRequestEventArgs(DeviceInfoBase before, DeviceInfoBase after)
        {
            _before = before;
            _after = after;
        }
    }

    /// <summary>
    /// SignalControled のイベントデータ：無信号時に行った制御。
    /// </summary>
    public class SignalControledEventArgs : ProjectorEventArgs
    {
        private readonly SignalControlMode _mode;

        public SignalControlMode Mode
        {
            get { return _mode; }
        }

        public SignalControledEventArgs(DeviceInfoBase projector, SignalControlMode mode)
            : base(projector)
        {
            _mode = mode;
        }
    }
}
