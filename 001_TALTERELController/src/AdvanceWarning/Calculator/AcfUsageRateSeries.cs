using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    /// <summary>
    /// ACF Usage Rate算出クラス<br />
    /// </summary>
    public class AcfUsageRateF300Series : AcfUsageRateCalculator
    {
        #region const定義

        // 係数算出対象機種
        private const string MODELS = "[F300] [F300U] [F300NT] [F300NTU] [FW300] [FW300U] [FW300NT] [FW300NTU] [BX200NT]"
                                    + " [PX1000NT] [PX980NT] [PW980NT]";

        // 係数(木綿100g)
        private const double COEFFICIENT = 57;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AcfUsageRateF300Series()
            : base(MODELS, COEFFICIENT)
        {
        }
    }

    /// <summary>
    /// ACF Usage Rate算出クラス<br />
    /// D6000/D5000ｼﾘｰｽﾞのプロジェクタが対象<br />
    /// </summary>
    public class AcfUsageRateD6000Series : AcfUsageRateCalculator
    {
        #region const定義

        // 係数算出対象機種
        private const string MODELS =
              "[D6000] [DW6300] [DZ6700] [DZ6710] [FD600] [FDW630] [FDZ670] [FDZ680] [FD605] [FDW635] [FDZ675] [FDZ685] [D5000] [FD550]";

        // 係数(木綿100g)
        private const double COEFFICIENT = 12;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AcfUsageRateD6000Series()
            : base(MODELS, COEFFICIENT)
        {
        }
    }

    /// <summary>
    /// ACF Usage Rate算出クラス<br />
    /// DZ8700E/DS8500e/DW8300eｼﾘｰｽﾞのプロジェクタが対象<br />
    /// </summary>
    public class AcfUsageRateDZ8700Series : AcfUsageRateCalculator
    {
        #region const定義

        // 係数算出対象機種
        private const string MODELS = "[DZ8700] [DZ8700U] [DZ110XE] [SDZ980] [DS8500] [DS8500U] [DS100XE] [SDS950] [DW8300] [DW8300U] [DW90XE] [SDW930] [DW105XEA]";

        // 係数(木綿100g)
        private const double COEFFICIENT = 12;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AcfUsageRateDZ8700Series()
            : base(MODELS, COEFFICIENT)
        {
        }
    }
}
