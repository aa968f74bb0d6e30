//--------------------------------------------------------
// 「動作AC入力電圧」プロパティ文字列変換クラス
//--------------------------------------------------------
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Passes the projector's AC voltage text through unchanged. Nothing is parsed or
    /// range-checked, so whatever string ClsProjectorInfo holds, including null, is what the caller
    /// receives.
    /// </summary>
    public class ACVoltageStringConverter : IStringConverter 
    {
        /// <summary>
        /// Set once by the constructor and read on every Convert call, so later changes to the same
        /// projector object show up on the next call.
        /// </summary>
        private ClsProjectorInfo _projInfo;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public ACVoltageStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            // 「exp N/A」と「---」についてはそのまま表示する。
            return _projInfo.ACVoltage;
        }
    }
}
