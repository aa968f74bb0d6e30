/*
 * Holds connection settings: the number of concurrent connections, the polling interval in seconds
 * and the session maintenance mode, starting at 10, 0 and false. Each property stores and returns
 * its value unchanged with no range check. The uint type already rules out negative counts and
 * intervals.
 */
namespace TALTEREL.Configuration.ConnectionConfig
{
    /// <summary>
    /// CS接続設定情報
    /// </summary>
    [System.Serializable]
    public class ConnectionConfig
    {
        /// <summary>同時接続数の初期値に10を指定</summary>
        public const uint DEFAULT_NUMBER_OF_CONNECTIONS = 10;

        /// <summary>ポーリング間隔の初期値に0を指定</summary>
        public const uint DEFAULT_SECONDS_OF_TRANSMISSIONINTERVAL = 0;

        /// <summary>セッション維持モードの初期値に0を指定</summary>
        public const bool DEFAULT_SESSION_MAINTENANCE_MODEL = false;

        /// <summary>ポーリング間隔を保持</summary>
        private uint _secondsOfTransmissionInterval = 0;

        /// <summary>セッション維持モードを保持</summary>
        private bool _sessionMaintenanceMode;

        /// <summary>同時接続数を保持</summary>
        private uint _numberOfConnections = DEFAULT_NUMBER_OF_CONNECTIONS;

        /// <summary>
        /// 同時接続数
        /// </summary>
        public uint NumberOfConnections
        {
            set
            {
                // Zero is stored as given, and nothing here restores the default of 10 after
                // construction.
                _numberOfConnections = value;
            }
            get
            {
                return _numberOfConnections;
            }
        }

        /// <summary>
        /// ポーリング間隔
        /// </summary>
        public uint SecondsOfTransmissionInterval
        {
            set
            {
                _secondsOfTransmissionInterval = value;
            }
            get
            {
                return _secondsOfTransmissionInterval;
            }
        }

        /// <summary>
        /// セッション維持モード
        /// </summary>
        public bool SessionMaintenanceMode
        {
            set
            {
                // The field has no initializer, so it starts at the bool default of false, the
                // same as DEFAULT_SESSION_MAINTENANCE_MODEL.
                _sessionMaintenanceMode = value;
            }
            get
            {
                return _sessionMaintenanceMode;
            }
        }
    }
}
