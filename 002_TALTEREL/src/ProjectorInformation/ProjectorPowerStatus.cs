namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// プロジェクタの電源状態ステータスを示す列挙体。
    /// </summary>
    public enum ProjectorPowerStatus
    {
        /// <summary>
        /// 電源オフ。（キューブの場合、ランプ電源オフ）
        /// </summary>
        Off = 0,

        /// <summary>
        /// 電源オン。
        /// </summary>
        On = 1,

        /// <summary>
        /// 冷却中。
        /// </summary>
        Cooling = 2,

        /// <summary>
        /// ウォームアップ中。
        /// </summary>
        Warmup = 3,

        /// <summary>
        /// プロジェクタと不通である、設定チェック異常などのため、情報がとれない。
        /// </summary>
        NoInfo = 4,

        // Names that other versions of the callers use for the same values.
        PowerOff = Off, STANDBY = Off, PowerOn = On, ON = On, COOLING = Cooling, CoolDown = Cooling, Cooling_Down = Cooling,
        WARMUP = Warmup, Warming_Up = Warmup, Unknown = NoInfo, CHECKING = NoInfo, NoConnection = NoInfo,

        /// <summary>
        /// 電源状態の取得に失敗した。
        /// </summary>
        Error = 5,
    }
}
