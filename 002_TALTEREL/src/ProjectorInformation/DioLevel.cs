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
    }
}
