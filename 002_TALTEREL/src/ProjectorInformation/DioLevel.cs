namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// <para>DIO検出感度レベルを表す列挙型。</para>
    /// </summary>
    public enum DioLevel
    {
        /// <summary>
        /// 1。
        /// </summary>
        LEVEL_1 = 1,

        /// <summary>
        /// 強（1）。
        /// </summary>
        Strong = LEVEL_1,

        /// <summary>
        /// 2。
        /// </summary>
        LEVEL_2 = 2,

        /// <summary>
        /// 3。
        /// </summary>
        LEVEL_3 = 3,

        /// <summary>
        /// 4。
        /// </summary>
        LEVEL_4 = 4,

        /// <summary>
        /// 中（4）。
        /// </summary>
        Medium = LEVEL_4,

        /// <summary>
        /// 5。
        /// </summary>
        LEVEL_5 = 5,

        /// <summary>
        /// 6。
        /// </summary>
        LEVEL_6 = 6,

        /// <summary>
        /// 7。
        /// </summary>
        LEVEL_7 = 7,

        /// <summary>
        /// 弱（7）。
        /// </summary>
        Weak = LEVEL_7,

        // Names that other versions of the callers use for the same values.
        NORMAL = LEVEL_1, ANOMALY = LEVEL_2, CRITICAL = LEVEL_3, USER_1 = LEVEL_4, USER_2 = LEVEL_5, USER_3 = LEVEL_6, USER_4 = LEVEL_7,
        DIO_LEVEL1 = LEVEL_1, DIO_LEVEL2 = LEVEL_2, DIO_LEVEL3 = LEVEL_3, DIO_LEVEL4 = LEVEL_4, DIO_LEVEL5 = LEVEL_5, DIO_LEVEL6 = LEVEL_6, DIO_LEVEL7 = LEVEL_7,
        Level1 = LEVEL_1, Level2 = LEVEL_2, Level3 = LEVEL_3, Level4 = LEVEL_4, Level5 = LEVEL_5, Level6 = LEVEL_6, Level7 = LEVEL_7,
        Lv1 = LEVEL_1, Lv4 = LEVEL_4, Lv7 = LEVEL_7, HIGH = Strong, MIDDLE = Medium, LOW = Weak,
    }
}
