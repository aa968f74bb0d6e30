/*
 * Turns the projector's power state into localized text. States that are not NO_INFO and sit at or
 * below POWER_COOLING are looked up in the resources; anything else prints "---".
 */
using System;
using System.Text;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 電源状態　⇒　文字列
    /// </summary>
    public class PowerStatusStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            string powerStatus = string.Empty;
            // Range rule: a state is accepted only when it differs from NO_INFO and its enum value
            // is not greater than POWER_COOLING.
            EnmPowerInfos powerInfo = _projInfo.PowerInfo;

            // プロジェクタ電源状態の変換
            if (EnmPowerInfos.NO_INFO != powerInfo && EnmPowerInfos.POWER_COOLING >= powerInfo)
            {
                // The resource key is "EnmPowerInfos." followed by the enum member name, e.g.
                // "EnmPowerInfos.POWER_OFF".
                powerStatus = ClsZendaRa.GetString("EnmPowerInfos." + powerInfo.ToString());
            }
            else
            {
                // 規定外の場合
                powerStatus = "---";
            }
            return powerStatus;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public PowerStatusStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}
