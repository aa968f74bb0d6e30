//--------------------------------------------------------
// 「エコ設定」プロパティ文字列変換クラス
//--------------------------------------------------------
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Shows the eco level as a plain number when it lies between 0 and 100, and "---" otherwise.
    /// </summary>
    public class EcoSettingStringConverter : IStringConverter 
    {
        private ClsProjectorInfo _projInfo;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public EcoSettingStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            string result = string.Empty;
            int value = _projInfo.EcoLevelValue;

            // Both bounds are inclusive: 0 gives "0" and 100 gives "100", while -1 or 101 give
            // "---".
            if (0 <= value &&
                value <= 100)
            {
                // Formatted as a bare integer with no unit or padding, so 55 becomes "55".
                result = String.Format("{0}", value);
            }
            else
            {
                result = "---";
            }

            return result;
        }
    }
}
