/*
 * Reports the result of a projector connection check as one of eight values, 0 to 7; each other
 * member is an alternate name equal to one of them, and ToString on a value with several names may
 * return any of those names.
 */
namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// ProjectorConnectStatus列挙型。
    /// </summary>
    public enum ProjectorConnectStatus
    {
        /// <summary>
        /// 接続確認異常なし。
        /// </summary>
        Normal = 0,

        /// <summary>
        /// プロジェクタとの通信異常（切断）。
        /// </summary>
        Disconnected = 1,

        /// <summary>
        /// アドレスが変更された。
        /// </summary>
        DifferentProjector = 2,

        /// <summary>
        /// NTCTRL認証異常。
        /// </summary>
        NTCtrlAuthError = 3,

        /// <summary>
        /// PJLink認証異常。
        /// </summary>
        PJLinkAuthError = 4,

        /// <summary>
        /// 応答なし（PJLink無効の可能性）。
        /// </summary>
        NoResponse = 5,

        /// <summary>
        /// IDが重複している異常を検知。
        /// </summary>
        DuplicateDeviceIdDetectionError = 6,

        // Names that other versions of the callers use for the same values.
        Connect = Normal, CONNECT = Normal, CONNECTED = Normal, Conncted = Normal, Connected = Normal,
        /// <summary>
        /// None and SettingCompleted also equal Normal (0), which is the default value of an
        /// unassigned field of this type.
        /// </summary>
        Connection = Normal, NormalState = Normal, OK = Normal, None = Normal, SettingCompleted = Normal,
        DisConnected = Disconnected, Disconnect = Disconnected, Disconnection = Disconnected, NotConnect = Disconnected,
        /// <summary>
        /// ERROR, Invalid, UncorrespondedModel and NetworkError all equal Disconnected (1), so a
        /// test for Disconnected catches them too.
        /// </summary>
        Offline = Disconnected, CANT_CONNECT = Disconnected, ERROR = Disconnected, UncorrespondedModel = Disconnected,
        Invalid = Disconnected, ConnectNotStart = Disconnected, NetWpork_Error = Disconnected, NetworkError = Disconnected,
        /// <summary>
        /// WARNING and DisconnectionFromNetwork resolve to DifferentProjector (2), not to
        /// Disconnected.
        /// </summary>
        DIFFERENT_PROJECTOR = DifferentProjector, DifferentDevice = DifferentProjector, DisconnectionFromNetwork = DifferentProjector,
        WARNING = DifferentProjector, Different_Model = DifferentProjector, ModelDifferent = DifferentProjector,
        WRONG_AUTHENTICATION = NTCtrlAuthError, AUTHENTICATION_Error = NTCtrlAuthError, AuthenticationError = NTCtrlAuthError,
        WRONG_PJLINK_AUTHENTICATION = PJLinkAuthError,
        /// <summary>
        /// OTHER_ERROR equals DuplicateDeviceIdDetectionError (6).
        /// </summary>
        OTHER_ERROR = DuplicateDeviceIdDetectionError, Duplicate_DeviceID_Error = DuplicateDeviceIdDetectionError,

        /// <summary>
        /// 同時接続数の制限により情報を取得できない（待ち時間あり）。
        /// </summary>
        USE_MODE_RESTRICTED_BY_MAX_COUNT = 7,
        /// <summary>
        /// A switch cannot list a name and its alias as separate cases, because they share one
        /// constant value.
        /// </summary>
        Can_Not_Get_Info = USE_MODE_RESTRICTED_BY_MAX_COUNT, InformationError = USE_MODE_RESTRICTED_BY_MAX_COUNT,
    }
}
