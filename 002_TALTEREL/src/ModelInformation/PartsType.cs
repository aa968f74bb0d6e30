/*
 * Packs a category flag (Linearize bit 0, Error bit 8, Warning bit 9, Information bit 10) and a
 * part-specific flag from bits 16 to 28 into one Flags value, so one member can be tested for its
 * category and for its exact kind. Composite members OR the two together, for example Cleaning =
 * 0x1 | 0x10000 = 0x10001.
 */
using System;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// <para>製品保守管理情報として、機種ツリーに設定される交換部品の種類を示すフラグ型列挙体。</para>
    /// </summary>
    [Flags]
    public enum PartsType
    {
        // Names that other versions of the callers use for the same values (none for 0: a second
        // name for 0 would show in every formatted value under Mono).
        Exchange = Replace, PartsTypeReplace = Replace, OverHaul = Overhaul, PartsTypeOverhaul = Overhaul,
        PartsTypeCleaning = Cleaning, FANWARNING_PARTS = VoltageWarning,
        FILTERCLOGWARNING_PARTS = ClogWarning, SIMPLEFANWARNING_PARTS = SimpleVoltageWarning,
        SELF_BIT_FANWARNING_PARTS = SelfBitVoltageWarning, TEMPARATURE_PARTS = Temperature,
        CONTINUOUS_OPE_INFO_PARTS = ContinuousOperationInfomation,
        FEATURE_REMOTE_PREVIEW_PARTS = FeatureRemotePreview, DeviceFeaturePreview = FeatureRemotePreview,
        TYPE_06 = Error, TYPE_07 = Warning, TYPE_08 = Information,

        #region Common

        Undefined = 0,

        Linearize = 1,

        __Cleaning = (1 << 16),

        __Replace = (1 << 17),

        __Overhaul = (1 << 18),

        Cleaning = Linearize | __Cleaning,  // 0x10001

        /// <summary>
        /// Replace and Overhaul also carry the Warning bit, so a test of (value &amp; Warning) != 0
        /// matches them as well as the warning members below.
        /// </summary>
        Replace = Linearize | Warning | __Replace,    // 0x20201

        Overhaul = Linearize | Warning | __Overhaul,  // 0x40201

        #endregion

        #region Error

        Error = (1 << 8),

        __Voltage = (1 << 20),

        __Clog = (1 << 21),

        __SimpleVoltage = (1 << 22),

        #endregion

        #region Warning

        Warning = (1 << 9),

        VoltageWarning = Warning | __Voltage,   // 0x100200

        ClogWarning = Warning | __Clog,         // 0x200200

        SimpleVoltageWarning = Warning | __SimpleVoltage,   // 0x400200

        #endregion

        #region Information

        Information = (1 << 10),

        __Temperature = (1 << 23),

        __ContinuousOperation = (1 << 24),

        __SelfBitVoltage = (1 << 25),

        __FeatureRemotePreview = (1 << 26),

        __FeatureResetPower = (1 << 27),

        /// <summary>
        /// Temperature holds no category bit, so tests on Error, Warning or Information never match
        /// it.
        /// </summary>
        Temperature = __Temperature,   // 0x800000

        ContinuousOperationInfomation = Information | __ContinuousOperation,   // 0x1000400

        /// <summary>
        /// Listed under Information yet built on the Warning bit: 0x200 | 0x2000000 = 0x2000200.
        /// </summary>
        SelfBitVoltageWarning = Warning | __SelfBitVoltage,   // 0x2000200

        FeatureRemotePreview = Information | __FeatureRemotePreview,    // 0x4000400

        FeatureResetPower = Information | __FeatureResetPower,  // 0x8000400

        #endregion

        /// <summary>
        /// 自動清掃される部品（事前警告の対象）。
        /// </summary>
        AutoClean = Linearize | __AutoClean,  // 0x80000001
        /// <summary>
        /// C# lets AutoClean refer to this member before its declaration; bit 28 is the highest
        /// kind bit used here.
        /// </summary>
        __AutoClean = (1 << 28),
    }
}
