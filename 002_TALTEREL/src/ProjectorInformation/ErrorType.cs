using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// <para>エラー/警告/情報 の種別を示すフラグ型列挙体。</para>
    /// </summary>
    [Flags]
    public enum ErrorType
    {
        // Names that other versions of the callers use for the same values (none for 0: a second
        // name for 0 would show in every formatted value under Mono).
        Information = Info, Notice = Info, Connect = Disconnected, Projector = Disconnected, Fan = __Fan,
        NoSignal = __NoSignal, InputVoltage = __InputVoltage, QpdlAlert1 = __QuadPixelDrive, DioError = Dio,
        DioStop = Dio, DioPopupError = DioPopup, AdvanceWarning = ImageAdjust, SOSError = __SelfNotification,
        Internal = SelfNotificationError, DetailCode_FPError = SelfNotificationError, Type06 = Error,
        Type07 = Warning, Type08 = Info,

        Undefined = 0x00,

        /// <summary>
        /// Information。
        /// </summary>
        Info = 0x01,

        /// <summary>
        /// Warning。
        /// </summary>
        Warning = 0x02,

        /// <summary>
        /// Error。
        /// </summary>
        Error = 0x04,

        /// <summary>
        /// 正常値。
        /// </summary>
        Normal = 0x08,

        /// <summary>
        /// プロジェクタとの接続が不通であることを示す値。
        /// </summary>
        Disconnected = Normal << 5,

        /// <summary>
        /// Kind bits start above the severity bits and Disconnected (0x100), so one kind can pair
        /// with any severity. For example, __Fan = 0x100 &lt;&lt; 8 = 0x10000, and FanError =
        /// 0x10000 | 0x04.
        /// </summary>
        __Fan = Disconnected << 8,

        __NoSignal = __Fan << 1,

        __InputVoltage = __NoSignal << 1,

        /// <summary>
        /// Dio and DioPopup are used alone, with no severity bit.
        /// </summary>
        Dio = __InputVoltage << 1,

        __SelfNotification = Dio << 1,

        __QuadPixelDrive = __SelfNotification << 1,

        DioPopup = __QuadPixelDrive << 1,

        /// <summary>
        /// The unchecked cast of 2147483648 gives int.MinValue, so this value is negative when read
        /// as an int.
        /// </summary>
        ImageAdjust = unchecked((int)2147483648),   // 最上位ビット

        FanWarning = Warning | __Fan,                           // 0x00010002

        FanError = Error | __Fan,                               // 0x00010004

        NoSignalInfo = Info | __NoSignal,                       // 0x00020001

        NoSignalWarning = Warning | __NoSignal,                 // 0x00020002

        NoSignalError = Error | __NoSignal,                     // 0x00020004

        InputVoltageWarning = Warning | __InputVoltage,         // 0x00040002

        InputVoltageError = Error | __InputVoltage,             // 0x00040004

        SelfNotificationError = Error | __SelfNotification,     // 0x00100004

        QuadPixelDriveWarning = Warning | __QuadPixelDrive,     // 0x00200002

        QuadPixelDriveError = Error | __QuadPixelDrive,         // 0x00200004

    }
}
