/*
 * Shows the usage hours of the lamp status at index 2 of LampInfo as "N h", or "---" when that
 * status is missing or its time is flagged as null.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 「ランプ３使用時間」の文字列変換
    /// </summary>
    public class Lamp3UsedTimeStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            string lampUsedTime = string.Empty;

            // The index is fixed at 2 for this converter; the sibling converters use 1 and 3.
            ClsLampStatus lampStatus = _projInfo.LampInfo.GetLampStatus(2);
            if (null == lampStatus)
            {
                // A missing status and a status whose UserTimeIsNull flag is set print the same
                // "---".
                lampUsedTime = "---";
            }
            else if (lampStatus.UserTimeIsNull)
            {
                lampUsedTime = "---";
            }
            else
            {
                // Example: UsedTime 1500 prints "1500 h", with a space before the unit.
                lampUsedTime = string.Format("{0} h", lampStatus.UsedTime);
            }

            return lampUsedTime;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public Lamp3UsedTimeStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}
