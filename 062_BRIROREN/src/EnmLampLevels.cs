namespace BRIROREN
{
    /// <summary>
    /// ランプ番号(ランプ毎の配列の添字。MAX は配列の大きさ)
    /// </summary>
    public enum EnmLampLevels
    {
        /// <summary>0.ランプ1</summary>
        LAMP1 = 0,
        /// <summary>1.ランプ2</summary>
        LAMP2,
        /// <summary>2.ランプ3</summary>
        LAMP3,
        /// <summary>3.ランプ4</summary>
        LAMP4,
        /// <summary>ランプ数</summary>
        MAX,
    }
}
