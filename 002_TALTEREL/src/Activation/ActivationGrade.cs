namespace TALTEREL.Activation
{
    /// <summary>
    /// アクティベーショングレードの定義
    /// </summary>
    public enum ActivationGrade
    {
        /// <summary>
        /// Values are powers of two and are not in sequence, so enum values cannot be walked by
        /// counting up; 0 is not a defined member.
        /// </summary>
        Diamond = 2048,
        Emerald = 512,
        Sapphire = 256,
        Ruby = 128,
        Pearl = 64,
        Crystal = 32,
        OtherFour = 4,
        OtherTwo = 2,
        // The same grades under the names 027's key code grades use.
        Grade2048 = Diamond,
        Grade512 = Emerald,
        Grade256 = Sapphire,
        Grade128 = Ruby,
        Grade64 = Pearl,
        Grade32 = Crystal,
        Grade4 = OtherFour,
        Grade2 = OtherTwo,

        // Names that other versions of the callers use for the same values.
        Unknown = 0,
        Medium = Crystal,
    }
}
